using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace mineTix.Common.WinControls
{
	/// <summary>
	/// This ucDeviceCommandSelect lets the user specify the command they want to send to
	/// the platform.  That command might have options associated with it (such as certain
	/// commands to a ScreenMotion display).
	/// 
	/// There are two types of commands: device commands and platform commands.  Device commands
	/// are commands that are send out (via pass-thru command) to the display.  Platform commands
	/// are built-in commands that exist in the TEK Monitor's platform (e.g. setting the time 
	/// to solar midnight or reset to the platform).
	/// 
	/// Note that if the platform should add a new feature and need a new bit of UI to support
	/// it, probably the best approach is to sub-class this ucDeviceCommandSelect.  In that case,
	/// the derived class would be used in the Macro definition UI.
	/// </summary>
	public class ucDeviceCommandSelect : System.Windows.Forms.UserControl
	{
		private mineTix.Common.MonitorConfiguration.tvPlatformConfiguration _platformConfiguration;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtSetting;
		private System.Windows.Forms.ComboBox cboSetting;
		private System.Windows.Forms.ComboBox cboCommand;
		private System.Windows.Forms.ComboBox cboDevice;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandSelect()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region These Are Only Used For The Test Harness
		
		public void SetPlatformConfiguration (ref MonitorConfiguration.tvPlatformConfiguration platformConfiguration)
		{
			// The configuration reference is kept. The list is cleared first so that repeated
			// calls do not duplicate ports. Only enabled ports are offered, and each is shown by
			// PortName.
			this._platformConfiguration = platformConfiguration;

			this.cboDevice.Items.Clear ();

			foreach (MonitorConfiguration.tvPortConfiguration portConfiguration in platformConfiguration.PortConfigurations)
			{
				if (portConfiguration.IsEnabled)
					this.cboDevice.Items.Add (portConfiguration);
			}
		}
		
		#endregion // UI Code Used For Test Harness

		
		public void ScriptStepShow (ref tvMacroElement step)
		{
		}
		
		public bool ScriptStepUpdate (ref tvMacroElement step)
		{
			return false;
		}

		public tvMacroElement GetSelectedScriptElement ()
		{
			tvMacroElement returnValue = new tvMacroElement ();

			return returnValue;
		}
		
		
		#region UI Events
		
		
		private void cboDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		
		private void cboCommand_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			// cboCommand items must be Driver.tvDeviceCommand objects, and an item must be
			// selected when this runs.
			tvDeviceCommand command = (tvDeviceCommand) this.cboCommand.Items [this.cboCommand.SelectedIndex];
			
			// A command with options gets a drop-down of them. Otherwise it gets a free-text box.
			// Both controls sit at the same location, so exactly one is made visible and enabled.
			if (command.Options.Count > 0 )
			{
				this.cboSetting.Enabled = true;
				this.cboSetting.Visible = true;
				this.txtSetting.Visible = false;
				this.txtSetting.Enabled = false;
				// Cleared before refilling so options from the previously chosen command do not
				// remain.
				this.cboSetting.Items.Clear();
				// Processes pending window messages so the cleared list and visibility changes are
				// handled before the options are added.
				Application.DoEvents ();
				
				foreach (tvDeviceCommandOption option in command.Options)
				{
					this.cboSetting.Items.Add (option);
				}
			}
			else
			{
				this.txtSetting.Enabled = true;
				this.txtSetting.Visible = true;
				this.cboSetting.Visible = false;
				this.cboSetting.Enabled = false;
				// Cleared so text typed for the previous command does not carry over.
				this.txtSetting.Text = String.Empty;
			}
		}

		private void cboCommands_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		
		#endregion // UI Events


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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboDevice = new System.Windows.Forms.ComboBox();
			this.txtSetting = new System.Windows.Forms.TextBox();
			this.cboSetting = new System.Windows.Forms.ComboBox();
			this.cboCommand = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.groupBox1.Controls.Add(this.cboDevice);
			this.groupBox1.Controls.Add(this.txtSetting);
			this.groupBox1.Controls.Add(this.cboSetting);
			this.groupBox1.Controls.Add(this.cboCommand);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(456, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select Command";
			// 
			// cboDevice
			// 
			this.cboDevice.DisplayMember = "PortName";
			this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDevice.Location = new System.Drawing.Point(16, 32);
			this.cboDevice.Name = "cboDevice";
			this.cboDevice.Size = new System.Drawing.Size(136, 21);
			this.cboDevice.TabIndex = 2;
			this.cboDevice.SelectedIndexChanged += new System.EventHandler(this.cboDevice_SelectedIndexChanged);
			// 
			// txtSetting
			// 
			this.txtSetting.Location = new System.Drawing.Point(304, 32);
			this.txtSetting.Name = "txtSetting";
			this.txtSetting.Size = new System.Drawing.Size(136, 20);
			this.txtSetting.TabIndex = 7;
			this.txtSetting.Text = "";
			// 
			// cboSetting
			// 
			this.cboSetting.DisplayMember = "Name";
			this.cboSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSetting.Location = new System.Drawing.Point(304, 32);
			this.cboSetting.Name = "cboSetting";
			this.cboSetting.Size = new System.Drawing.Size(136, 21);
			this.cboSetting.TabIndex = 6;
			// 
			// cboCommand
			// 
			this.cboCommand.DisplayMember = "Name";
			this.cboCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCommand.Location = new System.Drawing.Point(160, 32);
			this.cboCommand.Name = "cboCommand";
			this.cboCommand.Size = new System.Drawing.Size(136, 21);
			this.cboCommand.TabIndex = 4;
			this.cboCommand.SelectedIndexChanged += new System.EventHandler(this.cboCommand_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 1;
			this.label1.Text = "Device";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(160, 16);
			this.label2.Name = "label2";
			this.label2.TabIndex = 3;
			this.label2.Text = "Command";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(304, 16);
			this.label3.Name = "label3";
			this.label3.TabIndex = 5;
			this.label3.Text = "Setting";
			// 
			// ucDeviceCommandSelect
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "ucDeviceCommandSelect";
			this.Size = new System.Drawing.Size(456, 72);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
