/*
 * Shows errors in a two-column details list (number, then message) that fills the control.
 * ErrorsShow rebuilds every row from a collection, and ErrorsClear empties the rows.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// List of a monitor's errors, one row per error with its number and message.
    /// </summary>
    public class ucErrorList : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.ListView lvErrors;
        private System.Windows.Forms.ColumnHeader chNumber;
        private System.Windows.Forms.ColumnHeader chMessage;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucErrorList()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Replaces the rows with the given errors, in their order.
        /// </summary>
        public void ErrorsShow(tvErrorCollection errors)
        {
            // Redrawing is held until EndUpdate, so a long collection paints once; an empty
            // collection leaves the list empty.
            lvErrors.BeginUpdate();
            lvErrors.Items.Clear();
            foreach (tvError error in errors)
            {
                // The row's own text fills the first column (chNumber) and the added subitem fills
                // the second (chMessage), so the adding order must follow the column order.
                ListViewItem item = new ListViewItem(error.errorNumber.ToString());
                item.SubItems.Add(error.errorMessage);
                lvErrors.Items.Add(item);
            }
            lvErrors.EndUpdate();
        }

        public void ErrorsClear()
        {
            // Unlike ErrorsShow, this runs without BeginUpdate, since one clear needs no batching.
            lvErrors.Items.Clear();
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.lvErrors = new System.Windows.Forms.ListView();
            this.chNumber = new System.Windows.Forms.ColumnHeader();
            this.chMessage = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvErrors
            // 
            this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chNumber,
            this.chMessage});
            this.lvErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvErrors.FullRowSelect = true;
            this.lvErrors.Location = new System.Drawing.Point(0, 0);
            this.lvErrors.Name = "lvErrors";
            this.lvErrors.Size = new System.Drawing.Size(300, 150);
            this.lvErrors.TabIndex = 0;
            this.lvErrors.View = System.Windows.Forms.View.Details;
            // 
            // chNumber
            // 
            this.chNumber.Text = "Error";
            this.chNumber.Width = 50;
            // 
            // chMessage
            // 
            this.chMessage.Text = "Message";
            this.chMessage.Width = 240;
            // 
            // ucErrorList
            // 
            this.Controls.Add(this.lvErrors);
            this.Name = "ucErrorList";
            this.Size = new System.Drawing.Size(300, 150);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
