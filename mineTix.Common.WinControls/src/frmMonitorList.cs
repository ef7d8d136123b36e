/*
 * Lets the user pick monitors for a load: the constructor sets whether more than one may be
 * picked, then MonitorSelect fills the list control with the given collection, shows the form
 * modally and turns the control's selection into a typed array.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that picks the monitors a configuration is loaded into. With DHCP on several
    /// monitors can be picked; a template with a fixed IP address fits one monitor only.
    /// </summary>
    public class frmMonitorList : System.Windows.Forms.Form
    {
        #region Private Members

        private mineTix.Common.WinControls.ucMonitorList ucMonitors;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmMonitorList(bool dhcpEnabled)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates ucMonitors.
            ucMonitors.MultipleSelectionEnabled = dhcpEnabled;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns the picked monitors, an empty array when none is picked, or null on cancel.
        /// The monitors returned are the list's copies of the given ones.
        /// </summary>
        public tvMonitorActive[] MonitorSelect(ref tvMonitorCollection monitors)
        {
            // The list is filled before ShowDialog because ShowDialog blocks until the form
            // closes.
            ucMonitors.MonitorsShow(monitors);

            // The buttons carry DialogResult values, so Cancel, Escape or the window's close box
            // all end here with null.
            if (ShowDialog() != DialogResult.OK)
                return null;

            ArrayList selected = ucMonitors.SelectedMonitors();

            // Every element of the selection must be a tvMonitorActive, or ToArray throws
            // InvalidCastException.
            return (tvMonitorActive[])selected.ToArray(typeof(tvMonitorActive));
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucMonitors = new mineTix.Common.WinControls.ucMonitorList();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucMonitors
            // 
            this.ucMonitors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMonitors.Location = new System.Drawing.Point(8, 8);
            this.ucMonitors.Name = "ucMonitors";
            this.ucMonitors.Size = new System.Drawing.Size(344, 256);
            this.ucMonitors.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(192, 272);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(276, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmMonitorList
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 304);
            this.Controls.Add(this.ucMonitors);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmMonitorList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select TekMonitor(s)";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
