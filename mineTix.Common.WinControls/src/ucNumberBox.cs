/*
 * Wraps one docked, right-aligned text box so that only digits and control keys can be typed, and
 * exposes its text as an int through Value. ReadOnly and PasswordCharacter pass straight through
 * to the inner box.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Text box that takes digits only and gives them as an int.
    /// </summary>
    public class ucNumberBox : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.TextBox txtNumber;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucNumberBox()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        public int Value
        {
            get
            {
                int value = 0;

                // When the text doesn't parse, TryParse leaves value at 0. This covers an empty
                // box and digits past int.MaxValue, such as "3000000000", so both read as 0.
                int.TryParse(txtNumber.Text, out value);

                return value;
            }
            // A negative value is written as "-5" and parses back to -5, even though the key
            // filter rejects a typed minus sign.
            set { txtNumber.Text = value.ToString(); }
        }

        public bool ReadOnly
        {
            get { return txtNumber.ReadOnly; }
            set { txtNumber.ReadOnly = value; }
        }

        public char PasswordCharacter
        {
            get { return txtNumber.PasswordChar; }
            set { txtNumber.PasswordChar = value; }
        }

        #endregion Public Properties

        #region Event Handlers

        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through so that editing still works.
            // Setting Handled drops any other non-digit before it reaches the box.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        #endregion Event Handlers

        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the owned components. A finalizer call goes straight
            // to the base class.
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
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtNumber
            // 
            this.txtNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNumber.Location = new System.Drawing.Point(0, 0);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(84, 20);
            this.txtNumber.TabIndex = 0;
            this.txtNumber.Text = "0";
            this.txtNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // ucNumberBox
            // 
            this.Controls.Add(this.txtNumber);
            this.Name = "ucNumberBox";
            this.Size = new System.Drawing.Size(84, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
