/*
 * Lets the user pick one device driver of a given port type from a driver folder in a modal
 * dialog. Each public Select method passes its port type and an IP flag to DriverSelect.
 * DriverSelect loads the matching drivers through tvDataServiceDevice, hands them to the
 * ucSelector control, shows the dialog and returns the control's selected device. Both the OK
 * button and the selector's DriverSelected event end the dialog with OK.
 */
using System;
using System.Windows.Forms;

using mineTix.Common.DataService;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that lists the drivers of one port type found in the drivers folder and returns
    /// the one whose model the user picks, with that model set as SelectedModel.
    /// </summary>
    public class frmDriverWizard : System.Windows.Forms.Form
    {
        #region Private Members

        private ucWizardDriverSelector ucSelector;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDriverWizard()
        {
            InitializeComponent();

            // Subscribed once here, so every later DriverSelect call on the same form reuses this
            // handler rather than adding another.
            ucSelector.DriverSelected += new EventHandler(ucSelector_DriverSelected);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns the chosen serial driver, or null on cancel or when no model is selected.
        /// </summary>
        public tvDeviceSerial SelectDriver(string pathDrivers, string extension)
        {
            // The cast leaves null as null, so a cancelled dialog still reaches the caller as
            // null.
            return (tvDeviceSerial)DriverSelect(pathDrivers, tvPortType.Serial, extension, false);
        }

        public tvDeviceOutput SelectIODriver(string pathDrivers, string extension)
        {
            return (tvDeviceOutput)DriverSelect(pathDrivers, tvPortType.DigitalOutput, extension, false);
        }

        public tvDeviceIP SelectIPDriver(string pathDrivers, string extension)
        {
            // Only the IP variant passes true, which SetDevices receives as its second argument.
            return (tvDeviceIP)DriverSelect(pathDrivers, tvPortType.IPDevice, extension, true);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// The listed drivers are already opened by GetDeviceBaseCollection, so the selected one
        /// is returned as it is.
        /// </summary>
        private tvDeviceBase DriverSelect(string pathDrivers, tvPortType portType, string extension, bool isIP)
        {
            // The collection is built anew on each call, so drivers added to the folder between
            // calls appear the next time the dialog opens.
            tvDeviceBaseCollection devices = new tvDataServiceDevice().GetDeviceBaseCollection(pathDrivers, portType, extension);

            ucSelector.SetDevices(ref devices, isIP);

            if (ShowDialog() != DialogResult.OK)
                return null;

            return ucSelector.SelectedDevice;
        }

        private void ucSelector_DriverSelected(object sender, EventArgs e)
        {
            // A double-clicked model confirms the dialog like OK.
            this.DialogResult = DialogResult.OK;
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucSelector = new mineTix.Common.WinControls.ucWizardDriverSelector();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucSelector
            // 
            this.ucSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucSelector.Location = new System.Drawing.Point(8, 8);
            this.ucSelector.Name = "ucSelector";
            this.ucSelector.Size = new System.Drawing.Size(376, 208);
            this.ucSelector.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(224, 224);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDriverWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(392, 254);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ucSelector);
            this.Name = "frmDriverWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Driver";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
