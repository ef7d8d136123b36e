/*
 * Shows a monitor map's columns in a read-only two-column grid, one row per column: its data
 * source and what it is mapped to. MonitorColumnsShow builds a new tvMonitorMap from the caller's
 * map and keeps it in _map. It then binds a fresh DataTable built from that map's MonitorColumns.
 * The table style, built once in the constructor, formats that table by matching names. Rows are
 * added in collection order and sorting is disabled in the designer, so a grid row index is also
 * an index into _map.MonitorColumns, which SelectedMonitorColumn relies on.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    public class ucMonitorColumnMap : System.Windows.Forms.UserControl
    {
        private const string TEKMONITOR_TABLE_NAME = "MonitorColumn";
        private const string TEKMONITOR_DATA_COLUMN_NAME = "TekMonitor Data";
        private const int TEKMONITOR_DATA_COLUMN_WIDTH = 150;
        private const string TEKMONITOR_MAP_COLUMN_NAME = "Mapped To";
        private const int TEKMONITOR_MAP_COLUMN_WIDTH = 100;

        private DataTable _dataTable;
        private tvMonitorMap _map;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGrid dgGrid;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ucMonitorColumnMap()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The style is added once and still applies to each later DataTable, because every
            // table gets the name TEKMONITOR_TABLE_NAME, the style's MappingName.
            dgGrid.TableStyles.Add(TableStyleBuild());
        }

        public void MonitorColumnsShow(ref tvMonitorMap map)
        {
            // map is only read here, so the caller's reference stays as it was even though it is
            // passed by ref.
            _map = new tvMonitorMap(map);
            tvMonitorColumnCollection columns;

            columns = _map.MonitorColumns;
            _dataTable = DataTableBuild(ref columns);
            dgGrid.DataSource = _dataTable;
        }

        public void MonitorColumnsShow(ref tvMonitorMap map, tvMonitorColumn selectedColumn)
        {
            // The position is read from the caller's map before rebuilding; it works as a row
            // index because rows follow collection order.
            int rowIndex = map.MonitorColumns.IndexOf(selectedColumn);

            _map = new tvMonitorMap(map);
            MonitorColumnsShow(ref _map);
            dgGrid.CurrentRowIndex = rowIndex;
            dgGrid.Select(rowIndex);
        }

        public tvMonitorColumn SelectedMonitorColumn()
        {
            int rowIndex = dgGrid.CurrentRowIndex;
            tvMonitorColumn column = null;

            // CurrentRowIndex is negative when the grid has no current row, and null is returned
            // then.
            if (rowIndex >= 0)
            {
                // Row order equals collection order, so the current row maps straight to its
                // column.
                column = _map.MonitorColumns[rowIndex];
            }

            return column;
        }

        private System.Windows.Forms.DataGridTableStyle TableStyleBuild()
        {
            System.Windows.Forms.DataGridTableStyle tableStyle =
                new System.Windows.Forms.DataGridTableStyle();
            // MappingName must equal the DataTable's name, and each column style's MappingName
            // must equal a DataColumn name, or the grid ignores the style and shows default
            // columns.
            tableStyle.MappingName = TEKMONITOR_TABLE_NAME;

            // Set column widths for the table style.    
            System.Windows.Forms.DataGridTextBoxColumn dataColumn =
                new System.Windows.Forms.DataGridTextBoxColumn();
            dataColumn.HeaderText = TEKMONITOR_DATA_COLUMN_NAME;
            dataColumn.MappingName = TEKMONITOR_DATA_COLUMN_NAME;
            dataColumn.Width = TEKMONITOR_DATA_COLUMN_WIDTH;
            tableStyle.GridColumnStyles.Add(dataColumn);

            System.Windows.Forms.DataGridTextBoxColumn mappedColumn =
                new System.Windows.Forms.DataGridTextBoxColumn();
            mappedColumn.HeaderText = TEKMONITOR_MAP_COLUMN_NAME;
            mappedColumn.MappingName = TEKMONITOR_MAP_COLUMN_NAME;
            mappedColumn.Width = TEKMONITOR_MAP_COLUMN_WIDTH;
            tableStyle.GridColumnStyles.Add(mappedColumn);

            return tableStyle;
        }

        private DataTable DataTableBuild(ref tvMonitorColumnCollection columns)
        {
            DataTable dataTable = new DataTable(TEKMONITOR_TABLE_NAME);

            DataTableSetColumns(ref dataTable);
            DataTableSetRows(ref dataTable, ref columns);

            return dataTable;
        }

        private void DataTableSetColumns(ref DataTable dataTable)
        {
            DataColumn dataColumn =
                new DataColumn(TEKMONITOR_DATA_COLUMN_NAME);
            DataColumn mappedColumn =
                new DataColumn(TEKMONITOR_MAP_COLUMN_NAME);

            dataTable.Columns.Add(dataColumn);
            dataTable.Columns.Add(mappedColumn);
        }

        private void DataTableSetRows(ref DataTable dataTable, ref tvMonitorColumnCollection columns)
        {
            string dataString = string.Empty;
            string mappedString = string.Empty;

            foreach (tvMonitorColumn column in columns)
            {
                // A property column shows its PropertyName; any other column shows port and
                // command joined by a space, so PortName "P1" and CommandName "Read" give "P1
                // Read".
                dataString = (column.Property) ?
                    column.PropertyName :
                	column.PortName + " " + column.CommandName;
                mappedString = column.MappedTo;

				object[] rowData = { dataString, mappedString };
				dataTable.Rows.Add(rowData);
            }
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
            this.label1 = new System.Windows.Forms.Label();
            this.dgGrid = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "TekMonitor Data Mapping";
            // 
            // dgGrid
            // 
            this.dgGrid.AllowDrop = true;
            this.dgGrid.AllowSorting = false;
            this.dgGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
            this.dgGrid.DataMember = "";
            this.dgGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgGrid.Location = new System.Drawing.Point(0, 16);
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.ReadOnly = true;
            this.dgGrid.Size = new System.Drawing.Size(272, 112);
            this.dgGrid.TabIndex = 6;
            // 
            // ucMonitorColumnMap
            // 
            this.Controls.Add(this.dgGrid);
            this.Controls.Add(this.label1);
            this.Name = "ucMonitorColumnMap";
            this.Size = new System.Drawing.Size(272, 128);
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
