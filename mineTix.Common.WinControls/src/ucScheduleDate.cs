/*
 * Holds one date as free text in a docked box. When the box is validated, it shows an error icon
 * if the trimmed text is neither empty nor accepted by tvValidateDate.IsValidDateString. SetText
 * and GetText move the text in and out without converting it.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Entry of one date as text in the form month/day/year; an empty text stands for no date.
    /// </summary>
    public class ucScheduleDate : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.TextBox txtDate;
        /// <summary>
        /// Created with components, so it is released when the control disposes them.
        /// </summary>
        private System.Windows.Forms.ErrorProvider epDate;
        private System.ComponentModel.IContainer components = null;

        #endregion Private Members

        #region Constructor

        public ucScheduleDate()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public void SetText(string date)
        {
            // No trimming or check happens here; the icon updates only at the next validation.
            txtDate.Text = date;
        }

        public string GetText()
        {
            // Trimmed, so "  " comes back as an empty string and counts as no date.
            return txtDate.Text.Trim();
        }

        #endregion Public Methods

        #region Event Handlers

        private void txtDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string date = GetText();

            // e.Cancel is left unset, so focus can still leave a box holding a bad date. The icon
            // marks the box, and GetText still returns the text.
            epDate.SetError(txtDate, (date == string.Empty || tvValidateDate.IsValidDateString(date)) ? string.Empty : "Date as m/d/yyyy");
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
            this.components = new System.ComponentModel.Container();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.epDate = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            // 
            // txtDate
            // 
            this.txtDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDate.Location = new System.Drawing.Point(0, 0);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(96, 20);
            this.txtDate.TabIndex = 0;
            this.txtDate.Validating += new System.ComponentModel.CancelEventHandler(this.txtDate_Validating);
            // 
            // ucScheduleDate
            // 
            this.Controls.Add(this.txtDate);
            this.Name = "ucScheduleDate";
            this.Size = new System.Drawing.Size(96, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
