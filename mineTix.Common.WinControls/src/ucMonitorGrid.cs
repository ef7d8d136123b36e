/*
 * Shows a project's active monitors in a DataGrid whose columns come from one of the project's
 * views, and turns grid clicks and context-menu commands into tvEventArgs raised through
 * ObjectEvent or MonitorMapViewEdit. MonitorsShow must run first. It builds the table style,
 * fetches _dataTable from tvMonitorGridHelper and fills _monitors, the list that lookups by row or
 * by serial number use. MonitorAdd, MonitorUpdate and MonitorRemove then change the table and that
 * list together, so row i of the table and entry i of _monitors are treated as the same monitor.
 * The LED constants index images in ilLED, which are handed to the icon column styles so cells can
 * draw state lights.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace mineTix.Common.WinControls
{
    public partial class ucMonitorGrid : UserControl
    {
        /// <summary>
        /// Indexes of images in the ilLED image list, passed to the icon column styles to choose
        /// which light a cell draws.
        /// </summary>
        private const int LED_CLEAR = 0;
        private const int LED_RED = 1;
        private const int LED_YELLOW = 2;
        private const int LED_GREEN = 3;
        private const int LED_GRAY = 4;

        // *********************************************************************
        // VARIABLES
        // *********************************************************************

        private tvView _currentView = null;
        /// <summary>
        /// Table bound to dgGrid. It stays null until the first MonitorsShow, so SelectedMonitor,
        /// the copy command and the holding-area command depend on MonitorsShow having run.
        /// </summary>
        private DataTable _dataTable = null;
        /// <summary>
        /// Monitors listed in the grid, in the same order as the rows of _dataTable; several
        /// methods read entry i as the monitor on row i.
        /// </summary>
        private tvMonitorCollection _monitors = new tvMonitorCollection();
        /// <summary>
        /// Index of the view whose table style is on the grid. It is -1 until MonitorsShow first
        /// builds one, and MonitorUpdate checks this before touching anything.
        /// </summary>
        private int _viewIndex = -1;

        private tvProjectAccessLevel _accessLevel;
        /// <summary>
        /// When false, MonitorsShow lists every active monitor, whatever object or level it is
        /// given.
        /// </summary>
        private bool _enableFiltering = false;


        /// <summary>
        /// Event triggered when monitor needs to be added to or deleted from project
        /// </summary>
        public event tvEventHandler ObjectEvent;
        /// <summary>
        /// Event triggered when layout monitor needs to be edited
        /// </summary>
        public event tvEventHandler MonitorMapViewEdit;

        #region Public Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public ucMonitorGrid()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _enableFiltering = false;
        }

        /// <summary>
        /// Read by MonitorsShow on its next call; changing it does not refresh the grid by itself.
        /// </summary>
        public bool EnableFiltering
        {
            get { return _enableFiltering; }
            set { _enableFiltering = value; }
        }

        /// <summary>
        /// Populates the data grid with the active monitors to display.
        /// </summary>
        /// <param name="project">Loaded project from Monitor Configurator.</param>
        /// <param name="refreshView">Bool that tells whether view template has been updated.</param>
        /// <param name="tvObject">Selected monitor or facility for display.</param>
        /// <param name="level">Level to filter data by.</param>
        public void MonitorsShow(ref tvProject project, bool refreshView, tvObjectInterface tvObject, tvFacilityLevel level)
        {
            string strLocation = null;
            string strBuilding = null;
            string strGroup = null;
            string strRoom = null;

            // With no views there is no column layout, so the grid is left as it is.
            if (project.Views.Count < 1) return;

            // An out-of-range index falls back to the first view, and the change is written to
            // project.ViewIndex itself.
            if (project.ViewIndex >= project.Views.Count) project.ViewIndex = 0;

            tvMonitorGridHelper gridhelper;

            // The table style is rebuilt only when the caller says the view changed or a different
            // view is selected; otherwise the existing columns, including widths the user dragged,
            // stay in place.
            if (refreshView || _viewIndex != project.ViewIndex)
            {
                _viewIndex = project.ViewIndex;

                // A new tvView carrying the selected view's name and columns becomes _currentView,
                // which the copy command and MonitorUpdate read later.
                tvView template = new tvView();
                template.ViewName = project.Views[_viewIndex].ViewName;
                foreach (tvViewColumn column in project.Views[_viewIndex].ViewColumns)
                {
                    template.ViewColumns.Add(column);
                }
                _currentView = template;

                // DataGrid applies a table style only when its MappingName matches the bound
                // table's name, so the view name must match the name the helper gives the table.
                dgGrid.TableStyles.Clear();
                dgGrid.TableStyles.Add(CreateTableStyleFromView(_currentView));
            }

            gridhelper = new tvMonitorGridHelper();
            // The rows returned here are paired by position with the _monitors entries built
            // below, so both must come from the same filter and the same order.
            _dataTable = gridhelper.GetDataTable(ref project, tvObject, _enableFiltering, level);

            // After binding, the DataView behind the grid's currency manager gets AllowNew set to
            // false, which removes the blank new-row line so users cannot append rows by typing.
            dgGrid.DataSource = _dataTable;
            ((DataView)((CurrencyManager)this.BindingContext[dgGrid.DataSource, dgGrid.DataMember]).List).AllowNew = false;

            ///////////////////////////////////////////////////////////////////

            // Filter by level
            if (tvObject.objectType == tvObjectType.tvMonitorActive)
            {
                // The location, building, group and room of the chosen object become the filter
                // for the monitor list.
                strLocation = ((tvMonitorActive)tvObject).Location;
                strBuilding = ((tvMonitorActive)tvObject).Building;
                strGroup = ((tvMonitorActive)tvObject).Group;
                strRoom = ((tvMonitorActive)tvObject).RoomName;
            }
            else if (tvObject.objectType == tvObjectType.tvMonitorPhantom)
            {
                strLocation = ((tvMonitorPhantom)tvObject).Location;
                strBuilding = ((tvMonitorPhantom)tvObject).Building;
                strGroup = ((tvMonitorPhantom)tvObject).Group;
                strRoom = ((tvMonitorPhantom)tvObject).RoomName;
            }
            else if (tvObject.objectType == tvObjectType.tvFacility)
            {
                strLocation = ((tvFacility)tvObject).Location;
                strBuilding = ((tvFacility)tvObject).Building;
                strGroup = ((tvFacility)tvObject).Group;
                strRoom = ((tvFacility)tvObject).Room;
            }
            else
            {
                // Any other object type filters on the literal text Unknown, so with filtering on,
                // only monitors whose four fields all equal Unknown are listed.
                strLocation = "Unknown";
                strBuilding = "Unknown";
                strGroup = "Unknown";
                strRoom = "Unknown";
            }

            // A null field means "no constraint" in the filter below. With filtering off or level
            // None, every active monitor is listed.
            if (!_enableFiltering || level == tvFacilityLevel.None)
            {
                strLocation = null;
                strBuilding = null;
                strGroup = null;
                strRoom = null;
            }

            // _monitors is rebuilt from scratch on every call so it matches the newly fetched
            // table.
            _monitors.Clear();

            // Add aditional monitor reference to easily find index to row in _dataTable
            foreach (IMonitor imonitor in (IList)project.OrderedMonitorsActive)
            {
                // Only active monitors are listed; other monitor types in OrderedMonitorsActive
                // are skipped.
                if (imonitor.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    tvMonitorActive monitor = (tvMonitorActive)imonitor;

                    // Each field must equal the target or the target must be null. For example, a
                    // facility with Location North, Building B1, Group null and Room R2 keeps a
                    // monitor at North, B1, any group, R2. The level argument only decides whether
                    // filtering happens, not how many fields are compared.
                    if (strLocation == null || strLocation == monitor.Location)
                        if (strBuilding == null || strBuilding == monitor.Building)
                            if (strGroup == null || strGroup == monitor.Group)
                                if (strRoom == null || strRoom == monitor.RoomName)
                                    _monitors.Add((IMonitor)new tvMonitorActive(monitor));
                }
            }

            // Only an active monitor is highlighted; for a facility or phantom, the grid selection
            // is left as the binding set it.
            if (tvObject.objectType == tvObjectType.tvMonitorActive)
                this.SetSelectedMonitor((IMonitor)tvObject);

        } // MonitorsShow


        public void MonitorAdd(ref tvProject project, ref IMonitor monitor)
        {
            // The cast throws InvalidCastException for anything but an active monitor, before any
            // row is added.
            tvMonitorActive activeMonitor = (tvMonitorActive)monitor;

            // Add aditional monitor reference to easily find index to row in _dataTable
            tvMonitorGridHelper gridhelper = new tvMonitorGridHelper();
            // The row and the list entry are both added, so the table and _monitors grow together;
            // the row's position is whatever the helper gives it.
            gridhelper.DataTableRowAdd(ref _dataTable, ref project, ref activeMonitor);

            _monitors.Add((IMonitor)new tvMonitorActive(activeMonitor));

        } // MonitorAdd


        public IMonitor SelectedMonitor()
        {
            IMonitor selectedMonitor = null;

            // Scans rows in order and returns the _monitors entry at the first selected row index.
            // When several rows are selected, only the first counts, and null comes back when none
            // is selected.
            for (int i = 0; i < _dataTable.Rows.Count; i++)
            {
                if (dgGrid.IsSelected(i))
                {
                    selectedMonitor = _monitors[i];
                    break;
                }
            }

            return selectedMonitor;
        } // SelectedMonitor


        public void MonitorUpdate(ref tvProject project, ref IMonitor monitor)
        {
            // Nothing is updated before MonitorsShow has built a view, since _currentView and
            // _dataTable would still be null.
            if (_viewIndex < 0) return;
            if (project.Views.Count < 1) return;

            // Throws InvalidCastException for a non-active monitor.
            tvMonitorActive activemon = (tvMonitorActive)monitor;

            // Update monitor in view _monitors monitor list.
            for (int i = 0; i < _monitors.Count; i++)
            {
                // Every entry with this serial number is updated, not just the first. Only
                // IsOnline is carried into the list, while the row update below uses the whole
                // monitor and the current view.
                if (_monitors[i].SerialNumber == monitor.SerialNumber)
                {
                    ((tvMonitorActive)(_monitors[i])).IsOnline = activemon.IsOnline;
                }
            }

            // Update monitor in view DataTable.
            tvMonitorGridHelper gridhelper = new tvMonitorGridHelper();
            gridhelper.DataTableRowUpdate(ref _dataTable, ref _currentView, ref activemon);


        } // MonitorUpdate

        public void MonitorRemove(IMonitor monitor)
        {
            // Remove monitor from DataTable
            tvMonitorGridHelper gridhelper = new tvMonitorGridHelper();
            // The row is removed by serial number and the list entry by MonitorIndex, which also
            // matches by serial; if the serial is not listed, _monitors is left unchanged.
            gridhelper.DataTableRowRemove(ref _dataTable, monitor.SerialNumber);

            // Remove monitor from _monitors monitor list
            int index = MonitorIndex(monitor);
            if (index > -1) _monitors.RemoveAt(index);
        }

        public void SetSelectedMonitor(IMonitor monitor)
        {
            // The matching row is selected and made current, and each other row checked is
            // unselected. A monitor at or beyond VisibleRowCount is neither selected nor made
            // current.
            for (int i = 0; i < _monitors.Count; i++)
            {
                // View has less amount of rows shown than entries. So break loop at limit.
                if (dgGrid.VisibleRowCount <= i)
                    break;

                if (monitor.SerialNumber == _monitors[i].SerialNumber)
                {
                    dgGrid.Select(i);
                    dgGrid.CurrentRowIndex = i;
                }
                else
                {
                    dgGrid.UnSelect(i);
                }
            }
        }


        // *********************************************************************
        // *********************************************************************

        public int[] DataGridColumnWidths()
        {
            // Takes the first table style, so MonitorsShow must have built one. Widths come back
            // in column order and include changes the user made by dragging.
            DataGridTableStyle ts = dgGrid.TableStyles[0];
            int i = 0;
            int[] widths = new int[ts.GridColumnStyles.Count];
            foreach (DataGridColumnStyle dgcs in ts.GridColumnStyles)
            {
                widths[i] = dgcs.Width;
                i++;
            }
            return widths;
        }

        public void SetAccessLevel(tvProjectAccessLevel accessLevel)
        {
            _accessLevel = accessLevel;

            // Only the view editor, control and remove items are set here. Copy and move to
            // holding area are never touched, and an unlisted level leaves the three items as they
            // were.
            switch (_accessLevel)
            {
                case tvProjectAccessLevel.Administrator:
                    mnuGridViewEditor.Enabled = true;
                    mnuGridMonitorControl.Enabled = true;
                    mnuGridRemove.Enabled = true;
                    break;
                case tvProjectAccessLevel.HelpDesk:
                    mnuGridViewEditor.Enabled = false;
                    mnuGridMonitorControl.Enabled = true;
                    mnuGridRemove.Enabled = false;
                    break;
                case tvProjectAccessLevel.Monitor:
                    mnuGridViewEditor.Enabled = false;
                    mnuGridMonitorControl.Enabled = true;
                    mnuGridRemove.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        #endregion Public Methods


        private void contextDelete_Click(object sender, EventArgs e)
        {
            // Raises a Remove request for the first selected monitor instead of removing the row
            // itself; nothing happens when no row is selected or no one listens.
            IMonitor monitor = SelectedMonitor();
            if (monitor == null) return;

            if (ObjectEvent != null)
            {
                tvEventArgs eventargs = new tvEventArgs((tvObjectInterface)monitor, tvObjectAction.Remove);
                ObjectEvent(this, eventargs);
            }
        }

        /// <summary>
        /// Returns the position of the first _monitors entry with the same serial number, or -1
        /// when none matches.
        /// </summary>
        private int MonitorIndex(IMonitor monitor)
        {
            int index = -1;

            for (int i = 0; i < _monitors.Count; i++)
            {
                if (monitor.SerialNumber == _monitors[i].SerialNumber)
                {
                    index = i;
                    break;
                }
            }

            return index;
        } // MonitorIndex


        /// <summary>
        /// Builds one column style per view column, in view order. A column type not handled in the
        /// switch is left out, so the grid can have fewer columns than the view.
        /// </summary>
        private DataGridTableStyle CreateTableStyleFromView(tvView currentTemplate)
        {
            DataGridTableStyle currentTableStyle = new DataGridTableStyle();
            currentTableStyle.AllowSorting = true;
            currentTableStyle.MappingName = currentTemplate.ViewName;

            foreach (tvViewColumn viewcolumn in currentTemplate.ViewColumns)
            {
                #region Create Column
                switch (viewcolumn.ColumnType)
                {
                    case tvMonitorGridColumnType.Text:
                        ccMonitorDataCell tableTextColumn = GetTextColumn(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth);
                        currentTableStyle.GridColumnStyles.Add(tableTextColumn);
                        break;
                    case tvMonitorGridColumnType.Number:
                        ccMonitorDataCell tableNumberColumn = GetNumberColumn(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth);
                        currentTableStyle.GridColumnStyles.Add(tableNumberColumn);
                        break;
                    case tvMonitorGridColumnType.IconLEDDevicePower:
                        ccDataGridColumnDevicePower tableDevicePowerColumn = GetDevicePowerColumn(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth);
                        currentTableStyle.GridColumnStyles.Add(tableDevicePowerColumn);
                        break;
                    case tvMonitorGridColumnType.IconLEDLamp:
                        // Lamp columns pass 50 and 200 as the alarm and warning values;
                        // maintenance columns below pass 25 and 50.
                        ccDataGridColumnThreshold tableThresholdColumnHigh = GetIconThresholdColumn(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, 50, 200);
                        currentTableStyle.GridColumnStyles.Add(tableThresholdColumnHigh);
                        break;
                    case tvMonitorGridColumnType.IconLEDMaintenance:
                        ccDataGridColumnThreshold tableThresholdColumnLow = GetIconThresholdColumn(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, 25, 50);
                        currentTableStyle.GridColumnStyles.Add(tableThresholdColumnLow);
                        break;
                    case tvMonitorGridColumnType.IconLEDRedGreen:
                        // The first LED index is shown for true, the second for false. For
                        // example, IconLEDRedGreen shows green for true and red for false.
                        ccDataGridColumnLEDBoolean tableBooleanColumnRGTG = GetIconBoolean(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, LED_GREEN, LED_RED);
                        currentTableStyle.GridColumnStyles.Add(tableBooleanColumnRGTG);
                        break;
                    case tvMonitorGridColumnType.IconLEDGreenRed:
                        // Here true shows red and false shows green, the reverse of
                        // IconLEDRedGreen; the gray pairs below follow the same true-first
                        // argument order.
                        ccDataGridColumnLEDBoolean tableBooleanColumnTGRG = GetIconBoolean(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, LED_RED, LED_GREEN);
                        currentTableStyle.GridColumnStyles.Add(tableBooleanColumnTGRG);
                        break;
                    case tvMonitorGridColumnType.IconLEDGrayGreen:
                        ccDataGridColumnLEDBoolean tableBooleanColumnGYTY = GetIconBoolean(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, LED_GREEN, LED_GRAY);
                        currentTableStyle.GridColumnStyles.Add(tableBooleanColumnGYTY);
                        break;
                    case tvMonitorGridColumnType.IconLEDGreenGray:
                        ccDataGridColumnLEDBoolean tableBooleanColumnYGTG = GetIconBoolean(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, LED_GRAY, LED_GREEN);
                        currentTableStyle.GridColumnStyles.Add(tableBooleanColumnYGTG);
                        break;
                    case tvMonitorGridColumnType.IconLEDGrayRed:
                        ccDataGridColumnLEDBoolean tableBooleanColumnRGTY = GetIconBoolean(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, LED_RED, LED_GRAY);
                        currentTableStyle.GridColumnStyles.Add(tableBooleanColumnRGTY);
                        break;
                    case tvMonitorGridColumnType.IconLEDRedGray:
                        ccDataGridColumnLEDBoolean tableBooleanColumnYGTR = GetIconBoolean(viewcolumn.ColumnName, viewcolumn.ColumnHeadingName, viewcolumn.ColumnWidth, LED_GRAY, LED_RED);
                        currentTableStyle.GridColumnStyles.Add(tableBooleanColumnYGTR);
                        break;
                    default:
                        break;
                }
                #endregion Create Column
            }

            return currentTableStyle;
        } // CreateTableStyleFromView


        /// <summary>
        /// Text and number columns are set up the same way: centered, mapped to the data column by
        /// name, and given the view's width.
        /// </summary>
        private ccMonitorDataCell GetTextColumn(string name, string header, int width)
        {
            ccMonitorDataCell tableColumn = new ccMonitorDataCell();
            tableColumn.MappingName = name;
            tableColumn.HeaderText = header;
            tableColumn.Width = width;
            tableColumn.Alignment = HorizontalAlignment.Center;
            return tableColumn;
        }

        private ccMonitorDataCell GetNumberColumn(string name, string header, int width)
        {
            ccMonitorDataCell tableColumn = new ccMonitorDataCell();
            tableColumn.MappingName = name;
            tableColumn.HeaderText = header;
            tableColumn.Width = width;
            tableColumn.Alignment = HorizontalAlignment.Center;
            return tableColumn;
        }

        public ccDataGridColumnDevicePower GetDevicePowerColumn(string name, string header, int width)
        {
            ccDataGridColumnDevicePower dataColumn = new ccDataGridColumnDevicePower();
            dataColumn.SetImageList(ilLED);
            // The three LED indexes are passed in the order yellow, gray, green; what each one
            // stands for is decided inside the column style.
            dataColumn.SetStates(LED_YELLOW, LED_GRAY, LED_GREEN);
            dataColumn.HeaderText = header;
            dataColumn.MappingName = name;
            dataColumn.Alignment = HorizontalAlignment.Center;
            return dataColumn;
        }

        private ccDataGridColumnThreshold GetIconThresholdColumn(string name, string header, int width, int alarm, int warning)
        {
            ccDataGridColumnThreshold dataColumn = new ccDataGridColumnThreshold();
            dataColumn.SetImageList(ilLED);
            // The alarm and warning values are passed along with red, yellow and green; how a cell
            // value is compared to them lies inside the column style.
            dataColumn.SetThresholds(alarm, warning, LED_RED, LED_YELLOW, LED_GREEN);
            dataColumn.HeaderText = header;
            dataColumn.MappingName = name;
            dataColumn.Alignment = HorizontalAlignment.Center;
            return dataColumn;
        }

        private ccDataGridColumnLEDBoolean GetIconBoolean(string name, string header, int width, int trueValue, int falseValue)
        {
            ccDataGridColumnLEDBoolean dataColumn = new ccDataGridColumnLEDBoolean();
            dataColumn.SetImageList(ilLED);
            dataColumn.SetTrueFalse(trueValue, falseValue);
            dataColumn.HeaderText = header;
            dataColumn.MappingName = name;
            dataColumn.Alignment = HorizontalAlignment.Center;
            return dataColumn;
        }


        #region Event Handles

        private void dgGrid_Paint(object sender, PaintEventArgs e)
        {
            // Nothing is numbered when the grid has no current row, such as when no rows are
            // bound.
            if (dgGrid.CurrentRowIndex < 0) return;

            int i = 0;
            // Row numbers, starting at 1, are painted at x 12, stepping by the first row's height
            // plus 1. For example, a first-row cell 16 high with top 18 gives steps of 17, with
            // the first number at y 20 and the next at 37.
            int nRowHeight = dgGrid.GetCellBounds(i, 0).Height + 1;
            int nRowTop = dgGrid.GetCellBounds(i, 0).Top + 2;
            CurrencyManager cm = (CurrencyManager)this.BindingContext[dgGrid.DataSource];
            // Drawing stops at the grid's bottom edge or after the last bound row, whichever comes
            // first.
            while (nRowTop < dgGrid.Height && i < cm.Count)
            {
                // A position within one row height of the grid's top is skipped, so no number is
                // drawn there.
                if (nRowTop > nRowHeight)
                {
                    string strRowNumber = (i + 1).ToString();
                    e.Graphics.DrawString(strRowNumber, dgGrid.Font, new SolidBrush(Color.Black), 12, nRowTop);
                }
                nRowTop += nRowHeight;
                i++;
            }
        }


        private void dgGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            tvMonitorActive selectedMonitor = null;

            // Column 0 of the current row holds the serial number used to find the monitor; if no
            // _monitors entry matches, listeners receive a null monitor.
            DataRow dataRow = ((DataRowView)this.dgGrid.BindingContext[dgGrid.DataSource, dgGrid.DataMember].Current).Row;

            foreach (tvMonitorActive monitor in _monitors)
            {
                if (monitor.SerialNumber == (string)dataRow[0])
                {
                    selectedMonitor = monitor;
                    break;
                }
            }

            OnMonitorSelected(selectedMonitor);
        }

        /// <summary>
        /// Unlike the other event raisers, passes no action to tvEventArgs.
        /// </summary>
        private void OnMonitorSelected(tvMonitorActive monitor)
        {
            if (ObjectEvent != null)
            {
                ObjectEvent(this, new tvEventArgs((tvObjectInterface)monitor));
            }
        }

        private void mnuGridMonitorControl_Click(object sender, EventArgs e)
        {

            // Uses the current row, not the selected rows, and does nothing if its serial number
            // is not in _monitors.
            string serialnumber = ((DataRowView)this.dgGrid.BindingContext[dgGrid.DataSource, dgGrid.DataMember].Current).Row.ItemArray[0].ToString();

            for (int i = 0; i < _monitors.Count; i++)
            {
                if (_monitors[i].SerialNumber == serialnumber)
                {
                    tvMonitorActive monitor = (tvMonitorActive)_monitors[i];
                    OnMonitorSelected(monitor); // Update generic monitor details forms and monitor behaviour form.
                    OnMonitorControl(monitor); // Update specific active monitor details form.
                    return;
                }
            }
        }

        private void OnMonitorControl(tvMonitorActive monitor)
        {
            if (ObjectEvent != null)
            {
                ObjectEvent(this, new tvEventArgs((tvObjectInterface)monitor, tvObjectAction.Control));
            }
        }

        private void OnMonitorMove(tvMonitorActive monitor)
        {
            if (ObjectEvent != null)
            {
                ObjectEvent(this, new tvEventArgs((tvObjectInterface)monitor, tvObjectAction.MoveMonitorToHold));
            }
        }

        private void OnMonitorMapViewEdit(tvMonitorActive monitor)
        {
            if (MonitorMapViewEdit != null)
            {
                MonitorMapViewEdit(this, new tvEventArgs((tvObjectInterface)monitor));
            }
        }

        private void moveToHoldingArea_Click(object sender, EventArgs e)
        {
            // Serial numbers of all selected rows are gathered before any event is raised, so a
            // handler that removes rows cannot shift the indices still to be scanned. Each serial
            // then raises one MoveMonitorToHold event for its first match.
            ArrayList serialNumbers = new ArrayList();

            for (int i = 0; i < _dataTable.Rows.Count; i++)
            {
                if (dgGrid.IsSelected(i))
                {
                    object[] itemarray = _dataTable.Rows[i].ItemArray;
                    serialNumbers.Add(itemarray[0].ToString());
                }
            }

            foreach (string serialnumber in serialNumbers)
            {
                for (int i = 0; i < _monitors.Count; i++)
                {
                    if (_monitors[i].SerialNumber == serialnumber)
                    {
                        tvMonitorActive monitor = (tvMonitorActive)_monitors[i];
                        OnMonitorMove(monitor);
                        break;
                    }
                }
            }
        }



        private void contextCopyToClipboard_Click(object sender, EventArgs e)
        {
            // Copies the whole table, not just the selected rows, as tab-separated text with one
            // line per row.
            string txt = string.Empty;
            string stringToAdd = string.Empty;

            // Add a header
            txt += "SN\t";

            // add each column's value to the string, seperated by a tab
            for (int i = 0; i <= (_currentView.ViewColumns.Count - 1); i++)
            {
                // The header is SN followed by the view headings, while the rows below write every
                // table column, so the two line up only when the table has the serial first and
                // then one column per heading. With no view columns, the header gets no line
                // break.
                if (i < (_currentView.ViewColumns.Count - 1))
                {
                    txt += _currentView.ViewColumns[i].ColumnHeadingName + "\t";
                }
                else
                {
                    txt += _currentView.ViewColumns[i].ColumnHeadingName + "\n";
                }
            }

            // Add the actual records, in the same way.
            for (int rowNum = 0; rowNum < _dataTable.Rows.Count; rowNum++)
            {
                object[] itemarray = _dataTable.Rows[rowNum].ItemArray;

                for (int colNum = 0; colNum <= (_dataTable.Columns.Count - 1); colNum++)
                {
                    if (colNum < (_dataTable.Columns.Count - 1))
                    {
                        stringToAdd = itemarray[colNum].ToString() + "\t";
                    }
                    else
                    {
                        stringToAdd = itemarray[colNum].ToString() + "\n";
                    }
                    // Null characters are dropped from each value before it is appended.
                    stringToAdd = stringToAdd.Replace("\0", "");

                    // Add the string to the clipboard string.
                    txt += stringToAdd;
                }
            }

            // Set the clipboard to our string.
            Clipboard.SetDataObject(txt);
        }

        private void dgGrid_DoubleClick(object sender, EventArgs e)
        {
            tvMonitorActive selectedMonitor = null;

            // Works like the selection handler but raises Control; a row with no matching monitor
            // sends a null monitor.
            DataRow dataRow = ((DataRowView)this.dgGrid.BindingContext[dgGrid.DataSource, dgGrid.DataMember].Current).Row;

            foreach (tvMonitorActive monitor in _monitors)
            {
                if (monitor.SerialNumber == (string)dataRow[0])
                {
                    selectedMonitor = monitor;
                    break;
                }
            }

            OnMonitorControl(selectedMonitor);
        }

        private void mnuGridViewEditor_Click(object sender, EventArgs e)
        {
            // The current cell's row number is used directly as the _monitors index, which relies
            // on the row order matching the list.
            int row = dgGrid.CurrentCell.RowNumber;
            tvMonitorActive monitor = (tvMonitorActive)_monitors[row];
            OnMonitorMapViewEdit(monitor);
        }

        #endregion Event Handles
    }
}
