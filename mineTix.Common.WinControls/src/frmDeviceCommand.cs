using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Base dialog of the device command editors. It owns the OK and Cancel buttons, which the
    /// derived designers position and reorder, and _returnValue, which tells the derived
    /// CommandAdd and CommandUpdate whether the user confirmed.
    /// </summary>
    public class frmDeviceCommand : System.Windows.Forms.Form
    {
        #region Protected Members

        /// <summary>
        /// True only when the last showing of the dialog was closed with OK.
        /// </summary>
        protected bool _returnValue;

        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Button btnCancel;

        #endregion Protected Members

        #region Private Members

        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDeviceCommand()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public virtual IDeviceCommand CommandAdd()
        {
            return null;
        }

        public virtual bool CommandUpdate(ref IDeviceCommand command)
        {
            return false;
        }

        #endregion Public Methods

        #region Private Events

        /// <summary>
        /// Set on every close, so a dialog shown again starts from its new result.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            _returnValue = (this.DialogResult == DialogResult.OK);

            base.OnClosed(e);
        }

        #endregion Private Events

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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(200, 327);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(280, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDeviceCommand
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(368, 357);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "frmDeviceCommand";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
