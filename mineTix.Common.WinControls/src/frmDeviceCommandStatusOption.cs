/*
 * Asks for the name of one status option and its no-broadcast flag in a modal dialog, and hands
 * both back through ref parameters. OptionAdd and OptionUpdate each load the flag (and, for an
 * update, the name) into the controls, then call ShowDialog. They copy the control values back
 * only when it returns OK, which btnOk supplies through its DialogResult property. Nothing is kept
 * on the form between calls beyond what the controls still hold.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog for the name of one status option and its flag, the value given to
    /// tvDeviceCommandStatusOption(bool noBroadcast).
    /// </summary>
    public class frmDeviceCommandStatusOption : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOptionName;
        private System.Windows.Forms.CheckBox chkNoBroadcast;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandStatusOption()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns the entered name and sets flag, or returns String.Empty on cancel.
        /// </summary>
        public string OptionAdd(ref bool flag)
        {
            // String.Empty is returned on cancel, and also when the user confirms with an empty
            // box, so a caller testing for an empty name treats both alike.
            string name = string.Empty;

            chkNoBroadcast.Checked = flag;

            if (ShowDialog() == DialogResult.OK)
            {
                name = txtOptionName.Text;
                flag = chkNoBroadcast.Checked;
            }

            return name;
        }

        /// <summary>
        /// Name and flag are written back only when the user confirmed.
        /// </summary>
        public bool OptionUpdate(ref string name, ref bool flag)
        {
            txtOptionName.Text = name;
            chkNoBroadcast.Checked = flag;

            // On cancel both ref values keep what the caller passed in.
            if (ShowDialog() != DialogResult.OK)
                return false;

            name = txtOptionName.Text;
            flag = chkNoBroadcast.Checked;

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
            this.label1 = new System.Windows.Forms.Label();
            this.txtOptionName = new System.Windows.Forms.TextBox();
            this.chkNoBroadcast = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Option Name:";
            // 
            // txtOptionName
            // 
            this.txtOptionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOptionName.Location = new System.Drawing.Point(88, 8);
            this.txtOptionName.Name = "txtOptionName";
            this.txtOptionName.Size = new System.Drawing.Size(256, 20);
            this.txtOptionName.TabIndex = 1;
            this.txtOptionName.Text = "";
            // 
            // chkNoBroadcast
            // 
            this.chkNoBroadcast.Location = new System.Drawing.Point(88, 32);
            this.chkNoBroadcast.Name = "chkNoBroadcast";
            this.chkNoBroadcast.Size = new System.Drawing.Size(160, 24);
            this.chkNoBroadcast.TabIndex = 2;
            this.chkNoBroadcast.Text = "No Broadcast";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(184, 64);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDeviceCommandStatusOption
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(352, 94);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkNoBroadcast);
            this.Controls.Add(this.txtOptionName);
            this.Controls.Add(this.label1);
            this.Name = "frmDeviceCommandStatusOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Status Command Option";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
