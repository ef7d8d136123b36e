/*
 * Shows each view column as one row of a read-only grid, with its heading, mapped monitor column
 * key, type, width and sort settings, and turns mouse gestures into events. ViewShow copies the
 * view, rebuilds a DataTable through DataTableBuild and binds it, so grid row N stands for
 * _view.ViewColumns[N]; SelectedViewColumn and the drop handler rely on this. Mouse down stores
 * the pressed cell. Mouse move starts a copy drag of that cell's text once the pointer leaves the
 * cell. A drop of a tvMonitorColumn onto a row raises MapToViewColumn, and a double-click raises
 * ViewColumnEdit.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    public class ccViewData : DataGrid
    {
        #region Members

        /// <summary>
        /// Used both as the DataTable name and as the table style's MappingName; the grid applies
        /// the style only when the two match.
        /// </summary>
        private const string DATA_TABLE_NAME = "MonitorView";
        /// <summary>
        /// Each column constant is both a DataColumn name and a column style MappingName, so
        /// renaming only one side unlinks the style.
        /// </summary>
        private const string DATA_COLUMN_ID = "Column ID";
        private const string DATA_COLUMN_NAME = "Column Name";
        private const string DATA_COLUMN_TEKDATA = "TekMonitor Data";
        private const string DATA_COLUMN_TYPE = "Column Type";
        private const string DATA_COLUMN_NUMBER = "Column Number";
        private const string DATA_COLUMN_SORT_RANK = "Sort Rank";
        private const string DATA_COLUMN_SORT_TYPE = "Sort Type";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Private copy of the shown view; the order of its ViewColumns matches the grid rows.
        /// </summary>
        private tvView _view;
        private DataTable _dataTable;

        /// <summary>
        /// The cell pressed by the mouse, or -1 when no drag is pending; both fields start at 0
        /// before the first mouse event.
        /// </summary>
        private int dndMouseDownRow;
        private int dndMouseDownCol;
        #endregion

        #region Events

        /// <summary>
        /// Raised by a drop, carrying the dropped monitor column and the view column of the target
        /// row.
        /// </summary>
        public event tvMapViewEventHandler MapToViewColumn;
        /// <summary>
        /// Raised on double-click with empty args; a handler can read the row through
        /// SelectedViewColumn.
        /// </summary>
        public event EventHandler ViewColumnEdit;

        #endregion

        #region Methods

        #region Constructor and Initialize

        public ccViewData()
        {
            // Initialize the components.
            InitializeComponent();

            this.DragOver += new DragEventHandler(HandleDragOver);
            this.DragDrop += new DragEventHandler(HandleDragDrop);
            this.DragEnter += new DragEventHandler(HandleDragEnter);

            this.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.MouseMove += new MouseEventHandler(HandleMouseMove);
            this.MouseUp += new MouseEventHandler(HandleMouseUp);

            this.DoubleClick += new EventHandler(ccViewData_DoubleClick);

            // Set Drag and Drop properties
            this.AllowDrop = true;
            // Read-only mode with sorting off keeps the row order equal to the order of
            // _view.ViewColumns.
            this.ReadOnly = true;
            this.AllowSorting = false;
        }

        /// <summary>
        /// Dispose overridden to dispose the components when disposing.
        /// </summary>
        /// <param name="disposing">true when the application is terminating.</param>
        protected override void Dispose(bool disposing)
        {
            // If we are disposing and components are valid.
            if (disposing)
            {
                // If the components are valid.
                if (components != null)
                {
                    // Dispose the component container.
                    components.Dispose();
                }
            }

            // Ensure the base class is disposed as well.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // Create the component container and if required
            // add in IContainer objects through the constructor.
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// overwrite OnPaint for the grid control.
        /// </summary>
        /// <param name="pe">event</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // base events
            base.OnPaint(pe);
        }

        /// <summary>
        /// The table style is added only once, on the first call while TableStyles is empty; every
        /// call rebinds a freshly built table.
        /// </summary>
        public void ViewShow(ref tvView view, ref tvMonitorMap map)
        {
            if (this.TableStyles.Count == 0)
            {
                this.TableStyles.Add(TableStyleBuild());
            }
            _view = new tvView(view);
            _dataTable = DataTableBuild(view.ViewColumns, map.MonitorColumns);

            this.DataSource = _dataTable;
        }

        /// <summary>
        /// Rebinds the same way but never adds the table style, then moves the current row to
        /// selectedIndex and highlights it.
        /// </summary>
        public void ViewShow(ref tvView view, ref tvMonitorMap map, int selectedIndex)
        {
            _view = new tvView(view);
            _dataTable = DataTableBuild(view.ViewColumns, map.MonitorColumns);

            this.DataSource = _dataTable;
            this.CurrentRowIndex = selectedIndex;
            this.Select(selectedIndex);
        }

        /// <summary>
        /// Maps CurrentRowIndex straight into _view.ViewColumns and returns null when the grid
        /// reports -1 for no current row.
        /// </summary>
        public tvViewColumn SelectedViewColumn()
        {
            tvViewColumn viewColumn = null;

            int rowIndex = CurrentRowIndex;

            // check for errors
            if (rowIndex != -1)
                viewColumn = _view.ViewColumns[rowIndex];

            return viewColumn;
        }

        #region Drag and Drop Methods

        /// <summary>
        /// Clears the pressed cell, so a later move with the button held starts no drag.
        /// </summary>
        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            dndMouseDownRow = -1;
            dndMouseDownCol = -1;
        }

        /// <summary>
        /// HitTest gives -1 for row or column when the point is not over a cell, and that value
        /// later blocks a drag.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = this.HitTest(new Point(e.X, e.Y));

            dndMouseDownRow = hit.Row;
            dndMouseDownCol = hit.Column;
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo hit = this.HitTest(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left)
            {
                // No drag starts while nothing valid was pressed or the pointer is still inside
                // the pressed cell; moving into a neighbouring cell starts it.
                if (dndMouseDownRow == -1 ||
                    dndMouseDownCol == -1 ||
                    hit.Row == dndMouseDownRow &&
                    hit.Column == dndMouseDownCol)
                {
                    return;
                }

                // Copies the text of the pressed cell, not of the cell under the pointer; pressing
                // on row 2, column 1 drags that cell's text wherever the pointer goes.
                string rowText = this[dndMouseDownRow, dndMouseDownCol].ToString();

                // DoDragDrop returns only when the drag ends, and resetting the pressed cell
                // afterwards stops further moves from starting a second drag.
                this.DoDragDrop(rowText, DragDropEffects.Copy);

                dndMouseDownRow = -1;
                dndMouseDownCol = -1;
            }
        }

        private void HandleDragOver(object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space and are converted with PointToClient before the
            // hit test.
            DataGrid.HitTestInfo hit = this.HitTest(PointToClient(new Point(e.X, e.Y)));
            // Shows no-drop while over the cell the drag started from, and copy over other cells.
            if (hit.Row == dndMouseDownRow && hit.Column == dndMouseDownCol)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void HandleDragDrop(object sender, DragEventArgs e)
        {
            DataGrid.HitTestInfo hit = this.HitTest(PointToClient(new Point(e.X, e.Y)));
            // A drop outside a data cell is ignored.
            if (hit.Row == -1 || hit.Column == -1)
            {
                return;
            }
            else
            {
                // drag context
                tvMonitorColumn viewColumn = (tvMonitorColumn)e.Data.GetData(typeof(tvMonitorColumn));
                // Only data offered as a tvMonitorColumn is accepted; any other payload yields
                // null, and the drop is ignored.
                if (viewColumn == null) return;

                // The target row index addresses _view.ViewColumns directly, which relies on the
                // rows being built in view column order.
                tvViewColumn monitorColumn = _view.ViewColumns[hit.Row];

                OnMapToViewColumn(viewColumn, monitorColumn);
            }
        }
        #endregion

        /// <summary>
        /// raise an event when a column is dropped
        /// </summary>
        /// <param name="columnMonitor">dropped monitor column</param>
        /// <param name="columnView">target view column</param>
        private void OnMapToViewColumn(tvMonitorColumn columnMonitor, tvViewColumn columnView)
        {
            // check for any attached events
            if (MapToViewColumn != null)
            {
                MapToViewColumn(this, new tvMapViewEventArgs(columnMonitor, columnView));
            }
        }

        /// <summary>
        /// Builds one style of seven ccMonitorDataCell columns; the ID column gets width 0, so it
        /// takes no visible space.
        /// </summary>
        private DataGridTableStyle TableStyleBuild()
        {
            return new DataGridTableStyle()
            {
                MappingName = DATA_TABLE_NAME, 
                GridColumnStyles =
                {
                    DataTableColumnBuild(DATA_COLUMN_ID, 0), 
                    DataTableColumnBuild(DATA_COLUMN_NAME, 100),
                    DataTableColumnBuild(DATA_COLUMN_TEKDATA, 100),
                    DataTableColumnBuild(DATA_COLUMN_TYPE, 50),
                    DataTableColumnBuild(DATA_COLUMN_NUMBER, 50),
                    DataTableColumnBuild(DATA_COLUMN_SORT_RANK, 50),
                    DataTableColumnBuild(DATA_COLUMN_SORT_TYPE, 50)
                }
            };
        }

        /// <summary>
        /// Uses ccMonitorDataCell, so a click on a cell selects its row instead of opening a text
        /// editor.
        /// </summary>
        private DataGridTextBoxColumn DataTableColumnBuild(string name, int width)
        {
            return new ccMonitorDataCell()
            {
                HeaderText = name,
                MappingName = name,
                Width = width
            };
        }

        private DataTable DataTableBuild(Collection<tvViewColumn> columnsView, tvMonitorColumnCollection columnsMap)
        {
            DataTable dataTable = new DataTable(DATA_TABLE_NAME);

            // Set columns and rows.
            DataTableSetColumns(ref dataTable);
            DataTableSetRows(ref dataTable, ref columnsView, ref columnsMap);

            // Return dataTable.
            return dataTable;
        }

        /// <summary>
        /// The column order here must match the value order in DataTableSetRows, because rows are
        /// added as positional object arrays.
        /// </summary>
        private void DataTableSetColumns(ref DataTable dataTable)
        {
            DataColumn dataColumn = new DataColumn(DATA_COLUMN_ID);

            // Hide the column id.
            dataColumn.ColumnMapping = MappingType.Hidden;

            // Add column to datatable.
            dataTable.Columns.Add(dataColumn);

            // Add remaining columns to table
            dataTable.Columns.Add(new DataColumn(DATA_COLUMN_NAME));
            dataTable.Columns.Add(new DataColumn(DATA_COLUMN_TEKDATA));
            dataTable.Columns.Add(new DataColumn(DATA_COLUMN_TYPE));
            dataTable.Columns.Add(new DataColumn(DATA_COLUMN_NUMBER));
            dataTable.Columns.Add(new DataColumn(DATA_COLUMN_SORT_RANK));
            dataTable.Columns.Add(new DataColumn(DATA_COLUMN_SORT_TYPE));
        }

        private void DataTableSetRows(ref DataTable dataTable, ref Collection<tvViewColumn> columnsView, ref tvMonitorColumnCollection columnsMap)
        {
            // Adds one row per view column in collection order, which keeps grid row N tied to
            // view column N. Values go by position: ID gets ColumnName, Name gets the heading, and
            // the data column gets the mapped monitor key. Display type, width, sort rank and sort
            // type follow, as strings.
            foreach (tvViewColumn column in columnsView)
            {
                // Create data row.
                object[] dataRow =
                new object[] { 
					column.ColumnName,
					column.ColumnHeadingName,
					FindViewMap(column.ColumnName, ref columnsMap), 
					GetColumnTypeForDisplay(column.ColumnType),
					column.ColumnWidth.ToString(),
					column.SortRank.ToString(),
					column.SortType.ToString()
				};

                // Add data row
                dataTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Turns the enum into a display label; any value without its own case shows as "Default".
        /// </summary>
        private string GetColumnTypeForDisplay(tvMonitorGridColumnType columnType)
        {
            string retValue = string.Empty;
            switch (columnType)
            {
                case tvMonitorGridColumnType.Text:
                    retValue = "Text";
                    break;

                case tvMonitorGridColumnType.Number:
                    retValue = "Number";
                    break;

                case tvMonitorGridColumnType.IconLEDLamp:
                    retValue = "Icon (Bulb Life)";
                    break;

                case tvMonitorGridColumnType.IconLEDMaintenance:
                    retValue = "Icon (Maintenance)";
                    break;

                case tvMonitorGridColumnType.IconLEDRedGreen:
                    retValue = "Icon (True/False)";
                    break;

                default:
                    retValue = "Default";
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the Key of the first monitor column whose MappedTo equals the view column name,
        /// or an empty string when none does. For example, if monitor columns A and B are both
        /// mapped to "Name", a view column "Name" shows A's key.
        /// </summary>
        private string FindViewMap(string columnView, ref tvMonitorColumnCollection columnsMap)
        {
            string viewMap = string.Empty;

            // Iterate through monitor columns to find view match
            foreach (tvMonitorColumn column in columnsMap)
            {
                if (columnView == column.MappedTo)
                {
                    viewMap = column.Key;
                    break;
                }
            }

            return viewMap;
        }

        #endregion

        private void ccViewData_DoubleClick(object sender, System.EventArgs e)
        {
            // Check for events.
            if (ViewColumnEdit != null)
                ViewColumnEdit(this, new EventArgs());
        }
    }
}
