/*
 * Lets the user pick which macro of a device runs for each of 17 monitor events and set the system
 * and motion time-outs. MonitorShow rebuilds every event combo box from the device's macro list
 * and selects the stored macro numbers. MonitorUpdate reads the selections back through
 * MacroNumber and writes them, with both time-outs, into the same device settings. A combo's
 * selected index is the macro number itself, because item 0 is "(none)" and item n is macro n.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Wizard step for the inputs and events: which macro runs on each monitor event, and the
    /// system and motion time-outs. Entry 0 of each list is "(none)", entry n is macro n.
    /// </summary>
    public class ucWizardEvents : System.Windows.Forms.UserControl
    {
        #region Private Members

        /// <summary>
        /// Label texts in event order. The numbers array in MonitorShow and the indexes passed to
        /// MacroNumber in MonitorUpdate follow the same order, so an event has to be added or moved
        /// in all three places. InitializeComponent makes one label and one combo box per entry,
        /// placing the first nine in the left column and the rest in the right column from x = 196.
        /// </summary>
        private static readonly string[] _eventNames = new string[] {
            "On Start:", "On Time Out:", "On Connect:", "On Disconnect:", "Motion Off:",
            "Device 1 On:", "Device 1 Off:", "Device 2 On:", "Device 2 Off:", "Device 3 On:", "Device 3 Off:",
            "Device 4 On:", "Device 4 Off:", "Device 5 On:", "Device 5 Off:", "Device 6 On:", "Device 6 Off:" };

        private System.Windows.Forms.ComboBox[] cboEvents;
        private System.Windows.Forms.Label[] lblEvents;
        private System.Windows.Forms.Label lblSystemTimeOut;
        private System.Windows.Forms.Label lblMotionTimeOut;
        private mineTix.Common.WinControls.ucNumberBox nbrSystemTimeOut;
        private mineTix.Common.WinControls.ucNumberBox nbrMotionTimeOut;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucWizardEvents()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public void MonitorShow(ref tvDeviceSettings device)
        {
            foreach (ComboBox cbo in cboEvents)
            {
                // Every combo is cleared and refilled, so a device with 3 macros gives four items:
                // "(none)", "1: name", "2: name", "3: name".
                cbo.Items.Clear();
                cbo.Items.Add("(none)");
                for (int i = 0; i < device.Macros.Count; i++)
                {
                    cbo.Items.Add((i + 1).ToString() + ": " + device.Macros[i].MacroName);
                }
            }

            // One stored macro number per event, matching the _eventNames order.
            int[] numbers = new int[] {
                device.MacroStartNumber, device.MacroTimeOutNumber, device.MacroOnConnectNumber, device.MacroOnDisconnectNumber, device.MacroMotionOffNumber,
                device.MacroDeviceOnNumber, device.MacroDeviceOffNumber, device.MacroDevice2OnNumber, device.MacroDevice2OffNumber,
                device.MacroDevice3OnNumber, device.MacroDevice3OffNumber, device.MacroDevice4OnNumber, device.MacroDevice4OffNumber,
                device.MacroDevice5OnNumber, device.MacroDevice5OffNumber, device.MacroDevice6OnNumber, device.MacroDevice6OffNumber };

            for (int i = 0; i < cboEvents.Length; i++)
            {
                // A number past the macro list shows as "(none)".
                cboEvents[i].SelectedIndex = (numbers[i] < cboEvents[i].Items.Count) ? numbers[i] : 0;
            }

            // The time-outs are copied straight across in seconds.
            nbrSystemTimeOut.Value = device.SystemTimeOutSeconds;
            nbrMotionTimeOut.Value = device.MotionTimeOutSeconds;
        }

        public bool MonitorUpdate(ref tvDeviceSettings device)
        {
            // Index 0 is On Start and so on through 16 for Device 6 Off, the same order used when
            // the combos were filled.
            device.MacroStartNumber = MacroNumber(0);
            device.MacroTimeOutNumber = MacroNumber(1);
            device.MacroOnConnectNumber = MacroNumber(2);
            device.MacroOnDisconnectNumber = MacroNumber(3);
            device.MacroMotionOffNumber = MacroNumber(4);
            device.MacroDeviceOnNumber = MacroNumber(5);
            device.MacroDeviceOffNumber = MacroNumber(6);
            device.MacroDevice2OnNumber = MacroNumber(7);
            device.MacroDevice2OffNumber = MacroNumber(8);
            device.MacroDevice3OnNumber = MacroNumber(9);
            device.MacroDevice3OffNumber = MacroNumber(10);
            device.MacroDevice4OnNumber = MacroNumber(11);
            device.MacroDevice4OffNumber = MacroNumber(12);
            device.MacroDevice5OnNumber = MacroNumber(13);
            device.MacroDevice5OffNumber = MacroNumber(14);
            device.MacroDevice6OnNumber = MacroNumber(15);
            device.MacroDevice6OffNumber = MacroNumber(16);
            device.SystemTimeOutSeconds = nbrSystemTimeOut.Value;
            device.MotionTimeOutSeconds = nbrMotionTimeOut.Value;

            // Always true; nothing on this page is rejected.
            return true;
        }

        #endregion Public Methods

        #region Private Methods

        private int MacroNumber(int eventIndex)
        {
            // A combo with no selection reports -1, which is stored as 0, the "(none)" entry. So a
            // stored -1, which MonitorShow lets through because it is below Items.Count, comes
            // back as 0 after a round trip.
            return (cboEvents[eventIndex].SelectedIndex < 0) ? 0 : cboEvents[eventIndex].SelectedIndex;
        }

        #endregion Private Methods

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
            this.cboEvents = new System.Windows.Forms.ComboBox[_eventNames.Length];
            this.lblEvents = new System.Windows.Forms.Label[_eventNames.Length];
            this.lblSystemTimeOut = new System.Windows.Forms.Label();
            this.lblMotionTimeOut = new System.Windows.Forms.Label();
            this.nbrSystemTimeOut = new mineTix.Common.WinControls.ucNumberBox();
            this.nbrMotionTimeOut = new mineTix.Common.WinControls.ucNumberBox();
            this.SuspendLayout();
            // 
            // lblEvents, cboEvents: two columns, nine rows
            // 
            for (int i = 0; i < _eventNames.Length; i++)
            {
                int left = (i < 9) ? 0 : 196;
                int top = (i < 9) ? i * 24 : (i - 9) * 24;

                this.lblEvents[i] = new System.Windows.Forms.Label();
                this.lblEvents[i].Location = new System.Drawing.Point(left, top + 4);
                this.lblEvents[i].Name = "lblEvent" + i.ToString();
                this.lblEvents[i].Size = new System.Drawing.Size(80, 16);
                this.lblEvents[i].Text = _eventNames[i];

                this.cboEvents[i] = new System.Windows.Forms.ComboBox();
                this.cboEvents[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cboEvents[i].Location = new System.Drawing.Point(left + 80, top);
                this.cboEvents[i].Name = "cboEvent" + i.ToString();
                this.cboEvents[i].Size = new System.Drawing.Size(112, 21);
                this.cboEvents[i].TabIndex = i;

                this.Controls.Add(this.lblEvents[i]);
                this.Controls.Add(this.cboEvents[i]);
            }
            // 
            // lblSystemTimeOut
            // 
            this.lblSystemTimeOut.Location = new System.Drawing.Point(196, 196);
            this.lblSystemTimeOut.Name = "lblSystemTimeOut";
            this.lblSystemTimeOut.Size = new System.Drawing.Size(128, 16);
            this.lblSystemTimeOut.Text = "System Time Out (sec):";
            // 
            // nbrSystemTimeOut
            // 
            this.nbrSystemTimeOut.Location = new System.Drawing.Point(328, 192);
            this.nbrSystemTimeOut.Name = "nbrSystemTimeOut";
            this.nbrSystemTimeOut.Size = new System.Drawing.Size(60, 20);
            this.nbrSystemTimeOut.TabIndex = 17;
            // 
            // lblMotionTimeOut
            // 
            this.lblMotionTimeOut.Location = new System.Drawing.Point(196, 220);
            this.lblMotionTimeOut.Name = "lblMotionTimeOut";
            this.lblMotionTimeOut.Size = new System.Drawing.Size(128, 16);
            this.lblMotionTimeOut.Text = "Motion Time Out (sec):";
            // 
            // nbrMotionTimeOut
            // 
            this.nbrMotionTimeOut.Location = new System.Drawing.Point(328, 216);
            this.nbrMotionTimeOut.Name = "nbrMotionTimeOut";
            this.nbrMotionTimeOut.Size = new System.Drawing.Size(60, 20);
            this.nbrMotionTimeOut.TabIndex = 18;
            // 
            // ucWizardEvents
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.lblSystemTimeOut);
            this.Controls.Add(this.nbrSystemTimeOut);
            this.Controls.Add(this.lblMotionTimeOut);
            this.Controls.Add(this.nbrMotionTimeOut);
            this.Name = "ucWizardEvents";
            this.Size = new System.Drawing.Size(392, 238);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
