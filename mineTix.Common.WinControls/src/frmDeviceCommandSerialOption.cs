/*
 * Edits one serial command option in a modal form. All of its fields live in the embedded ucOption
 * control, and the form itself only supplies OK and Cancel.
 */
using System;
using System.Windows.Forms;

using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog for one serial command option: name, operation flags, transmit, receive and
    /// feedback.
    /// </summary>
    public class frmDeviceCommandSerialOption : System.Windows.Forms.Form
    {
        #region Private Members

        private ucDeviceCommandSerialOption ucOption;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandSerialOption()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns a new option holding the entered values, or null on cancel.
        /// </summary>
        public tvDeviceCommandSerialOption CommandOptionAdd()
        {
            tvDeviceCommandSerialOption option = new tvDeviceCommandSerialOption("New Serial Option");

            // The new option is loaded into the control before the form is shown, so the user
            // starts from its values; on cancel it is dropped and null is returned.
            ucOption.CommandOptionShow(ref option);

            if (ShowDialog() != DialogResult.OK)
                return null;

            ucOption.CommandOptionGet(ref option);

            return option;
        }

        /// <summary>
        /// Changes the option in place only when the user confirmed.
        /// </summary>
        public bool ComandOptionUpdate(ref tvDeviceCommandSerialOption option)
        {
            // The control is loaded from the option, and CommandOptionGet writes back to the same
            // object only after OK, so on cancel nothing is read back; the ref is never
            // reassigned.
            ucOption.CommandOptionShow(ref option);

            if (ShowDialog() != DialogResult.OK)
                return false;

            ucOption.CommandOptionGet(ref option);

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucOption = new mineTix.Common.WinControls.ucDeviceCommandSerialOption();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucOption
            // 
            this.ucOption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucOption.Location = new System.Drawing.Point(8, 8);
            this.ucOption.Name = "ucOption";
            this.ucOption.Size = new System.Drawing.Size(328, 256);
            this.ucOption.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(176, 272);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(256, 272);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDeviceCommandSerialOption
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(344, 302);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ucOption);
            this.Name = "frmDeviceCommandSerialOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Serial Command Option";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
