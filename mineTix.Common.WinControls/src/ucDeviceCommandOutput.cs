/*
 * Shows one digital output command: its name in a text box and its options in a nested option
 * list. The nested list's add, edit, remove, move up, move down, drag move and copy-and-paste
 * events are re-raised with this control as the sender. CommandShow sets the nested list to
 * digital output columns for the given output type before filling it. CommandGet writes back only
 * the name, so option changes reach the command only through the subscribers of the forwarded
 * events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    public class ucDeviceCommandOutput : System.Windows.Forms.UserControl
	{
		public event CommandOptionEventHandler commandOptionAdd;

		public event CommandOptionEventHandler commandOptionEdit;

		public event CommandOptionEventHandler commandOptionRemove;

		public event CommandOptionEventHandler commandOptionMoveUp;

		public event CommandOptionEventHandler commandOptionMoveDown;

		public event CommandOptionEventHandler commandOptionCopyPaste;

		public event CommandOptionEventMoveHandler commandOptionMove;

		public ucDeviceCommandOutput()
		{
			// ucOptions exists only after InitializeComponent, so the subscriptions must follow
			// it. Copy, paste, find-and-replace and change-operation from the nested list are not
			// subscribed and so are not passed on.
			InitializeComponent();
			ucOptions.commandOptionAdd += new CommandOptionEventHandler(ucOptions_commandOptionAdd);
			ucOptions.commandOptionEdit += new CommandOptionEventHandler(ucOptions_commandOptionEdit);
			ucOptions.commandOptionRemove += new CommandOptionEventHandler(ucOptions_commandOptionRemove);
			ucOptions.commandOptionMoveUp += new CommandOptionEventHandler(ucOptions_commandOptionMoveUp);
			ucOptions.commandOptionMoveDown += new CommandOptionEventHandler(ucOptions_commandOptionMoveDown);
			ucOptions.commandOptionMove += new CommandOptionEventMoveHandler(ucOptions_commandOptionMove);
			ucOptions.commandOptionCopyPaste += new CommandOptionEventHandler(ucOptions_commandOptionCopyPaste);
		}

		public void CommandShow(ref tvDeviceCommandOutput command, frmDeviceCommandOutputOption.OutputType type)
		{
			txtCommandName.Text = command.Name;
			ucOptions.SetListForPortType(tvPortType.DigitalOutput, type);
			ucOptions.DeviceCommandOptionsShow(command.Options);
		}

		public void CommandGet(ref tvDeviceCommandOutput command)
		{
			command.Name = txtCommandName.Text;
		}

		private void ucDeviceCommandOutput_Load(object sender, System.EventArgs e)
		{
			// The data type box holds the single entry "Byte" and is disabled, so this only
			// displays that entry.
			cboDataType.SelectedIndex = 0;
		}

		private void ucOptions_commandOptionAdd(object sender, CommandOptionEventArgs e)
		{
			// The nested arguments are dropped and Add is raised again with index 0.
			OnCommandOptionAdd();
		}

		private void ucOptions_commandOptionEdit(object sender, CommandOptionEventArgs e)
		{
			OnCommandOptionEdit(e);
		}

		private void ucOptions_commandOptionRemove(object sender, CommandOptionEventArgs e)
		{
			OnCommandOptionRemove(e);
		}

		private void ucOptions_commandOptionMoveUp(object sender, CommandOptionEventArgs e)
		{
			OnCommandOptionMoveUp(e);
		}

		private void ucOptions_commandOptionMoveDown(object sender, CommandOptionEventArgs e)
		{
			OnCommandOptionMoveDown(e);
		}

		private void ucOptions_commandOptionMove(object sender, CommandOptionEventMoveArgs e)
		{
			if (commandOptionMove != null)
			{
				commandOptionMove(this, e);
			}
		}

		private void ucOptions_commandOptionCopyPaste(object sender, CommandOptionEventArgs e)
		{
			OnCommandOptionCopyPaste(e);
		}

		private void OnCommandOptionAdd()
		{
			if (commandOptionAdd != null)
			{
				commandOptionAdd(this, new CommandOptionEventArgs(0));
			}
		}

		private void OnCommandOptionEdit(CommandOptionEventArgs e)
		{
			if (commandOptionEdit != null)
			{
				commandOptionEdit(this, e);
			}
		}

		private void OnCommandOptionRemove(CommandOptionEventArgs e)
		{
			if (commandOptionRemove != null)
			{
				commandOptionRemove(this, e);
			}
		}

		private void OnCommandOptionMoveUp(CommandOptionEventArgs e)
		{
			if (commandOptionMoveUp != null)
			{
				commandOptionMoveUp(this, e);
			}
		}

		private void OnCommandOptionMoveDown(CommandOptionEventArgs e)
		{
			if (commandOptionMoveDown != null)
			{
				commandOptionMoveDown(this, e);
			}
		}

		private void OnCommandOptionCopyPaste(CommandOptionEventArgs e)
		{
			if (commandOptionCopyPaste != null)
			{
				commandOptionCopyPaste(this, e);
			}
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

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.TextBox txtCommandName;

		private System.Windows.Forms.ComboBox cboDataType;

		private System.Windows.Forms.GroupBox groupBox1;

		private ucDeviceCommandOptionList ucOptions;

		private System.ComponentModel.Container components;

		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.cboDataType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCommandName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucOptions = new mineTix.Common.WinControls.ucDeviceCommandOptionList();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Type:";
            // 
            // cboDataType
            // 
            this.cboDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataType.Enabled = false;
            this.cboDataType.Items.AddRange(new object[] {
            "Byte"});
            this.cboDataType.Location = new System.Drawing.Point(96, 0);
            this.cboDataType.Name = "cboDataType";
            this.cboDataType.Size = new System.Drawing.Size(240, 21);
            this.cboDataType.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(0, 24);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Command Name:";
            // 
            // txtCommandName
            // 
            this.txtCommandName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCommandName.Location = new System.Drawing.Point(96, 24);
            this.txtCommandName.Name = "txtCommandName";
            this.txtCommandName.Size = new System.Drawing.Size(240, 20);
            this.txtCommandName.TabIndex = 3;
            this.txtCommandName.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ucOptions);
            this.groupBox1.Location = new System.Drawing.Point(0, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 294);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // ucOptions
            // 
            this.ucOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucOptions.Location = new System.Drawing.Point(8, 16);
            this.ucOptions.Name = "ucOptions";
            this.ucOptions.Size = new System.Drawing.Size(320, 272);
            this.ucOptions.TabIndex = 0;
            // 
            // ucDeviceCommandOutput
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtCommandName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboDataType);
            this.Controls.Add(this.label1);
            this.Name = "ucDeviceCommandOutput";
            this.Size = new System.Drawing.Size(336, 344);
            this.Load += new System.EventHandler(this.ucDeviceCommandOutput_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
