/*
 * Holds one IP address as plain text in a single text box that fills the control. IpAddress reads
 * and writes that text as it stands, with no trimming and no format check.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Entry of one IP address in dotted form.
    /// </summary>
    public class ucIP : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.TextBox txtIP;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucIP()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// The 15-character MaxLength set below fits the longest dotted address, 255.255.255.255.
        /// MaxLength limits only what the user types, not text set through this setter.
        /// </summary>
        public string IpAddress
        {
            get { return txtIP.Text; }
            set { txtIP.Text = value; }
        }

        #endregion Public Properties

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
            this.txtIP = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtIP
            // 
            this.txtIP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIP.Location = new System.Drawing.Point(0, 0);
            this.txtIP.MaxLength = 15;
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(120, 20);
            this.txtIP.TabIndex = 0;
            // 
            // ucIP
            // 
            this.Controls.Add(this.txtIP);
            this.Name = "ucIP";
            this.Size = new System.Drawing.Size(120, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
