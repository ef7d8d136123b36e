/*
 * Builds and maintains a System.Data.DataTable for a monitor grid, with one hidden serial-number
 * column followed by one column per column of the project's current view template. GetDataTable
 * creates the columns through SetDataTableColumns and fills rows through SetDataTableRow,
 * optionally keeping only monitors under a chosen location, building, group or room. The row add,
 * update and remove methods then edit single rows, which they find by the serial number in column
 * 0. Each cell value comes from matching a view column to the monitor's column map by name, then
 * reading either a named monitor property or the value of the device command whose header matches.
 * The class keeps no state between calls; the table passed in carries it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of tables; callers must pass the same
    /// view template that built a table when they later edit its rows.
    /// </summary>
    public class tvMonitorGridHelper
    {
        public tvMonitorGridHelper()
        {

        }

        /// <summary>
        /// Initializes DataTable for use as DataGridView datasource
        /// </summary>
        /// <param name="project">reference to target project</param>
        /// <returns>populated DataTable attached to grid</returns>
        public DataTable GetDataTable(ref tvProject project)
        {
            //-- get current template to set columns
            tvView template = project.Views[project.ViewIndex];

            DataTable dt = new DataTable(template.ViewName);

            //-- define datatable columns    
            SetDataTableColumns(ref dt, ref template);

            //-- populate datatable rows
            foreach (tvMonitorActive m in project.MonitorsActive)
            {
                // Only entries whose MonitorType is tvMonitorActive become rows; any other entry
                // in MonitorsActive is skipped.
                if (m.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    tvMonitorActive monitor = m;
                    SetDataTableRow(ref dt, ref template, monitor);
                }
            }

            // The returned table holds one row per active monitor in MonitorsActive order and no
            // filtering.
            return dt;
        }

        /// <summary>
        /// Returns DataTable used as DataSource for DataGridView
        /// </summary>
        /// <param name="project">tvProject object</param>        
        /// <returns>DataTable with columns and devices defined per current template and selected root object</returns>
        public DataTable GetDataTable(ref tvProject project, tvObjectInterface tvObject, bool enableFiltering, tvFacilityLevel level)
        {
            //-- get current view template to set columns
            tvView template = project.Views[project.ViewIndex];

            DataTable dt = new DataTable(template.ViewName);

            //-- define filter roots
            string location = null;
            string building = null;
            string group = null;
            string room = null;

            //-- define datatable columns    
            SetDataTableColumns(ref dt, ref template);

            //-- set datatable roots and hierarchy
            if (tvObject.objectType == tvObjectType.tvMonitorActive)
            {
                // A selected monitor, active or phantom, sets all four levels, so the grid shows
                // monitors in the same room as that monitor.
                location = ((tvMonitorActive)tvObject).Location;
                building = ((tvMonitorActive)tvObject).Building;
                group = ((tvMonitorActive)tvObject).Group;
                room = ((tvMonitorActive)tvObject).RoomName;
            }
            else if (tvObject.objectType == tvObjectType.tvMonitorPhantom)
            {
                location = ((tvMonitorPhantom)tvObject).Location;
                building = ((tvMonitorPhantom)tvObject).Building;
                group = ((tvMonitorPhantom)tvObject).Group;
                room = ((tvMonitorPhantom)tvObject).RoomName;
            }
            else if (tvObject.objectType == tvObjectType.tvFacility)
            {
                // The facility level sets how deep the filter reaches: for Building with facility
                // location "A" and building "B", rows need Location "A" and Building "B" while
                // Group and Room stay null and match anything. A level with no case here leaves
                // all four null.
                switch (level)
                {
                    case tvFacilityLevel.Location:
                        location = ((tvFacility)tvObject).Location;
                        break;

                    case tvFacilityLevel.Building:
                        location = ((tvFacility)tvObject).Location;
                        building = ((tvFacility)tvObject).Building;
                        break;

                    case tvFacilityLevel.Group:
                        location = ((tvFacility)tvObject).Location;
                        building = ((tvFacility)tvObject).Building;
                        group = ((tvFacility)tvObject).Group;
                       break;

                    case tvFacilityLevel.Room:
                        location = ((tvFacility)tvObject).Location;
                        building = ((tvFacility)tvObject).Building;
                        group = ((tvFacility)tvObject).Group;
                        room = ((tvFacility)tvObject).Room;
                        break;
                }
            }
            else
            {
                // An unrecognized object type sets every filter to "Unknown", so with filtering on
                // only monitors whose four fields all read "Unknown" appear.
                location = "Unknown";
                building = "Unknown";
                group = "Unknown";
                room = "Unknown";
            }

            //-- clear filters if filtering disabled
            if (!enableFiltering || level == tvFacilityLevel.None)
            {
                location = null;
                building = null;
                group = null;
                room = null;
            }

            //-- populate datatable with monitors in root(s)
            foreach (IMonitor m in project.OrderedMonitorsActive)
            {
                // The type check comes before the cast, so non-active IMonitor entries are skipped
                // rather than cast.
                if (m.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    tvMonitorActive monitor = (tvMonitorActive)m;
                    // The nested checks apply the levels from outer to inner; a monitor must pass
                    // every non-null level to get a row.
                    if (location == null || location == monitor.Location)
                    {
                        if (building == null || building == monitor.Building)
                        {
                            if (group == null || group == monitor.Group)
                            {
                                if (room == null || room == monitor.RoomName)
                                {
                                    SetDataTableRow(ref dt, ref template, monitor);
                                }
                            }
                        }
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Add a monitor to an existing data grid data table
        /// </summary>
        /// <param name="table">data table</param>
        /// <param name="project">reference to project</param>
        /// <param name="monitor">monitor to add</param>
        public void DataTableRowAdd(ref DataTable table, ref tvProject project, ref tvMonitorActive monitor)
        {
            //-- get current template
            tvView template = project.Views[project.ViewIndex];

            //-- create a new row
            DataRow newRow = table.NewRow();
            // Column 0 is set before the size check; if the check returns early, the detached row
            // is never added to the table.
            newRow[0] = monitor.SerialNumber;

            //-- check for invalid row size
            if (newRow.ItemArray.GetLength(0) < template.ViewColumns.Count)
            {
                return;
            }

            for (int i = 0; i < template.ViewColumns.Count; i++)
            {
                string viewColumnName = template.ViewColumns[i].ColumnName;
                // A view column with no entry in the monitor's column map takes the default value
                // in the final else branch.
                tvMonitorColumn monitorColumn = GetMonitorColumnMap(viewColumnName, monitor.MonitorColumns);

                //-- set data value for column or a default value
                if (monitorColumn != null)
                {
                    // Number columns use the two-argument value lookup, which skips
                    // CheckReturnValue, so the raw command or property string is parsed; text such
                    // as " - " or an empty string fails TryParse and stores 0.
                    if (template.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number)
                    {
                        int newInt = 0;
                        if (Int32.TryParse(GetDataTableRowValue(monitorColumn, ref monitor), out newInt))
                        {
                            // The value goes in at i + 1 because table column 0 holds the serial
                            // number.
                            newRow[i + 1] = newInt;
                        }
                        else
                        {
                            newRow[i + 1] = 0;
                        }
                    }
                    else
                    {
                        // Unlike SetDataTableRow and DataTableRowUpdate, this path does not blank
                        // status values for an offline monitor here; an offline status column
                        // still gets " - " from GetDataTableRowValueStatus.
                        newRow[i + 1] = GetDataTableRowValue(monitorColumn, ref monitor, (tvMonitorGridColumnType)template.ViewColumns[i].ColumnType);
                    }
                }
                else
                {
                    // Unmapped columns get " - ", or 0 for numeric ones so the value fits the
                    // Int32 column.
                    newRow[i + 1] = template.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number ? (object)0 : " - ";
                }

            }

            //-- add the new row
            table.Rows.Add(newRow);

        }

        /// <summary>
        /// Update a datatable row attached to a grid view
        /// </summary>
        /// <param name="table">reference to datatable</param>
        /// <param name="view">reference to template view</param>
        /// <param name="monitor">reference to monitor</param>
        public void DataTableRowUpdate(ref DataTable table, ref tvView view, ref tvMonitorActive monitor)
        {
            //-- get current row index
            int rowIndex = GetRowIndex(ref table, monitor.SerialNumber);

            // A serial number not present in the table leaves the table unchanged; no row is added
            // for it.
            if (rowIndex > -1)
            {
                //-- get monitor update
                object[] objectArray = new object[view.ViewColumns.Count + 1];
                // The serial number is written back into column 0 unchanged, keeping the row
                // findable by GetRowIndex.
                objectArray[0] = monitor.SerialNumber;

                for (int i = 0; i < view.ViewColumns.Count; i++)
                {
                    string viewColumnName = view.ViewColumns[i].ColumnName;
                    tvMonitorColumn monitorColumn = GetMonitorColumnMap(viewColumnName, monitor.MonitorColumns);

                    //-- set data value for column or a default value
                    if (monitorColumn != null)
                    {
                        // Offline monitors blank every non-Standard column except "IsOnline", so
                        // stale status values are not shown. As in SetDataTableRow, a numeric
                        // column here receives 0 so the value fits the table's Int32 column.
                        if (!monitor.IsOnline && view.ViewColumns[i].ColumnType != tvMonitorGridColumnType.Text
                            && view.ViewColumns[i].ColumnName != "IsOnline")
                        {
                            // Text columns and the "IsOnline" column skip this branch, so names
                            // and the online flag still show while the monitor is offline.
                            objectArray[i + 1] = view.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number ? (object)0 : " - ";
                        }
                        else
                        {
                            if (view.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number)
                            {
                                int newInt = 0;
                                // Parses the raw value without CheckReturnValue, as in
                                // DataTableRowAdd; an unparsable value stores 0.
                                if (Int32.TryParse(GetDataTableRowValue(monitorColumn, ref monitor), out newInt))
                                {
                                    objectArray[i + 1] = newInt;
                                }
                                else
                                {
                                    objectArray[i + 1] = 0;
                                }
                            }
                            else
                            {
                                objectArray[i + 1] = GetDataTableRowValue(monitorColumn, ref monitor, (tvMonitorGridColumnType)view.ViewColumns[i].ColumnType);
                            }
                        }
                    }
                    else
                    {

                        if (view.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number)
                        {
                            // In this update path an unmapped numeric column receives -1, while
                            // SetDataTableRow and DataTableRowAdd store 0 for the same case.
                            objectArray[i + 1] = -1;
                        }
                        else
                        {
                            objectArray[i + 1] = " - ";
                        }
                    }

                }

                //-- update the view
                table.Rows[rowIndex].ItemArray = objectArray;

            }
        }

        /// <summary>
        /// Remove a datatable row attached to a grid
        /// </summary>
        /// <param name="table">reference to datatable</param>
        /// <param name="serialNumber">serial number of monitor to remove</param>
        public void DataTableRowRemove(ref DataTable table, string serialNumber)
        {
            //-- get row index
            int index = GetRowIndex(ref table, serialNumber);
            // A serial number with no row is ignored, so removing twice has no further effect.
            if (index > -1)
            {
                table.Rows.RemoveAt(index);
            }
        }

        /// <summary>
        /// Builds the column schema in view order; a second view column whose name matches an
        /// existing column, including "SN" in any letter case, makes the DataColumnCollection throw
        /// a DuplicateNameException.
        /// </summary>
        private void SetDataTableColumns(ref DataTable table, ref tvView template)
        {
            //-- first column is hidden and always set to SerialNumber
            table.Columns.Add("SN");

            foreach (tvViewColumn c in template.ViewColumns)
            {
                // Number columns are typed Int32 so the grid sorts them numerically; every other
                // column, "SN" included, is a string column, which is why GetRowIndex can cast
                // column 0 to string.
                if (c.ColumnType == tvMonitorGridColumnType.Number)
                {
                    DataColumn intColumn = new DataColumn();
                    intColumn.ColumnName = c.ColumnName;
                    intColumn.DataType = System.Type.GetType("System.Int32");
                    table.Columns.Add(intColumn);
                }
                else
                {
                    table.Columns.Add(c.ColumnName);
                }
            }
        }

        /// <summary>
        /// Builds one row as an object array laid out like the table: the serial number at index 0,
        /// then one value per view column.
        /// </summary>
        private void SetDataTableRow(ref DataTable table, ref tvView template, tvMonitorActive monitor)
        {
            object[] objectArray = new object[template.ViewColumns.Count + 1];
            objectArray[0] = monitor.SerialNumber;

            for (int i = 0; i < template.ViewColumns.Count; i++)
            {
                string viewColumnName = template.ViewColumns[i].ColumnName;
                tvMonitorColumn monitorColumn = GetMonitorColumnMap(viewColumnName, monitor.MonitorColumns);

                //-- set data value for column or a default value
                if (monitorColumn != null)
                {
                    // For an offline monitor every mapped non-Text column except "IsOnline" is
                    // blanked to 0 or " - " before any value is read, so last-known status values
                    // never reach the grid.
                    if (!monitor.IsOnline && (template.ViewColumns[i].ColumnType != tvMonitorGridColumnType.Text && template.ViewColumns[i].ColumnName != "IsOnline"))
                    {
                        if (template.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number)
                        {
                            objectArray[i + 1] = 0;
                        }
                        else
                        {
                            objectArray[i + 1] = " - ";
                        }
                    }
                    else
                    {
                        if (template.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number)
                        {
                            int newInt = 0;
                            // An unparsable value, such as an empty string when no command header
                            // matched, falls back to 0.
                            if (Int32.TryParse(GetDataTableRowValue(monitorColumn, ref monitor), out newInt))
                            {
                                objectArray[i + 1] = newInt;
                            }
                            else
                            {
                                objectArray[i + 1] = 0;
                            }
                        }
                        else
                        {
                            // Text columns get the value as read; other non-number columns also
                            // pass through CheckReturnValue inside the three-argument overload.
                            objectArray[i + 1] = GetDataTableRowValue(monitorColumn, ref monitor, (tvMonitorGridColumnType)template.ViewColumns[i].ColumnType);
                        }
                    }
                }
                else
                {
                    if (template.ViewColumns[i].ColumnType == tvMonitorGridColumnType.Number)
                    {
                        objectArray[i + 1] = 0;
                    }
                    else
                    {
                        objectArray[i + 1] = " - ";
                    }
                }
            }

            // Rows.Add with an object array fills cells in column order, so the array length must
            // match the column count set by SetDataTableColumns.
            table.Rows.Add(objectArray);
        }

        /// <summary>
        /// Reads a cell value for a given column type: a property column reads a named monitor
        /// member, and a status column reads the matching command's value, then, unless the column
        /// is Text, passes it through CheckReturnValue.
        /// </summary>
        private string GetDataTableRowValue(tvMonitorColumn column, ref tvMonitorActive monitor, tvMonitorGridColumnType type)
        {
            string s = string.Empty;

            if (column.Property)
            {
                s = GetDataTableRowValueProperty(column.PropertyName, ref monitor);
            }
            else
            {
                s = GetDataTableRowValueStatus(column.CommandHeader, ref monitor);

                if (type != tvMonitorGridColumnType.Text)
                {
                    s = CheckReturnValue(column.CommandHeader, s);
                }
            }

            return s;

        }

        /// <summary>
        /// Same lookup as the overload above but never applies CheckReturnValue; the Number-column
        /// paths use it so they parse the raw string.
        /// </summary>
        private string GetDataTableRowValue(tvMonitorColumn column, ref tvMonitorActive monitor)
        {
            string s = string.Empty;

            if (column.Property)
            {
                s = GetDataTableRowValueProperty(column.PropertyName, ref monitor);
            }
            else
            {
                s = GetDataTableRowValueStatus(column.CommandHeader, ref monitor);
            }

            return s;

        }

        /// <summary>
        /// Maps a property name to a monitor member as a string; some keys differ from the member
        /// they read, for example "EnableLockout" reads DeviceLockOut, "ScriptOnStart" reads
        /// MacroOnStart, "Password" reads PassCode and "SMTPPort" reads SMTPOutgoingPort.
        /// </summary>
        private string GetDataTableRowValueProperty(string name, ref tvMonitorActive monitor)
        {
            string s = string.Empty;

            switch (name)
            {
                case "Building":
                    s = monitor.Building;
                    break;
                case "DeviceManufacturer":
                    s = monitor.DeviceManufacturer;
                    break;
                case "DeviceModelNumber":
                    s = monitor.DeviceModelNumber;
                    break;
                case "DeviceSerialNumber":
                    s = monitor.DeviceSerialNumber;
                    break;
                case "DeviceAssetNumber":
                    s = monitor.DeviceAssetNumber;
                    break;
                case "Device2Manufacturer":
                    s = monitor.Device2Manufacturer;
                    break;
                case "Device2ModelNumber":
                    s = monitor.Device2ModelNumber;
                    break;
                case "Device2SerialNumber":
                    s = monitor.Device2SerialNumber;
                    break;
                case "Device2AssetNumber":
                    s = monitor.Device2AssetNumber;
                    break;
                case "Device3Manufacturer":
                    s = monitor.Device3Manufacturer;
                    break;
                case "Device3ModelNumber":
                    s = monitor.Device3ModelNumber;
                    break;
                case "Device3SerialNumber":
                    s = monitor.Device3SerialNumber;
                    break;
                case "Device3AssetNumber":
                    s = monitor.Device3AssetNumber;
                    break;
                case "Device4Manufacturer":
                    s = monitor.Device4Manufacturer;
                    break;
                case "Device4ModelNumber":
                    s = monitor.Device4ModelNumber;
                    break;
                case "Device4SerialNumber":
                    s = monitor.Device4SerialNumber;
                    break;
                case "Device4AssetNumber":
                    s = monitor.Device4AssetNumber;
                    break;
                case "Device5Manufacturer":
                    s = monitor.Device5Manufacturer;
                    break;
                case "Device5ModelNumber":
                    s = monitor.Device5ModelNumber;
                    break;
                case "Device5SerialNumber":
                    s = monitor.Device5SerialNumber;
                    break;
                case "Device5AssetNumber":
                    s = monitor.Device5AssetNumber;
                    break;
                case "Device6Manufacturer":
                    s = monitor.Device6Manufacturer;
                    break;
                case "Device6ModelNumber":
                    s = monitor.Device6ModelNumber;
                    break;
                case "Device6SerialNumber":
                    s = monitor.Device6SerialNumber;
                    break;
                case "Device6AssetNumber":
                    s = monitor.Device6AssetNumber;
                    break;
                case "DHCPDNSEnabled":
                    s = monitor.DHCPDNSEnabled.ToString();
                    break;
                case "DHCPEnabled":
                    s = monitor.DHCPEnabled.ToString();
                    break;
                case "DomainName":
                    s = monitor.DomainName;
                    break;
                case "EMailFrom":
                    s = monitor.EMailFrom;
                    break;
                case "EMailPassword":
                    s = monitor.EMailPassword;
                    break;
                case "EMailToNormal":
                    s = monitor.EMailToNormal;
                    break;
                case "EMailToSecurity":
                    s = monitor.EMailToSecurity;
                    break;
                case "EMailUserName":
                    s = monitor.EMailUserName;
                    break;
                case "EnableErrorMessages":
                    s = monitor.EnableErrorMessages.ToString();
                    break;
                case "EnableSecurity":
                    s = monitor.EnableSecurity.ToString();
                    break;
                case "EnableSystemOffTimer":
                    s = monitor.EnableSystemOffTimer.ToString();
                    break;
                case "EnableMotionOffTimer":
                    s = monitor.EnableMotionOffTimer.ToString();
                    break;
                case "EnableUsageReport":
                    s = monitor.EnableUsageReport.ToString();
                    break;
                case "EnableLockout":
                    s = monitor.DeviceLockOut.ToString();
                    break;
                case "Gateway":
                    s = monitor.Gateway;
                    break;
                case "Group":
                    s = monitor.Group;
                    break;
                case "HasError":
                    s = monitor.HasError.ToString();
                    break;
                case "HTMLPassword":
                    s = monitor.HTMLPassword;
                    break;
                case "HTMLUserName":
                    s = monitor.HTMLUserName;
                    break;
                case "Installer":
                    s = monitor.Installer;
                    break;
                case "InstallDate":
                    s = monitor.InstallDate;
                    break;
                case "IPAddress":
                    s = monitor.IPAddress;
                    break;
                case "IPAddressInternal":
                    s = monitor.IPAddressInternal;
                    break;
                case "MACAddress":
                    s = monitor.MACAddress;
                    break;
                case "LastPolled":
                    s = monitor.LastPolled.ToString();
                    break;
                case "Location":
                    s = monitor.Location;
                    break;
                case "MonitorAssetNumber":
                    s = monitor.MonitorAssetNumber;
                    break;
                case "Name":
                    s = monitor.Name;
                    break;
                case "IsOnline":
                    // The online flag is shown as "Yes" or "No" rather than bool.ToString, which
                    // would give "True" or "False".
                    s = monitor.IsOnline ? "Yes" : "No";
                    break;
                case "PrimaryDNS":
                    s = monitor.PrimaryDNS;
                    break;
                case "ProtocolVersion":
                    s = monitor.ProtocolVersion.ToString();
                    break;
                case "PurchaseDate":
                    s = monitor.PurchaseDate;
                    break;
                case "RoomName":
                    s = monitor.RoomName;
                    break;
                case "ScriptOnStart":
                    s = monitor.MacroOnStart.ToString();
                    break;
                case "SerialNumber":
                    s = monitor.SerialNumber;
                    break;
                case "Password":
                    s = monitor.PassCode.ToString();
                    break;
                case "SMTPServer":
                    s = monitor.SMTPServer;
                    break;
                case "SMTPPort":
                    s = monitor.SMTPOutgoingPort.ToString();
                    break;
                case "SoftwareVersion":
                    s = monitor.SoftwareVersion;
                    break;
                case "Subnet":
                    s = monitor.Subnet;
                    break;
                case "TimeOut":
                    s = monitor.TimeOut.ToString();
                    break;
                case "WarrantyDate":
                    s = monitor.WarrantyDate;
                    break;
                default:
                    // An unrecognized name is returned as the cell text itself, so a misspelled
                    // property name shows up in the grid as that name.
                    s = name;
                    break;
            }

            return s;
        }

        /// <summary>
        /// Turns a status value into "Yes" when the header has byte 1 equal to 0, byte 2 equal to
        /// the character 'M' and byte 3 of at least 1, and the value is not already "No". For such
        /// a header a value of "3" becomes "Yes", while "No" stays "No"; any other header returns
        /// the value unchanged.
        /// </summary>
        private string CheckReturnValue(byte[] header, string value)
        {
            string returnValue = value;

            if (header[2] == (byte)'M' && header[3] >= 1 && header[1] == 0 && returnValue != "No")
            {
                returnValue = "Yes";
            }

            return returnValue;
        }

        /// <summary>
        /// Scans every port's commands in order and returns the value of the first command whose
        /// header matches; with no match the result is the empty string.
        /// </summary>
        private string GetDataTableRowValueStatus(byte[] header, ref tvMonitorActive monitor)
        {
            string s = string.Empty;

            bool stop = false;

            foreach (tvPort p in monitor.Ports)
            {
                foreach (tvDeviceCommand dc in p.Commands)
                {
                    IDeviceCommand commandInterface = (IDeviceCommand)dc;

                    // An offline monitor still searches for a match, but a match yields " - "
                    // instead of the stored value, and no match still yields the empty string.
                    if (!monitor.IsOnline)
                    {
                        if (HeadersEqual(header, commandInterface.Header))
                        {
                            s = " - ";
                            stop = true;
                            // This break leaves only the command loop; the stop flag below carries
                            // the match out of the port loop so later ports are not searched.
                            break;
                        }

                    }
                    else if (HeadersEqual(header, commandInterface.Header))
                    {
                        s = commandInterface.ValueString;
                        stop = true;
                        break;
                    }


                }

                //-- short circuit loop
                if (stop)
                {
                    break;
                }
            }

            return s;
        }

        /// <summary>
        /// Compares only the first five bytes of each header, so longer headers that differ after
        /// byte 4 count as equal; an array shorter than five bytes throws IndexOutOfRangeException.
        /// </summary>
        private static bool HeadersEqual(byte[] h1, byte[] h2)
        {
            if (h1[0] != h2[0]) return false;
            if (h1[1] != h2[1]) return false;
            if (h1[2] != h2[2]) return false;
            if (h1[3] != h2[3]) return false;
            if (h1[4] != h2[4]) return false;

            return true;
        }

        /// <summary>
        /// Returns the first monitor column whose MappedTo equals the view column name, compared
        /// with case-sensitive string equality, or null when none matches; a duplicate MappedTo
        /// after the first is never used.
        /// </summary>
        private tvMonitorColumn GetMonitorColumnMap(string columnName, tvMonitorColumnCollection columns)
        {
            tvMonitorColumn mc = null;

            foreach (tvMonitorColumn m in columns)
            {
                if (columnName == m.MappedTo)
                {
                    mc = m;
                    break;
                }
            }

            return mc;
        }

        /// <summary>
        /// Returns row index of serial number.
        /// </summary>
        /// <param name="table">data table reference</param>
        /// <param name="serialNumber">serial number</param>
        /// <returns>row index if found or else -1</returns>
        private int GetRowIndex(ref DataTable table, string serialNumber)
        {
            int index = -1;

            // Linear scan from the top, so the first row with the serial number wins if duplicates
            // exist; an empty table returns -1.
            for (int i = 0; i <= (table.Rows.Count - 1); i++)
            {
                // Casting column 0 to string relies on the "SN" string column made by
                // SetDataTableColumns; string == compares values, not references.
                if (serialNumber == (string)table.Rows[i].ItemArray[0])
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

    }

}
