/*
 * Lists monitor columns by key in a single-select list view so other controls can take them.
 * MonitorColumnsShow rebuilds the list from a collection and stores each column object in its
 * item's Tag. SelectedColumn and the drag handler read the column back from that Tag. Selecting an
 * item raises ColumnSelected, and dragging an item starts a copy drag whose data is the column
 * object itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    public class ucMonitorColumnList : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ListView lvColumns;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public event System.EventHandler ColumnSelected;

        public ucMonitorColumnList()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public void MonitorColumnsShow(tvMonitorColumnCollection columns)
        {
            lvColumns.Items.Clear();

            foreach (tvMonitorColumn column in columns)
            {
                lvColumns.Items.Add(GetListViewItemFromMonitorColumn(column));
            }
        }

        /// <summary>
        /// Returns the column of the first selected item, or null when nothing is selected;
        /// MultiSelect is off, so at most one item is ever selected.
        /// </summary>
        public tvMonitorColumn SelectedColumn()
        {
            tvMonitorColumn column = null;

            if (lvColumns.SelectedItems.Count > 0)
            {
                column = (tvMonitorColumn)lvColumns.SelectedItems[0].Tag;
            }

            return column;
        }

        private void lvColumns_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The Tag is the tvMonitorColumn set by GetListViewItemFromMonitorColumn, so the drag
            // carries the column object rather than its key text.
            tvMonitorColumn column = (tvMonitorColumn)((System.Windows.Forms.ListViewItem)e.Item).Tag;
            this.DoDragDrop(column, DragDropEffects.Copy);
        }

        private void lvColumns_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndexChanged also fires when a selection is cleared; the count check raises
            // ColumnSelected only while an item is selected.
            if (lvColumns.SelectedItems.Count > 0)
            {
                OnColumnSelected();
            }
        }

        private void OnColumnSelected()
        {
            if (this.ColumnSelected != null)
            {
                this.ColumnSelected(this, new EventArgs());
            }
        }

        private System.Windows.Forms.ListViewItem GetListViewItemFromMonitorColumn(tvMonitorColumn column)
        {
            // The item text is the column's Key, and the Tag holds the column for later lookup.
            return new System.Windows.Forms.ListViewItem(column.Key) { Tag = column };
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvColumns = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvColumns
            // 
            this.lvColumns.AllowDrop = true;
            this.lvColumns.Columns.AddRange(
                new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
            this.lvColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvColumns.FullRowSelect = true;
            this.lvColumns.HideSelection = false;
            this.lvColumns.Location = new System.Drawing.Point(0, 0);
            this.lvColumns.MultiSelect = false;
            this.lvColumns.Name = "lvColumns";
            this.lvColumns.Size = new System.Drawing.Size(150, 150);
            this.lvColumns.TabIndex = 0;
            this.lvColumns.View = System.Windows.Forms.View.Details;
            this.lvColumns.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(
                this.lvColumns_ItemDrag);
            this.lvColumns.SelectedIndexChanged += new System.EventHandler(
                this.lvColumns_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "TekMonitor Data (Link From)";
            this.columnHeader1.Width = 250;
            // 
            // ucMonitorColumnList
            // 
            this.Controls.Add(this.lvColumns);
            this.Name = "ucMonitorColumnList";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
