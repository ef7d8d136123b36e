/*
 * Shows the monitor template list and the device template list side by side as one wizard page,
 * and passes their events on under this control's own name. The wizard sizes the page with
 * SetSize, then fills both lists with the first SettingsShow overload before the second one
 * selects the templates the current settings came from. SettingsUpdate writes the selections back
 * through the ref parameters. Both lists' TemplateSelected events feed one handler, while each
 * list's TemplateDeleted keeps its own event.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// First wizard step: the monitor template list and the device template list side by side.
    /// Their events are passed on to the wizard.
    /// </summary>
    public class ucWizardConfigurationSelector : System.Windows.Forms.UserControl
    {
        #region Private Members

        /// <summary>
        /// Wired in InitializeComponent: TemplateSelected goes to the shared handler and
        /// TemplateDeleted to MonitorTemplateDeleted.
        /// </summary>
        private mineTix.Common.WinControls.ucWizardMonitorTemplateList ucMonitorTemplates;
        private mineTix.Common.WinControls.ucWizardDeviceTemplateList ucDeviceTemplates;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Public Events

        /// <summary>
        /// Raised for a selection in either list, so a subscriber can't tell from the sender which
        /// list changed.
        /// </summary>
        public event EventHandler TemplateSelected;
        public event EventHandler MonitorTemplateDeleted;
        public event EventHandler DeviceTemplateDeleted;

        #endregion Public Events

        #region Constructor

        public ucWizardConfigurationSelector()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Splits the width between the two lists; the wizard calls it once its size is set.
        /// </summary>
        public void SetSize()
        {
            // An 8-pixel gap sits between the lists. For a width of 480 each list gets (480 - 8) /
            // 2 = 236 and the device list starts at 244, as in the designer layout; with 481 the
            // odd pixel is left over on the right. The monitor list is anchored left only while
            // the device list also anchors right, so a resize stretches just the device list until
            // this runs again.
            int width = (ClientSize.Width - 8) / 2;

            ucMonitorTemplates.SetBounds(0, 0, width, ClientSize.Height);
            ucDeviceTemplates.SetBounds(width + 8, 0, width, ClientSize.Height);
        }

        /// <summary>
        /// Fills both lists from the templates read from the template folder.
        /// </summary>
        public void SettingsShow(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings deviceSettings,
            tvMonitorSettingsCollection monitorTemplates, tvDeviceSettingsCollection deviceTemplates, ref tvMonitorCollection monitorsActive)
        {
            // Selecting by name in the other overload can only match items these calls have
            // loaded.
            ucMonitorTemplates.TemplateListSet(monitorTemplates);
            ucDeviceTemplates.TemplateListSet(deviceTemplates);
        }

        /// <summary>
        /// Selects the templates the settings were taken from.
        /// </summary>
        public void SettingsShow(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings deviceSettings, ref tvMonitorCollection monitors)
        {
            // The monitor list is given the whole monitor settings, while the device list is
            // matched on deviceSettings.TemplateName alone, so deviceSettings must not be null.
            ucMonitorTemplates.MonitorSettingsShow(ref monitorSettings);
            ucDeviceTemplates.SetSelectedItem(deviceSettings.TemplateName);
        }

        /// <summary>
        /// Copies the selected templates into the settings. A list with nothing selected leaves
        /// its settings as they were.
        /// </summary>
        public bool SettingsUpdate(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings deviceSettings)
        {
            ucMonitorTemplates.HostSettingsUpdate(ref monitorSettings);
            ucDeviceTemplates.DeviceSettingsUpdate(ref deviceSettings);

            // Always true; this page never blocks the wizard.
            return true;
        }

        public void RestoreSelections(bool setSelectedItem)
        {
            // The same flag goes to both lists.
            ucMonitorTemplates.SetLastSelectedItem(setSelectedItem);
            ucDeviceTemplates.SetLastSelectedItem(setSelectedItem);
        }

        #endregion Public Methods

        #region Event Handlers

        private void ucTemplates_TemplateSelected(object sender, EventArgs e)
        {
            // Re-raised with this control as sender and the original EventArgs.
            if (TemplateSelected != null)
                TemplateSelected(this, e);
        }

        private void ucMonitorTemplates_TemplateDeleted(object sender, EventArgs e)
        {
            if (MonitorTemplateDeleted != null)
                MonitorTemplateDeleted(this, e);
        }

        private void ucDeviceTemplates_TemplateDeleted(object sender, EventArgs e)
        {
            if (DeviceTemplateDeleted != null)
                DeviceTemplateDeleted(this, e);
        }

        #endregion Event Handlers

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
            this.ucMonitorTemplates = new mineTix.Common.WinControls.ucWizardMonitorTemplateList();
            this.ucDeviceTemplates = new mineTix.Common.WinControls.ucWizardDeviceTemplateList();
            this.SuspendLayout();
            // 
            // ucMonitorTemplates
            // 
            this.ucMonitorTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ucMonitorTemplates.Location = new System.Drawing.Point(0, 0);
            this.ucMonitorTemplates.Name = "ucMonitorTemplates";
            this.ucMonitorTemplates.Size = new System.Drawing.Size(236, 288);
            this.ucMonitorTemplates.TabIndex = 0;
            this.ucMonitorTemplates.TemplateSelected += new System.EventHandler(this.ucTemplates_TemplateSelected);
            this.ucMonitorTemplates.TemplateDeleted += new System.EventHandler(this.ucMonitorTemplates_TemplateDeleted);
            // 
            // ucDeviceTemplates
            // 
            this.ucDeviceTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucDeviceTemplates.Location = new System.Drawing.Point(244, 0);
            this.ucDeviceTemplates.Name = "ucDeviceTemplates";
            this.ucDeviceTemplates.Size = new System.Drawing.Size(236, 288);
            this.ucDeviceTemplates.TabIndex = 1;
            this.ucDeviceTemplates.TemplateSelected += new System.EventHandler(this.ucTemplates_TemplateSelected);
            this.ucDeviceTemplates.TemplateDeleted += new System.EventHandler(this.ucDeviceTemplates_TemplateDeleted);
            // 
            // ucWizardConfigurationSelector
            // 
            this.Controls.Add(this.ucDeviceTemplates);
            this.Controls.Add(this.ucMonitorTemplates);
            this.Name = "ucWizardConfigurationSelector";
            this.Size = new System.Drawing.Size(480, 288);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
