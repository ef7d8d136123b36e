/*
 * Edits a platform command as a name and a data type. CommandShow copies a command into the text
 * box and the disabled type list, and CommandGet builds a new command from those controls and
 * hands it back through the ref parameter. SetCommandType and GetCommandType translate between the
 * type enum and list positions 0 Date, 1 Time and 2 Integer, so both must stay in step with the
 * item order set in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// This ucDeviceCommandPlatform lets the user define a custom platform 
	/// command (i.e. a string that should be send back to the playform itself).
	/// 
	/// This ucDeviceCommandPlatform is usually used in the context of a ucDeviceCommandSelect.
	/// </summary>
	public class ucDeviceCommandPlatform : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TextBox txtCommandName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboDataType;
		private System.Windows.Forms.Label label1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandPlatform()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		
		/// <summary>
		/// Only reads the command; the ref parameter is never reassigned here, so the caller's
		/// object is left unchanged.
		/// </summary>
		public void CommandShow (ref Driver.tvDeviceCommandPlatform command)
		{
			this.SetCommandType (command.CommandType);
			this.txtCommandName.Text = command.Name;
		}

		public void CommandGet (ref Driver.tvDeviceCommandPlatform command)
		{
			tvDeviceCommandType commandType;
			
			commandType = this.GetCommandType ();
			Driver.tvDeviceCommandPlatform commandNew = new Driver.tvDeviceCommandPlatform (this.txtCommandName.Text, commandType);

			// Replaces the caller's reference instead of changing the existing object, so anyone
			// still holding the old command keeps its old name and type.
			command = commandNew;
		}


		private void SetCommandType(tvDeviceCommandType commandType)
		{
			// Types other than Date, Time and Integer leave the current selection untouched, so a
			// later GetCommandType returns whatever was already selected.
			switch (commandType)
			{
				case tvDeviceCommandType.tvDeviceCommandDate :
					cboDataType.SelectedIndex = 0;
					break;
				case tvDeviceCommandType.tvDeviceCommandTime :
					cboDataType.SelectedIndex = 1;
					break;
				case tvDeviceCommandType.tvDeviceCommandInteger :
					cboDataType.SelectedIndex = 2;
					break;
			}
		}

		private tvDeviceCommandType GetCommandType ()
		{
			// Byte is the result whenever the index falls outside 0 to 2, e.g. -1 when nothing has
			// been selected yet.
			tvDeviceCommandType returnValue = tvDeviceCommandType.tvDeviceCommandByte;

			switch (cboDataType.SelectedIndex)
			{
				case 0:	// Date
					returnValue = tvDeviceCommandType.tvDeviceCommandDate;
					break;
				case 1:	// Time
					returnValue = tvDeviceCommandType.tvDeviceCommandTime;
					break;
				case 2:	// Integer
					returnValue = tvDeviceCommandType.tvDeviceCommandInteger;
					break;
			}

			return returnValue;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.txtCommandName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboDataType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtCommandName
			// 
			this.txtCommandName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCommandName.Location = new System.Drawing.Point(96, 24);
			this.txtCommandName.Name = "txtCommandName";
			this.txtCommandName.Size = new System.Drawing.Size(248, 20);
			this.txtCommandName.TabIndex = 7;
			this.txtCommandName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 24);
			this.label2.Name = "label2";
			this.label2.TabIndex = 6;
			this.label2.Text = "Command Name:";
			// 
			// cboDataType
			// 
			this.cboDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDataType.Enabled = false;
			this.cboDataType.Items.AddRange(new object[] {
															 "Date",
															 "Time",
															 "Integer"});
			this.cboDataType.Location = new System.Drawing.Point(96, 0);
			this.cboDataType.Name = "cboDataType";
			this.cboDataType.Size = new System.Drawing.Size(248, 21);
			this.cboDataType.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.TabIndex = 4;
			this.label1.Text = "Data Type:";
			// 
			// ucDeviceCommandPlatform
			// 
			this.Controls.Add(this.txtCommandName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboDataType);
			this.Controls.Add(this.label1);
			this.Name = "ucDeviceCommandPlatform";
			this.Size = new System.Drawing.Size(344, 48);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
