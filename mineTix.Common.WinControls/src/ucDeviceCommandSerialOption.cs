/*
 * Edits one serial command option on a form. CommandOptionShow copies the option's name, transmit,
 * receive and feedback strings into text boxes and unpacks its integer Operation into the check
 * boxes. CommandOptionGet goes the other way and packs the check boxes back into an integer
 * through tvSerialOperation. The check boxes are found only by their position in the designer's
 * item list, so SetOperation, GetOperation and that list must agree index by index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for ucDeviceCommandSerialOption.
	/// </summary>
	public class ucDeviceCommandSerialOption : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtOptionName;
		private System.Windows.Forms.TextBox txtTX;
		private System.Windows.Forms.TextBox txtRX;
		private System.Windows.Forms.TextBox txtFeedback;
		private System.Windows.Forms.CheckedListBox clbOperation;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button cmdFeedbackHelp;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandSerialOption()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.txtOptionName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTX = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRX = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFeedback = new System.Windows.Forms.TextBox();
            this.clbOperation = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdFeedbackHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Option Name:";
            // 
            // txtOptionName
            // 
            this.txtOptionName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.txtOptionName.Location = new System.Drawing.Point(88, 0);
            this.txtOptionName.Name = "txtOptionName";
            this.txtOptionName.Size = new System.Drawing.Size(240, 20);
            this.txtOptionName.TabIndex = 1;
            this.txtOptionName.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 24);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Operation:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.Location = new System.Drawing.Point(0, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Transmit:";
            // 
            // txtTX
            // 
            this.txtTX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.txtTX.Font = new Font(txtTX.Font.FontFamily, 14);
            this.txtTX.Location = new System.Drawing.Point(88, 160);
            this.txtTX.MaxLength = 256;
            this.txtTX.Name = "txtTX";
            this.txtTX.Size = new System.Drawing.Size(240, 20);
            this.txtTX.TabIndex = 5;
            this.txtTX.Text = "";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Location = new System.Drawing.Point(0, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "Receive:";
            // 
            // txtRX
            // 
            this.txtRX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.txtRX.Font = new Font(txtRX.Font.FontFamily, 14);
            this.txtRX.Location = new System.Drawing.Point(88, 184);
            this.txtRX.MaxLength = 256;
            this.txtRX.Name = "txtRX";
            this.txtRX.Size = new System.Drawing.Size(240, 20);
            this.txtRX.TabIndex = 7;
            this.txtRX.Text = "";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.Location = new System.Drawing.Point(8, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 23);
            this.label5.TabIndex = 0;
            this.label5.Text = "Feedback:";
            // 
            // txtFeedback
            // 
            this.txtFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.txtFeedback.Font = new Font(txtFeedback.Font.FontFamily, 14);
            this.txtFeedback.Location = new System.Drawing.Point(88, 16);
            this.txtFeedback.MaxLength = 100;
            this.txtFeedback.Name = "txtFeedback";
            this.txtFeedback.Size = new System.Drawing.Size(232, 20);
            this.txtFeedback.TabIndex = 1;
            this.txtFeedback.Text = "";
            // 
            // clbOperation
            // 
            this.clbOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.clbOperation.Items.AddRange(new object[] {
                                                              "Allow Transmit",
                                                              "Check for Return",
                                                              "Allow during power off",
                                                              "Use Return Length Value/Use Return Array",
                                                              "Convert",
                                                              "Report Error",
                                                              "Return Received Value",
                                                              "Include Checksum"});
            this.clbOperation.Location = new System.Drawing.Point(88, 24);
            this.clbOperation.Name = "clbOperation";
            this.clbOperation.Size = new System.Drawing.Size(240, 124);
            this.clbOperation.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.txtFeedback,
                                                                                    this.label5,
                                                                                    this.cmdFeedbackHelp});
            this.groupBox1.Location = new System.Drawing.Point(0, 208);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 48);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Query";
            // 
            // cmdFeedbackHelp
            // 
            this.cmdFeedbackHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdFeedbackHelp.Location = new System.Drawing.Point(64, 16);
            this.cmdFeedbackHelp.Name = "cmdFeedbackHelp";
            this.cmdFeedbackHelp.Size = new System.Drawing.Size(16, 18);
            this.cmdFeedbackHelp.TabIndex = 20;
            this.cmdFeedbackHelp.Text = "?";
            this.cmdFeedbackHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdFeedbackHelp.Click += new System.EventHandler(this.cmdFeedbackHelp_Click);
            // 
            // ucDeviceCommandSerialOption
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox1,
                                                                          this.clbOperation,
                                                                          this.txtRX,
                                                                          this.label4,
                                                                          this.txtTX,
                                                                          this.label3,
                                                                          this.label2,
                                                                          this.txtOptionName,
                                                                          this.label1});
            this.Name = "ucDeviceCommandSerialOption";
            this.Size = new System.Drawing.Size(328, 256);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Only reads the option; the ref does not matter here, since nothing is assigned back to
		/// it.
		/// </summary>
		public void CommandOptionShow(ref tvDeviceCommandSerialOption option)
		{
			txtOptionName.Text = option.Name;
			SetOperation(option.Operation);
			txtTX.Text = option.Transmit;
			txtRX.Text = option.Receive;
			txtFeedback.Text = option.Feedback;
		}
		/// <summary>
		/// Because the parameter is ref, these assignments reach the caller's variable even when
		/// the option type is a value type.
		/// </summary>
		public void CommandOptionGet(ref tvDeviceCommandSerialOption option)
		{
			option.Name = txtOptionName.Text;			
			option.Operation = GetOperation();
			option.Transmit = txtTX.Text;
			option.Receive = txtRX.Text;
			option.Feedback = txtFeedback.Text;
		}
		private void SetOperation(int operation)
		{
			// In the default unchecked context the byte cast keeps only the low eight bits, so for
			// example 300 becomes 44 before it is unpacked.
			tvSerialOperation proc = new tvSerialOperation((byte)operation);
			clbOperation.SetItemChecked(0, proc.AllowTransmit);
			clbOperation.SetItemChecked(1, proc.CheckForReturn);
			clbOperation.SetItemChecked(2, proc.AllowDuringPowerOff);
			clbOperation.SetItemChecked(3, proc.UseReturnArray);
			// The item whose label reads "Convert" drives UseSpecialFeedback; the label and the
			// property are linked only through index 4.
			clbOperation.SetItemChecked(4, proc.UseSpecialFeedback);
			clbOperation.SetItemChecked(5, proc.ReportError);
			clbOperation.SetItemChecked(6, proc.ReturnReceivedValue);
			clbOperation.SetItemChecked(7, proc.IncludeChecksum);
		}
		private int GetOperation()
		{
			tvSerialOperation proc = new tvSerialOperation();
			// Only the Checked state counts, so an Indeterminate box is read as false.
			proc.AllowTransmit = (clbOperation.GetItemCheckState(0) == CheckState.Checked);
			proc.CheckForReturn = (clbOperation.GetItemCheckState(1) == CheckState.Checked);
			proc.AllowDuringPowerOff = (clbOperation.GetItemCheckState(2) == CheckState.Checked);
			proc.UseReturnArray = (clbOperation.GetItemCheckState(3) == CheckState.Checked);
			proc.UseSpecialFeedback = (clbOperation.GetItemCheckState(4) == CheckState.Checked);
			proc.ReportError = (clbOperation.GetItemCheckState(5) == CheckState.Checked);
			proc.ReturnReceivedValue = (clbOperation.GetItemCheckState(6) == CheckState.Checked);
			proc.IncludeChecksum = (clbOperation.GetItemCheckState(7) == CheckState.Checked);
			return (int)proc.GetOperation();
		}

		private void cmdFeedbackHelp_Click(object sender, System.EventArgs e)
		{
			// Each click creates and shows a new modeless window, so several can be open at the
			// same time.
			frmFeedbackHelp frmHelp = new frmFeedbackHelp();
			frmHelp.Show();
		}
	}
}
