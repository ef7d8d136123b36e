/*
 * Holds one IP address as text, starting at 0.0.0.0. A key filter lets only digits, dots and
 * control keys be typed. IpAddress returns the text with outer white space trimmed and stores
 * whatever it is given. ucEnabled turns the text box on or off.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Entry of one IP address in dotted form; takes a whole address pasted in.
    /// </summary>
    public class ucIpPaste : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.TextBox txtIpAddress;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucIpPaste()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        public string IpAddress
        {
            get { return txtIpAddress.Text.Trim(); }
            set { txtIpAddress.Text = value; }
        }

        #endregion Public Properties

        #region Public Methods

        public void ucEnabled(bool enabled)
        {
            txtIpAddress.Enabled = enabled;
        }

        #endregion Public Methods

        #region Event Handlers

        private void txtIpAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters pass so that Backspace and Ctrl+V still work. Pasted text raises
            // no KeyPress per character, so a pasted address is limited only by MaxLength 15, not
            // by this filter.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.' && !char.IsControl(e.KeyChar))
                e.Handled = true;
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
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIpAddress.Location = new System.Drawing.Point(0, 0);
            this.txtIpAddress.MaxLength = 15;
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(112, 20);
            this.txtIpAddress.TabIndex = 0;
            this.txtIpAddress.Text = "0.0.0.0";
            this.txtIpAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIpAddress_KeyPress);
            // 
            // ucIpPaste
            // 
            this.Controls.Add(this.txtIpAddress);
            this.Name = "ucIpPaste";
            this.Size = new System.Drawing.Size(112, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
