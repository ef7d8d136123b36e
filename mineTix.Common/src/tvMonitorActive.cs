namespace mineTix.Common
{
    using System;
    using System.IO;

    /// <summary>
    /// The live monitor reached over the network. Besides the unit configuration it carries the
    /// poll state (IsOnline, RetryCount, LastPolled), which is not saved, and the port selectors
    /// that decide which commands each access level sees, which are. It round-trips through
    /// ToBytes and MonitorActiveGet, whose per-version readers must match the write order field
    /// for field.
    /// </summary>
    public class tvMonitorActive : tvMonitorStandard, tvObjectInterface, IMonitor, IDisposable
    {
        /// <summary>
        /// Layout number written right after the cookie. Raise it whenever ToBytes changes its
        /// field order or set, and add a matching MonitorGetFromBinaryReaderVn case.
        /// </summary>
        private const byte VERSION = 1;

        private bool _isOnline;
        private int _retryCount;
        private DateTime _lastPolled;
        private bool _hasNoDeviceInfo;
        private bool _isInSearchMode;
        private bool _isInHolding;
        private bool _deviceLockOut;
        private tvPortSelectorCollection _controlAdministrator;
        private tvPortSelectorCollection _controlHelpdesk;
        private tvPortSelectorCollection _controlMonitor;
        private tvPortSelectorCollection _popupStatus;
        private tvTekMonitorEventFilter _reportFilter;

        /// <summary>
        /// Builds an empty unit. Every string is non-null, and the macro, schedule and message
        /// slots are filled, because ToBytes and the copy constructor index them without checks.
        /// </summary>
        public tvMonitorActive()
        {
            _serialNumber = string.Empty;
            _ipAddress = string.Empty;

            for (Int32 i = 0; i < this._maxMacros; i++)
            {
                _macros.Add(new tvMacro());
            }

            for (Int32 i = 0; i < MAX_SCHEDULES; i++)
            {
                _schedules.Add(new tvSchedule());
            }

            for (Int32 i = 0; i < MAX_MESSAGES_NORMAL; i++)
            {
                _messagesNormal[i] = string.Empty;
            }

            for (Int32 i = 0; i < MAX_MESSAGES_SECURITY; i++)
            {
                _messagesSecurity[i] = string.Empty;
            }

            _lastPolled = DateTime.MinValue;
            _controlAdministrator = new tvPortSelectorCollection();
            _controlHelpdesk = new tvPortSelectorCollection();
            _controlMonitor = new tvPortSelectorCollection();
            _popupStatus = new tvPortSelectorCollection();
            _reportFilter = new tvTekMonitorEventFilter();
        }

        /// <summary>
        /// Deep copy: callers edit the source and then compare it with this copy, so no array or
        /// collection is shared.
        /// </summary>
        public tvMonitorActive(tvMonitorActive monitor) : base(monitor)
        {
            _isOnline = monitor.IsOnline;
            _retryCount = monitor.RetryCount;
            _lastPolled = monitor.LastPolled;
            _hasNoDeviceInfo = monitor.HasNoDeviceInfo;
            _isInSearchMode = monitor.IsInSearchMode;
            _isInHolding = monitor.IsInHolding;
            _deviceLockOut = monitor.DeviceLockOut;
            _controlAdministrator = new tvPortSelectorCollection(monitor.ControlAdministrator);
            _controlHelpdesk = new tvPortSelectorCollection(monitor.ControlHelpdesk);
            _controlMonitor = new tvPortSelectorCollection(monitor.ControlMonitor);
            _popupStatus = new tvPortSelectorCollection(monitor.PopupStatus);
            _reportFilter = new tvTekMonitorEventFilter();
        }

        /// <summary>
        /// Nothing unmanaged is held; tvMonitorCollection.Dispose calls this for every active
        /// unit.
        /// </summary>
        public void Dispose()
        {
        }

        #region properties

        /// <summary>
        /// Reachable on the last poll. Runtime state, not saved.
        /// </summary>
        public bool IsOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }

        /// <summary>
        /// Consecutive failed polls. Runtime state, not saved.
        /// </summary>
        public int RetryCount
        {
            get { return _retryCount; }
            set { _retryCount = value; }
        }

        public DateTime LastPolled
        {
            get { return _lastPolled; }
            set { _lastPolled = value; }
        }

        /// <summary>
        /// Set when the device information could not be read during discovery.
        /// </summary>
        public bool HasNoDeviceInfo
        {
            get { return _hasNoDeviceInfo; }
            set { _hasNoDeviceInfo = value; }
        }

        /// <summary>
        /// The unit is being searched for as lost.
        /// </summary>
        public bool IsInSearchMode
        {
            get { return _isInSearchMode; }
            set { _isInSearchMode = value; }
        }

        /// <summary>
        /// The unit is in the project's hold list.
        /// </summary>
        public bool IsInHolding
        {
            get { return _isInHolding; }
            set { _isInHolding = value; }
        }

        /// <summary>
        /// The host's "Enable Lockout" setting.
        /// </summary>
        public bool DeviceLockOut
        {
            get { return _deviceLockOut; }
            set { _deviceLockOut = value; }
        }

        /// <summary>
        /// Ports, commands and macros the Administrator access level may use.
        /// </summary>
        public tvPortSelectorCollection ControlAdministrator
        {
            get { return _controlAdministrator; }
            set { _controlAdministrator = value; }
        }

        public tvPortSelectorCollection ControlHelpdesk
        {
            get { return _controlHelpdesk; }
            set { _controlHelpdesk = value; }
        }

        public tvPortSelectorCollection ControlMonitor
        {
            get { return _controlMonitor; }
            set { _controlMonitor = value; }
        }

        /// <summary>
        /// Commands shown in the tree-node tooltip.
        /// </summary>
        public tvPortSelectorCollection PopupStatus
        {
            get { return _popupStatus; }
            set { _popupStatus = value; }
        }

        /// <summary>
        /// Usage-report event filter; not saved.
        /// </summary>
        public tvTekMonitorEventFilter ReportFilter
        {
            get { return _reportFilter; }
            set { _reportFilter = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Starts a new report filter for the given ports. The filter keeps no per-port state.
        /// </summary>
        public void SetReportFilter(tvPortCollection ports)
        {
            _reportFilter = new tvTekMonitorEventFilter();
        }

        /// <summary>
        /// Fills ControlAdministrator from the current ports: one enabled selector per port with
        /// every command and option selected.
        /// </summary>
        public void SetDefaultPortSelector()
        {
            foreach (tvPort port in _ports)
            {
                tvPortSelector portSelector = new tvPortSelector(port.PortName, port.PortNumber);
                portSelector.IsEnabled = true;

                foreach (tvDeviceCommand command in port.Commands)
                {
                    tvDeviceCommandSelector commandSelector = new tvDeviceCommandSelector();
                    commandSelector.Header = command.Header;
                    commandSelector.Name = command.Name;
                    commandSelector.IsSelected = true;
                    foreach (tvDeviceCommandOption option in command.Options)
                    {
                        commandSelector.Options.Add(new tvDeviceCommandOptionSelector(option.Name, option.Header, true));
                    }
                    portSelector.Commands.Add(commandSelector);
                }

                _controlAdministrator.Add(portSelector);
            }
        }

        /// <summary>
        /// The first command, across all ports in order, whose 5-byte header matches; null if
        /// none does.
        /// </summary>
        public tvDeviceCommand DeviceCommandGet(byte[] header)
        {
            foreach (tvPort port in _ports)
            {
                foreach (tvDeviceCommand command in port.Commands)
                {
                    bool match = true;

                    for (int i = 0; i < 5; i++)
                    {
                        if (command.Header[i] != header[i])
                        {
                            match = false;
                            break;
                        }
                    }

                    if (match)
                    {
                        return command;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The addressing part of this unit, as the lost-unit search probes it.
        /// </summary>
        public tvMonitorBase GetMonitorBase()
        {
            return new tvMonitorBase(this);
        }

        /// <summary>
        /// Takes over what the communication layer fills in from a freshly read unit: addressing,
        /// identity, errors, ports and the poll state. The location and host settings stay. A
        /// monitor given itself keeps all it has.
        /// </summary>
        public void UpdateCommFromMonitor(tvMonitorActive monitor)
        {
            if (monitor == this)
                return;
            _ipAddress = monitor.IPAddress;
            _macAddress = monitor.MACAddress;
            _portPatrol = monitor.PortPatrol;
            _portControl = monitor.PortControl;
            _timeOut = monitor.TimeOut;
            _protocolVersion = monitor.ProtocolVersion;
            _modelNumber = monitor.ModelNumber;
            _passCode = monitor.PassCode;
            _hardwareVersion = monitor.HardwareVersion;
            _softwareVersion = monitor.SoftwareVersion;

            _errors = new tvErrorCollection();
            foreach (tvError error in monitor.Errors)
            {
                _errors.Add(error);
            }

            _ports = new tvPortCollection();
            foreach (tvPort port in monitor.Ports)
            {
                _ports.Add(new tvPort(port));
            }

            _isOnline = monitor.IsOnline;
            _retryCount = monitor.RetryCount;
            _lastPolled = monitor.LastPolled;
            _hasNoDeviceInfo = monitor.HasNoDeviceInfo;
        }

        #endregion

        #region Interface Implementation : tvObjectInterface

        public new tvObjectType objectType
        {
            get { return tvObjectType.tvMonitorActive; }
        }

        #endregion

        #region Interface Implementation : IMonitor

        public tvMonitorType MonitorType
        {
            get { return tvMonitorType.tvMonitorActive; }
        }

        /// <summary>
        /// The serial number: the map lists show this text and hand it back as the serial number
        /// (tvProject.MapRemove, ucMapView).
        /// </summary>
        public string MonitorNameDisplay
        {
            get { return _serialNumber; }
        }

        #endregion

        // Convert Methods
        #region "-- Convert Methods --"

        public byte[] ToBytes()
        {
            // Layout is an Int16 cookie, a version byte, then fields in a fixed order.
            // MonitorGetFromBinaryReaderV1 reads the same order. Nested collections are written
            // with their own leading Int16 marker, which the reader skips.
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((Int16)tvClassTypeShort.tvMonitorActive);
            bw.Write((byte)VERSION);
            bw.Write(_name);
            bw.Write(_serialNumber);
            bw.Write(_ipAddress);
            bw.Write(_portPatrol);
            bw.Write(_portControl);
            bw.Write(_timeOut);
            bw.Write(_protocolVersion);
            bw.Write(_modelNumber);
            bw.Write(_passCode);
            bw.Write(_hardwareVersion);
            bw.Write(_softwareVersion);
            bw.Write(_macAddress);
            bw.Write(_errors.ToBytes());
            bw.Write(_project);
            bw.Write(_location);
            bw.Write(_building);
            bw.Write(_group);
            bw.Write(_room);
            bw.Write(_driverFileName);
            bw.Write(_monitorAssetNumber);
            bw.Write(_deviceManufacturer);
            bw.Write(_deviceModelNumber);
            bw.Write(_deviceSerialNumber);
            bw.Write(_deviceAssetNumber);
            bw.Write(_device2Manufacturer);
            bw.Write(_device2ModelNumber);
            bw.Write(_device2SerialNumber);
            bw.Write(_device2AssetNumber);
            bw.Write(_device3Manufacturer);
            bw.Write(_device3ModelNumber);
            bw.Write(_device3SerialNumber);
            bw.Write(_device3AssetNumber);
            bw.Write(_device4Manufacturer);
            bw.Write(_device4ModelNumber);
            bw.Write(_device4SerialNumber);
            bw.Write(_device4AssetNumber);
            bw.Write(_device5Manufacturer);
            bw.Write(_device5ModelNumber);
            bw.Write(_device5SerialNumber);
            bw.Write(_device5AssetNumber);
            bw.Write(_device6Manufacturer);
            bw.Write(_device6ModelNumber);
            bw.Write(_device6SerialNumber);
            bw.Write(_device6AssetNumber);
            bw.Write(_purchaseDate);
            bw.Write(_installer);
            bw.Write(_installDate);
            bw.Write(_warrantyDate);
            bw.Write(_schedules.ToBytes());
            bw.Write(_dhcpEnabled);
            bw.Write(_ipAddressInternal);
            bw.Write(_subnet);
            bw.Write(_gateway);
            bw.Write(_dhcpDnsEnabled);
            bw.Write(_dnsPrimary);
            bw.Write(_dnsSecondary);
            bw.Write(_smtpServer);
            bw.Write(_smtpOutgoingPort);
            bw.Write(_domainName);
            bw.Write(_emailUserName);
            bw.Write(_emailPassword);
            bw.Write(_emailFrom);
            bw.Write(_emailToNormal);
            bw.Write(_emailToSecurity);
            bw.Write(_htmlUserName);
            bw.Write(_htmlPassword);
            bw.Write(_enableSecurity);
            bw.Write(_enableUsageReport);
            bw.Write(_enableErrorMessages);
            bw.Write(_enableSystemOffTimer);
            bw.Write(_enableMotionOffTimer);
            bw.Write(_enableTekBus);
            bw.Write(_useSNMP);
            bw.Write(_deviceLockOut);
            bw.Write(_utcOffset);
            bw.Write(_adjustForDaylightSavings);
            bw.Write(_macroOnStart);
            bw.Write(_macroOnSystemOffTimer);
            bw.Write(_macroOnMotionOff);
            bw.Write(_macroOnTekControlConnect);
            bw.Write(_macroOnTekControlDisconnect);
            bw.Write(_macroOnDeviceOn);
            bw.Write(_macroOnDeviceOff);
            bw.Write(_macroOnDevice2On);
            bw.Write(_macroOnDevice2Off);
            bw.Write(_macroOnDevice3On);
            bw.Write(_macroOnDevice3Off);
            bw.Write(_macroOnDevice4On);
            bw.Write(_macroOnDevice4Off);
            bw.Write(_macroOnDevice5On);
            bw.Write(_macroOnDevice5Off);
            bw.Write(_macroOnDevice6On);
            bw.Write(_macroOnDevice6Off);
            bw.Write(_maxMacros);
            bw.Write(_macros.ToBytes());

            // The count is stored as one byte, so these lists round-trip at most 255 lines.
            bw.Write((byte)_hostInformation.Count);

            foreach (string line in _hostInformation)
            {
                bw.Write(line);
            }

            bw.Write((byte)_hostLinks.Count);

            foreach (string line in _hostLinks)
            {
                bw.Write(line);
            }

            // No count is written: the reader always reads 10 normal and then 5 security messages.
            foreach (string message in _messagesNormal)
            {
                bw.Write(message);
            }

            foreach (string message in _messagesSecurity)
            {
                bw.Write(message);
            }

            bw.Write(_ports.ToBytes());
            bw.Write(_monitorColumns.ToBytes());
            bw.Write(_controlAdministrator.ToBytes());
            bw.Write(_controlHelpdesk.ToBytes());
            bw.Write(_controlMonitor.ToBytes());
            bw.Write(_popupStatus.ToBytes());
            byte[] bytes = ms.ToArray();
            bw.Close();
            ms.Close();

            return (bytes);
        }

        /// <summary>
        /// Reads one stored active unit. The caller must already have consumed the Int16 cookie,
        /// because only the version byte is read here. An unknown version returns null and leaves
        /// the reader just past that byte.
        /// </summary>
        public static tvMonitorActive MonitorActiveGet(ref BinaryReader br)
        {
            tvMonitorActive monitor = null;

            byte version = br.ReadByte();
            switch (version)
            {
                case (1): monitor = MonitorGetFromBinaryReaderV1(ref br); break;

                default: break;
            }

            return (monitor);
        }

        /// <summary>
        /// Layout 1 is the current one and must read exactly what ToBytes writes.
        /// </summary>
        private static tvMonitorActive MonitorGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvMonitorActive monitor = new tvMonitorActive();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.ModelNumber = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
            monitor.HardwareVersion = br.ReadInt32();
            monitor.SoftwareVersion = br.ReadString();
            monitor.MACAddress = br.ReadString();
            br.ReadInt16();
            monitor.Errors = tvErrorCollection.ErrorCollectionGet(ref br);
            monitor.Project = br.ReadString();
            monitor.Location = br.ReadString();
            monitor.Building = br.ReadString();
            monitor.Group = br.ReadString();
            monitor.RoomName = br.ReadString();
            monitor.DriverFileName = br.ReadString();
            monitor.MonitorAssetNumber = br.ReadString();
            monitor.DeviceManufacturer = br.ReadString();
            monitor.DeviceModelNumber = br.ReadString();
            monitor.DeviceSerialNumber = br.ReadString();
            monitor.DeviceAssetNumber = br.ReadString();
            monitor.Device2Manufacturer = br.ReadString();
            monitor.Device2ModelNumber = br.ReadString();
            monitor.Device2SerialNumber = br.ReadString();
            monitor.Device2AssetNumber = br.ReadString();
            monitor.Device3Manufacturer = br.ReadString();
            monitor.Device3ModelNumber = br.ReadString();
            monitor.Device3SerialNumber = br.ReadString();
            monitor.Device3AssetNumber = br.ReadString();
            monitor.Device4Manufacturer = br.ReadString();
            monitor.Device4ModelNumber = br.ReadString();
            monitor.Device4SerialNumber = br.ReadString();
            monitor.Device4AssetNumber = br.ReadString();
            monitor.Device5Manufacturer = br.ReadString();
            monitor.Device5ModelNumber = br.ReadString();
            monitor.Device5SerialNumber = br.ReadString();
            monitor.Device5AssetNumber = br.ReadString();
            monitor.Device6Manufacturer = br.ReadString();
            monitor.Device6ModelNumber = br.ReadString();
            monitor.Device6SerialNumber = br.ReadString();
            monitor.Device6AssetNumber = br.ReadString();
            monitor.PurchaseDate = br.ReadString();
            monitor.Installer = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
            monitor.IPAddressInternal = br.ReadString();
            monitor.Subnet = br.ReadString();
            monitor.Gateway = br.ReadString();
            monitor.DHCPDNSEnabled = br.ReadBoolean();
            monitor.PrimaryDNS = br.ReadString();
            monitor.SecondaryDNS = br.ReadString();
            monitor.SMTPServer = br.ReadString();
            monitor.SMTPOutgoingPort = br.ReadInt32();
            monitor.DomainName = br.ReadString();
            monitor.EMailUserName = br.ReadString();
            monitor.EMailPassword = br.ReadString();
            monitor.EMailFrom = br.ReadString();
            monitor.EMailToNormal = br.ReadString();
            monitor.EMailToSecurity = br.ReadString();
            monitor.HTMLUserName = br.ReadString();
            monitor.HTMLPassword = br.ReadString();
            monitor.EnableSecurity = br.ReadBoolean();
            monitor.EnableUsageReport = br.ReadBoolean();
            monitor.EnableErrorMessages = br.ReadBoolean();
            monitor.EnableSystemOffTimer = br.ReadBoolean();
            monitor.EnableMotionOffTimer = br.ReadBoolean();
            monitor.EnableTekBus = br.ReadBoolean();
            monitor.UseSNMP = br.ReadBoolean();
            monitor.DeviceLockOut = br.ReadBoolean();
            monitor.UTCOffset = br.ReadInt32();
            monitor.AdjustForDaylightSavings = br.ReadBoolean();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnMotionOff = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
            monitor.MacroOnDevice2On = br.ReadInt32();
            monitor.MacroOnDevice2Off = br.ReadInt32();
            monitor.MacroOnDevice3On = br.ReadInt32();
            monitor.MacroOnDevice3Off = br.ReadInt32();
            monitor.MacroOnDevice4On = br.ReadInt32();
            monitor.MacroOnDevice4Off = br.ReadInt32();
            monitor.MacroOnDevice5On = br.ReadInt32();
            monitor.MacroOnDevice5Off = br.ReadInt32();
            monitor.MacroOnDevice6On = br.ReadInt32();
            monitor.MacroOnDevice6Off = br.ReadInt32();
            monitor.MaxMacros = br.ReadInt32();
            br.ReadInt16();
            monitor.Macros = tvMacroCollection.MacroCollectionGet(ref br, monitor.MaxMacros);
            Int32 count = Convert.ToInt32(br.ReadByte());
            monitor._hostInformation.Clear();

            for (Int32 i = 0; i < count; i++)
            {
                monitor._hostInformation.Add(br.ReadString());
            }

            count = Convert.ToInt32(br.ReadByte());
            monitor._hostLinks.Clear();

            for (Int32 i = 0; i < count; i++)
            {
                monitor._hostLinks.Add(br.ReadString());
            }

            string[] messagesNormal = new string[MAX_MESSAGES_NORMAL];

            for (Int32 i = 0; i < MAX_MESSAGES_NORMAL; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            string[] messagesSecurity = new string[MAX_MESSAGES_SECURITY];

            for (Int32 i = 0; i < MAX_MESSAGES_SECURITY; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            br.ReadInt16();
            monitor.Ports = tvPortCollection.PortCollectionGet(ref br);
            br.ReadInt16();
            monitor.MonitorColumns = tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br);
            br.ReadInt16();
            monitor.ControlAdministrator = tvPortSelectorCollection.PortSelectorCollectionGet(ref br);
            br.ReadInt16();
            monitor.ControlHelpdesk = tvPortSelectorCollection.PortSelectorCollectionGet(ref br);
            br.ReadInt16();
            monitor.ControlMonitor = tvPortSelectorCollection.PortSelectorCollectionGet(ref br);
            br.ReadInt16();
            monitor.PopupStatus = tvPortSelectorCollection.PortSelectorCollectionGet(ref br);

            return (monitor);
        }
        #endregion
    }
}
