	/*
	 * Shows one view's columns in a read-only DataGrid with six text columns and exposes the
	 * current row as a tvViewColumn. ViewShow copies the given view into _view and binds a table
	 * built from its column list, so grid rows follow the list order. ViewColumnMoveUp and
	 * SelectedColumn both index _view.ViewColumns by the grid's current row, so ViewShow has to
	 * run first. Four events are raised through On... helpers that do nothing when nobody has
	 * subscribed.
	 */
	using System;
	using System.Drawing.Drawing2D;
	using System.Collections.ObjectModel;
	using System.Data;
	using System.Windows.Forms;
	
	namespace mineTix.Common.WinControls
	{
		/// <summary>
		/// Summary description for ucMonitorGridColumnMasterSelection.
		/// </summary>
		public partial class ucMonitorGridColumnMasterSelection : System.Windows.Forms.UserControl
		{
			#region Private constants ==========================================
			/// <summary>
			/// The table style's mapping name; DataTableBuild gives every table this name so the
			/// style applies.
			/// </summary>
			private const string VIEW_TABLE_NAME = "MonitorView";
			private const string VIEW_COLUMN_NAME = "Name";
			private const string VIEW_COLUMN_HEADING = "Heading";
			private const string VIEW_COLUMN_TYPE = "Column Type";
			private const string VIEW_COLUMN_NUMBER = "Number";
			private const string VIEW_COLUMN_SORT_RANK = "Sort Rank";
			private const string VIEW_COLUMN_SORT_TYPE = "Sort Type";
			#endregion

			/// <summary>
			/// Copy set by ViewShow; its column order defines the row order in the grid.
			/// </summary>
			private tvView _view;
			private System.Windows.Forms.ContextMenu cmTemplates;
			private System.Windows.Forms.MenuItem cmTemplatesAdd;
			private System.Windows.Forms.ContextMenu cmMaps;
			private System.Windows.Forms.MenuItem cmMapLinkTo;
		
			#region Events =================================================
			/// <summary>
			/// The Add and Link events carry a column name; the Multiselect and Deselect events
			/// carry fixed text.
			/// </summary>
			public event ActiveMonitorEventHandler columnMasterAdd;
			public event ActiveMonitorEventHandler columnMasterMultiselect;
			public event ActiveMonitorEventHandler columnMasterDeselect;
			public event ActiveMonitorEventHandler columnMasterLink;
			#endregion

			private System.Windows.Forms.DataGrid dgGrid;

			#region Construction and Destruction ===============================
			public ucMonitorGridColumnMasterSelection()
			{
				InitializeComponent();
				// The style is added once here, and each table bound later reuses it by name.
				dgGrid.TableStyles.Add(TableStyleBuild());
			}

			#endregion
		
			#region Public functions and events ================================
			public void ViewShow(ref tvView view)
			{
				// The grid works on this new tvView, not on the caller's object.
				_view = new tvView(view);

				Collection<tvViewColumn> columns = _view.ViewColumns;
				dgGrid.DataSource = DataTableBuild(ref columns);
			}

			public void ViewColumnMoveUp()
			{
				// Example: current row 2 moves to index 1, and the list is rebound; row 0 cannot
				// move.
				int currentRowIndex = dgGrid.CurrentRowIndex;
				if (currentRowIndex > 0)
				{
					tvViewColumn tempColumn = _view.ViewColumns[currentRowIndex];
					_view.ViewColumns.Remove(tempColumn);
					_view.ViewColumns.Insert(currentRowIndex-1, tempColumn);

					Collection<tvViewColumn> columns = _view.ViewColumns;
					dgGrid.DataSource = DataTableBuild(ref columns);
					// Set after rebinding so the current row follows the moved item in the new
					// table.
					dgGrid.CurrentRowIndex = currentRowIndex-1;
				}
			}

			public tvViewColumn SelectedColumn()
			{
				// Maps the current grid row straight to the list index; returns null when the row
				// index is negative.
				int row = dgGrid.CurrentRowIndex;

				tvViewColumn column = null;

				if (row >= 0)
				{
					column = _view.ViewColumns[row];
				}

				return column;
			}

			public tvView NewTemplateFromSelectedItems(string newTemplateName)
			{
				// The returned view is named newTemplateName and starts with an empty column
				// collection.
				Collection<tvViewColumn> columnCollection = new Collection<tvViewColumn>();

				tvView view = new tvView(newTemplateName, columnCollection);
				return view;
			}
			#endregion

			#region Event handlers

			private void cmTemplatesAdd_Click(object sender, System.EventArgs e)
			{
			}

			private void OnMonitorColumnAdd(string columnName)
			{
				// Raised only when a handler is attached.
				if (columnMasterAdd != null)
				{
					columnMasterAdd(this, new ActiveMonitorEventArgs(tvMonitorEventType.Add, columnName));
				}
			}

			private void dgColumnMaster_Click(object sender, System.EventArgs e)
			{
			}

			private void OnMonitorColumnMultiselect()
			{
				if (columnMasterMultiselect != null)
				{
					// The argument text is always "Add Template", not a column name.
					columnMasterMultiselect(this, new ActiveMonitorEventArgs(tvMonitorEventType.MultiSelect, "Add Template"));
				}
			}

			private void OnMonitorColumnDeselect()
			{
				if (columnMasterDeselect != null)
				{
					columnMasterDeselect(this, new ActiveMonitorEventArgs(tvMonitorEventType.Deselect, "All Deselected"));
				}
			}

			private void cmMapLinkTo_Click(object sender, System.EventArgs e)
			{
			}

			private void OnMonitorColumnLink(string columnName)
			{
				if (columnMasterLink != null)
				{
					columnMasterLink(this, new ActiveMonitorEventArgs(tvMonitorEventType.Link, columnName));
				}
			}		
			#endregion

			#region Private functions =======================================	
			private DataGridTableStyle TableStyleBuild()
			{
				// Widths are 135, 120 and four times 50, 455 pixels in all.
				DataGridTableStyle templatesTableStyle = new DataGridTableStyle();
				templatesTableStyle.MappingName = VIEW_TABLE_NAME;

				templatesTableStyle.GridColumnStyles.Add(DataTableColumnBuild(VIEW_COLUMN_NAME, 135));
				templatesTableStyle.GridColumnStyles.Add(DataTableColumnBuild(VIEW_COLUMN_HEADING, 120));
				templatesTableStyle.GridColumnStyles.Add(DataTableColumnBuild(VIEW_COLUMN_TYPE, 50));
				templatesTableStyle.GridColumnStyles.Add(DataTableColumnBuild(VIEW_COLUMN_NUMBER, 50));
				templatesTableStyle.GridColumnStyles.Add(DataTableColumnBuild(VIEW_COLUMN_SORT_RANK, 50));
				templatesTableStyle.GridColumnStyles.Add(DataTableColumnBuild(VIEW_COLUMN_SORT_TYPE, 50));

				return templatesTableStyle;
			}

			private DataGridTextBoxColumn DataTableColumnBuild(string name, int width)
			{
				DataGridTextBoxColumn dgColumn = new DataGridTextBoxColumn();

				dgColumn.HeaderText = name;
				// Header text and mapping name are the same constant, so each header shows the
				// data column's name.
				dgColumn.MappingName = name;
				dgColumn.Width = width;

				return dgColumn;
			}

			private DataTable DataTableBuild(ref Collection<tvViewColumn> columns)
			{

				// A new table on each call; binding it replaces the previous rows.
				DataTable dataTable = new DataTable(VIEW_TABLE_NAME);

				DataTableSetColumns(ref dataTable);
				DataTableSetRows(ref dataTable, ref columns);

				return dataTable;
			}

			private void DataTableSetColumns(ref DataTable dataTable)
			{
				// Six untyped columns, so every cell holds a string.
				dataTable.Columns.Add(new DataColumn(VIEW_COLUMN_NAME));
				dataTable.Columns.Add(new DataColumn(VIEW_COLUMN_HEADING));
				dataTable.Columns.Add(new DataColumn(VIEW_COLUMN_TYPE));
				dataTable.Columns.Add(new DataColumn(VIEW_COLUMN_NUMBER));
				dataTable.Columns.Add(new DataColumn(VIEW_COLUMN_SORT_RANK));
				dataTable.Columns.Add(new DataColumn(VIEW_COLUMN_SORT_TYPE));
			}

			private void DataTableSetRows(ref DataTable dataTable, ref Collection<tvViewColumn> columns)
			{
				string ColumnName = string.Empty;
				string ColumnHeadingName = string.Empty;
				string ColumnType = string.Empty;
				string ColumnNumber = string.Empty;
				string SortingOrder = string.Empty;
				string SortingRank = string.Empty;

				// Enum and number fields are stored with ToString, one row per column in list
				// order.
				foreach (tvViewColumn column in columns)
				{
					ColumnName = column.ColumnName;
					ColumnHeadingName = column.ColumnHeadingName;
					ColumnType = column.ColumnType.ToString();
					ColumnNumber = column.ColumnNumber.ToString();
					SortingRank = column.SortRank.ToString();
					SortingOrder = column.SortType.ToString();

					// Sort rank comes before sort type here, matching the column order above.
					object[] row = new object[6]{ColumnName, ColumnHeadingName, ColumnType,
													ColumnNumber, SortingRank, SortingOrder};
					dataTable.Rows.Add(row);
				}
			}

			/// <summary>
			/// Returns only the current row index, not a set of selected rows.
			/// </summary>
			private int SelectedRows()
			{
				return dgGrid.CurrentRowIndex;
			}
			#endregion

			#region Drag and drop
			private void dgGrid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
			{
				
			}

			private void dgGrid_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
			{
			}
			#endregion
		}
	}
