/*
 * Lays out a panel of labelled text boxes for one command option: a read-only command name and
 * option index, the option name, transmit and receive strings under "Execute Command", and
 * feedback under "Query". Each of the two "?" buttons opens a help window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	public class ucDeviceCommandOption : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtCommandName;
		private System.Windows.Forms.TextBox txtSend;
		private System.Windows.Forms.TextBox txtReceive;
		private System.Windows.Forms.Label lblCommandName;
		private System.Windows.Forms.Label lblIndex;
		private System.Windows.Forms.Label lblOptionName;
		private System.Windows.Forms.TextBox txtOptionName;
		private System.Windows.Forms.Label lblSend;
		private System.Windows.Forms.Label lblReceive;
		private System.Windows.Forms.TextBox txtOptionIndex;
		private System.Windows.Forms.Label lblFeedback;
		private System.Windows.Forms.TextBox txtFeedback;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtOperation;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button cmdReceiveHelp;
		private System.Windows.Forms.Button cmdFeedbackHelp;
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandOption()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Public

		public void DeviceCommandOptionShow(tvDeviceCommand command)
		{

		}
		public void DeviceCommandOptionShow(tvDeviceCommand command, int index)
		{

		}
		
		/// <summary>
		/// Returns a newly constructed option on each call, without reading the text boxes.
		/// </summary>
		public tvDeviceCommandOption DeviceCommandOptionGet()
		{
			return new tvDeviceCommandOption();
		}

		#endregion Public

		#region Private
		private void cmdReceiveHelp_Click(object sender, System.EventArgs e)
		{
			frmReceiveHelp frm = new frmReceiveHelp();
			// Show is non-modal, so every click opens another help window and the panel stays
			// usable.
			frm.Show();
		}

		private void cmdFeedbackHelp_Click(object sender, System.EventArgs e)
		{
			frmFeedbackHelp frm = new frmFeedbackHelp();
			frm.Show();
		}
		#endregion Private

		#region Windows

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

		private void InitializeComponent()
		{
            this.lblCommandName = new System.Windows.Forms.Label();
            this.txtCommandName = new System.Windows.Forms.TextBox();
            this.lblOptionName = new System.Windows.Forms.Label();
            this.txtOptionName = new System.Windows.Forms.TextBox();
            this.lblSend = new System.Windows.Forms.Label();
            this.txtSend = new System.Windows.Forms.TextBox();
            this.lblIndex = new System.Windows.Forms.Label();
            this.txtOptionIndex = new System.Windows.Forms.TextBox();
            this.lblReceive = new System.Windows.Forms.Label();
            this.txtReceive = new System.Windows.Forms.TextBox();
            this.lblFeedback = new System.Windows.Forms.Label();
            this.txtFeedback = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOperation = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdReceiveHelp = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmdFeedbackHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCommandName
            // 
            this.lblCommandName.Location = new System.Drawing.Point(0, 8);
            this.lblCommandName.Name = "lblCommandName";
            this.lblCommandName.Size = new System.Drawing.Size(56, 23);
            this.lblCommandName.TabIndex = 0;
            // 
            // txtCommandName
            // 
            this.txtCommandName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCommandName.Location = new System.Drawing.Point(64, 8);
            this.txtCommandName.Name = "txtCommandName";
            this.txtCommandName.ReadOnly = true;
            this.txtCommandName.Size = new System.Drawing.Size(184, 20);
            this.txtCommandName.TabIndex = 1;
            this.txtCommandName.Text = "";
            // 
            // lblOptionName
            // 
            this.lblOptionName.Location = new System.Drawing.Point(0, 64);
            this.lblOptionName.Name = "lblOptionName";
            this.lblOptionName.Size = new System.Drawing.Size(48, 16);
            this.lblOptionName.TabIndex = 6;
            this.lblOptionName.Text = "Name";
            // 
            // txtOptionName
            // 
            this.txtOptionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOptionName.Location = new System.Drawing.Point(64, 64);
            this.txtOptionName.Name = "txtOptionName";
            this.txtOptionName.Size = new System.Drawing.Size(184, 20);
            this.txtOptionName.TabIndex = 7;
            this.txtOptionName.Text = "";
            // 
            // lblSend
            // 
            this.lblSend.Location = new System.Drawing.Point(16, 40);
            this.lblSend.Name = "lblSend";
            this.lblSend.Size = new System.Drawing.Size(48, 16);
            this.lblSend.TabIndex = 11;
            this.lblSend.Text = "Transmit";
            // 
            // txtSend
            // 
            this.txtSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSend.Location = new System.Drawing.Point(88, 40);
            this.txtSend.Name = "txtSend";
            this.txtSend.Size = new System.Drawing.Size(152, 20);
            this.txtSend.TabIndex = 12;
            this.txtSend.Text = "";
            // 
            // lblIndex
            // 
            this.lblIndex.Location = new System.Drawing.Point(0, 40);
            this.lblIndex.Name = "lblIndex";
            this.lblIndex.Size = new System.Drawing.Size(48, 16);
            this.lblIndex.TabIndex = 2;
            this.lblIndex.Text = "Index";
            // 
            // txtOptionIndex
            // 
            this.txtOptionIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOptionIndex.Location = new System.Drawing.Point(64, 40);
            this.txtOptionIndex.Name = "txtOptionIndex";
            this.txtOptionIndex.ReadOnly = true;
            this.txtOptionIndex.Size = new System.Drawing.Size(184, 20);
            this.txtOptionIndex.TabIndex = 3;
            this.txtOptionIndex.Text = "0";
            this.txtOptionIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblReceive
            // 
            this.lblReceive.Location = new System.Drawing.Point(16, 64);
            this.lblReceive.Name = "lblReceive";
            this.lblReceive.Size = new System.Drawing.Size(48, 16);
            this.lblReceive.TabIndex = 13;
            this.lblReceive.Text = "Receive";
            // 
            // txtReceive
            // 
            this.txtReceive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReceive.Location = new System.Drawing.Point(88, 64);
            this.txtReceive.Name = "txtReceive";
            this.txtReceive.Size = new System.Drawing.Size(152, 20);
            this.txtReceive.TabIndex = 14;
            this.txtReceive.Text = "";
            // 
            // lblFeedback
            // 
            this.lblFeedback.Location = new System.Drawing.Point(16, 16);
            this.lblFeedback.Name = "lblFeedback";
            this.lblFeedback.Size = new System.Drawing.Size(56, 16);
            this.lblFeedback.TabIndex = 16;
            this.lblFeedback.Text = "Feedback";
            // 
            // txtFeedback
            // 
            this.txtFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFeedback.Location = new System.Drawing.Point(88, 16);
            this.txtFeedback.Name = "txtFeedback";
            this.txtFeedback.Size = new System.Drawing.Size(152, 20);
            this.txtFeedback.TabIndex = 17;
            this.txtFeedback.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Operation";
            // 
            // txtOperation
            // 
            this.txtOperation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOperation.Location = new System.Drawing.Point(88, 16);
            this.txtOperation.Name = "txtOperation";
            this.txtOperation.Size = new System.Drawing.Size(152, 20);
            this.txtOperation.TabIndex = 10;
            this.txtOperation.Text = "0";
            this.txtOperation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.cmdReceiveHelp,
                                                                                    this.label1,
                                                                                    this.txtReceive,
                                                                                    this.lblSend,
                                                                                    this.lblReceive,
                                                                                    this.txtSend,
                                                                                    this.txtOperation});
            this.groupBox1.Location = new System.Drawing.Point(0, 96);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 96);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Execute Command";
            // 
            // cmdReceiveHelp
            // 
            this.cmdReceiveHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdReceiveHelp.Location = new System.Drawing.Point(72, 64);
            this.cmdReceiveHelp.Name = "cmdReceiveHelp";
            this.cmdReceiveHelp.Size = new System.Drawing.Size(16, 18);
            this.cmdReceiveHelp.TabIndex = 15;
            this.cmdReceiveHelp.Text = "?";
            this.cmdReceiveHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdReceiveHelp.Click += new System.EventHandler(this.cmdReceiveHelp_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.cmdFeedbackHelp,
                                                                                    this.txtFeedback,
                                                                                    this.lblFeedback});
            this.groupBox2.Location = new System.Drawing.Point(0, 192);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(248, 48);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Query";
            // 
            // cmdFeedbackHelp
            // 
            this.cmdFeedbackHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdFeedbackHelp.Location = new System.Drawing.Point(72, 16);
            this.cmdFeedbackHelp.Name = "cmdFeedbackHelp";
            this.cmdFeedbackHelp.Size = new System.Drawing.Size(16, 18);
            this.cmdFeedbackHelp.TabIndex = 18;
            this.cmdFeedbackHelp.Text = "?";
            this.cmdFeedbackHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdFeedbackHelp.Click += new System.EventHandler(this.cmdFeedbackHelp_Click);
            // 
            // ucDeviceCommandOption
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBox2,
                                                                          this.groupBox1,
                                                                          this.txtOptionIndex,
                                                                          this.lblIndex,
                                                                          this.txtOptionName,
                                                                          this.lblOptionName,
                                                                          this.txtCommandName,
                                                                          this.lblCommandName});
            this.Name = "ucDeviceCommandOption";
            this.Size = new System.Drawing.Size(248, 240);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion Windows
	}
}
