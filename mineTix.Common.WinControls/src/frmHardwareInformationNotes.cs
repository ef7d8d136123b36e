/*
 * Shows a driver's notes in a read-only, scrollable text box that fills a modeless window.
 * DriverNotes only loads the title and text; the caller shows the form itself.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Modeless window with the notes of a device driver.
    /// </summary>
    public class frmHardwareInformationNotes : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.TextBox txtNotes;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmHardwareInformationNotes()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public void DriverNotes(string notes, string manufacturer, string driverName)
        {
            // The title is the manufacturer, a spaced dash, then the driver name.
            Text = manufacturer + " - " + driverName;
            txtNotes.Text = notes;
            // Clears any selection in the box so the new notes do not come up highlighted.
            txtNotes.SelectionLength = 0;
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
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtNotes
            // 
            this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotes.Location = new System.Drawing.Point(0, 0);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(400, 300);
            this.txtNotes.TabIndex = 0;
            // 
            // frmHardwareInformationNotes
            // 
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.txtNotes);
            this.Name = "frmHardwareInformationNotes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Driver Notes";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
