using mineTix.Common.DataService;
using mineTix.Common.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;



namespace mineTix.Common
{

    /// <summary>
    /// The mineTixDeviceProject class conatins all the data sets associated with a mineTixDevice project.
    /// </summary>
    public class tvProject : IDisposable
    {


        private const byte VERSION = 8;

        /// <summary>
        /// The tvProject() constructor sets up all the intial collection that apply to a new projects.
        /// </summary>
        public tvProject()
        {
            // Every field is given a value here so a new project, and every project built by the
            // loaders, starts from the same defaults.
            _projectFileName = string.Empty;
            _projectName = string.Empty;
            _templatePath = string.Empty;
            // The project begins with the default IP range set, and the loaders replace it with
            // the stored ranges.
            _ipRanges = tvDataServiceIPRange.DefaultIPRange();
            _facilities = new tvFacilityCollection();
            _monitorsInHold = new tvMonitorCollection();
            _monitorsActive = new tvMonitorCollection();
            _orderedMonitorsActive = new tvMonitorCollection();

            // The master column list, the default views and the default map columns are built from
            // the fixed lists further down. Loaders overwrite them with the stored collections.
            _masterColumnList = ViewGetDefaultColumns();
            _views = ViewGetDefaultViews();
            _defaultMapMonitorColumns = MapGetDefaultColumns();
            _monitorMaps = new tvMonitorMapCollection();

            _passCode = 6373;
            // A new project starts at Administrator access with polling and time sync on and auto
            // save off.
            _accessLevel = tvProjectAccessLevel.Administrator;
            _enablePolling = true;
            _synchronizeTime = true;
            _helpShowSetting = true;
            _autoSave = false;
        }



        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            // After Dispose the monitor collections and the map collection are null. Any method
            // that walks them will throw if it is called afterwards.
            _monitorsActive.Dispose();
            _monitorsInHold.Dispose();
            // The maps are cleared before the reference is dropped, so any other holder of the
            // same collection also sees it emptied.
            _monitorMaps.Clear();
            _monitorMaps = null;
            _monitorsActive = null;
            _monitorsInHold = null;


        }

        #region fields and properties


        private string _projectFileName;
        private string _projectName;
        private string _templatePath;
        private tvFacilityCollection _facilities;
        private Collection<tvIPRange> _ipRanges = new Collection<tvIPRange>();

        private int _phantomCounter;

        private tvMonitorCollection _monitorsInHold;

        private tvMonitorCollection _monitorsActive;

        private tvMonitorCollection _orderedMonitorsActive;

        private string _selectedMonitor = string.Empty;

        private Collection<tvViewColumn> _masterColumnList;
        private tvViewCollection _views;
        private tvMonitorColumnCollection _defaultMapMonitorColumns;
        private tvMonitorMapCollection _monitorMaps;

        private bool _enablePolling;
        private bool _synchronizeTime;
        private bool _loggingEnabled;
        private bool _autoSave;

        private int _viewIndex;

        private bool _helpShowSetting;

        private tvProjectAccessLevel _accessLevel;
        private int _passCode;

        /// <summary>
        /// Gets or sets the OrderedMonitorsActive
        /// </summary>
        public tvMonitorCollection OrderedMonitorsActive
        {
            get { return _orderedMonitorsActive; }
            set { _orderedMonitorsActive = value; }
        }

        /// <summary>
        /// Gets or sets the ProjectName
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        /// <summary>
        /// Gets or sets the TemplatePath
        /// </summary>
        public string TemplatePath
        {
            get { return _templatePath; }
            set { _templatePath = value; }
        }

        /// <summary>
        /// Gets or sets the full project name. When set, breaks out the <see cref="ProjectName"/> portion.
        /// </summary>
        public string FileName
        {
            get { return _projectFileName; }
            set
            {
                _projectFileName = value;
                // Takes the text after the last directory separator, then drops everything from
                // the last dot. For example, C:\sites\north.wing.tvp gives north.wing.
                int pos = _projectFileName.LastIndexOf(Path.DirectorySeparatorChar);
                _projectName = _projectFileName.Substring(pos + 1);
                pos = _projectName.LastIndexOf('.');
                _projectName = _projectName.Remove(pos);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="AccessLevel"/>
        /// </summary>
        public tvProjectAccessLevel AccessLevel
        {
            get { return _accessLevel; }
            set { _accessLevel = value; }
        }

        /// <summary>
        /// Gets or sets the Facilities <see cref="tvFacilityCollection"/>
        /// </summary>
        public tvFacilityCollection Facilities
        {
            get { return _facilities; }
            set { _facilities = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="IPRanges"/> <see cref="tvIPRange"/>
        /// </summary>
        public Collection<tvIPRange> IPRanges
        {
            get { return _ipRanges; }
            set { _ipRanges = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="PassCode"/>
        /// </summary>
        public int PassCode
        {
            get { return _passCode; }
            set { _passCode = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="PhantomCounter"/> An int for adding the Phantom count to the end of all phantom monitors added to the collection.
        /// </summary>
        public int PhantomCounter
        {
            get { return _phantomCounter; }
            set { _phantomCounter = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="MonitorsActive"/> <see cref="tvMonitorCollection"/>
        /// </summary>
        public tvMonitorCollection MonitorsActive
        {
            get { return _monitorsActive; }
            set { _monitorsActive = value; }
        }
        /// <summary>
        /// Gets or sets the <see cref="MonitorsInHold"/> <see cref="tvMonitorCollection"/>
        /// </summary>
        public tvMonitorCollection MonitorsInHold
        {
            get { return _monitorsInHold; }
            set { _monitorsInHold = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="SelectedMonitor"/> A string containing the currently selected monitors serial number
        /// </summary>
        public string SelectedMonitor
        {
            get { return _selectedMonitor; }
            set { _selectedMonitor = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="MasterColumnList"/> <see cref="tvViewColumn"/>
        /// </summary>
        public Collection<tvViewColumn> MasterColumnList
        {
            get { return _masterColumnList; }
            set { _masterColumnList = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="tvViewCollection"/> <see cref="tvView"/>
        /// </summary>
        public tvViewCollection Views
        {
            get { return _views; }
            set { _views = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="DefaultMonitorColumnMap"/> <see cref="tvMonitorColumn"/>
        /// </summary>
        public tvMonitorColumnCollection DefaultMonitorColumnMap
        {
            get { return _defaultMapMonitorColumns; }
            set { _defaultMapMonitorColumns = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Maps"/> <see cref="tvMonitorMap"/>
        /// </summary>
        public tvMonitorMapCollection Maps
        {
            get { return _monitorMaps; }
            set { _monitorMaps = value; }
        }



        /// <summary>
        /// Gets or sets the <see cref="ViewIndex"/>
        /// </summary>
        public int ViewIndex
        {
            get { return _viewIndex; }
            set { _viewIndex = value; }
        }
        /// <summary>
        /// Gets or sets the <see cref="EnablePolling"/>
        /// </summary>
        public bool EnablePolling
        {
            get { return _enablePolling; }
            set { _enablePolling = value; }
        }
        /// <summary>
        /// Gets or sets the <see cref="SynchronizeTime"/>
        /// </summary>
        public bool SynchronizeTime
        {
            get { return _synchronizeTime; }
            set { _synchronizeTime = value; }
        }
        /// <summary>
        /// Gets or sets the <see cref="HelpShowSetting"/>
        /// </summary>
        public bool HelpShowSetting
        {
            get { return _helpShowSetting; }
            set { _helpShowSetting = value; }
        }
        /// <summary>
        /// Gets or sets the <see cref="LoggingEnabled"/>
        /// </summary>
        public bool LoggingEnabled
        {
            get { return _loggingEnabled; }
            set { _loggingEnabled = value; }
        }
        /// <summary>
        /// Gets or sets the <see cref="AutoSave"/>
        /// </summary>
        public bool AutoSave
        {
            get { return _autoSave; }
            set { _autoSave = value; }
        }


        #endregion
        #region public methods

        /// <summary>
        /// GetMonitorActiveId Test method. Gets the ActiveID
        /// </summary>
        /// <param name="serialNumber">SerialNumber of the monitor for testing.</param>
        /// <returns>int id</returns>
        public int GetMonitorActiveId(string serialNumber)
        {
            //TESTING ONLY - do not use
            int monitorId = -1;
            for (int i = 0; i < _monitorsActive.Count; i++)
            {
                if (serialNumber == _monitorsActive[i].SerialNumber)
                {
                    monitorId = i;
                    break;
                }
            }
            return monitorId;

        }

        /// <summary>
        /// GetMonitorActive: Testing use only.
        /// </summary>
        /// <param name="serialNumber">The SerialNumber</param>
        /// <returns>the id of the monitor</returns>
        public tvMonitorActive GetMonitorActive(string serialNumber)
        {
            //TESTING ONLY - do not use
            IMonitor monitor = this.MonitorFind(serialNumber);
            tvMonitorActive outMonitor = null;
            if (monitor != null)
            {
                outMonitor = (tvMonitorActive)monitor;
            }
            return outMonitor;
        }

        /// <summary>
        /// SyncOrderedMonitors: Keeps the list in order if changes to MonitorsActive are not refelected in the OrderedMonitorsActive collection
        /// </summary>
        public void SyncOrderedMonitors()
        {
            tvMonitorCollection tempMonitors = new tvMonitorCollection();

            // The result follows the order of _orderedMonitorsActive but holds the instances now
            // in MonitorsActive. Entries whose serial number is no longer active are dropped.
            // Active monitors that are missing from the ordered list are not added.
            foreach (IMonitor orderedMonitor in _orderedMonitorsActive)
            {
                foreach (IMonitor monitor in MonitorsActive)
                {
                    // Every active monitor with a matching serial number is added, so duplicate
                    // serial numbers in MonitorsActive give duplicate entries.
                    if (orderedMonitor.SerialNumber == monitor.SerialNumber)
                    {
                        tempMonitors.Add(monitor);
                    }
                }
            }
            // The collection is replaced rather than edited, so references to the old ordered
            // collection do not see the change.
            _orderedMonitorsActive = tempMonitors;
        }
        /// <summary>
        /// MonitorFind: Finds the monitor based on the serial number. Performs no allocations, no casting.
        /// </summary>
        /// <param name="serialNumber">The serial number of the monitor.</param>
        /// <returns></returns>
        public IMonitor MonitorFind(string serialNumber)
        {
            IMonitor monitorFound = null;
            // The active list is searched first, so an active monitor wins over an in hold monitor
            // with the same serial number.
            foreach (IMonitor monitor in _monitorsActive)
            {
                if (serialNumber == monitor.SerialNumber)
                {
                    monitorFound = monitor;
                    break;
                }
            }

            if (monitorFound == null)
            {
                // This loop does not stop at the first match, so the last in hold monitor with the
                // serial number is returned.
                foreach (IMonitor monitor in _monitorsInHold)
                {
                    if (serialNumber == monitor.SerialNumber)
                    {
                        monitorFound = monitor;
                    }
                }
            }

            return monitorFound;
        }

        /// <summary>
        /// FindMonitor: Finds the monitor in the current 
        /// </summary>
        /// <param name="monitor">The monitor being found in the Actives or Inholds.</param>
        /// <returns></returns>
        public IMonitor FindMonitor(IMonitor monitor)
        {
            //allow the search for either an Active or Phantom monitor to return the correct monitor in either list
            IMonitor monitorFound = null;

            // Monitor types other than tvMonitorActive are treated as phantoms and cast, so an
            // unknown type throws InvalidCastException.
            if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
            {
                monitorFound = FindMonitorActive(monitor);
            }
            else
            {
                monitorFound = FindMonitorPhantom(monitor);
            }
            return monitorFound;
        }
        /// <summary>
        /// Locates the <see cref="IMonitor"/> monitorToFind in the act or inhold lists.
        /// </summary>
        /// <param name="monitorToFind">The <see cref="IMonitor"/> monitorToFind.</param>
        /// <returns>The <see cref="tvMonitorActive"/> that was requested from the active of inhold lists.</returns>
        public tvMonitorActive FindMonitorActive(IMonitor monitorToFind)
        {
            // The caller must pass a tvMonitorActive, or this cast throws.
            tvMonitorActive activeMonitorToFind = (tvMonitorActive)monitorToFind;
            tvMonitorActive monitorFound = null;

            // The hold list is searched before the active list here, which is the reverse of the
            // order MonitorFind uses.
            monitorFound = GetMonitorActiveFromInHold(ref activeMonitorToFind);
            if (monitorFound == null)
            {
                monitorFound = GetMonitorActiveFromActive(ref activeMonitorToFind);
            }
            return monitorFound;

        }
        /// <summary>
        /// Locates the <see cref="tvMonigorPhantom"/> @IMonitorPhantom
        /// </summary>
        /// <param name="monitorToFind">The <see cref="IMonitor"/> monitorToFind.</param>
        /// <returns>THe <see cref="tvMonitorPhantom"/> monitorFound</returns>
        public tvMonitorPhantom FindMonitorPhantom(IMonitor monitorToFind)
        {
            // The caller must pass a tvMonitorPhantom. The cast fails early even though the
            // searches below use the original reference.
            tvMonitorPhantom phantomMonitorToFind = (tvMonitorPhantom)monitorToFind;
            tvMonitorPhantom monitorFound = null;

            // The hold list is searched first, as in FindMonitorActive.
            monitorFound = GetMonitorPhantomFromInHold(ref monitorToFind);
            if (monitorFound == null)
            {
                monitorFound = GetMonitorPhantomFromActive(ref monitorToFind);
            }
            return monitorFound;
        }
        /// <summary>
        /// Determins whether the specified monitor is present in the list.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        /// <returns>Yes/No/returns>
        public bool HasMonitor(ref IMonitor monitor)
        {
            // True when either list holds a monitor with the same serial number. The hold check
            // requires the same monitor type, and the active check does not.
            return (this.IsInInHold(ref monitor) || this.IsInActive(ref monitor));
        }
        /// <summary>
        /// Determins whether the specified monitor is present in the list.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        /// <param name="isInHold">if set to <c>true</c> [is in hold].</param>
        /// <param name="isInActive">if set to <c>true</c> [is in active].</param>
        public void HasMonitor(ref IMonitor monitor, ref bool isInHold, ref bool isInActive)
        {
            // Both flags are always computed, so a monitor found in both lists reports true for
            // each.
            isInHold = this.IsInInHold(ref monitor);
            isInActive = this.IsInActive(ref monitor);
        }
        /// <summary>
        /// Determins whether the specified monitor is present in the hold list.
        /// </summary>
        /// <param name="monitor">The monitor searching for.</param>
        /// <returns>Yes/No whether monitor is in the list.</returns>
        public bool HasMonitorInHold(ref IMonitor monitor)
        {
            return this.IsInInHold(ref monitor);
        }
        /// <summary>
        /// Determins whether the specified monitor is present in the active list.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        /// <returns>
        /// Yes/No whether monitor is in the list.
        /// </returns>
        public bool HasMonitorInActive(ref IMonitor monitor)
        {
            return this.IsInActive(ref monitor);
        }
        /// <summary>
        /// Removes the specified monitor from the list.
        /// </summary>
        /// <param name="monitor">The monitor to remove from the list</param>
        public void MonitorRemove(IMonitor monitor)
        {
            IMonitor monitorFound = null;

            // The monitor is removed from both lists when present in each, and only the first
            // match in each list is removed.
            monitorFound = GetMonitorFromInHold(ref monitor);
            if (monitorFound != null)
            {
                _monitorsInHold.Remove(monitorFound);
            }
            monitorFound = GetMonitorFromActive(ref monitor);
            if (monitorFound != null)
            {
                _monitorsActive.Remove(monitorFound);
            }
            // The first map keyed by this serial number is removed even when no monitor matched.
            MapRemove(monitor.SerialNumber);
        }

        /// <summary>
        /// Gets the first monitor actives in list.
        /// </summary>
        /// <returns>The first monitor actives if it exists in the list, else NULL (nothing).</returns>
        public tvMonitorActive GetFirstActiveMonitor()
        {
            // Phantoms are never returned. The active list is checked first, then the hold list,
            // and null comes back when neither holds a tvMonitorActive.
            tvMonitorActive MonitorToGet = GetFirstMonitorActive();
            if (MonitorToGet == null)
            {
                MonitorToGet = GetFirstMonitorInHold();
            }
            return MonitorToGet;
        }

        /// <summary>
        /// Gets the first monitor actives in list.
        /// </summary>
        /// <returns>The first monitor actives if it exists in the list, else NULL (nothing).</returns>
        public tvMonitorActive GetFirstMonitorActive()
        {
            tvMonitorActive monitorToGet = null;
            // Phantom entries are skipped, and the loop stops at the first tvMonitorActive.
            foreach (IMonitor monitor in _monitorsActive)
            {
                if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    monitorToGet = (tvMonitorActive)monitor;
                }
                if (monitorToGet != null)
                {
                    break;
                }
            }

            return monitorToGet;
        }
        /// <summary>
        /// Gets the first monitor in hold in list.
        /// </summary>
        /// <returns>The first monitor in hold.</returns>
        public tvMonitorActive GetFirstMonitorInHold()
        {
            tvMonitorActive monitorToGet = null;
            foreach (IMonitor monitor in _monitorsInHold)
            {
                if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    monitorToGet = (tvMonitorActive)monitor;
                }
                if (monitorToGet != null)
                {
                    break;
                }
            }

            return monitorToGet;
        }
        /// <summary>
        /// Gets the selected monitor from active or hold list.
        /// </summary>
        /// <returns>The selected <see cref="tvMonitorActive" /> monitor</returns>
        public IMonitor GetSelectedMonitor()
        {
            IMonitor monitorToGet = null;
            // An active list match may be of any monitor type. A hold list match must be a
            // tvMonitorActive, because the string overload of GetMonitorFromInHold filters on
            // type.
            monitorToGet = GetMonitorFromActive(_selectedMonitor);
            if (monitorToGet == null)
            {
                monitorToGet = GetMonitorFromInHold(_selectedMonitor);
            }

            return monitorToGet;
        }
        /// <summary>
        /// Updates the specified monitor.
        /// </summary>
        /// <remarks>
        /// This function will update an Active or Inhold monitor no matter whether it is a phantom or active.
        /// </remarks>
        /// <param name="monitor">The <see cref="IMonitor"/> monitor to update in the current project.</param>
        public void MonitorUpdate(IMonitor monitor)
        {
            IMonitor targetMonitor = null;
            // A match in the hold list is updated and the method returns, so a monitor present in
            // both lists has only its hold copy replaced.
            targetMonitor = GetMonitorFromInHold(ref monitor);
            if (targetMonitor != null)  //update InHold monitor
            {
                // The list entry is replaced with a new copy of monitor. References that callers
                // held to the old entry no longer point into the list.
                UpdateMonitorInHold(monitor, targetMonitor);
                return;
            }

            targetMonitor = GetMonitorFromActive(ref monitor); //update Active monitor
            if (targetMonitor != null)
            {
                UpdateMonitorActive(monitor, targetMonitor);
            }
        }
        /// <summary>
        /// MonitorUpdateFromComm The monitor is assumed to have all fields filled out as best as they can be. No fields are touched, even though it is always in ACTIVE setting and therefore pollable.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>
        /// The <see cref="IMonitor" /> monitor
        /// </returns>
        public tvMonitorActive MonitorUpdateFromComm(ref tvMonitorActive source)
        {
            // Looks in the hold list first and then the active list. Returns null with nothing
            // changed when no tvMonitorActive with the serial number exists.
            tvMonitorActive monitorToUpdate = FindMonitorActive(source);
            if (monitorToUpdate != null)
            {
                // Updates the stored instance in place, unlike MonitorUpdate, so references held
                // elsewhere see the change.
                monitorToUpdate.UpdateCommFromMonitor(source);
            }

            return monitorToUpdate;
        }
        /// <summary>
        /// Monitors the update from UI.  The monitor being passed to this function is assumed to be up to date with all filled in values.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        public void MonitorUpdateFromUI(ref IMonitor monitor)
        {
        }

        /// <summary>
        /// Determines whether the in hold list or active list has monitor in search mode.
        /// </summary>
        /// <returns>HasMonitorInSearch</returns>
        public bool HasMonitorInSearch()
        {
            bool hasMonitorInSearchMode = false;
            // Only tvMonitorActive entries can be in search mode. Phantoms are skipped, and the
            // hold list is checked first.
            foreach (IMonitor monitor in _monitorsInHold)
            {
                if (monitor.MonitorType == tvMonitorType.tvMonitorActive && ((tvMonitorActive)monitor).IsInSearchMode)
                {
                    hasMonitorInSearchMode = true;
                    break;
                }
            }
            if (!hasMonitorInSearchMode)
            {
                foreach (IMonitor monitor in _monitorsActive)
                {
                    if (monitor.MonitorType == tvMonitorType.tvMonitorActive && ((tvMonitorActive)monitor).IsInSearchMode)
                    {
                        hasMonitorInSearchMode = true;
                        break;
                    }
                }
            }
            return hasMonitorInSearchMode;
        }
        /// <summary>
        /// Clears the errors of the monitors in the in hold and active lists.
        /// </summary>
        public void MonitorClearErrors()
        {
            // Only tvMonitorActive entries carry an error list, so phantoms are skipped.
            foreach (IMonitor monitor in _monitorsActive)
            {
                if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    ((tvMonitorActive)monitor).Errors.Clear();
                }
            }
            foreach (IMonitor monitor in _monitorsInHold)
            {
                if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    ((tvMonitorActive)monitor).Errors.Clear();
                }
            }
        }
        /// <summary>
        /// Mappings the set default based on the current columns in the grid.
        /// </summary>
        /// <param name="columns">The master column list from the current grid display.</param>
        public void MapSetDefault(tvMonitorColumnCollection columns)
        {
            // The old defaults are cleared before copying, so the result holds exactly the given
            // columns. Each column is copied with the tvMonitorColumn copy constructor, so later
            // edits to the grid's columns do not reach the default map.
            _defaultMapMonitorColumns.Clear();
            foreach (tvMonitorColumn column in columns)
            {
                _defaultMapMonitorColumns.Add(new tvMonitorColumn(column));
            }
        }
        /// <summary>
        /// Mappings the find.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns></returns>
        public tvMonitorMap MonitorMapFind(string serialNumber)
        {
            // Never creates a map, so callers must handle null for an unknown serial number.
            return MonitorMapFind(serialNumber, false);
        }
        /// <summary>
        /// MapGetColumnsFromMonitor
        /// </summary>
        /// <param name="monitor">The <see cref="IMonitor"/> monitor.</param>
        /// <param name="mappedColumns">The mapped columns.</param>
        /// <returns>THE TVMONITORCOLUMNCOLLECTION</returns>
        public tvMonitorColumnCollection MapGetColumnsFromMonitor(ref IMonitor monitor, tvMonitorColumnCollection mappedColumns)
        {
            tvMonitorColumnCollection columns = new tvMonitorColumnCollection();

            tvPortCollection ports = null;
            int modelNumber;
            // Monitor types other than tvMonitorActive are cast to tvMonitorPhantom.
            if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
            {
                tvMonitorActive monitorActive = (tvMonitorActive)monitor;
                modelNumber = monitorActive.ModelNumber;
                ports = monitorActive.Ports;
            }
            else
            {
                tvMonitorPhantom monitorPhantom = (tvMonitorPhantom)monitor;
                modelNumber = monitorPhantom.ModelNumber;
                ports = monitorPhantom.Ports;
            }


            columns.Add(new tvMonitorColumn("SerialNumber", false));
            columns.Add(new tvMonitorColumn("Password", false));
            columns.Add(new tvMonitorColumn("Location", false));
            columns.Add(new tvMonitorColumn("Building", false));
            columns.Add(new tvMonitorColumn("Group", false));
            columns.Add(new tvMonitorColumn("Name", false));
            columns.Add(new tvMonitorColumn("RoomName", false));
            columns.Add(new tvMonitorColumn("MonitorAssetNumber", false));
            //Devices
            columns.Add(new tvMonitorColumn("DeviceManufacturer", false));
            columns.Add(new tvMonitorColumn("DeviceModelNumber", false));
            columns.Add(new tvMonitorColumn("DeviceSerialNumber", false));
            columns.Add(new tvMonitorColumn("DeviceAssetNumber", false));
            columns.Add(new tvMonitorColumn("Device2Manufacturer", false));
            columns.Add(new tvMonitorColumn("Device2ModelNumber", false));
            columns.Add(new tvMonitorColumn("Device2SerialNumber", false));
            columns.Add(new tvMonitorColumn("Device2AssetNumber", false));
            // Model 4 and above add Device3 to Device6 columns. For example, model 3 gets the
            // motion columns below but not these.
            if (modelNumber >= 4)
            {
                columns.Add(new tvMonitorColumn("Device3Manufacturer", false));
                columns.Add(new tvMonitorColumn("Device3ModelNumber", false));
                columns.Add(new tvMonitorColumn("Device3SerialNumber", false));
                columns.Add(new tvMonitorColumn("Device3AssetNumber", false));
                columns.Add(new tvMonitorColumn("Device4Manufacturer", false));
                columns.Add(new tvMonitorColumn("Device4ModelNumber", false));
                columns.Add(new tvMonitorColumn("Device4SerialNumber", false));
                columns.Add(new tvMonitorColumn("Device4AssetNumber", false));
                columns.Add(new tvMonitorColumn("Device5Manufacturer", false));
                columns.Add(new tvMonitorColumn("Device5ModelNumber", false));
                columns.Add(new tvMonitorColumn("Device5SerialNumber", false));
                columns.Add(new tvMonitorColumn("Device5AssetNumber", false));
                columns.Add(new tvMonitorColumn("Device6Manufacturer", false));
                columns.Add(new tvMonitorColumn("Device6ModelNumber", false));
                columns.Add(new tvMonitorColumn("Device6SerialNumber", false));
                columns.Add(new tvMonitorColumn("Device6AssetNumber", false));
            }
            columns.Add(new tvMonitorColumn("PurchaseDate", false));
            columns.Add(new tvMonitorColumn("Installer", false));
            columns.Add(new tvMonitorColumn("InstallDate", false));
            columns.Add(new tvMonitorColumn("WarrantyDate", false));
            columns.Add(new tvMonitorColumn("EMailFrom", false));
            columns.Add(new tvMonitorColumn("EMailToNormal", false));
            columns.Add(new tvMonitorColumn("EMailToSecurity", false));
            columns.Add(new tvMonitorColumn("DHCPEnabled", false));
            columns.Add(new tvMonitorColumn("IPAddress", false));
            columns.Add(new tvMonitorColumn("MACAddress", false));
            columns.Add(new tvMonitorColumn("Subnet", false));
            columns.Add(new tvMonitorColumn("Gateway", false));
            columns.Add(new tvMonitorColumn("PrimaryDNS", false));
            columns.Add(new tvMonitorColumn("EnableSecurity", false));
            columns.Add(new tvMonitorColumn("EnableUsageReport", false));
            columns.Add(new tvMonitorColumn("EnableErrorMessages", false));
            columns.Add(new tvMonitorColumn("EnableSystemOffTimer", false));
            // The motion timer and motion script columns start at model 2, so models 0 and 1 never
            // get them.
            if (modelNumber >= 2)
            {
                columns.Add(new tvMonitorColumn("EnableMotionOffTimer", false));
            }
            columns.Add(new tvMonitorColumn("EnableLockout", false));
            columns.Add(new tvMonitorColumn("ScriptOnStart", false));
            columns.Add(new tvMonitorColumn("ScriptOnSystemOffTimer", false));
            if (modelNumber >= 2)
            {
                columns.Add(new tvMonitorColumn("ScriptOnMotionOffTimer", false));
            }
            columns.Add(new tvMonitorColumn("SMTPServer", false));
            columns.Add(new tvMonitorColumn("SMTPPort", false));
            columns.Add(new tvMonitorColumn("ProtocolVersion", false));
            columns.Add(new tvMonitorColumn("HasError", false));
            columns.Add(new tvMonitorColumn("IsOnline", false));
            columns.Add(new tvMonitorColumn("SoftwareVersion", false));
            columns.Add(new tvMonitorColumn("LastPolled", false));

            // One column is added per non-server command on every port.
            foreach (tvPort port in ports)
            {
                foreach (tvDeviceCommand command in port.Commands)
                {
                    if (!command.IsServerCommand)
                    {
                        // A command with no PortName gets its port's name written into it. This
                        // changes the monitor's own command object, not just the column.
                        if (command.PortName == null)
                        {
                            command.PortName = port.PortName;
                        }
                        columns.Add(new tvMonitorColumn(command));
                    }
                }
            }

            // For each mapped column, the MappedTo value is copied to the first generated column
            // it compares equal to with ==. Mapped columns with no match are ignored.
            foreach (tvMonitorColumn mappedColumn in mappedColumns)
            {
                for (int i = 0; i < columns.Count; i++)
                {
                    if (mappedColumn == columns[i])
                    {
                        columns[i].MappedTo = mappedColumn.MappedTo;
                        break;
                    }
                }
            }
            return columns;
        }
        /// <summary>
        /// Mappings the find.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="createDefault">If not found then create a mapping for this serial number with defaults.</param>
        /// <returns>The <see cref="tvMonitorMap" /> monitor map</returns>
        public tvMonitorMap MonitorMapFind(string serialNumber, bool createDefault)
        {
            tvMonitorMap monitorMap = null;

            foreach (tvMonitorMap map in _monitorMaps)
            {
                if (serialNumber == map.MonitorSerialNumber)
                {
                    monitorMap = map;
                    break;
                }
            }

            // With createDefault set, an unknown serial number gets a new map built from the
            // current default columns, and that map is added to the project's maps.
            if (createDefault && monitorMap == null)
            {
                monitorMap = new tvMonitorMap(serialNumber, _defaultMapMonitorColumns);
                _monitorMaps.Add(monitorMap);
            }

            return monitorMap;
        }
        /// <summary>
        /// Mapping merge removes all 'old' references to this serial number and creates a new set with this serial number
        /// </summary>
        /// <param name="fromSerialNumber">From serial number.</param>
        /// <param name="toSerialNumber">To serial number.</param>
        public void MappingMerge(string fromSerialNumber, string toSerialNumber)
        {
            // Any existing map for the target serial number is removed first, so after the rename
            // only one map carries that serial number.
            MapRemove(toSerialNumber);
            // Only the first map with the source serial number is renamed. If none exists, the
            // target simply ends up with no map.
            for (int i = 0; i < _monitorMaps.Count; i++)
            {
                if (fromSerialNumber == _monitorMaps[i].MonitorSerialNumber)
                {
                    _monitorMaps[i].MonitorSerialNumber = toSerialNumber;
                    break;
                }
            }
        }

        /// <summary>
        /// Mappings the merge.
        /// </summary>
        /// <param name="map">The map.</param>
        public void MappingMerge(tvMonitorMap map)
        {
            bool columnFound = false;
            // Every MappedTo name missing from the master list is added as a text column of width
            // 75. Matching is by exact ColumnName.
            foreach (tvMonitorColumn column in map.MonitorColumns)
            {
                columnFound = false;
                foreach (tvViewColumn mastercol in _masterColumnList)
                {
                    if (column.MappedTo == mastercol.ColumnName)
                    {
                        columnFound = true;
                        break;
                    }
                }
                if (!columnFound)
                {
                    _masterColumnList.Add(new tvViewColumn(column.MappedTo, column.MappedTo, tvMonitorGridColumnType.Text, 75));
                }
            }
        }

        /// <summary>
        /// Mappings replace: Assumes the mappings for serialNumberFrom exist
        /// </summary>
        /// <param name="serialNumberTo">The serial number to.</param>
        /// <param name="serialNumberFrom">The serial number from.</param>
        public void MappingReplace(string serialNumberTo, string serialNumberFrom)
        {
            // The map for serialNumberTo must exist, because its columns are read without a null
            // check.
            tvMonitorMap mapTo = MonitorMapFind(serialNumberTo);
            MapRemove(serialNumberFrom);
            // The new map for serialNumberFrom is built from serialNumberTo's columns.
            tvMonitorMap mapFrom = new tvMonitorMap(serialNumberFrom, mapTo.MonitorColumns);
            _monitorMaps.Add(mapFrom);
        }

        /// <summary>
        /// Removes the first map matching the serial number
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        public void MapRemove(string serialNumber)
        {
            int index = -1;
            // Only the first map with the serial number is removed. Further duplicates stay.
            for (int i = 0; i < _monitorMaps.Count; i++)
            {
                if (serialNumber == _monitorMaps[i].MonitorSerialNumber)
                {
                    index = i;
                    break;
                }
            }

            if (index > -1)
            {
                _monitorMaps.RemoveAt(index);
            }

        }
        /// <summary>
        /// Maps the debug.
        /// </summary>
        /// <param name="heading">The heading.</param>
        public void MapsDebug(string heading)
        {
            foreach (tvMonitorMap map in _monitorMaps)
            {
                for (int i = 0; i < map.MonitorColumns.Count; i++)
                {
                }
            }
        }
        /// <summary>
        /// Maps the set.
        /// </summary>
        /// <param name="maps">The maps.</param>
        public void MapsSet(tvMonitorMapCollection maps)
        {
            // Every map's serial number must belong to a monitor in either list, because the
            // result of MonitorFind is used without a null check. Maps for phantoms are skipped.
            foreach (tvMonitorMap map in maps)
            {
                IMonitor monitorToFind = MonitorFind(map.MonitorSerialNumber);
                if (monitorToFind.MonitorType == tvMonitorType.tvMonitorActive)
                {
                    ((tvMonitorActive)monitorToFind).MonitorColumns = map.MonitorColumns;
                }
            }
        }
        /// <summary>
        /// Views the remove by index.
        /// </summary>
        /// <param name="view">The view to remove.</param>
        public void ViewRemove(tvView view)
        {

            // Matching is by ViewName, so the first view with that name is removed even if it is a
            // different instance.
            for (int i = 0; i < _views.Count; i++)
            {
                if (_views[i].ViewName == view.ViewName)
                {
                    _views.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Views the columns merge. Adds columns to the project master list if theycan be found in the mapping
        /// </summary>
        /// <param name="columnsMap">The columns map.</param>
        public void ViewColumnsMerge(tvMonitorColumnCollection columnsMap)
        {
            bool columnFound = false;
            // Works like MappingMerge(tvMonitorMap), but added columns get width 50.
            foreach (tvMonitorColumn column in columnsMap)
            {
                columnFound = false;
                for (int i = 0; i < _masterColumnList.Count; i++)
                {
                    if (column.MappedTo == _masterColumnList[i].ColumnName)
                    {
                        columnFound = true;
                        break;
                    }

                }
                if (!columnFound)
                {
                    _masterColumnList.Add(new tvViewColumn(column.MappedTo, column.MappedTo, tvMonitorGridColumnType.Text, 50));

                }
            }
        }
        #region serialization api



        /// <summary>
        /// Create a stream of bytes for saving out to file.
        /// data is save as a word(2 bytes) len <version><name><bytes[]>
        /// using <c>BinaryWriter</c> for lengths and <c>BinaryWriter</c> for the <version> as byte and <name> as string.
        /// </summary>
        /// <remarks>
        /// format::
        /// data is save as a word(2 bytes) len <version><content>
        /// <version> as byte and <name> as string
        /// <content> is a collection of:
        /// word(2 bytes) len <version><name> as byte/string <-see above>
        /// Each collection item is in this form starting with the outer document then embending down to each data type.
        /// A data type carrys more than just the simple field or the directory. In general the data will contain the path
        /// in order to easily parse the attributes. Each data item has methods to save or read from file and an in memory object.
        /// </remarks>
        /// <returns>Byte array of this data type with proper word header to describe the length of the bytes.</returns>
        public byte[] ToBytes()
        {
            MemoryStream mem = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(mem);
            // A two-byte word goes ahead of the version byte. ProjectGet reads only the version
            // byte, so whoever loads the stream must consume these two bytes before calling it.
            bw.Write((short)0x5E00);
            // VERSION is 8, so this method's output is read back by ProjectGetFromBinaryReaderV8.
            // Every Write below must keep the same order and types as the reads there; moving,
            // adding or dropping a field breaks loading of saved projects unless VERSION and a new
            // reader change with it.
            bw.Write(VERSION);//version of the data previously defined as project(1)
            // Only the project name is stored, never the full file name, so FileName is empty
            // after a load until a caller sets it.
            bw.Write(_projectName);
            bw.Write(_templatePath);
            // Each collection is written through its own ToBytes. The readers skip a two-byte word
            // before each collection, so these blocks must keep that word header.
            bw.Write(tvCollectionHelper.ToBytes(_ipRanges));
            bw.Write(_phantomCounter);
            bw.Write(_monitorsInHold.ToBytes());
            bw.Write(_monitorsActive.ToBytes());
            bw.Write(tvCollectionHelper.ToBytes(_masterColumnList));
            bw.Write(_views.ToBytes());
            // Only the default column map is written here. _monitorMaps is not saved, which is why
            // V3 and later readers never read maps.
            bw.Write(_defaultMapMonitorColumns.ToBytes()); //MonitorMaps are the default maps setable in the options
            bw.Write(_viewIndex);
            bw.Write(_enablePolling);
            bw.Write(_synchronizeTime);
            //helpshowsetting no longer used;                

            bw.Write(tvByteArrayHelper.GetWordFromInteger(_passCode));
            // The access level is narrowed to one byte, so the enum's values must stay within
            // 0..255 to round-trip.
            bw.Write((byte)_accessLevel);
            bw.Write(_autoSave);
            // ToArray is taken before the writer is closed, which keeps the buffered bytes in the
            // returned array.
            var data = mem.ToArray();
            bw.Close();
            mem.Close();
            return data;
        }
        /// <summary>
        /// Reads the version byte and hands the rest of the stream to the reader for that layout. A
        /// version outside 1..9 returns null, so callers must check for null. The stream must be
        /// positioned just after the two-byte word that ToBytes writes first.
        /// </summary>
        public static tvProject ProjectGet(ref BinaryReader br)
        {
            tvProject project = null;

            var version = br.ReadByte();
            // Each case must match the exact field order that version wrote. The reader for
            // version 8 is the only one that reads TemplatePath.
            switch (version)
            {
                case 1:
                    project = ProjectGetFromBinaryReaderV1(ref br);
                    break;
                case 2:
                    project = ProjectGetFromBinaryReaderV2(ref br);
                    break;
                case 3:
                    project = ProjectGetFromBinaryReaderV3(ref br);
                    break;
                case 4:
                    project = ProjectGetFromBinaryReaderV4(ref br);
                    break;
                case 5:
                    project = ProjectGetFromBinaryReaderV5(ref br);
                    break;
                case 6:
                    project = ProjectGetFromBinaryReaderV6(ref br);
                    break;
                case 7:
                    project = ProjectGetFromBinaryReaderV7(ref br);
                    break;
                case 8:
                    project = ProjectGetFromBinaryReaderV8(ref br);
                    break;
                case 9:
                    project = ProjectGetFromBinaryReaderV9(ref br);
                    break;
            }
            return project;
        }
        /// <summary>
        /// Projects the get from binary reader.
        /// </summary>
        /// <param name="br">The binary reader to use.</param>
        /// <returns>A tvProject object</returns>
        private static tvProject ProjectGetFromBinaryReaderV1(ref BinaryReader br)
        {
            // The loaders start from a fresh tvProject, so any field a version did not store keeps
            // its constructor default. That means HelpShowSetting and Facilities are never read
            // from the stream, and AutoSave stays false for versions 1 to 4.
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            // Skips the two-byte word that comes before the IP range block. The same pattern
            // repeats before every collection below.
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            // SelectedMonitor is not stored in the stream, so every loaded project starts with no
            // selection.
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            br.ReadInt16();
            // Version 1 keeps the per-monitor maps as a project collection.
            project.Maps = tvMonitorMapCollection.MonitorMapCollectionGet(ref br);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            // Only version 1 stores HelpShowSetting. It has no pass code or access level, so those
            // keep the constructor defaults.
            project.HelpShowSetting = br.ReadBoolean();
            return project;
        }

        private static tvProject ProjectGetFromBinaryReaderV2(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            br.ReadInt16();
            // Version 2 still stores maps, but here they are pushed onto the matching monitors
            // instead of being kept on the project. MapsSet must run after MonitorsActive and
            // MonitorsInHold are loaded.
            tvMonitorMapCollection maps = tvMonitorMapCollection.MonitorMapCollectionGet(ref br);
            project.MapsSet(maps);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            // The pass code is rebuilt with the high byte first, to match the word written by
            // ToBytes.
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();
            return project;
        }

        private static tvProject ProjectGetFromBinaryReaderV3(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            // From version 3 on there is no map block after the default column map, and the view
            // index follows directly.
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();

            //maps are defunkt from this point forward
            return project;
        }

        private static tvProject ProjectGetFromBinaryReaderV4(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();
            // Versions 4 to 6 carry one boolean here that is read only to keep the stream
            // position. LoggingEnabled is not set from it.
            br.ReadBoolean();//previously loggingEnabled
                             //maps are defunkt from this point forward
            return project;
        }

        private static tvProject ProjectGetFromBinaryReaderV5(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();
            br.ReadBoolean();//previously loggingEnabled
            // AutoSave first appears in version 5.
            project.AutoSave = br.ReadBoolean();
            //maps are defunkt from this point forward
            return project;
        }
        private static tvProject ProjectGetFromBinaryReaderV6(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();
            br.ReadBoolean();//previously loggingEnabled
            project.AutoSave = br.ReadBoolean();
            // Version 6 carries two strings that are read and discarded to stay aligned with the
            // rest of the stream.
            br.ReadString();//legacy SoftwarePath depricated 2.80
            br.ReadString();//legacy SoftwareVersion depricated 2.80
            //maps are defunkt from this point forward
            return project;
        }

        private static tvProject ProjectGetFromBinaryReaderV7(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();
            // Version 7 has no discarded boolean before AutoSave.
            project.AutoSave = br.ReadBoolean();
            //maps are defunkt from this point forward
            return project;
        }
        private static tvProject ProjectGetFromBinaryReaderV8(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            project.ProjectName = br.ReadString();
            // TemplatePath sits right after the project name, matching its place in ToBytes.
            project.TemplatePath = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();
            project.AutoSave = br.ReadBoolean();

            return project;

        }
        private static tvProject ProjectGetFromBinaryReaderV9(ref BinaryReader br)
        {
            tvProject project = new tvProject();
            // Version 9 has no TemplatePath, so TemplatePath stays empty for files read through
            // this method.
            project.ProjectName = br.ReadString();
            br.ReadInt16();
            project.IPRanges = tvCollectionHelper.IPRangeCollectionGet(ref br);
            project.PhantomCounter = br.ReadInt32();
            br.ReadInt16();
            project.MonitorsInHold = tvMonitorCollection.MonitorCollectionGet(ref br);
            br.ReadInt16();
            project.MonitorsActive = tvMonitorCollection.MonitorCollectionGet(ref br);
            project.SelectedMonitor = null;
            br.ReadInt16();
            project.MasterColumnList = tvCollectionHelper.ViewColumnCollectionGet(ref br);
            br.ReadInt16();
            project.Views = tvViewCollection.ViewCollectionGet(ref br);
            br.ReadInt16();
            project.DefaultMonitorColumnMap = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            project.ViewIndex = br.ReadInt32();
            project.EnablePolling = br.ReadBoolean();
            project.SynchronizeTime = br.ReadBoolean();
            int temp1 = (int)br.ReadByte();
            int temp2 = (int)br.ReadByte();
            project.PassCode = temp1 * 256 + temp2;
            project.AccessLevel = (tvProjectAccessLevel)br.ReadByte();
            project.AutoSave = br.ReadBoolean();

            return project;
        }

        #endregion
        #endregion

        #region private methods

        /// <summary>
        /// Determines whether the specified monitor is present in the hold list.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        /// <returns>
        /// true/false
        /// </returns>
        private bool IsInInHold(ref IMonitor monitor)
        {
            bool retMonitorIsInHold = false;
            // A hold entry counts only when both its type and its serial number match. The loop
            // does not stop early.
            foreach (IMonitor monitorToCheck in _monitorsInHold)
            {
                if (monitor.MonitorType == monitorToCheck.MonitorType)
                {
                    switch (monitorToCheck.MonitorType)
                    {
                        case tvMonitorType.tvMonitorActive:
                            if (monitorToCheck.SerialNumber == monitor.SerialNumber)
                            {
                                retMonitorIsInHold = true;
                            }
                            break;
                        case tvMonitorType.tvMonitorPhantom:
                            if (monitorToCheck.SerialNumber == monitor.SerialNumber)
                            {
                                retMonitorIsInHold = true;
                            }
                            break;
                    }
                }
            }
            return retMonitorIsInHold;

        }

        /// <summary>
        /// Determines whether the specified monitor is present in the active list.
        /// </summary>
        /// <param name="monitor">The monitor.</param>
        /// <returns>True/False</returns>
        private bool IsInActive(ref IMonitor monitor)
        {
            bool retMonitorIsActive = false;
            foreach (IMonitor monitorToCheck in _monitorsActive)
            {
                // Only the serial number is compared here, whatever type the entry has.
                switch (monitor.MonitorType)
                {
                    case tvMonitorType.tvMonitorActive:
                        if (monitorToCheck.SerialNumber == monitor.SerialNumber)
                        {
                            retMonitorIsActive = true;
                        }
                        break;
                    case tvMonitorType.tvMonitorPhantom:
                        if (monitorToCheck.SerialNumber == monitor.SerialNumber)
                        {
                            retMonitorIsActive = true;
                        }
                        break;
                }
                if (retMonitorIsActive)
                {
                    break;
                }
            }
            return retMonitorIsActive;

        }

        /// <summary>
        /// Locates the <see cref="tvMonitorActive"/> monitorToFind in the Hold list.
        /// </summary>
        /// <param name="monitorToFind">The <see cref="tvMonitorActive"/> monitorToFind.</param>
        /// <returns>THe <see cref="tvMonitorActive"/> monitorFound</returns>
        private tvMonitorActive GetMonitorActiveFromInHold(ref tvMonitorActive monitorToFind)
        {
            tvMonitorActive monitorFound = null;
            foreach (IMonitor monitorToCheck in _monitorsInHold)
            {
                // Both the entry type and the serial number must match, so an in hold phantom with
                // the same serial number is passed over.
                if (monitorToCheck.MonitorType == tvMonitorType.tvMonitorActive && monitorToFind.SerialNumber == monitorToCheck.SerialNumber)
                {
                    monitorFound = (tvMonitorActive)monitorToCheck;
                    break;
                }
            }
            return monitorFound;
        }


        /// <summary>
        /// Locates the <see cref="tvMonigorPhantom"/> @IMonitorPhantom
        /// </summary>
        /// <param name="monitorToFind">The <see cref="IMonitor"/> monitorToFind.</param>
        /// <returns>The <see cref="tvMonitorPhantom"/> monitorFound</returns>
        private tvMonitorPhantom GetMonitorPhantomFromInHold(ref IMonitor monitorToFind)
        {
            tvMonitorPhantom monitorFound = null;
            foreach (IMonitor monitorToCheck in _monitorsInHold)
            {
                if (monitorToCheck.MonitorType == tvMonitorType.tvMonitorPhantom && monitorToFind.SerialNumber == monitorToCheck.SerialNumber)
                {
                    monitorFound = (tvMonitorPhantom)monitorToCheck;
                    break;
                }
            }
            return monitorFound;
        }

        /// <summary>
        /// Gets the monitor from the in hold list using the serial number as the key and the monitor type to recast the monitor as.
        /// </summary>
        /// <param name="monitor">The serial number of the monitor to find.</param>
        /// <returns>
        /// The IMonitor found in the list of monitors
        /// </returns>
        private IMonitor GetMonitorFromInHold(ref IMonitor monitor)
        {
            IMonitor monitorFound = null;

            // Types outside the two cases return null.
            switch (monitor.MonitorType)
            {
                case tvMonitorType.tvMonitorActive:
                    tvMonitorActive monitorActive = (tvMonitorActive)monitor;
                    monitorFound = GetMonitorActiveFromInHold(ref monitorActive);
                    break;
                case tvMonitorType.tvMonitorPhantom:
                    monitorFound = GetMonitorPhantomFromInHold(ref monitor);
                    break;
            }
            return monitorFound;
        }
        /// <summary>
        /// Gets the monitor from in hold.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>THe monitor found in the list</returns>
        private IMonitor GetMonitorFromInHold(string serialNumber)
        {
            IMonitor monitorFound = null;
            foreach (IMonitor monitorToCheck in _monitorsInHold)
            {
                // Only tvMonitorActive entries are matched, so a selected phantom in the hold list
                // is not found.
                if (monitorToCheck.MonitorType == tvMonitorType.tvMonitorActive && serialNumber == monitorToCheck.SerialNumber)
                {
                    monitorFound = monitorToCheck;
                    break;
                }
            }
            return monitorFound;
        }

        /// <summary>
        /// Locates the <see cref="tvMonitorActive"/> monitorToFind in the Active list.
        /// </summary>
        /// <param name="monitorToFind">The <see cref="tvMonitorActive"/> monitorToFind.</param>
        /// <returns>THe <see cref="tvMonitorActive"/> monitorFound</returns>
        private tvMonitorActive GetMonitorActiveFromActive(ref tvMonitorActive monitorToFind)
        {
            tvMonitorActive monitorFound = null;
            foreach (IMonitor monitorToCheck in _monitorsActive)
            {
                // The type tested is that of monitorToFind, not of the list entry, and the entry
                // is then cast to tvMonitorActive.
                if (monitorToFind.MonitorType == tvMonitorType.tvMonitorActive && monitorToFind.SerialNumber == monitorToCheck.SerialNumber)
                {
                    monitorFound = (tvMonitorActive)monitorToCheck;
                    break;
                }
            }
            return monitorFound;
        }


        /// <summary>
        /// Locates the <see cref="tvMonigorPhantom"/> @IMonitorPhantom
        /// </summary>
        /// <param name="monitorToFind">The <see cref="IMonitor"/> monitorToFind.</param>
        /// <returns>The <see cref="tvMonitorPhantom"/> monitorFound</returns>
        private tvMonitorPhantom GetMonitorPhantomFromActive(ref IMonitor monitorToFind)
        {
            tvMonitorPhantom monitorFound = null;
            foreach (IMonitor monitorToCheck in _monitorsActive)
            {
                // The type tested is that of monitorToFind, and the matched entry is then cast to
                // tvMonitorPhantom.
                if (monitorToFind.MonitorType == tvMonitorType.tvMonitorPhantom && monitorToFind.SerialNumber == monitorToCheck.SerialNumber)
                {
                    monitorFound = (tvMonitorPhantom)monitorToCheck;
                    break;
                }
            }
            return monitorFound;
        }
        /// <summary>
        /// Gets the monitor from active using the serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>
        /// The monitor that was found in the list based on serial number.
        /// </returns>
        private IMonitor GetMonitorFromActive(string serialNumber)
        {
            IMonitor monitorFound = null;

            foreach (IMonitor monitorToCheck in _monitorsActive)
            {
                // Matches any monitor type, and the first match wins.
                if (serialNumber == monitorToCheck.SerialNumber)
                {
                    monitorFound = monitorToCheck;
                    break;
                }
            }


            return monitorFound;
        }

        /// <summary>
        /// Gets the monitor from the active list using the serial number as the key and the monitor type to recast the monitor as.
        /// </summary>
        /// <param name="monitor">The serial number of the monitor to find.</param>
        /// <returns>
        /// The IMonitor found in the list of monitors
        /// </returns>
        private IMonitor GetMonitorFromActive(ref IMonitor monitor)
        {
            IMonitor monitorFound = null;

            switch (monitor.MonitorType)
            {
                case tvMonitorType.tvMonitorActive:
                    tvMonitorActive monitorActive = (tvMonitorActive)monitor;
                    monitorFound = GetMonitorActiveFromActive(ref monitorActive);
                    break;
                case tvMonitorType.tvMonitorPhantom:
                    monitorFound = GetMonitorPhantomFromActive(ref monitor);
                    break;
            }
            return monitorFound;

        }

        /// <summary>
        /// Updates the monitor in hold.
        /// </summary>
        /// <param name="source">The <see cref="IMonitor"/> source.</param>
        /// <param name="target">The <see cref="IMonitor"/> target.</param>
        private void UpdateMonitorInHold(IMonitor source, IMonitor target)
        {
            // target must come from _monitorsInHold. The slot at its index is replaced with a
            // fresh copy of source, whose type decides which copy constructor runs.
            int index = _monitorsInHold.IndexOf(target);
            switch (source.MonitorType)
            {
                case tvMonitorType.tvMonitorActive:
                    tvMonitorActive monitorActive = (tvMonitorActive)target;
                    _monitorsInHold[index] = new tvMonitorActive((tvMonitorActive)source);
                    break;
                default:
                    tvMonitorPhantom monitorPhantom = (tvMonitorPhantom)target;
                    _monitorsInHold[index] = new tvMonitorPhantom((tvMonitorPhantom)source);
                    break;
            }
        }
        /// <summary>
        /// Updates the monitor active.
        /// </summary>
        /// <param name="source">The <see cref="IMonitor"/> source.</param>
        /// <param name="target">The <see cref="IMonitor"/> target.</param>
        private void UpdateMonitorActive(IMonitor source, IMonitor target)
        {
            // target must come from _monitorsActive. The replacement is a new copy of source, so
            // source itself is never stored.
            int index = _monitorsActive.IndexOf(target);
            switch (source.MonitorType)
            {
                case tvMonitorType.tvMonitorActive:
                    tvMonitorActive monitorActive = (tvMonitorActive)target;
                    _monitorsActive[index] = new tvMonitorActive((tvMonitorActive)source);
                    break;
                default:
                    tvMonitorPhantom monitorPhantom = (tvMonitorPhantom)target;
                    _monitorsActive[index] = new tvMonitorPhantom((tvMonitorPhantom)source);
                    break;
            }
        }


        /// <summary>
        /// Mappings the load default.
        /// </summary>
        /// <param name="map">The map.</param>
        private void MapApplyDefault(ref tvMonitorMap map)
        {
            // For each default column, MappedTo is copied onto the first column in map with the
            // same Key. Columns in map with no default keep their mapping.
            foreach (tvMonitorColumn column in _defaultMapMonitorColumns)
            {
                for (int j = 0; j < map.MonitorColumns.Count; j++)
                {
                    if (map.MonitorColumns[j].Key == column.Key)
                    {
                        map.MonitorColumns[j].MappedTo = column.MappedTo;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets up the initial default columns. In general these will be replaced if a previous session has been entered where there are already column setups.
        /// </summary>
        /// <returns></returns>
        private tvMonitorColumnCollection MapGetDefaultColumns()
        {
            // All default map columns are created with true, while MapGetColumnsFromMonitor
            // creates its columns with false.
            tvMonitorColumnCollection columns = new tvMonitorColumnCollection
            {
                new tvMonitorColumn("SerialNumber", true),
                new tvMonitorColumn("Password", true),
                new tvMonitorColumn("Location", true),
                new tvMonitorColumn("Building", true),
                new tvMonitorColumn("Group", true),
                new tvMonitorColumn("Name", true),
                new tvMonitorColumn("RoomName", true),
                new tvMonitorColumn("MonitorAssetNumber", true),
                new tvMonitorColumn("DeviceManufacturer", true),
                new tvMonitorColumn("DeviceModelNumber", true),
                new tvMonitorColumn("DeviceSerialNumber", true),
                new tvMonitorColumn("DeviceAssetNumber", true),
                new tvMonitorColumn("Device2Manufacturer", true),
                new tvMonitorColumn("Device2ModelNumber", true),
                new tvMonitorColumn("Device2SerialNumber", true),
                new tvMonitorColumn("Device2AssetNumber", true),
                new tvMonitorColumn("PurchaseDate", true),
                new tvMonitorColumn("Installer", true),
                new tvMonitorColumn("InstallDate", true),
                new tvMonitorColumn("WarrantyDate", true),
                new tvMonitorColumn("DHCPEnabled", true),
                new tvMonitorColumn("IPAddress", true),
                new tvMonitorColumn("MACAddress", true),
                new tvMonitorColumn("EnableSecurity", true),
                new tvMonitorColumn("EnableUsageReport", true),
                new tvMonitorColumn("EnableErrorMessages", true),
                new tvMonitorColumn("EnableSystemOffTimer", true),
                new tvMonitorColumn("EnableMotionOffTimer", true),
                new tvMonitorColumn("ScriptOnStart", true),
                new tvMonitorColumn("ScriptOnSystemOffTimer", true),
                new tvMonitorColumn("ScriptOnMotionOffTimer", true),
                new tvMonitorColumn("ProtocolVersion", true),
                new tvMonitorColumn("HasError", true),
                new tvMonitorColumn("IsOnline", true),
                new tvMonitorColumn("SoftwareVersion", true),
                new tvMonitorColumn("LastPolled", true)
            };
            return columns;
        }


        /// <summary>
        /// Gets the default ViewCollection.
        /// </summary>
        /// <returns></returns>
        private tvViewCollection ViewGetDefaultViews()
        {
            // The order here is the order the views appear in the collection, and ViewIndex refers
            // to views by position.
            tvViewCollection collection = new tvViewCollection
            {
                 ViewGetDefaultStatus(),
                ViewGetDefaultInventory(),
                ViewGetDefaultMonitorStatus()
            };

            return collection;
        }
        /// <summary>
        /// ViewGetDefaultStatus
        /// </summary>
        /// <returns></returns>
        private tvView ViewGetDefaultStatus()
        {
            tvView view = new tvView("Device Status");
            // The positions 0 to 13 given to the columns follow their append order.
            view.ColumnAppend(new tvViewColumn("Location", "Location", 0, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            view.ColumnAppend(new tvViewColumn("RoomName", "Room Name", 1, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            view.ColumnAppend(new tvViewColumn("Name", "Name", 2, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            view.ColumnAppend(new tvViewColumn("IsOnline", "On Line", 3, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDRedGreen, 95, false));
            view.ColumnAppend(new tvViewColumn("DeviceConnected", "Dev. Connected", 4, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDRedGreen, 90, false));
            view.ColumnAppend(new tvViewColumn("HasError", "Has Error", 5, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDGreenRed, 80, false));
            view.ColumnAppend(new tvViewColumn("EnableSecurity", "Enable Security", 6, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDRedGreen,80, false));
            view.ColumnAppend(new tvViewColumn("SystemPower", "Sys. Power", 7, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDGrayGreen, 80, false));
            view.ColumnAppend(new tvViewColumn("DevicePower", "Dev. Power", 8, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDDevicePower, 80, false));
            view.ColumnAppend(new tvViewColumn("DeviceTheft", "Device Theft", 9, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDGreenRed, 90, false));
            view.ColumnAppend(new tvViewColumn("Source", "Source", 10, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            view.ColumnAppend(new tvViewColumn("LampHours", "Lamp Hours", 11, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDLamp, 95, false));
            view.ColumnAppend(new tvViewColumn("MaintenanceHours", "Maint. Hours", 12, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDMaintenance, 120, false));
            view.ColumnAppend(new tvViewColumn("Alarm", "Alarm", 13, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDRedGreen, 95, false));

            return view;
        }

        private tvView ViewGetDefaultInventory()
        {
            tvView view = new tvView("Device Inventory");
            view.ColumnAppend(new tvViewColumn("SerialNumber", "Serial Number", 0, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            // Room Name is the only default column with an ascending sort.
            view.ColumnAppend(new tvViewColumn("RoomName", "Room Name", 1, tvSortType.Ascending, 2, tvMonitorGridColumnType.Text, 95, false));
            view.ColumnAppend(new tvViewColumn("MonitorAssetNumber", "Monitor Asset Number", 2, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            view.ColumnAppend(new tvViewColumn("DeviceSerialNumber", "Device Serial Number", 3, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            view.ColumnAppend(new tvViewColumn("DeviceAssetNumber", "Device Asset Number", 4, tvSortType.None, 0, tvMonitorGridColumnType.Text, 135, false));
            return view;
        }

        private tvView ViewGetDefaultMonitorStatus()
        {
            tvView view = new tvView("Monitor Status");
            view.ColumnAppend(new tvViewColumn("SerialNumber", "Serial Number", 0, tvSortType.None, 0, tvMonitorGridColumnType.Text, 95, false));
            view.ColumnAppend(new tvViewColumn("IPAddress", "IPAddress", 1, tvSortType.None, 2, tvMonitorGridColumnType.Text, 85, false));
            view.ColumnAppend(new tvViewColumn("IsOnline", "OnLine", 2, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDRedGreen, 50, false));
            view.ColumnAppend(new tvViewColumn("SystemPower", "Sys Pwr", 3, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDGrayGreen, 50, false));
            view.ColumnAppend(new tvViewColumn("DevicePower", "Dev Pwr", 4, tvSortType.None, 0, tvMonitorGridColumnType.IconLEDGrayGreen, 50, false));
            view.ColumnAppend(new tvViewColumn("LastPolled", "Polled", 5, tvSortType.None, 0, tvMonitorGridColumnType.Text, 145, false));
            return view;
        }
        /// <summary>
        /// ViewGetDefaultColumns
        /// </summary>
        /// <returns></returns>
        public Collection<tvViewColumn> ViewGetDefaultColumns()
        {
            // Every entry is a text column. The ColumnName values are the names that mappings and
            // views match against.
            Collection<tvViewColumn> columns = new Collection<tvViewColumn>()
            {
                new tvViewColumn("SerialNumber", "Serial Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Password", "Password", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Location", "Location", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Building", "Building", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Group", "Group", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Name", "Name", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("RoomName", "Room Name", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("MonitorAssetNumber", "Monitor Asset Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("DeviceManufacturer", "Device Manufacturer", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("DeviceModelNumber", "Device Model Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("DeviceSerialNumber", "Device Serial Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("DeviceAssetNumber", "Device Asset Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Device2Manufacturer", "Device 2 Manufacturer", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Device2ModelNumber", "Device 2 Model Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Device2SerialNumber", "Device 2 Serial Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Device2AssetNumber", "Device 2 Asset Number", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("PurchaseDate", "Purchase Date", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Installer", "Installer", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("InstallDate", "Installation Date", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("WarrantyDate", "Warranty Date", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("EMailFrom", "EMail From", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("EMailToNormal", "EMail To Normal", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("EMailToSecurity", "EMail To Security", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("DHCPEnabled", "DHCP Enabled", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("IPAddress", "IP Address", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("MACAddress", "MAC Address", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Subnet", "Subnet Mask", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("Gateway", "Gateway", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("PrimaryDNS", "Primary DNS", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("EnableSecurity", "Enable Security", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("EnableUsageReport", "Enable Usage Report", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("EnableErrorMessages", "Enable Error Messages", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("EnableSystemOffTimer", "Enable System Off Timer", tvMonitorGridColumnType.Text,95),
                new tvViewColumn("EnableMotionOffTimer", "Enable Motion Off Timer", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("ScriptOnStart", "Macro On Start", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("ScriptOnSystemOffTimer", "Macro On System Off Timer", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("ScriptOnMotionOffTimer", "Macro On Motion Off Timer", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("SMTPServer", "SMTP Server", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("SMTPPort", "SMTP Port", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("ProtocolVersion", "Protocol Version", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("HasError", "Has Error", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("IsOnline", "On Line", tvMonitorGridColumnType.Text, 65),
                new tvViewColumn("SoftwareVersion", "Software Version", tvMonitorGridColumnType.Text, 50),
                new tvViewColumn("LastPolled", "Last Polled", tvMonitorGridColumnType.Text,65),
                new tvViewColumn("Log", "Log", tvMonitorGridColumnType.Text, 50),
                new tvViewColumn("LampHours", "Lamp Hours", tvMonitorGridColumnType.Text,105),
                new tvViewColumn("MaintenanceHours", "Maint. Hours", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("SystemPower", "System Power", tvMonitorGridColumnType.Text,125),
                new tvViewColumn("DevicePower", "Device Power", tvMonitorGridColumnType.Text, 125),
                new tvViewColumn("DeviceConnected", "Dev. Connected", tvMonitorGridColumnType.Text,135),
                new tvViewColumn("DeviceTheft", "Dev. Theft", tvMonitorGridColumnType.Text, 135),
                new tvViewColumn("PCTheft", "PC Theft", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("Motion", "Motion", tvMonitorGridColumnType.Text,95),
                new tvViewColumn("Alarm", "Alarm", tvMonitorGridColumnType.Text,95),
                new tvViewColumn("Lights", "Lights", tvMonitorGridColumnType.Text, 95),
                new tvViewColumn("Source", "Source", tvMonitorGridColumnType.Text,95)

            };


            return columns;
        }

        /// <summary>
        /// PropertyList
        /// </summary>
        /// <returns></returns>
        private ArrayList PropertyList()
        {
            ArrayList list = new ArrayList()
            {
                "SerialNumber",
                "Location",
                "Building",
                "Group",
                "RoomName",
                "Name"
            };

            return list;
        }
        #endregion

    }//TVProject
}
