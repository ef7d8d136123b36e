using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Summary description for ucViewColumnList.
    /// </summary>
    public class ucViewColumnList : System.Windows.Forms.UserControl
    {
        #region Private Attributes

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ListView lvColumns;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        #endregion

        #region Events

        public event tvMapViewEventHandler MapToViewColumn;
        public event EventHandler ViewColumnEdit;

        #endregion

        #region Constructors

        public ucViewColumnList()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the Columns from the View.
        /// </summary>
        /// <param name="view">View passed by reference.</param>
        /// <param name="monitorColumns">Monitor Columns that will be available for viewing the mapping.</param>
        public void ViewShow(ref tvView view, tvMonitorColumnCollection monitorColumns)
        {
            // Repainting is held off while the list is rebuilt. Clearing also drops the previous
            // selection.
            lvColumns.BeginUpdate();
            lvColumns.Items.Clear();
            foreach (tvViewColumn viewColumn in view.ViewColumns)
            {
                // Show the Link To 
                lvColumns.Items.Add(GetListViewItemFromColumns(viewColumn, monitorColumns));
            }
            lvColumns.EndUpdate();
        }

        /// <summary>
        /// Shows the Columns from the View.
        /// </summary>
        /// <param name="view">View passed by reference.</param>
        /// <param name="map">Available Monitor Columns.</param>
        public void ViewShow(ref tvView view, ref tvMonitorMap map)
        {
            // Throws if map is null. A null MonitorColumns only leaves the mapped-key column
            // blank.
            lvColumns.BeginUpdate();
            lvColumns.Items.Clear();
            foreach (tvViewColumn viewColumn in view.ViewColumns)
            {
                // Show the Link To 
                lvColumns.Items.Add(GetListViewItemFromColumns(viewColumn, map.MonitorColumns));
            }
            lvColumns.EndUpdate();
        }

        /// <summary>
        /// Shows the Columns from the View.
        /// </summary>
        /// <param name="view">View passed by reference.</param>
        /// <param name="monitorColumns">Monitor Columns that will be available for viewing the mapping.</param>
        /// <param name="selectedIndex">Column Index that will be selected.</param>
        public void ViewShow(ref tvView view, tvMonitorColumnCollection monitorColumns, int selectedIndex)
        {
            lvColumns.BeginUpdate();
            lvColumns.Items.Clear();
            foreach (tvViewColumn viewColumn in view.ViewColumns)
            {
                // Show the Link To 
                lvColumns.Items.Add(GetListViewItemFromColumns(viewColumn, monitorColumns));
            }
            // Throws ArgumentOutOfRangeException when selectedIndex is negative or not less than
            // the number of view columns, including on an empty view.
            lvColumns.Items[selectedIndex].Selected = true;
            lvColumns.EndUpdate();
        }

        /// <summary>
        /// Gets the Selected View Column.
        /// </summary>
        /// <returns>Returns the Selected View Column item.</returns>
        public tvViewColumn SelectedColumn()
        {
            tvViewColumn result = null;
            if (lvColumns.SelectedItems.Count > 0)
            {
                // Get the Selected Object: tvViewColumn
                result = (tvViewColumn)lvColumns.SelectedItems[0].Tag;
            }
            return result;
        }

        /// <summary>
        /// Selects the column that is mapped for viewing.
        /// </summary>
        /// <param name="columnMap">Column that is already mapped.</param>
        public void SelectedMappedColumn(tvMonitorColumn columnMap)
        {
            foreach (ListViewItem item in lvColumns.Items)
            {
                // Get the View Column
                tvViewColumn viewColumn = (tvViewColumn)item.Tag;
                // Matches on ColumnName, not the heading shown in the first column. With
                // MultiSelect off, a later match replaces an earlier one. When nothing matches,
                // every row ends up deselected.
                if (columnMap.MappedTo == viewColumn.ColumnName)
                {
                    // Select it - this view column is mapped
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
            }
        }

        #endregion

        #region Private Methods - Control Events

        private void lvColumns_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Without an effect set here, DragDrop never fires. Copy is accepted for any payload,
            // so the type of the data is only checked through GetData on drop.
            e.Effect = DragDropEffects.Copy;
        }

        private void lvColumns_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Get Monitor Column
            Point point = this.PointToClient(new Point(e.X, e.Y));
            // The drop point is converted with this control's PointToClient, yet used as list
            // coordinates; this holds only while lvColumns stays docked Fill at (0, 0).
            ListViewItem targetItem = lvColumns.GetItemAt(point.X, point.Y);
            // A drop on empty space below the last row raises no event.
            if (targetItem == null) return;
            tvViewColumn viewColumn = (tvViewColumn)targetItem.Tag;
            // GetData returns null when the dragged data holds no tvMonitorColumn, and then no
            // event is raised.
            tvMonitorColumn monitorColumn = (tvMonitorColumn)e.Data.GetData(typeof(tvMonitorColumn));
            if (monitorColumn == null) return;
            OnMapToViewColumn(monitorColumn, viewColumn);
        }

        private void lvColumns_DoubleClick(object sender, System.EventArgs e)
        {
            OnViewColumnEdit();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fires the Map to View Column Event.
        /// </summary>
        /// <param name="columnMonitor">Monitor Column that is being manipuated.</param>
        /// <param name="columnView">View Column being connected to.</param>
        private void OnMapToViewColumn(tvMonitorColumn columnMonitor, tvViewColumn columnView)
        {
            // This control never changes the mapping itself. Subscribers get both columns and
            // apply it.
            if (MapToViewColumn != null) MapToViewColumn(this, new tvMapViewEventArgs(columnMonitor, columnView));
        }

        /// <summary>
        /// Fires the View Column Edit Column
        /// </summary>
        private void OnViewColumnEdit()
        {
            // The arguments carry nothing. Subscribers read SelectedColumn(), which returns null
            // when no row is selected.
            if (ViewColumnEdit != null) ViewColumnEdit(this, new EventArgs());
        }

        /// <summary>
        /// Creates the ListViewItem for the tvViewColumn.
        /// </summary>
        /// <param name="columnView">View Column to use in the ListView item.</param>
        /// <param name="columnsMap">Monitor Columns map of preexisting keys.</param>
        /// <returns>Returns the ListView item for the tvViewColumn.</returns>
        private ListViewItem GetListViewItemFromColumns(tvViewColumn columnView, tvMonitorColumnCollection columnsMap)
        {
            // The sub-item order must stay in step with the four headers: heading, mapped key,
            // display type, width.
            return new ListViewItem(columnView.ColumnHeadingName)
            {
                SubItems = {
                    FindViewMap(columnView.ColumnName, ref columnsMap),
                    columnView.ColumnTypeDisplay,
                    columnView.ColumnWidth.ToString()
                },
                // Note: Save a Reference to the View Column
                Tag = columnView
            };
        }

        /// <summary>
        /// Finds the Field Map for the View Column.
        /// </summary>
        /// <param name="columnView">View Column Name.</param>
        /// <param name="columnsMonitor">Monitor Column Collection to find key map within.</param>
        /// <returns>Returns the found key or an empty string.</returns>
        private string FindViewMap(string columnView, ref tvMonitorColumnCollection columnsMonitor)
        {
            // Empty when the collection is null or no monitor column maps to this name. The first
            // match wins if several do.
            string result = string.Empty;
            if (columnsMonitor != null)
            {
                foreach (tvMonitorColumn column in columnsMonitor)
                {
                    if (columnView == column.MappedTo)
                    {
                        // Found Key
                        result = column.Key;
                        break;
                    }
                }
            }
            return result;
        }

        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.lvColumns = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvColumns
            // 
            this.lvColumns.AllowDrop = true;
            this.lvColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lvColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvColumns.FullRowSelect = true;
            this.lvColumns.HideSelection = false;
            this.lvColumns.Location = new System.Drawing.Point(0, 0);
            this.lvColumns.MultiSelect = false;
            this.lvColumns.Name = "lvColumns";
            this.lvColumns.Size = new System.Drawing.Size(150, 150);
            this.lvColumns.TabIndex = 1;
            this.lvColumns.View = System.Windows.Forms.View.Details;
            this.lvColumns.DoubleClick += new System.EventHandler(this.lvColumns_DoubleClick);
            this.lvColumns.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvColumns_DragDrop);
            this.lvColumns.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvColumns_DragEnter);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Header (Link To)";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "TekMonitor Data";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Display As";
            this.columnHeader3.Width = 125;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Width";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 50;
            // 
            // ucViewColumnList
            // 
            this.Controls.Add(this.lvColumns);
            this.Name = "ucViewColumnList";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
