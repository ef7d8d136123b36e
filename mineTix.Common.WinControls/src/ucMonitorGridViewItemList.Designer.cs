using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for ucMonitorGridViewItemList.
	/// </summary>
	public class ucMonitorGridViewItemList : System.Windows.Forms.UserControl
	{
		#region Private Declaration Section
		private Collection<tvViewColumn> _monitorColumns;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ContextMenu cmGridViewItems;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuGridViewItemsMoveUp;
		private System.Windows.Forms.MenuItem menuGridViewItemsMoveDown;
		private System.Windows.Forms.MenuItem menuGridViewItemsRemove;
		private System.Windows.Forms.DataGrid dgActiveMonitorColumn;
		DataTable monitorColumnTable = new DataTable("ActiveMonitorColumn");
		#endregion
		#region Constructor and Loader Section
		public ucMonitorGridViewItemList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			#region DataTable SetUp
			monitorColumnTable.ColumnChanged += new DataColumnChangeEventHandler(ApplyDataTableUpdate);
			
			#endregion
		}
		#endregion
		#region Public Function Section
		public void MonitorColumnsShow(ref Collection <tvViewColumn> monitorColumns)
		{
			_monitorColumns = monitorColumns;
			if (monitorColumnTable.Columns.Count < 1)
			{
				MonitorColumnsShowCreateDataTable(ref monitorColumns);
			}
			if (dgActiveMonitorColumn.TableStyles.Count < 1)
			{
				MonitorColumnShowCreateTableStyle();
			}
			dgActiveMonitorColumn.ContextMenu = cmGridViewItems;
			FillMonitorColumnsTable();
		}

		public void MonitorColumnsUpdate(ref Collection<tvViewColumn> monitorColumns)
		{
			monitorColumns = _monitorColumns;
		}

		public bool IsValid()
		{
			return true;
		}

		public void AddMonitorColumn(string columnName)
		{
		    tvViewColumn newItem = new tvViewColumn(columnName, columnName, 0, tvSortType.None, 0, tvMonitorGridColumnType.Text, 100, false);
            _monitorColumns.Add(newItem);
		    FillMonitorColumnsTable();
			monitorColumnTable.AcceptChanges();
			dgActiveMonitorColumn.Update();
			dgActiveMonitorColumn.Refresh();
			Application.DoEvents();
		}

		#endregion
		#region Private Method Section
		private void MonitorColumnsShowCreateDataTable(ref Collection<tvViewColumn> monitorColumns)
		{
			monitorColumnTable.Columns.Clear();
			monitorColumnTable.Columns.Add(new DataColumn("ColumnName", typeof(string)));
			monitorColumnTable.Columns.Add(new DataColumn("ColumnHeadingName", typeof(string)));
			monitorColumnTable.Columns.Add(new DataColumn("ColumnNumber", typeof(int)));
			monitorColumnTable.Columns.Add(new DataColumn("SortType", typeof(tvSortType)));
			monitorColumnTable.Columns.Add(new DataColumn("SortRank", typeof(int)));
			monitorColumnTable.Columns.Add(new DataColumn("ColumnType", typeof(tvMonitorGridColumnType)));
			monitorColumnTable.Columns.Add(new DataColumn("ColumnWidth", typeof(int)));
			monitorColumnTable.Columns.Add(new DataColumn("Inverted", typeof(bool)));
			dgActiveMonitorColumn.DataSource = monitorColumnTable;
		}

		private void MonitorColumnShowCreateTableStyle()
		{
			DataGridTableStyle monitorColumnTableStyle = new DataGridTableStyle();
			monitorColumnTableStyle.MappingName = "ActiveMonitorColumn";

			DataGridTextBoxColumn workingColumn = new DataGridTextBoxColumn();
			workingColumn.MappingName = "ColumnName";
			workingColumn.HeaderText = "Column Name";
			workingColumn.Width = 135;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn);

			workingColumn = new DataGridTextBoxColumn();
			workingColumn.MappingName = "ColumnHeadingName";
			workingColumn.HeaderText = "Column Heading Name";
			workingColumn.Width = 135;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn);

			workingColumn = new DataGridTextBoxColumn();
			workingColumn.MappingName = "ColumnNumber";
			workingColumn.HeaderText = "Column Number";
			workingColumn.Width = 80;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn);

			workingColumn = new DataGridTextBoxColumn();
			workingColumn.MappingName = "SortType";
			workingColumn.HeaderText = "Sort Type";
			workingColumn.Width = 80;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn);

			workingColumn = new DataGridTextBoxColumn();
			workingColumn.MappingName = "SortRank";
			workingColumn.HeaderText = "Sort Rank";
			workingColumn.Width = 80;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn);

			ccDataGridActiveMonitorColumnType workingColumn1 = new ccDataGridActiveMonitorColumnType();
			workingColumn1.MappingName = "ColumnType";
			workingColumn1.HeaderText = "Column Type";
			workingColumn1.Width = 120;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn1);

			workingColumn = new DataGridTextBoxColumn();
			workingColumn.MappingName = "ColumnWidth";
			workingColumn.HeaderText = "Column Width";
			workingColumn.Width = 80;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn);

			workingColumn = new DataGridTextBoxColumn();
			workingColumn.MappingName = "Inverted";
			workingColumn.HeaderText = "Inverted";
			workingColumn.Width = 80;
			monitorColumnTableStyle.GridColumnStyles.Add(workingColumn);

			dgActiveMonitorColumn.TableStyles.Add(monitorColumnTableStyle);
		}
		#endregion
		#region Private Event Section
		private void ApplyDataTableUpdate(object sender, System.Data.DataColumnChangeEventArgs ce)
		{
			object[] rowData = ce.Row.ItemArray;
			int counter = 0;
			for(counter = 0; counter < _monitorColumns.Count; counter++)
			{
				if (_monitorColumns[counter].ColumnName == rowData[0].ToString())
				{
					tvViewColumn tmpItem = _monitorColumns[counter];
					switch (ce.Column.Ordinal)
					{
						case 1:
                            tmpItem.ColumnHeadingName = (string)ce.ProposedValue;
							break;
						case 2:
                            tmpItem.ColumnNumber = Convert.ToInt32(ce.ProposedValue);
							break;
						case 3:
                            tmpItem.SortType = (tvSortType)ce.ProposedValue;
							break;
						case 4:
                            tmpItem.SortRank = Convert.ToInt32(ce.ProposedValue);
							break;
						case 5:
                            tmpItem.ColumnType = (tvMonitorGridColumnType)ce.ProposedValue;
							break;
						case 6:
                            tmpItem.ColumnWidth = Convert.ToInt32(ce.ProposedValue);
							break;
						case 7:
                            tmpItem.Inverted = Convert.ToBoolean(ce.ProposedValue);
							break;
					}
					_monitorColumns[counter] = tmpItem;
					break;
				}
			}
		}

		private void menuGridViewItemsRemove_Click(object sender, System.EventArgs e)
		{
			int rowIndex = CurrentColumnIndex();
			DialogResult response;
			response = MessageBox.Show("Remove Item?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (response == DialogResult.Yes && rowIndex >= 0)
			{
				_monitorColumns.RemoveAt(rowIndex);
				ResequenceTemplate();
				FillMonitorColumnsTable();
			}
		}

		private void menuGridViewItemsMoveUp_Click(object sender, System.EventArgs e)
		{
			int rowIndex = CurrentColumnIndex();
			if (rowIndex > 0)
			{
				tvViewColumn tmpValue = _monitorColumns[rowIndex];
				_monitorColumns.RemoveAt(rowIndex);
				_monitorColumns.Insert(rowIndex-1, tmpValue);
				ResequenceTemplate();
				FillMonitorColumnsTable();
			}
		}

		private void menuGridViewItemsMoveDown_Click(object sender, System.EventArgs e)
		{
			int rowIndex = CurrentColumnIndex();
			if (rowIndex >= 0 && rowIndex < monitorColumnTable.Rows.Count-1)
			{
				tvViewColumn tmpValue = _monitorColumns[rowIndex];
				_monitorColumns.RemoveAt(rowIndex);
				_monitorColumns.Insert(rowIndex+1, tmpValue);
				ResequenceTemplate();
				FillMonitorColumnsTable();
			}
		}
		#endregion
		#region Non-Event Function Section
		// The grid shows the table's default view, which a click on a column header sorts; the
		// table's rows keep the order of the columns. -1 when no column row is current.
		private int CurrentColumnIndex()
		{
			int rowIndex = dgActiveMonitorColumn.CurrentRowIndex;
			if (rowIndex < 0 || rowIndex >= monitorColumnTable.DefaultView.Count)
				return -1;
			return monitorColumnTable.Rows.IndexOf(monitorColumnTable.DefaultView[rowIndex].Row);
		}

		private void FillMonitorColumnsTable()
		{
			monitorColumnTable.Clear();
		    foreach (tvViewColumn templateItem in _monitorColumns)
            {
				object[] row = {templateItem.ColumnName, templateItem.ColumnHeadingName, templateItem.ColumnNumber,
							templateItem.SortType, templateItem.SortRank, templateItem.ColumnType,
							templateItem.ColumnWidth, templateItem.Inverted };
				monitorColumnTable.Rows.Add(row);
			}
		}

		private void ResequenceTemplate()
		{
			for (int inner = 0; inner < _monitorColumns.Count; inner++)
			{
				_monitorColumns[inner].ColumnNumber = inner;
			}
		}
		#endregion
		#region Component Designer generated code

		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.dgActiveMonitorColumn = new System.Windows.Forms.DataGrid();
            this.cmGridViewItems = new System.Windows.Forms.ContextMenu();
            this.menuGridViewItemsMoveUp = new System.Windows.Forms.MenuItem();
            this.menuGridViewItemsMoveDown = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuGridViewItemsRemove = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgActiveMonitorColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(504, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Monitor Grid View Item List";
            // 
            // dgActiveMonitorColumn
            // 
            this.dgActiveMonitorColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgActiveMonitorColumn.DataMember = "";
            this.dgActiveMonitorColumn.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgActiveMonitorColumn.Location = new System.Drawing.Point(0, 16);
            this.dgActiveMonitorColumn.Name = "dgActiveMonitorColumn";
            this.dgActiveMonitorColumn.Size = new System.Drawing.Size(504, 112);
            this.dgActiveMonitorColumn.TabIndex = 0;
            // 
            // cmGridViewItems
            // 
            this.cmGridViewItems.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuGridViewItemsMoveUp,
            this.menuGridViewItemsMoveDown,
            this.menuItem4,
            this.menuGridViewItemsRemove});
            // 
            // menuGridViewItemsMoveUp
            // 
            this.menuGridViewItemsMoveUp.Index = 0;
            this.menuGridViewItemsMoveUp.Text = "Move Up";
            this.menuGridViewItemsMoveUp.Click += new System.EventHandler(this.menuGridViewItemsMoveUp_Click);
            // 
            // menuGridViewItemsMoveDown
            // 
            this.menuGridViewItemsMoveDown.Index = 1;
            this.menuGridViewItemsMoveDown.Text = "Move Down";
            this.menuGridViewItemsMoveDown.Click += new System.EventHandler(this.menuGridViewItemsMoveDown_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.Text = "-";
            // 
            // menuGridViewItemsRemove
            // 
            this.menuGridViewItemsRemove.Index = 3;
            this.menuGridViewItemsRemove.Text = "Remove";
            this.menuGridViewItemsRemove.Click += new System.EventHandler(this.menuGridViewItemsRemove_Click);
            // 
            // ucMonitorGridViewItemList
            // 
            this.Controls.Add(this.dgActiveMonitorColumn);
            this.Controls.Add(this.label1);
            this.Name = "ucMonitorGridViewItemList";
            this.Size = new System.Drawing.Size(504, 128);
            ((System.ComponentModel.ISupportInitialize)(this.dgActiveMonitorColumn)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}		
	}
}
