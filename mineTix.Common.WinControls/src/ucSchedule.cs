/*
 * Edits one tvSchedule through a name box, an Enabled check box, a macro drop-down and two modes.
 * Once uses a date picker and a time picker; Daily uses a check box and time picker for each
 * weekday. SetScriptList must fill the macro list before ScheduleShow, because ScheduleShow
 * selects a macro by index. ScheduleShow copies the schedule into the controls, IsValid checks the
 * macro choice, and ScheduleUpdate copies every control back. Choosing Daily or Once enables one
 * set of pickers and disables the other.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Editor of one schedule: its name, whether it is on, the macro it runs, and either one date
    /// and time or a time for each day of the week.
    /// </summary>
    public class ucSchedule : System.Windows.Forms.UserControl
    {
        #region Private Members

        /// <summary>
        /// Index 0 is Sunday. This order must match chkDays, dtpDays and the Sunday-to-Saturday
        /// property order used in ScheduleShow and ScheduleUpdate.
        /// </summary>
        private static readonly string[] _dayNames = new string[] {
            "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.Label lblScript;
        private System.Windows.Forms.ComboBox cboScript;
        private System.Windows.Forms.RadioButton rbOnce;
        private System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.DateTimePicker dtpTime;
        /// <summary>
        /// Seven rows each, built in InitializeComponent, with index 0 for Sunday through index 6
        /// for Saturday.
        /// </summary>
        private System.Windows.Forms.CheckBox[] chkDays;
        private System.Windows.Forms.DateTimePicker[] dtpDays;
        private System.Windows.Forms.ErrorProvider epSchedule;
        private System.ComponentModel.IContainer components = null;

        #endregion Private Members

        #region Constructor

        public ucSchedule()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// List entries are numbered from 1 for display, as in "1: name", but entry i stands for
        /// macros[i]. ScriptNumber therefore stores the zero-based index. Clearing the list first
        /// drops any earlier selection.
        /// </summary>
        public void SetScriptList(tvMacroCollection macros)
        {
            cboScript.Items.Clear();
            for (int i = 0; i < macros.Count; i++)
            {
                cboScript.Items.Add((i + 1).ToString() + ": " + macros[i].MacroName);
            }
        }

        public void ScheduleShow(tvSchedule schedule)
        {
            txtName.Text = schedule.ScheduleName;
            chkEnabled.Checked = schedule.ScheduleEnabled;
            // An index outside the filled list shows no selection. For example, ScriptNumber 5
            // with three macros listed gives -1.
            cboScript.SelectedIndex = (schedule.ScriptNumber >= 0 && schedule.ScriptNumber < cboScript.Items.Count) ? schedule.ScriptNumber : -1;
            // Any interval other than tvDaily is shown as Once. A change here fires
            // rbDaily_CheckedChanged, which sets which pickers are enabled.
            rbDaily.Checked = (schedule.OnceDaily == tvScheduleInterval.tvDaily);
            rbOnce.Checked = !rbDaily.Checked;
            dtpDate.Value = DateGet(schedule.ActivationDate);
            dtpTime.Value = TimeGet(schedule.ActivationTime);

            // These arrays let the loop below fill the rows by index, so their order must follow
            // chkDays.
            bool[] enabled = new bool[] { schedule.SundayEnabled, schedule.MondayEnabled, schedule.TuesdayEnabled,
                schedule.WednesdayEnabled, schedule.ThursdayEnabled, schedule.FridayEnabled, schedule.SaturdayEnabled };
            tvScheduleClockTime[] times = new tvScheduleClockTime[] { schedule.SundayActivationTime, schedule.MondayActivationTime,
                schedule.TuesdayActivationTime, schedule.WednesdayActivationTime, schedule.ThursdayActivationTime,
                schedule.FridayActivationTime, schedule.SaturdayActivationTime };

            for (int i = 0; i < 7; i++)
            {
                chkDays[i].Checked = enabled[i];
                dtpDays[i].Value = TimeGet(times[i]);
            }
            // Clears an error mark left by an earlier IsValid on another schedule.
            epSchedule.SetError(cboScript, string.Empty);
        }

        public void ScheduleUpdate(ref tvSchedule schedule)
        {
            schedule.ScheduleName = txtName.Text;
            schedule.ScheduleEnabled = chkEnabled.Checked;
            // No selection is stored as 0, the first macro. IsValid allows this only when the
            // schedule is disabled.
            schedule.ScriptNumber = (cboScript.SelectedIndex < 0) ? 0 : cboScript.SelectedIndex;
            schedule.OnceDaily = rbDaily.Checked ? tvScheduleInterval.tvDaily : tvScheduleInterval.tvOnce;
            // The constructor receives month, day and the full year, in that order.
            schedule.ActivationDate = new tvScheduleDate(dtpDate.Value.Month, dtpDate.Value.Day, dtpDate.Value.Year);
            // Both the Once values and the Daily values are written whichever mode is chosen, so
            // switching modes later keeps the other set.
            schedule.ActivationTime = TimeSet(dtpTime);
            schedule.SundayEnabled = chkDays[0].Checked;
            schedule.SundayActivationTime = TimeSet(dtpDays[0]);
            schedule.MondayEnabled = chkDays[1].Checked;
            schedule.MondayActivationTime = TimeSet(dtpDays[1]);
            schedule.TuesdayEnabled = chkDays[2].Checked;
            schedule.TuesdayActivationTime = TimeSet(dtpDays[2]);
            schedule.WednesdayEnabled = chkDays[3].Checked;
            schedule.WednesdayActivationTime = TimeSet(dtpDays[3]);
            schedule.ThursdayEnabled = chkDays[4].Checked;
            schedule.ThursdayActivationTime = TimeSet(dtpDays[4]);
            schedule.FridayEnabled = chkDays[5].Checked;
            schedule.FridayActivationTime = TimeSet(dtpDays[5]);
            schedule.SaturdayEnabled = chkDays[6].Checked;
            schedule.SaturdayActivationTime = TimeSet(dtpDays[6]);
        }

        /// <summary>
        /// An enabled schedule must name the macro it runs.
        /// </summary>
        public bool IsValid()
        {
            // A disabled schedule is valid even without a macro.
            bool valid = !chkEnabled.Checked || cboScript.SelectedIndex >= 0;

            epSchedule.SetError(cboScript, valid ? string.Empty : "Select the macro to run");

            return valid;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// tvScheduleDate gives its value only as text, two digits each for month, day and the
        /// year from 2000.
        /// </summary>
        private static DateTime DateGet(tvScheduleDate date)
        {
            string text = date.ToString();

            try
            {
                // Characters 0–1 are the month and 2–3 the day, and everything from index 4 is
                // added to 2000 as the year. A parse failure, or a month or day out of range,
                // falls back to 2000-01-01, which is dtpDate's MinDate.
                return new DateTime(2000 + int.Parse(text.Substring(4)), int.Parse(text.Substring(0, 2)), int.Parse(text.Substring(2, 2)));
            }
            catch (Exception)
            {
                return new DateTime(2000, 1, 1);
            }
        }

        /// <summary>
        /// tvScheduleClockTime gives its value only as text, two digits each for hour, minute
        /// and second.
        /// </summary>
        private static DateTime TimeGet(tvScheduleClockTime time)
        {
            string text = time.ToString();

            try
            {
                // For example, "143005" becomes today at 14:30:05. The date part exists only
                // because the picker needs a DateTime; TimeSet reads back just the hour, minute
                // and second. Any failure shows midnight.
                return DateTime.Today.Add(new TimeSpan(int.Parse(text.Substring(0, 2)), int.Parse(text.Substring(2, 2)), int.Parse(text.Substring(4, 2))));
            }
            catch (Exception)
            {
                return DateTime.Today;
            }
        }

        private static tvScheduleClockTime TimeSet(DateTimePicker picker)
        {
            // The picker's date part and milliseconds are dropped.
            return new tvScheduleClockTime(picker.Value.Hour, picker.Value.Minute, picker.Value.Second);
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// Choosing Once also lands here, because checking rbOnce unchecks rbDaily. The day rows
        /// are enabled only in Daily mode and the single date and time only in Once mode.
        /// </summary>
        private void rbDaily_CheckedChanged(object sender, EventArgs e)
        {
            dtpDate.Enabled = !rbDaily.Checked;
            dtpTime.Enabled = !rbDaily.Checked;
            for (int i = 0; i < 7; i++)
            {
                chkDays[i].Enabled = rbDaily.Checked;
                dtpDays[i].Enabled = rbDaily.Checked;
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// components is created in InitializeComponent and owns epSchedule, so disposing it also
        /// releases the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.lblScript = new System.Windows.Forms.Label();
            this.cboScript = new System.Windows.Forms.ComboBox();
            this.rbOnce = new System.Windows.Forms.RadioButton();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.chkDays = new System.Windows.Forms.CheckBox[7];
            this.dtpDays = new System.Windows.Forms.DateTimePicker[7];
            this.epSchedule = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(0, 4);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(48, 16);
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(48, 0);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(176, 20);
            this.txtName.TabIndex = 0;
            // 
            // chkEnabled
            // 
            this.chkEnabled.Location = new System.Drawing.Point(240, 0);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(80, 20);
            this.chkEnabled.TabIndex = 1;
            this.chkEnabled.Text = "Enabled";
            // 
            // lblScript
            // 
            this.lblScript.Location = new System.Drawing.Point(0, 32);
            this.lblScript.Name = "lblScript";
            this.lblScript.Size = new System.Drawing.Size(48, 16);
            this.lblScript.Text = "Macro:";
            // 
            // cboScript
            // 
            this.cboScript.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScript.Location = new System.Drawing.Point(48, 28);
            this.cboScript.Name = "cboScript";
            this.cboScript.Size = new System.Drawing.Size(176, 21);
            this.cboScript.TabIndex = 2;
            // 
            // rbOnce
            // 
            this.rbOnce.Checked = true;
            this.rbOnce.Location = new System.Drawing.Point(0, 60);
            this.rbOnce.Name = "rbOnce";
            this.rbOnce.Size = new System.Drawing.Size(56, 20);
            this.rbOnce.TabIndex = 3;
            this.rbOnce.TabStop = true;
            this.rbOnce.Text = "Once";
            // 
            // dtpDate
            // 
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(64, 60);
            this.dtpDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDate.MaxDate = new System.DateTime(2255, 12, 31, 0, 0, 0, 0);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(96, 20);
            this.dtpDate.TabIndex = 4;
            // 
            // dtpTime
            // 
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTime.Location = new System.Drawing.Point(168, 60);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(96, 20);
            this.dtpTime.TabIndex = 5;
            // 
            // rbDaily
            // 
            this.rbDaily.Location = new System.Drawing.Point(0, 88);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(56, 20);
            this.rbDaily.TabIndex = 6;
            this.rbDaily.Text = "Daily";
            this.rbDaily.CheckedChanged += new System.EventHandler(this.rbDaily_CheckedChanged);
            // 
            // chkDays, dtpDays: one row per weekday, Sunday first
            // 
            for (int i = 0; i < 7; i++)
            {
                this.chkDays[i] = new System.Windows.Forms.CheckBox();
                this.chkDays[i].Enabled = false;
                this.chkDays[i].Location = new System.Drawing.Point(8 + (i / 4) * 200, 112 + (i % 4) * 24);
                this.chkDays[i].Name = "chk" + _dayNames[i];
                this.chkDays[i].Size = new System.Drawing.Size(88, 20);
                this.chkDays[i].TabIndex = 7 + i * 2;
                this.chkDays[i].Text = _dayNames[i];

                this.dtpDays[i] = new System.Windows.Forms.DateTimePicker();
                this.dtpDays[i].Enabled = false;
                this.dtpDays[i].Format = System.Windows.Forms.DateTimePickerFormat.Time;
                this.dtpDays[i].Location = new System.Drawing.Point(96 + (i / 4) * 200, 112 + (i % 4) * 24);
                this.dtpDays[i].Name = "dtp" + _dayNames[i];
                this.dtpDays[i].ShowUpDown = true;
                this.dtpDays[i].Size = new System.Drawing.Size(96, 20);
                this.dtpDays[i].TabIndex = 8 + i * 2;

                this.Controls.Add(this.chkDays[i]);
                this.Controls.Add(this.dtpDays[i]);
            }
            // 
            // ucSchedule
            // 
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.chkEnabled);
            this.Controls.Add(this.lblScript);
            this.Controls.Add(this.cboScript);
            this.Controls.Add(this.rbOnce);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.dtpTime);
            this.Controls.Add(this.rbDaily);
            this.Name = "ucSchedule";
            this.Size = new System.Drawing.Size(408, 272);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
