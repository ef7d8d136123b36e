/*
 * Wraps a ucMonitorMapList in a dialog with Select All, OK and Cancel buttons. The caller fills
 * the list with MapShow, shows the dialog, and reads SelectedMonitors afterwards. OK and Cancel
 * close the form only through their DialogResult settings, which the AcceptButton and CancelButton
 * settings also tie to Enter and Esc.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that picks the monitors a column map is copied to: the project's monitors, less
    /// the source, in a ucMonitorMapList, with OK and Cancel.
    /// </summary>
    public class frmMonitorMapAdministration : System.Windows.Forms.Form
    {
        #region Private Members

        private ucMonitorMapList ucMaps;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmMonitorMapAdministration()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Fills the list; the caller then shows the dialog. See ucMonitorMapList.MonitorMapsShow
        /// for the arguments.
        /// </summary>
        public void MapShow(ref tvProject project, string serialNumber, bool activeOnly, bool isOnline)
        {
            // project is passed on by ref, so if the list control reassigns it, the caller's
            // variable changes too.
            ucMaps.MonitorMapsShow(ref project, serialNumber, activeOnly, isOnline);
        }

        /// <summary>
        /// The texts of the monitors selected in the list.
        /// </summary>
        public ArrayList SelectedMonitors()
        {
            // This does not check how the dialog closed, so the caller tests the ShowDialog result
            // before using the list.
            return ucMaps.SelectedMonitors();
        }

        #endregion Public Methods

        #region Event Handlers

        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            // Only the list's selection changes; the dialog stays open.
            ucMaps.SelectAll();
        }

        #endregion Event Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so this check keeps Dispose from
                // calling into null.
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.ucMaps = new mineTix.Common.WinControls.ucMonitorMapList();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucMaps
            // 
            this.ucMaps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMaps.Location = new System.Drawing.Point(8, 8);
            this.ucMaps.Name = "ucMaps";
            this.ucMaps.Size = new System.Drawing.Size(352, 208);
            this.ucMaps.TabIndex = 0;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(8, 224);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(204, 224);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(285, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // frmMonitorMapAdministration
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(368, 255);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.ucMaps);
            this.MinimizeBox = false;
            this.Name = "frmMonitorMapAdministration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply Map To Monitors";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
