/*
 * Collects one whole-number value for a macro step: the caller sets the step's caption and the
 * value's label, may preset ElementValue, shows the form as a dialog and reads ElementValue back
 * when OK is returned; Enter and Escape act as OK and Cancel.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog for the value of one macro step, such as a wait time or a command value.
    /// </summary>
    public class frmMacroLiteral : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.NumericUpDown nudValue;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmMacroLiteral()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        public string ElementName
        {
            set { lblName.Text = value; }
        }

        public int ElementValue
        {
            // The decimal is cast to int, which always fits because the range tops out at 65535.
            get { return (int)nudValue.Value; }
            // Clamps into the up-down's range of 0 to 65535 before assigning, since NumericUpDown
            // throws on an out-of-range Value; for example 70000 becomes 65535 and -5 becomes 0.
            set { nudValue.Value = Math.Max(nudValue.Minimum, Math.Min(nudValue.Maximum, value)); }
        }

        public string ValueLabel
        {
            set { lblValue.Text = value; }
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.nudValue = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).BeginInit();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(8, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(264, 16);
            this.lblName.TabIndex = 0;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(8, 36);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(136, 16);
            this.lblValue.TabIndex = 1;
            this.lblValue.Text = "Value";
            // 
            // nudValue
            // 
            this.nudValue.Location = new System.Drawing.Point(152, 32);
            this.nudValue.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new System.Drawing.Size(80, 20);
            this.nudValue.TabIndex = 2;
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).EndInit();
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.nudValue);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(112, 64);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            // 
            // frmMacroLiteral
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 96);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMacroLiteral";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Macro Step Value";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
