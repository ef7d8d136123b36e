/*
 * Edits a monitor's host settings, which are six on/off flags shown as checkboxes and a whole-hour
 * clock offset shown in a spin box. SettingsShow copies the settings into the controls, and
 * SettingsUpdate copies the controls back into the same fields. Call SettingsShow first. Otherwise
 * SettingsUpdate writes the controls' starting state, which is every box unchecked and an offset
 * of 0.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Host settings of a monitor template: security, off timers, error and usage reports, and
    /// the clock offset.
    /// </summary>
    public class ucHostSettings : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.CheckBox chkEnableSecurity;
        private System.Windows.Forms.CheckBox chkEnableSystemOffTimer;
        private System.Windows.Forms.CheckBox chkEnableMotionOffTimer;
        private System.Windows.Forms.CheckBox chkEnableErrorMessages;
        private System.Windows.Forms.CheckBox chkEnableUsageReport;
        private System.Windows.Forms.CheckBox chkAdjustForDaylightSavings;
        private System.Windows.Forms.Label lblUTCOffset;
        private System.Windows.Forms.NumericUpDown nudUTCOffset;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucHostSettings()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// The settings come by ref but are only read here.
        /// </summary>
        public void SettingsShow(ref tvMonitorSettings settings, ref tvDeviceSettings device)
        {
            chkEnableSecurity.Checked = settings.EnableSecurity;
            chkEnableSystemOffTimer.Checked = settings.EnableSystemOffTimer;
            chkEnableMotionOffTimer.Checked = settings.EnableMotionOffTimer;
            chkEnableErrorMessages.Checked = settings.EnableErrorMessages;
            chkEnableUsageReport.Checked = settings.EnableUsageReport;
            chkAdjustForDaylightSavings.Checked = settings.AdjustForDaylightSavings;
            // NumericUpDown throws when Value is set outside Minimum..Maximum, so the stored
            // offset is clamped first. For example, 20 shows as 14, the Maximum set in
            // InitializeComponent, and a later SettingsUpdate then saves 14.
            nudUTCOffset.Value = Math.Max(nudUTCOffset.Minimum, Math.Min(nudUTCOffset.Maximum, settings.UTCOffset));
        }

        public bool SettingsUpdate(ref tvMonitorSettings settings, ref tvDeviceSettings device)
        {
            settings.EnableSecurity = chkEnableSecurity.Checked;
            settings.EnableSystemOffTimer = chkEnableSystemOffTimer.Checked;
            settings.EnableMotionOffTimer = chkEnableMotionOffTimer.Checked;
            settings.EnableErrorMessages = chkEnableErrorMessages.Checked;
            settings.EnableUsageReport = chkEnableUsageReport.Checked;
            settings.AdjustForDaylightSavings = chkAdjustForDaylightSavings.Checked;
            // The decimal Value is cast to int, which truncates toward zero.
            settings.UTCOffset = (int)nudUTCOffset.Value;

            // No check here can fail, so the result is always true.
            return true;
        }

        #endregion Public Methods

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
            this.chkEnableSecurity = new System.Windows.Forms.CheckBox();
            this.chkEnableSystemOffTimer = new System.Windows.Forms.CheckBox();
            this.chkEnableMotionOffTimer = new System.Windows.Forms.CheckBox();
            this.chkEnableErrorMessages = new System.Windows.Forms.CheckBox();
            this.chkEnableUsageReport = new System.Windows.Forms.CheckBox();
            this.chkAdjustForDaylightSavings = new System.Windows.Forms.CheckBox();
            this.lblUTCOffset = new System.Windows.Forms.Label();
            this.nudUTCOffset = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudUTCOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEnableSecurity
            // 
            this.chkEnableSecurity.Location = new System.Drawing.Point(8, 8);
            this.chkEnableSecurity.Name = "chkEnableSecurity";
            this.chkEnableSecurity.Size = new System.Drawing.Size(240, 20);
            this.chkEnableSecurity.TabIndex = 0;
            this.chkEnableSecurity.Text = "Enable Security";
            // 
            // chkEnableSystemOffTimer
            // 
            this.chkEnableSystemOffTimer.Location = new System.Drawing.Point(8, 32);
            this.chkEnableSystemOffTimer.Name = "chkEnableSystemOffTimer";
            this.chkEnableSystemOffTimer.Size = new System.Drawing.Size(240, 20);
            this.chkEnableSystemOffTimer.TabIndex = 1;
            this.chkEnableSystemOffTimer.Text = "Enable System Off Timer";
            // 
            // chkEnableMotionOffTimer
            // 
            this.chkEnableMotionOffTimer.Location = new System.Drawing.Point(8, 56);
            this.chkEnableMotionOffTimer.Name = "chkEnableMotionOffTimer";
            this.chkEnableMotionOffTimer.Size = new System.Drawing.Size(240, 20);
            this.chkEnableMotionOffTimer.TabIndex = 2;
            this.chkEnableMotionOffTimer.Text = "Enable Motion Off Timer";
            // 
            // chkEnableErrorMessages
            // 
            this.chkEnableErrorMessages.Location = new System.Drawing.Point(8, 80);
            this.chkEnableErrorMessages.Name = "chkEnableErrorMessages";
            this.chkEnableErrorMessages.Size = new System.Drawing.Size(240, 20);
            this.chkEnableErrorMessages.TabIndex = 3;
            this.chkEnableErrorMessages.Text = "Enable Error Messages";
            // 
            // chkEnableUsageReport
            // 
            this.chkEnableUsageReport.Location = new System.Drawing.Point(8, 104);
            this.chkEnableUsageReport.Name = "chkEnableUsageReport";
            this.chkEnableUsageReport.Size = new System.Drawing.Size(240, 20);
            this.chkEnableUsageReport.TabIndex = 4;
            this.chkEnableUsageReport.Text = "Enable Usage Report";
            // 
            // lblUTCOffset
            // 
            this.lblUTCOffset.Location = new System.Drawing.Point(8, 136);
            this.lblUTCOffset.Name = "lblUTCOffset";
            this.lblUTCOffset.Size = new System.Drawing.Size(120, 16);
            this.lblUTCOffset.Text = "UTC Offset (hours):";
            // 
            // nudUTCOffset
            // 
            this.nudUTCOffset.Location = new System.Drawing.Point(128, 132);
            this.nudUTCOffset.Maximum = new decimal(new int[] { 14, 0, 0, 0 });
            this.nudUTCOffset.Minimum = new decimal(new int[] { 12, 0, 0, -2147483648 });
            this.nudUTCOffset.Name = "nudUTCOffset";
            this.nudUTCOffset.Size = new System.Drawing.Size(48, 20);
            this.nudUTCOffset.TabIndex = 5;
            // 
            // chkAdjustForDaylightSavings
            // 
            this.chkAdjustForDaylightSavings.Location = new System.Drawing.Point(8, 160);
            this.chkAdjustForDaylightSavings.Name = "chkAdjustForDaylightSavings";
            this.chkAdjustForDaylightSavings.Size = new System.Drawing.Size(240, 20);
            this.chkAdjustForDaylightSavings.TabIndex = 6;
            this.chkAdjustForDaylightSavings.Text = "Adjust For Daylight Savings";
            // 
            // ucHostSettings
            // 
            this.Controls.Add(this.chkEnableSecurity);
            this.Controls.Add(this.chkEnableSystemOffTimer);
            this.Controls.Add(this.chkEnableMotionOffTimer);
            this.Controls.Add(this.chkEnableErrorMessages);
            this.Controls.Add(this.chkEnableUsageReport);
            this.Controls.Add(this.lblUTCOffset);
            this.Controls.Add(this.nudUTCOffset);
            this.Controls.Add(this.chkAdjustForDaylightSavings);
            this.Name = "ucHostSettings";
            this.Size = new System.Drawing.Size(496, 248);
            ((System.ComponentModel.ISupportInitialize)(this.nudUTCOffset)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
