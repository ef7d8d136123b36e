/*
 * ViewUpdate runs the whole dialog. It fills the master editor and the name combo, gives the view
 * list a copy of the view's columns, and shows the form modally. It then reads the master list
 * back before it looks at how the dialog closed. The view is rebuilt as a new tvView only on OK.
 * _isMasterChanged is written there and read back through IsMasterChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that edits one grid view: its name and its columns (ucMonitorGridViewItemList),
    /// which are picked from the project's master column list. The master list itself is edited
    /// in the same dialog (ucMonitorGridColumnMaster), and those edits are kept even when the
    /// view is cancelled.
    /// </summary>
    public class frmView : System.Windows.Forms.Form
    {
        #region Private Members

        /// <summary>
        /// Set to true in ViewUpdate and not reset anywhere in this form.
        /// </summary>
        private bool _isMasterChanged;

        private System.Windows.Forms.Label lblViewName;
        private System.Windows.Forms.TextBox txtViewName;
        private ucMonitorGridColumnMaster ucMaster;
        private System.Windows.Forms.Label lblAddColumn;
        private System.Windows.Forms.ComboBox cboMasterColumns;
        private System.Windows.Forms.Button btnAddColumn;
        private ucMonitorGridViewItemList ucViewColumns;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmView()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Shows the master list and the view. On OK view is replaced by a copy with the edited
        /// name and columns (the caller can still find the one it gave) and true is returned; on
        /// cancel the view is unchanged. masterColumns is replaced by
        /// the edited master list whenever it was changed, OK or not (see IsMasterChanged).
        /// </summary>
        public bool ViewUpdate(ref Collection<tvViewColumn> masterColumns, ref tvView view)
        {
            // The combo is filled here, once, before the dialog opens. Master columns added or
            // renamed during the dialog therefore do not appear in it.
            ucMaster.ViewColumnsShow(ref masterColumns);
            foreach (tvViewColumn column in masterColumns)
            {
                cboMasterColumns.Items.Add(column.ColumnName);
            }

            txtViewName.Text = view.ViewName;
            // The list control edits the collection it is given, so it gets a copy of the view.
            Collection<tvViewColumn> columns = new tvView(view).ViewColumns;
            ucViewColumns.MonitorColumnsShow(ref columns);

            // Blocks until OK, Cancel, Esc or the close box ends the dialog.
            DialogResult result = ShowDialog();

            Collection<tvViewColumn> master = null;
            // master starts as null and is filled through ref by the editor. It is read before the
            // result is checked, so master edits survive a cancel.
            ucMaster.ViewColumnsUpdate(ref master);
            // The lists are compared field by field, not by reference. For example, the same
            // columns with one width changed from 80 to 100 count as a change, and masterColumns
            // is then replaced.
            if (!ColumnsEqual(master, masterColumns))
            {
                masterColumns = master;
                _isMasterChanged = true;
            }

            if (result != DialogResult.OK)
                return false;

            // The control writes the edited view columns back through ref into the copy made
            // before the dialog.
            ucViewColumns.MonitorColumnsUpdate(ref columns);
            // A new tvView is built from the old one, so the object the caller passed stays as it
            // was and view now refers to the copy.
            view = new tvView(view);
            view.ViewName = txtViewName.Text;
            view.ViewColumns = columns;
            return true;
        }

        /// <summary>
        /// True when the last ViewUpdate changed the master column list.
        /// </summary>
        public bool IsMasterChanged()
        {
            return _isMasterChanged;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Compares the fields the master list edits: name, heading, type and width.
        /// </summary>
        private static bool ColumnsEqual(Collection<tvViewColumn> columns1, Collection<tvViewColumn> columns2)
        {
            // Neither list may be null; ViewUpdate relies on ViewColumnsUpdate to fill master.
            // Position matters, so the same columns in swapped order also count as a change.
            if (columns1.Count != columns2.Count)
                return false;

            for (int i = 0; i < columns1.Count; i++)
            {
                if (columns1[i].ColumnName != columns2[i].ColumnName
                    || columns1[i].ColumnHeadingName != columns2[i].ColumnHeadingName
                    || columns1[i].ColumnType != columns2[i].ColumnType
                    || columns1[i].ColumnWidth != columns2[i].ColumnWidth)
                    return false;
            }
            return true;
        }

        #endregion Private Methods

        #region Event Handlers

        private void btnAddColumn_Click(object sender, System.EventArgs e)
        {
            // With no name picked, nothing happens. The combo is a DropDownList, so any selection
            // is one of the names listed when ViewUpdate started.
            if (cboMasterColumns.SelectedItem != null)
            {
                ucViewColumns.AddMonitorColumn((string)cboMasterColumns.SelectedItem);
            }
        }

        #endregion Event Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so this null check keeps Dispose
                // from calling into null.
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblViewName = new System.Windows.Forms.Label();
            this.txtViewName = new System.Windows.Forms.TextBox();
            this.ucMaster = new mineTix.Common.WinControls.ucMonitorGridColumnMaster();
            this.lblAddColumn = new System.Windows.Forms.Label();
            this.cboMasterColumns = new System.Windows.Forms.ComboBox();
            this.btnAddColumn = new System.Windows.Forms.Button();
            this.ucViewColumns = new mineTix.Common.WinControls.ucMonitorGridViewItemList();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblViewName
            // 
            this.lblViewName.Location = new System.Drawing.Point(8, 12);
            this.lblViewName.Name = "lblViewName";
            this.lblViewName.Size = new System.Drawing.Size(80, 20);
            this.lblViewName.TabIndex = 0;
            this.lblViewName.Text = "View Name:";
            // 
            // txtViewName
            // 
            this.txtViewName.Location = new System.Drawing.Point(88, 12);
            this.txtViewName.Name = "txtViewName";
            this.txtViewName.Size = new System.Drawing.Size(256, 20);
            this.txtViewName.TabIndex = 1;
            // 
            // ucMaster
            // 
            this.ucMaster.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMaster.Location = new System.Drawing.Point(8, 40);
            this.ucMaster.Name = "ucMaster";
            this.ucMaster.Size = new System.Drawing.Size(600, 176);
            this.ucMaster.TabIndex = 2;
            // 
            // lblAddColumn
            // 
            this.lblAddColumn.Location = new System.Drawing.Point(8, 228);
            this.lblAddColumn.Name = "lblAddColumn";
            this.lblAddColumn.Size = new System.Drawing.Size(80, 20);
            this.lblAddColumn.TabIndex = 3;
            this.lblAddColumn.Text = "Add Column:";
            // 
            // cboMasterColumns
            // 
            this.cboMasterColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMasterColumns.Location = new System.Drawing.Point(88, 228);
            this.cboMasterColumns.Name = "cboMasterColumns";
            this.cboMasterColumns.Size = new System.Drawing.Size(256, 21);
            this.cboMasterColumns.TabIndex = 4;
            // 
            // btnAddColumn
            // 
            this.btnAddColumn.Location = new System.Drawing.Point(352, 227);
            this.btnAddColumn.Name = "btnAddColumn";
            this.btnAddColumn.Size = new System.Drawing.Size(96, 23);
            this.btnAddColumn.TabIndex = 5;
            this.btnAddColumn.Text = "Add to View";
            this.btnAddColumn.Click += new System.EventHandler(this.btnAddColumn_Click);
            // 
            // ucViewColumns
            // 
            this.ucViewColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucViewColumns.Location = new System.Drawing.Point(8, 260);
            this.ucViewColumns.Name = "ucViewColumns";
            this.ucViewColumns.Size = new System.Drawing.Size(600, 184);
            this.ucViewColumns.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(452, 452);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(533, 452);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            // 
            // frmView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(616, 483);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ucViewColumns);
            this.Controls.Add(this.btnAddColumn);
            this.Controls.Add(this.cboMasterColumns);
            this.Controls.Add(this.lblAddColumn);
            this.Controls.Add(this.ucMaster);
            this.Controls.Add(this.txtViewName);
            this.Controls.Add(this.lblViewName);
            this.MinimizeBox = false;
            this.Name = "frmView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Grid View";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
