/*
 * Edits a status command's name and data type. SetCommand fills the name box and selects the combo
 * item that matches the command type. GetCommand builds a new tvDeviceCommandStatus from the
 * controls, or updates one it is given. The combo order is byte, integer, string, bitwise status,
 * mutually exclusive status, and the two switches use it in both directions. Those switches and
 * the designer's item list must therefore change together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for ucDeviceCommandStatus.
	/// </summary>
	public class ucDeviceCommandStatus : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ComboBox cboDataType;
		private System.Windows.Forms.TextBox txtCommandName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandStatus()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			txtCommandName.Focus();
		}

		/// <summary>
		/// Returns a new object on every call, filled from the current control values.
		/// </summary>
		public mineTix.Common.Driver.tvDeviceCommandStatus GetCommand()
		{
			tvDeviceCommandStatus command = new tvDeviceCommandStatus();
			command.Name = txtCommandName.Text;
			command.CommandType = getDeviceCommandType();
			return command;
		}
		/// <summary>
		/// Changes the object passed in and returns that same reference, so the caller's object
		/// already holds the new name and type.
		/// </summary>
		public mineTix.Common.Driver.tvDeviceCommandStatus GetCommand(tvDeviceCommandStatus command)
		{
			command.Name = txtCommandName.Text;
			command.CommandType = getDeviceCommandType();
			return command;
		}
		public void SetCommand(mineTix.Common.Driver.tvDeviceCommandStatus command)
		{
			txtCommandName.Text = command.Name;
			setDeviceCommandType(command.CommandType);
		}
		private tvDeviceCommandType getDeviceCommandType()
		{
			// With no selection (SelectedIndex -1) or an index outside 0–4, the result falls back
			// to the byte type.
			tvDeviceCommandType type = tvDeviceCommandType.tvDeviceCommandByte;
			switch (cboDataType.SelectedIndex)
			{
				case 0:
					type = tvDeviceCommandType.tvDeviceCommandByte; break;
				case 1:
					type = tvDeviceCommandType.tvDeviceCommandInteger;	break;
				case 2:
					type = tvDeviceCommandType.tvDeviceCommandString;	break;
				case 3:
					type = tvDeviceCommandType.tvDeviceCommandStatusBitwise;	break;
				case 4:
					type = tvDeviceCommandType.tvDeviceCommandStatusMutex;	break;
			}
			return type;
		}
		private void setDeviceCommandType(tvDeviceCommandType commandType)
		{
			// Any type other than these five, such as RelatedCommand, leaves the current selection
			// unchanged, so the previous command's type stays shown.
			switch (commandType)
			{
				case tvDeviceCommandType.tvDeviceCommandByte:
					cboDataType.SelectedIndex = 0; break;
				case tvDeviceCommandType.tvDeviceCommandInteger:		
					cboDataType.SelectedIndex = 1;	break;
				case tvDeviceCommandType.tvDeviceCommandString:
					cboDataType.SelectedIndex = 2;	break;
				case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
					cboDataType.SelectedIndex = 3;	break;
				case tvDeviceCommandType.tvDeviceCommandStatusMutex:
					cboDataType.SelectedIndex = 4;	break;
			}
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
            this.cboDataType = new System.Windows.Forms.ComboBox();
            this.txtCommandName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboDataType
            // 
            this.cboDataType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.cboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataType.Items.AddRange(new object[] {
                                                             "Command Byte",
                                                             "Integer",
                                                             "String",
                                                             "Status (Bitwise)",
                                                             "Status (Mutually Exclusive)"});
            this.cboDataType.Location = new System.Drawing.Point(88, 32);
            this.cboDataType.Name = "cboDataType";
            this.cboDataType.Size = new System.Drawing.Size(256, 21);
            this.cboDataType.TabIndex = 2;
            // 
            // txtCommandName
            // 
            this.txtCommandName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.txtCommandName.Location = new System.Drawing.Point(88, 8);
            this.txtCommandName.Name = "txtCommandName";
            this.txtCommandName.Size = new System.Drawing.Size(256, 20);
            this.txtCommandName.TabIndex = 1;
            this.txtCommandName.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Command Name:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Type:";
            // 
            // ucDeviceCommandStatus
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cboDataType,
                                                                          this.txtCommandName,
                                                                          this.label2,
                                                                          this.label1});
            this.Name = "ucDeviceCommandStatus";
            this.Size = new System.Drawing.Size(344, 56);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
