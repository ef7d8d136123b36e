using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Control that defines set of Monitor and Recorder scheduled actions
	/// </summary>
	public class ucWizardScheduleDefinition : System.Windows.Forms.UserControl
	{
		//required constants
		private const int BUTTON_STATE_RENAME = 0;
		private const int BUTTON_STATE_APPLY = 1;

		//required data members
		private		bool			_isFirstTime = true;
		private		tvScheduleCollection	_schedules;
		private		int			_current;
		private		int			_previous;

		ucSchedule ucSchedule1;
		private System.Windows.Forms.Button btnAction;
		private System.Windows.Forms.ComboBox cboSelect;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ErrorProvider controlError;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ucWizardScheduleDefinition()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_current = 0;
			_previous = 0;
		}

		/// <summary>
		/// Show the current monitor's settings
		/// </summary>
		public void MonitorShow(ref tvDeviceSettings device)
		{
			//show macro list
			ucSchedule1.SetScriptList(device.Macros);

			//initialize user information
			cboSelect.Items.Clear();
			_schedules = new tvScheduleCollection();
			// This assumes device.Schedules holds at least four entries.
			for(int i=0; i<4; i++)
			{
				_schedules.Add(new tvSchedule(device.Schedules[i]));
				// The label is 1-based, so i = 1 gives "Schedule 2: " plus the name.
				string s = "Schedule " + (i+1).ToString() + ": " + device.Schedules[i].ScheduleName;
				cboSelect.Items.Add(s);
			}
			// Re-arm the first-time skip so the selection set just below doesn't save stale editor
			// contents into the new collection.
			_isFirstTime = true;

			//show the current item
			cboSelect.SelectedIndex = _current;
		}

		/// <summary>
		/// Update the current monitor's settings.
		/// Parameter passed will denote the device that will be updated
		/// </summary>
		public bool MonitorUpdate(ref tvDeviceSettings device)
		{
			//get the current one first
			tvSchedule schedule = _schedules[_current];
			// Flush the editor into the shown schedule before the collection replaces
			// device.Schedules.
			ucSchedule1.ScheduleUpdate(ref schedule);

			//update the data members of the schedules
			ScheduleUpdate();

			//update the device with the new information
			device.Schedules = _schedules;
			// This always reports success; checks belong in IsValid.
			return true;
		}

		/// <summary>
		/// Determine if all the values are valid before allowing user to continue
		/// </summary>
		public bool IsValid()
		{
			return ucSchedule1.IsValid();
		}

		#region interface event handlers

		/// <summary>
		/// Handler for the schedule selection change.  Stores the previous schedule and shows the selected one.
		/// </summary>
		private void cboSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//check if a change is made
			bool bUpdateSchedule = (_current != cboSelect.SelectedIndex);

			//initialize the settings for the first time
			_current = cboSelect.SelectedIndex;
			// The first selection after MonitorShow only shows a schedule, because the editor
			// still holds data from before the reload and saving it would overwrite the freshly
			// loaded copy.
			if(_isFirstTime)
			{
				_isFirstTime = false;
			}
			else if(bUpdateSchedule)
			{
				// This must run before ScheduleShow, since it writes the editor back into
				// _previous, which still names the schedule that was on screen.
				ScheduleUpdate();
			}

			ScheduleShow(_current);
		}

		/// <summary>
		/// Handler for the "Arrow Keys" that will be disabled to prevent the combo
		/// selection text from being "word wheeled" when user selects a schedule.
		/// (NOTE - this has to be dropdown list since random text must not be allowed, but
		///		"word wheeling" text must be prohibited due to getting the same event that
		///		denotes that a change has occured with empty text -- which ultimately
		///		screws up the data)
		/// </summary>
		private void cboSelect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode.ToString().Equals("Up") || e.KeyCode.ToString().Equals("Down"))
			{
				if ((int)cboSelect.DropDownStyle == (int)ComboBoxStyle.Simple)
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Any selection will allow button click (rename or apply)
		/// </summary>
		private void cboSelect_TextChanged(object sender, System.EventArgs e)
		{
			btnAction.Enabled = true;
		}

		private void btnAction_Click(object sender, System.EventArgs e)
		{
			//copy the current item
			tvSchedule schedule = _schedules[_current];
			string s = schedule.ScheduleName;
			// This is the 1-based number used in the combo text, so _current = 0 gives "Schedule
			// 1: ".
			int index = _current + 1;
			// Pull unsaved edits into the schedule first, so redisplaying it after the rename
			// doesn't drop them.
			ucSchedule1.ScheduleUpdate(ref schedule);

			//open dialog to rename schedule
			frmDialogTextLine dlg = new frmDialogTextLine();
			dlg.CaptionAndLabelSet("Rename Schedule", "Schedule Name:");
			dlg.TextShow(ref s);
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				//update caption
				dlg.TextUpdate(ref s);
				schedule.ScheduleName = s;
				cboSelect.Items[_current] = "Schedule " + index.ToString() + ": " + s;

				//update schedule name on control
				ucSchedule1.ScheduleShow(schedule);
			}
		}

		private void radiobuttonSchedule1_CheckedChanged(object sender, System.EventArgs e)
		{
			//update the old one
			ScheduleUpdate();

			//show the selected one
			ScheduleShow(1);
		}

		private void radiobuttonSchedule2_CheckedChanged(object sender, System.EventArgs e)
		{
			//update the old one
			ScheduleUpdate();

			//show the selected one
			ScheduleShow(2);
		}

		private void radiobuttonSchedule3_CheckedChanged(object sender, System.EventArgs e)
		{
			//update the old one
			ScheduleUpdate();

			//show the selected one
			ScheduleShow(3);
		}

		private void radiobuttonSchedule4_CheckedChanged(object sender, System.EventArgs e)
		{
			//update the old one
			ScheduleUpdate();

			//show the selected one
			ScheduleShow(4);
		}
		#endregion
		
		#region private methods

		/// <summary>
		/// Private method to update the previous schedule with the new settings
		/// </summary>
		private void ScheduleUpdate()
		{
			//update the old one
			tvSchedule schedule = _schedules[_previous];
			ucSchedule1.ScheduleUpdate(ref schedule);

			//show the new name
			cboSelect.Items[_previous] = "Schedule " + (_previous + 1).ToString() + ": " +
			schedule.ScheduleName;
		}
		
		/// <summary>
		/// Private method to show the new schedule
		/// </summary>
		private void ScheduleShow(int index)
		{
			//show the selected one
			tvSchedule schedule = _schedules[index];
			ucSchedule1.ScheduleShow(schedule);
			// ScheduleUpdate always writes to _previous, so this must track whichever schedule the
			// editor is showing.
			_previous = index;
		}
		#endregion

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
			this.components = new System.ComponentModel.Container();
			this.controlError = new System.Windows.Forms.ErrorProvider(this.components);
			this.ucSchedule1 = new mineTix.Common.WinControls.ucSchedule();
			this.btnAction = new System.Windows.Forms.Button();
			this.cboSelect = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.controlError)).BeginInit();
			this.SuspendLayout();
			// 
			// controlError
			// 
			this.controlError.ContainerControl = this;
			// 
			// ucSchedule1
			// 
			this.ucSchedule1.Location = new System.Drawing.Point(0, 29);
			this.ucSchedule1.Name = "ucSchedule1";
			this.ucSchedule1.Size = new System.Drawing.Size(408, 272);
			this.ucSchedule1.TabIndex = 100;
			// 
			// btnAction
			// 
			this.btnAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAction.Location = new System.Drawing.Point(416, 0);
			this.btnAction.Name = "btnAction";
			this.btnAction.Size = new System.Drawing.Size(56, 21);
			this.btnAction.TabIndex = 103;
			this.btnAction.Text = "Rename";
			this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
			// 
			// cboSelect
			// 
			this.cboSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboSelect.DisplayMember = "ScriptName";
			this.cboSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSelect.Location = new System.Drawing.Point(96, 0);
			this.cboSelect.MaxLength = 20;
			this.cboSelect.Name = "cboSelect";
			this.cboSelect.Size = new System.Drawing.Size(312, 21);
			this.cboSelect.TabIndex = 102;
			this.cboSelect.SelectedIndexChanged += new System.EventHandler(this.cboSelect_SelectedIndexChanged);
			this.cboSelect.TextChanged += new System.EventHandler(this.cboSelect_TextChanged);
			this.cboSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboSelect_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 101;
			this.label3.Text = "Select Schedule:";
			// 
			// ucWizardScheduleDefinition
			// 
			this.Controls.Add(this.btnAction);
			this.Controls.Add(this.cboSelect);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ucSchedule1);
			this.Name = "ucWizardScheduleDefinition";
			this.Size = new System.Drawing.Size(480, 288);
			((System.ComponentModel.ISupportInitialize)(this.controlError)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
