	/*
	 * Shows a project's list of view columns in an editable DataGrid and lets the user reorder or
	 * delete entries from a context menu. ViewColumnsShow copies the caller's columns into
	 * _columns and builds _dataTable from them, and ViewColumnsUpdate later reads the grid's rows
	 * back into a new collection. Each menu action changes _columns first, then rebuilds and
	 * rebinds the whole table, so row i of the grid always matches _columns[i]. Delete is refused
	 * while the column name is still used by a view or a monitor map in _project.
	 */
	using System;
	using System.Collections.ObjectModel;
	using System.Data;
	using System.Windows.Forms;
	
	namespace mineTix.Common.WinControls
	{
		/// <summary>
		/// Summary description for ucMonitorGridColumnMaster.
		/// </summary>
		public partial class ucMonitorGridColumnMaster : System.Windows.Forms.UserControl
		{

			#region Internals and initialzers ============================================

			/// <summary>
			/// The rebuilt tables and the table style share this name, so the style added once
			/// keeps applying to each new table.
			/// </summary>
			private const string DATA_TABLE_NAME = "ViewColumns";

			/// <summary>
			/// Read only by FoundInView and FoundInMap; while it is null both return 0, so no
			/// delete is blocked.
			/// </summary>
			private tvProject _project;
			/// <summary>
			/// Working list whose order is the grid's row order; the menu handlers edit it and then
			/// rebuild _dataTable from it.
			/// </summary>
			private System.Collections.ObjectModel.Collection<tvViewColumn> _columns = new System.Collections.ObjectModel.Collection<tvViewColumn>();
			/// <summary>
			/// Table bound to the grid; cell edits live only here until ViewColumnsFromDataTable
			/// reads them back.
			/// </summary>
			private System.Data.DataTable _dataTable = new System.Data.DataTable();

			private System.Windows.Forms.ContextMenu cmColumn;
			private System.Windows.Forms.MenuItem cmColumnMoveUp;
			private System.Windows.Forms.MenuItem cmColumnMoveDown;
			private System.Windows.Forms.MenuItem cmColumnSpace1;
			private System.Windows.Forms.MenuItem cmColumnDelete;
			#endregion

			private System.Windows.Forms.Label lblGridLabel;
			private System.Windows.Forms.DataGrid dgGrid;
			
			#region Construction and Destruction =========================================

			public ucMonitorGridColumnMaster()
			{
				InitializeComponent();
			}
			#endregion

			#region Public function and event handlers

			/// <summary>
			/// The table style is added only on the first call. Any earlier list and its unsaved
			/// grid edits are replaced, and the caller's collection itself is not touched.
			/// </summary>
			public void ViewColumnsShow(ref Collection<tvViewColumn> columns)
			{
				// Initialize DataGrid control 
				if ( dgGrid.TableStyles.Count < 1 )
				{
					dgGrid.TableStyles.Add(TableStyleBuild());
				}

				//Define ALL the columns
				_columns = ViewColumnsNew(columns);
				
				//Format all the "new" columns for the data grid
				_dataTable = DataTableBuild(_columns);

				//and show DA COLUMNS
				dgGrid.DataSource = _dataTable;
			}

			/// <summary>
			/// Replaces the caller's reference with a fresh collection built from the grid's
			/// current rows; _columns is left as it was.
			/// </summary>
			public void ViewColumnsUpdate(ref Collection<tvViewColumn> columns)
			{
				//retrieve columns from the data-table for the purpose of updating the project
				columns = ViewColumnsFromDataTable();
			}
		
			private void cmMasterMoveUp_Click(object sender, System.EventArgs e)
			{
				// Example: row 3 selected, the item is removed and inserted at 3 + 0 - 1 = 2. The
				// check below skips both no selection (-1) and the first row.
				int currentRowIndex = SelectedRow();
				int rowIndexOffset = 0;

				if (currentRowIndex > 0)
				{
					tvViewColumn tempColumn = _columns[currentRowIndex];
					_columns.RemoveAt(currentRowIndex);
					_columns.Insert(currentRowIndex + rowIndexOffset - 1, tempColumn);

					//reflect changes in the data-table and datagrid
					_dataTable = DataTableBuild(_columns);
					dgGrid.DataSource = _dataTable;
				}
			}

			private void cmMasterMoveDown_Click(object sender, System.EventArgs e)
			{
				// Example with 5 rows: row 2 is removed and inserted at 3, after the item that
				// followed it; the last row (4) is left alone.
				int currentRowIndex = SelectedRow();
				int rowIndexOffset = 1;

				if (currentRowIndex == -1) return;

				if (currentRowIndex < _dataTable.Rows.Count - 1)
				{
					tvViewColumn tempColumn = _columns[currentRowIndex];
					_columns.RemoveAt(currentRowIndex);
					_columns.Insert(currentRowIndex + rowIndexOffset, tempColumn);

					//reflect changes in the data-table and datagrid
					_dataTable = DataTableBuild(_columns);
					dgGrid.DataSource = _dataTable;
				}
			}

			private void cmMasterDelete_Click(object sender, System.EventArgs e)
			{
				// Deletes only when the name is found in no view and in no map; the view check
				// runs first, so a name in both gets the view message.
				int currentRowIndex = SelectedRow();
				int found;

				if (currentRowIndex == -1) return;

				found = FoundInView(_columns[currentRowIndex].ColumnName);
				if (found > 0)
				{
					MessageBox.Show("This column is used in at least one view definition.  Column will not be deleted.");
					return;
				}

				found = FoundInMap(_columns[currentRowIndex].ColumnName);
				if (found > 0)
				{
					MessageBox.Show("This column is used in one or more monitor maps.  Column will not be deleted.");
					return;
				}

				_columns.RemoveAt(currentRowIndex);

				//reflect changes in the data-table and datagrid
				_dataTable = DataTableBuild(_columns);
				dgGrid.DataSource = _dataTable;
			}
			#endregion

			#region Private functions ============================================
			//converts the DATATABLE into columns
			private Collection<tvViewColumn> ViewColumnsFromDataTable()
			{
				// Reads cells by position, 0 name, 1 heading, 2 type, 3 width, which is the column
				// order DataTableSetColumns creates. One tvViewColumn is produced per row.
				Collection<tvViewColumn> columns = new Collection<tvViewColumn>();

				string ct = string.Empty;
				string cw = string.Empty;

				for (int dataRowIndex = 0; dataRowIndex < _dataTable.Rows.Count; dataRowIndex ++)
				{
					object[] columnValues = _dataTable.Rows[dataRowIndex].ItemArray;
					tvViewColumn column = new tvViewColumn();

					// A DBNull cell turns into an empty string here, so it takes the same path as
					// an empty cell.
					ct = columnValues[2].ToString();
					cw = columnValues[3].ToString();
					// Type and width are parsed in one try, so a type cell that fails to parse
					// also leaves the width at its default.
					try 
					{
						column.ColumnName = columnValues[0].ToString();
						column.ColumnHeadingName = columnValues[1].ToString();
						// An empty cell keeps the default of the new tvViewColumn. Text that fails
						// to parse throws, the message is shown, and the column keeps the default
						// for that cell.
						if (ct != string.Empty ) column.ColumnType = (tvMonitorGridColumnType)int.Parse(ct); 
						if (cw != string.Empty ) column.ColumnWidth = int.Parse(cw); 
					}
					catch(Exception e)
					{
						MessageBox.Show(e.Message);
					}
					// The row is added even after a failed parse, so the count always equals the
					// table's row count.
					columns.Add(column);
				}

				return columns;
			}

			//initializes the grid-columns
			private Collection<tvViewColumn> ViewColumnsNew(Collection<tvViewColumn> columns)
			{
				// Returns a new collection holding a new tvViewColumn built from each input item,
				// in the same order; an empty input gives an empty result.
				Collection<tvViewColumn> newColumns = new Collection<tvViewColumn>();

				foreach (tvViewColumn column in columns)
				{
					newColumns.Add(new tvViewColumn(column));
				}

				return newColumns;
			}

			#region DataGrid builders
			private DataGridTableStyle TableStyleBuild()
			{
				DataGridTableStyle dgStyle = new DataGridTableStyle();
				// Must equal the DataTable's name or the grid ignores this style.
				dgStyle.MappingName = DATA_TABLE_NAME;

				// Build and add data-grid comboxes and textboxes
				//
				dgStyle.GridColumnStyles.Add(DataTableColumnBuild("ColumnName", "Column Name", 135));
				dgStyle.GridColumnStyles.Add(DataTableColumnBuild("ColumnHeadingName", "Column Heading Name", 135));
				// The type column uses the combo style; the other three use plain text boxes.
				dgStyle.GridColumnStyles.Add(DataTableColumnComboBuild("ColumnType", "Column Type", 120));
				dgStyle.GridColumnStyles.Add(DataTableColumnBuild("ColumnWidth", "Column Width", 135));

				return dgStyle;
			}

			private DataGridTextBoxColumn DataTableColumnBuild(string id, string name, int width)
			{
				DataGridTextBoxColumn dgColumn = new DataGridTextBoxColumn ();

				dgColumn.MappingName = id;
				dgColumn.HeaderText = name;
				dgColumn.Width = width;

				return dgColumn;

			}

			private ccDataGridActiveMonitorColumnType DataTableColumnComboBuild(string id, string name, int width)
			{
				ccDataGridActiveMonitorColumnType dgColumn = new ccDataGridActiveMonitorColumnType();

				dgColumn.MappingName = id;
				dgColumn.HeaderText = name;
				dgColumn.Width = width;

				return dgColumn;
			}
			

			private DataTable DataTableBuild(Collection<tvViewColumn> columns)
			{
				// A new table is built on each call, so a rebind shows the current order of
				// _columns.
				DataTable datatable = new DataTable(DATA_TABLE_NAME);

				//Build DataTable Columns
				DataTableSetColumns(ref datatable);
				//Build DataTable Rows
				DataTableSetRows(ref datatable, ref columns);

				//Return DataTable
				return datatable;
			}

			private void DataTableSetColumns(ref DataTable dataTable)
			{
				dataTable.Columns.Add(new DataColumn("ColumnName"));
				dataTable.Columns.Add(new DataColumn("ColumnHeadingName"));
				// Only the type column is typed Int32; the three untyped columns hold strings,
				// which is why width is parsed back with int.Parse.
				dataTable.Columns.Add(new DataColumn("ColumnType", typeof(System.Int32)));
				dataTable.Columns.Add(new DataColumn("ColumnWidth"));
			}

			private void DataTableSetRows(ref DataTable dataTable, ref Collection<tvViewColumn> columns)
			{
				foreach (tvViewColumn column in columns)
				{
					// Array positions must follow the column order set in DataTableSetColumns.
					object[] row = new object[4];
					row[0] = column.ColumnName;
					row[1] = column.ColumnHeadingName;
					row[2] = column.ColumnType;
					row[3] = column.ColumnWidth;

					dataTable.Rows.Add(row);
				}
			}
			#endregion

			/// <summary>
			/// Returns the lowest highlighted row, or -1 when no row is highlighted; a focused cell
			/// alone does not count.
			/// </summary>
			private int SelectedRow()
			{
				int row = -1;

				for (int i = 0; i < _dataTable.Rows.Count; i++)
				{
					if (dgGrid.IsSelected(i))
					{
						row = i;
						break;
					}
				}

				return row;
			}

			/// <summary>
			/// Counts every column in every view of the project whose name matches exactly
			/// (case-sensitive).
			/// </summary>
			private int FoundInView(string columnName)
			{
				int num = 0;

				if (_project == null || _project.Views == null) return num;

				foreach (tvView view in _project.Views)
				{
					foreach (tvViewColumn column in view.ViewColumns)
					{
						if (columnName == column.ColumnName)
						{
							num++;
						}
					}
				}

				return num;
			}

			/// <summary>
			/// Counts monitor columns in every map whose MappedTo equals the name; callers only
			/// test whether the count is above 0.
			/// </summary>
			private int FoundInMap(string columnName)
			{
				int num = 0;

				if (_project == null || _project.Maps == null) return num;

				foreach (tvMonitorMap map in _project.Maps)
				{
					foreach (tvMonitorColumn column in map.MonitorColumns)
					{
						if (columnName == column.MappedTo)
						{
							num++;
						}
					}
				}

				return num;
			}
			#endregion

			#region Clean up any resources being used.
			/// <summary>
			/// Disposes the designer's components container when disposing is true, then the base
			/// control.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			#endregion
		}
	}
