/*
 * Offers a one-line text box in a modal dialog whose caption and label the caller sets; it has no
 * method of its own that shows it. A caller sets caption and label, loads the text with TextShow,
 * calls ShowDialog, and on OK reads the edit back with TextUpdate. Enter and Escape act as OK and
 * Cancel through AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog for one line of text with a caption and a label.
    /// </summary>
    public class frmDialogTextLine : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDialogTextLine()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public void CaptionAndLabelSet(string caption, string label)
        {
            Text = caption;
            lblText.Text = label;
        }

        public void TextShow(ref string text)
        {
            txtText.Text = text;
        }

        /// <summary>
        /// Copies whatever the box holds, whatever the dialog result was, so checking for OK is up
        /// to the caller.
        /// </summary>
        public void TextUpdate(ref string text)
        {
            text = txtText.Text;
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
            this.lblText = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(8, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(96, 16);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Text:";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(104, 8);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(232, 20);
            this.txtText.TabIndex = 1;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.txtText);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(176, 40);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDialogTextLine
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 72);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDialogTextLine";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
