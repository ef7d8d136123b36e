/*
 * Edits one digital output option: CommandOptionShow copies its name, operation and time into the
 * controls, and CommandOptionGet copies them back. The operation is the combo index, 0 Off through
 * 5 Stop, and a value outside 0 to 5 makes SelectedIndex throw ArgumentOutOfRangeException.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    public class ucDeviceCommandOutputOption : System.Windows.Forms.UserControl
	{
		public ucDeviceCommandOutputOption()
		{
			InitializeComponent();
		}

		public void CommandOptionShow(ref tvDeviceCommandOptionOutput option)
		{
			txtOptionName.Text = option.Name;
			cboOperation.SelectedIndex = option.Operation;
			txtTime.Text = option.Time.ToString();
		}

		public void CommandOptionGet(ref tvDeviceCommandOptionOutput option)
		{
			option.Name = txtOptionName.Text;
			option.Operation = cboOperation.SelectedIndex;
			// int.Parse throws FormatException on empty or non-numeric text such as "1.5", leaving
			// Time unchanged although Name and Operation are already written.
			option.Time = int.Parse(txtTime.Text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.TextBox txtOptionName;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.TextBox txtTime;

		private System.Windows.Forms.ComboBox cboOperation;

		private System.ComponentModel.Container components;

		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.txtOptionName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboOperation = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTime = new System.Windows.Forms.TextBox();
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
            this.txtOptionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOptionName.Location = new System.Drawing.Point(80, 0);
            this.txtOptionName.Name = "txtOptionName";
            this.txtOptionName.Size = new System.Drawing.Size(192, 20);
            this.txtOptionName.TabIndex = 1;
            this.txtOptionName.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 24);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Operation";
            // 
            // cboOperation
            // 
            this.cboOperation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOperation.Items.AddRange(new object[] {
            "Off",
            "On",
            "Toggle",
            "Pulse",
            "Oscillate",
            "Stop"});
            this.cboOperation.Location = new System.Drawing.Point(80, 24);
            this.cboOperation.Name = "cboOperation";
            this.cboOperation.Size = new System.Drawing.Size(192, 21);
            this.cboOperation.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Time (100ms):";
            // 
            // txtTime
            // 
            this.txtTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTime.Location = new System.Drawing.Point(80, 48);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(192, 20);
            this.txtTime.TabIndex = 5;
            this.txtTime.Text = "0";
            this.txtTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ucDeviceCommandOutputOption
            // 
            this.Controls.Add(this.txtTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboOperation);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOptionName);
            this.Controls.Add(this.label1);
            this.Name = "ucDeviceCommandOutputOption";
            this.Size = new System.Drawing.Size(272, 72);
            this.ResumeLayout(false);

        }
	}
}
