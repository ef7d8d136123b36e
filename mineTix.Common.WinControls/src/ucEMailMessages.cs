/*
 * Edits the e-mail subject lines of monitor settings in a two-column grid. SettingsShow writes one
 * row per normal message and then one per security message. SettingsUpdate reads them back by
 * position in that same order. The grid allows no added or deleted rows, so the row order stays
 * matched to the two arrays between the calls.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// The e-mail subject lines of a monitor template: one text per normal message and one per
    /// security message, as many as the settings hold.
    /// </summary>
    public class ucEMailMessages : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.DataGridView dgvMessages;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessageType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMessageText;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucEMailMessages()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public void SettingsShow(ref tvMonitorSettings settings)
        {
            // Clearing first keeps repeated calls from stacking rows. For example, with 2 normal
            // and 3 security texts, the rows read Normal 1, Normal 2, Security 1, Security 2 and
            // Security 3.
            dgvMessages.Rows.Clear();
            for (int i = 0; i < settings.MessagesNormal.Length; i++)
            {
                dgvMessages.Rows.Add("Normal " + (i + 1).ToString(), settings.MessagesNormal[i]);
            }
            for (int i = 0; i < settings.MessagesSecurity.Length; i++)
            {
                dgvMessages.Rows.Add("Security " + (i + 1).ToString(), settings.MessagesSecurity[i]);
            }
        }

        /// <summary>
        /// The rows are in the order SettingsShow wrote them: normal messages, then security ones.
        /// </summary>
        public bool SettingsUpdate(ref tvMonitorSettings settings)
        {
            // Commits a cell still being edited, so its typed text is in Value before it is read.
            dgvMessages.EndEdit();
            int row = 0;
            // row carries on across both loops, so the security loop starts right after the last
            // normal row. The row < Count test stops reading when the grid has fewer rows than the
            // arrays, and leaves the remaining entries unchanged.
            for (int i = 0; i < settings.MessagesNormal.Length && row < dgvMessages.Rows.Count; i++, row++)
            {
                // Column 1 is the Subject column. Convert.ToString turns a null cell value into an
                // empty string.
                settings.MessagesNormal[i] = Convert.ToString(dgvMessages.Rows[row].Cells[1].Value);
            }
            for (int i = 0; i < settings.MessagesSecurity.Length && row < dgvMessages.Rows.Count; i++, row++)
            {
                settings.MessagesSecurity[i] = Convert.ToString(dgvMessages.Rows[row].Cells[1].Value);
            }

            // Nothing here can reject input, so the result is always true.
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvMessages = new System.Windows.Forms.DataGridView();
            this.colMessageType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMessageText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMessages
            // 
            this.dgvMessages.AllowUserToAddRows = false;
            this.dgvMessages.AllowUserToDeleteRows = false;
            this.dgvMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colMessageType,
            this.colMessageText});
            this.dgvMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMessages.Location = new System.Drawing.Point(0, 0);
            this.dgvMessages.Name = "dgvMessages";
            this.dgvMessages.RowHeadersVisible = false;
            this.dgvMessages.Size = new System.Drawing.Size(472, 200);
            this.dgvMessages.TabIndex = 0;
            // 
            // colMessageType
            // 
            this.colMessageType.HeaderText = "Message";
            this.colMessageType.Name = "colMessageType";
            this.colMessageType.ReadOnly = true;
            this.colMessageType.Width = 80;
            // 
            // colMessageText
            // 
            this.colMessageText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colMessageText.HeaderText = "Subject";
            this.colMessageText.Name = "colMessageText";
            // 
            // ucEMailMessages
            // 
            this.Controls.Add(this.dgvMessages);
            this.Name = "ucEMailMessages";
            this.Size = new System.Drawing.Size(472, 200);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
