/*
 * ScriptElementAdd shows the form modally and turns the spin box value into a tvMacroElementWait.
 * OK and Cancel close the form through their DialogResult settings, and Enter and Esc are tied to
 * them.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog for a new wait step of a macro; the wait is entered in tenths of a second.
    /// </summary>
    public class frmScriptElementWait : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.NumericUpDown nudWait;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmScriptElementWait()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns the new wait step, or null on cancel.
        /// </summary>
        public tvMacroElementWait ScriptElementAdd()
        {
            // ShowDialog blocks until the form closes; Cancel, Esc and the close box all give a
            // result other than OK, and so null.
            if (ShowDialog() != DialogResult.OK)
                return null;

            // The spin box runs from 0 to 65535, so the int cast cannot overflow; the default of
            // 10 is one second.
            return new tvMacroElementWait((int)nudWait.Value);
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
            this.lblWait = new System.Windows.Forms.Label();
            this.nudWait = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudWait)).BeginInit();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWait
            // 
            this.lblWait.Location = new System.Drawing.Point(8, 12);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(136, 16);
            this.lblWait.TabIndex = 0;
            this.lblWait.Text = "Wait (x100ms):";
            // 
            // nudWait
            // 
            this.nudWait.Location = new System.Drawing.Point(152, 8);
            this.nudWait.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudWait.Name = "nudWait";
            this.nudWait.Size = new System.Drawing.Size(80, 20);
            this.nudWait.TabIndex = 1;
            this.nudWait.Value = new decimal(new int[] { 10, 0, 0, 0 });
            ((System.ComponentModel.ISupportInitialize)(this.nudWait)).EndInit();
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.nudWait);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(112, 40);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // frmScriptElementWait
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 72);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScriptElementWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Wait";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
