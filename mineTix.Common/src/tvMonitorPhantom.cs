/*
 * Holds a monitor record that carries a full copy of a monitor's configuration, shown with a "
 * (PHANTOM)" suffix. An instance is built from defaults, copied from another instance, or
 * assembled from a separate host settings object and device settings object. ToBytes writes the
 * record as one binary block: an Int16 marker, a version byte, then every field in a fixed order,
 * with the nested error, schedule and platform blocks written by their own ToBytes methods.
 * MonitorPhantomGet reads such a block from the version byte onward and hands it to one of eight
 * readers. Each reader starts from a default instance and reads the layout of its own format
 * version, so any field that version lacks keeps the default constructor's value.
 */
namespace mineTix.Common
{
    using mineTix.Common.MonitorConfiguration;
    using System;
    using System.IO;
    using mineTix.Common.Driver;

    /// <summary>
    /// The underscore fields other than the two declared below come from tvMonitorStandard. This
    /// class adds the platform configuration, the fixed identity values required by
    /// tvObjectInterface and IMonitor, and the versioned binary format.
    /// </summary>
    public class tvMonitorPhantom : tvMonitorStandard, tvObjectInterface, IMonitor
    {
        /// <summary>
        /// This is the format number that ToBytes stamps right after the marker, and
        /// MonitorPhantomGet maps 8 to MonitorGetFromBinaryReaderV8. If the written layout changes,
        /// this value has to rise and a matching reader case has to be added. Otherwise data in the
        /// new layout would be parsed with the old field order.
        /// </summary>
        private const byte VERSION = 8;
        /// <summary>
        /// Holds the port configurations and their drivers. ToBytes writes it as the last block of
        /// the record. Each reader rebuilds it from the stream and then takes Ports from it.
        /// </summary>
        private tvPlatformConfiguration _platformConfig;

        /// <summary>
        /// Builds a blank monitor with model number 1, empty identity strings, _maxMacros blank
        /// macros, four blank schedules, ten empty normal messages and five empty security
        /// messages. Every binary reader starts from an instance made here. Whatever this
        /// constructor and the base class leave in a field is therefore what that field holds after
        /// reading an older format that lacks it.
        /// </summary>
        public tvMonitorPhantom()
        {
            // These strings start empty rather than null so that ToBytes can write a default
            // instance's name, serial and IP. BinaryWriter rejects a null string.
            _name = string.Empty;
            _serialNumber = string.Empty;
            _ipAddress = string.Empty;
            _softwareVersion = string.Empty;
            // Model number 1 survives reading formats 1 to 4, because their readers never read a
            // model number.
            _modelNumber = 1;
            // The readers replace this collection with the one parsed from the stream.
            _errors = new tvErrorCollection();

            // The macros are appended to the collection the base class provides. This relies on
            // _maxMacros and _macros being set before this body runs.
            for (Int32 i = 0; i < this._maxMacros; i++)
            {
                _macros.Add(new tvMacro());
            }

            // The count of four matches the other constructors: the copy constructor reads
            // Schedules[0] to [3], and the host/device constructor pads to exactly four.
            for (Int32 i = 0; i < 4; i++)
            {
                _schedules.Add(new tvSchedule());
            }

            // The message arrays are indexed up to 9 and 4 here, so they must already have at
            // least ten and five slots. ToBytes writes every slot and the readers read back
            // exactly ten and five. The lengths must therefore stay 10 and 5 for a stream to line
            // up.
            for (Int32 i = 0; i < 10; i++)
            {
                _messagesNormal[i] = string.Empty;
            }

            for (Int32 i = 0; i < 5; i++)
            {
                _messagesSecurity[i] = string.Empty;
            }

            // This is built after _modelNumber is set to 1, so the default platform configuration
            // is made for model 1 and the current macro count.
            _platformConfig = new tvPlatformConfiguration(this._maxMacros, this._modelNumber);
            // Monitor columns start empty; they are not part of the binary format.
            _monitorColumns = new tvMonitorColumnCollection();
        }

        /// <summary>
        /// Copies another phantom monitor. Macros and schedules are rebuilt one entry at a time
        /// through their copying constructors. The message arrays, host information and links,
        /// platform configuration, ports and monitor columns are taken as the source's properties
        /// return them. The source must hold at least _maxMacros macros and four schedules for the
        /// indexed reads below.
        /// </summary>
        public tvMonitorPhantom(tvMonitorPhantom monitor)
        {
            _project = monitor.Project;
            _location = monitor.Location;
            _building = monitor.Building;
            _group = monitor.Group;
            _room = monitor.RoomName;
            _deviceManufacturer = monitor.DeviceManufacturer;
            _deviceModelNumber = monitor.DeviceModelNumber;
            _deviceSerialNumber = monitor.DeviceSerialNumber;
            _deviceAssetNumber = monitor.DeviceAssetNumber;
            _device2Manufacturer = monitor.Device2Manufacturer;
            _device2ModelNumber = monitor.Device2ModelNumber;
            _device2SerialNumber = monitor.Device2SerialNumber;
            _device2AssetNumber = monitor.Device2AssetNumber;
            _device3Manufacturer = monitor.Device3Manufacturer;
            _device3ModelNumber = monitor.Device3ModelNumber;
            _device3SerialNumber = monitor.Device3SerialNumber;
            _device3AssetNumber = monitor.Device3AssetNumber;
            _device4Manufacturer = monitor.Device4Manufacturer;
            _device4ModelNumber = monitor.Device4ModelNumber;
            _device4SerialNumber = monitor.Device4SerialNumber;
            _device4AssetNumber = monitor.Device4AssetNumber;
            _device5Manufacturer = monitor.Device5Manufacturer;
            _device5ModelNumber = monitor.Device5ModelNumber;
            _device5SerialNumber = monitor.Device5SerialNumber;
            _device5AssetNumber = monitor.Device5AssetNumber;
            _device6Manufacturer = monitor.Device6Manufacturer;
            _device6ModelNumber = monitor.Device6ModelNumber;
            _device6SerialNumber = monitor.Device6SerialNumber;
            _device6AssetNumber = monitor.Device6AssetNumber;
            _purchaseDate = monitor.PurchaseDate;            
            _warrantyDate = monitor.WarrantyDate;
            _serialNumber = monitor.SerialNumber;
            _softwareVersion = monitor.SoftwareVersion;
            _protocolVersion = monitor.ProtocolVersion;
            _modelNumber = monitor.ModelNumber;
            _portPatrol = monitor.PortPatrol;
            _portControl = monitor.PortControl;
            _passCode = monitor.PassCode;
            _dhcpEnabled = monitor.DHCPEnabled;
            _ipAddress = monitor.IPAddress;
            _macAddress = monitor.MACAddress;
            _subnet = monitor.Subnet;
            _gateway = monitor.Gateway;
            _dhcpDnsEnabled = monitor.DHCPDNSEnabled;
            _dnsPrimary = monitor.PrimaryDNS;
            _dnsSecondary = monitor.SecondaryDNS;
            _smtpServer = monitor.SMTPServer;
            _smtpOutgoingPort = monitor.SMTPOutgoingPort;
            _domainName = monitor.DomainName;
            _htmlUserName = monitor.HTMLUserName;
            _htmlPassword = monitor.HTMLPassword;
            _driverFileName = monitor.DriverFileName;
            _timeOut = monitor.TimeOut;
            _emailUserName = monitor.EMailUserName;
            _emailPassword = monitor.EMailPassword;
            _emailFrom = monitor.EMailFrom;
            _emailToNormal = monitor.EMailToNormal;
            _emailToSecurity = monitor.EMailToSecurity;
            _enableSecurity = monitor.EnableSecurity;
            _enableUsageReport = monitor.EnableUsageReport;
            _enableErrorMessages = monitor.EnableErrorMessages;
            _enableSystemOffTimer = monitor.EnableSystemOffTimer;
            _enableMotionOffTimer = monitor.EnableMotionOffTimer;
            _utcOffset = monitor.UTCOffset;
            _adjustForDaylightSavings = monitor.AdjustForDaylightSavings;
            _macroOnStart = monitor.MacroOnStart;
            _macroOnSystemOffTimer = monitor.MacroOnSystemOffTimer;
            _macroOnTekControlConnect = monitor.MacroOnTekControlConnect;
            _macroOnTekControlDisconnect = monitor.MacroOnTekControlDisconnect;
            _macroOnDeviceOn = monitor.MacroOnDeviceOn;
            _macroOnDeviceOff = monitor.MacroOnDeviceOff;
            _macroOnDevice2On = monitor.MacroOnDevice2On;
            _macroOnDevice2Off = monitor.MacroOnDevice2Off;
            _macroOnDevice3On = monitor.MacroOnDevice3On;
            _macroOnDevice3Off = monitor.MacroOnDevice3Off;
            _macroOnDevice4On = monitor.MacroOnDevice4On;
            _macroOnDevice4Off = monitor.MacroOnDevice4Off;
            _macroOnDevice5On = monitor.MacroOnDevice5On;
            _macroOnDevice5Off = monitor.MacroOnDevice5Off;
            _macroOnDevice6On = monitor.MacroOnDevice6On;
            _macroOnDevice6Off = monitor.MacroOnDevice6Off;
            _macroOnMotionOff = monitor.MacroOnMotionOff;
            // The count is read from the source's own field before the loop runs, so the copy gets
            // exactly as many macros as the source counts. Example: a source with _maxMacros 16
            // yields Macros[0] to [15] in the copy.
            _maxMacros = monitor._maxMacros;
            // New collections replace the ones the base class created. The copy's macro and
            // schedule lists, and the objects placed in them, are therefore distinct from the
            // source's.
            _macros = new tvMacroCollection();
            _schedules = new tvScheduleCollection();

            for (Int32 i = 0; i < _maxMacros; i++)
            {
                // Each new macro is constructed from the source macro at the same index, so the
                // order is kept.
                _macros.Add(new tvMacro(monitor.Macros[i]));
            }

            for (Int32 i = 0; i < 4; i++)
            {
                // Schedules are fixed at four, the count the default constructor also creates.
                _schedules.Add(new tvSchedule(monitor.Schedules[i]));
            }

            // These are assigned directly rather than filled by a per-element loop like the macros
            // and schedules above. Whether later edits to one monitor's messages show in the other
            // depends on what these properties return.
            _messagesNormal = monitor.MessagesNormal;
            _messagesSecurity = monitor.MessagesSecurity;
            _name = monitor.Name;
            _project = monitor.Project;
            _location = monitor.Location;
            _building = monitor.Building;
            _group = monitor.Group;
            _room = monitor.RoomName;
            _monitorAssetNumber = monitor.MonitorAssetNumber;
            _deviceManufacturer = monitor.DeviceManufacturer;
            _deviceModelNumber = monitor.DeviceModelNumber;
            _deviceSerialNumber = monitor.DeviceSerialNumber;
            _deviceAssetNumber = monitor.DeviceAssetNumber;
            _device2Manufacturer = monitor.Device2Manufacturer;
            _device2ModelNumber = monitor.Device2ModelNumber;
            _device2SerialNumber = monitor.Device2SerialNumber;
            _device2AssetNumber = monitor.Device2AssetNumber;
            _purchaseDate = monitor.PurchaseDate;
            _installer = monitor.Installer;
            _installDate = monitor.InstallDate;
            _warrantyDate = monitor.WarrantyDate;
            _hostInformation = monitor.HostInformation;
            _hostLinks = monitor.HostLinks;
            // The platform configuration, ports and columns come straight from the source's
            // properties. Unlike the host/device constructor, no driver timeouts are set here.
            _platformConfig = monitor.PlatformConfiguration;
            _ports = monitor.Ports;
            _monitorColumns = monitor.MonitorColumns;
        }

        /// <summary>
        /// Assembles a phantom from host and device settings. Location, asset, network, email and
        /// switch fields come from host. Model number, event macro numbers, macros, schedules,
        /// timeouts and the platform configuration come from device. The MAC address is set empty.
        /// Fields not assigned here, such as serial number, driver file name, domain name and
        /// protocol version, keep the values the base class starts with.
        /// </summary>
        public tvMonitorPhantom(ref tvMonitorSettings host, ref tvDeviceSettings device)
        {
            _project = host.Project;
            _location = host.Location;
            _building = host.Building;
            _group = host.Group;
            _room = host.RoomName;
            // The monitor's name is the host's monitor name; MonitorNameDisplay later appends the
            // phantom marker to it.
            _name = host.MonitorName;
            _softwareVersion = host.SoftwareVersion;
            // The model number is the only identity value taken from the device rather than the
            // host.
            _modelNumber = device.ModelNumber;
            _monitorAssetNumber = host.ServerAssetNumber;
            _deviceManufacturer = host.DeviceManufacturer;
            _deviceModelNumber = host.DeviceModelNumber;
            _deviceSerialNumber = host.DeviceSerialNumber;
            _deviceAssetNumber = host.DeviceAssetNumber;
            _device2Manufacturer = host.Device2Manufacturer;
            _device2ModelNumber = host.Device2ModelNumber;
            _device2SerialNumber = host.Device2SerialNumber;
            _device2AssetNumber = host.Device2AssetNumber;
            _device3Manufacturer = host.Device3Manufacturer;
            _device3ModelNumber = host.Device3ModelNumber;
            _device3SerialNumber = host.Device3SerialNumber;
            _device3AssetNumber = host.Device3AssetNumber;
            _device4Manufacturer = host.Device4Manufacturer;
            _device4ModelNumber = host.Device4ModelNumber;
            _device4SerialNumber = host.Device4SerialNumber;
            _device4AssetNumber = host.Device4AssetNumber;
            _device5Manufacturer = host.Device5Manufacturer;
            _device5ModelNumber = host.Device5ModelNumber;
            _device5SerialNumber = host.Device5SerialNumber;
            _device5AssetNumber = host.Device5AssetNumber;
            _device6Manufacturer = host.Device6Manufacturer;
            _device6ModelNumber = host.Device6ModelNumber;
            _device6SerialNumber = host.Device6SerialNumber;
            _device6AssetNumber = host.Device6AssetNumber;
            _purchaseDate = host.PurchaseDate;
            _installer = host.Installer;
            _installDate = host.InstallationDate;
            _warrantyDate = host.WarrantyDate;
            _dhcpEnabled = host.DHCPEnabled;
            _dhcpDnsEnabled = host.DHCPDNSEnabled;
            _ipAddress = host.IPAddress;
            _macAddress = string.Empty;
            _subnet = host.IPSubnet;
            _gateway = host.IPGateway;
            _dnsPrimary = host.DNSPrimary;
            _dnsSecondary = host.DNSSecondary;
            _portPatrol = host.PortPatrol;
            _portControl = host.PortControl;
            _passCode = host.PassCode;
            _smtpServer = host.SMTPServer;
            _smtpOutgoingPort = host.SMTPOutgoingPort;
            _emailUserName = host.EmailUser;
            _emailPassword = host.EmailPassword;
            _emailFrom = host.EmailFrom;
            _emailToNormal = host.EmailToNormal;
            _emailToSecurity = host.EmailToSecurity;
            _enableUsageReport = host.EnableUsageReport;
            _enableErrorMessages = host.EnableErrorMessages;
            _enableSecurity = host.EnableSecurity;
            _enableSystemOffTimer = host.EnableSystemOffTimer;
            _enableMotionOffTimer = host.EnableMotionOffTimer;
            _utcOffset = host.UTCOffset;
            _adjustForDaylightSavings = host.AdjustForDaylightSavings;
            // Event macro numbers come from the device's numbered macro properties, paired by
            // event: start, time-out, connect, disconnect, then an on/off pair for each of the six
            // devices and the motion-off macro.
            _macroOnStart = device.MacroStartNumber;
            _macroOnSystemOffTimer = device.MacroTimeOutNumber;
            _macroOnTekControlConnect = device.MacroOnConnectNumber;
            _macroOnTekControlDisconnect = device.MacroOnDisconnectNumber;
            _macroOnDeviceOn = device.MacroDeviceOnNumber;
            _macroOnDeviceOff = device.MacroDeviceOffNumber;
            _macroOnDevice2On = device.MacroDevice2OnNumber;
            _macroOnDevice2Off = device.MacroDevice2OffNumber;
            _macroOnDevice3On = device.MacroDevice3OnNumber;
            _macroOnDevice3Off = device.MacroDevice3OffNumber;
            _macroOnDevice4On = device.MacroDevice4OnNumber;
            _macroOnDevice4Off = device.MacroDevice4OffNumber;
            _macroOnDevice5On = device.MacroDevice5OnNumber;
            _macroOnDevice5Off = device.MacroDevice5OffNumber;
            _macroOnDevice6On = device.MacroDevice6OnNumber;
            _macroOnDevice6Off = device.MacroDevice6OffNumber;
            _macroOnMotionOff = device.MacroMotionOffNumber;
            // The macro count is taken from the device before the loop, so device.Macros must hold
            // at least device.MaxMacros entries.
            _maxMacros = device.MaxMacros;
            // Clearing the base class's list makes the device's macros replace it rather than be
            // appended after it. Unlike the copy constructor, the same collection object is kept.
            _macros.Clear();

            for (Int32 i = 0; i < _maxMacros; i++)
            {
                // Each macro is a new object constructed from the device macro at the same index.
                _macros.Add(new tvMacro(device.Macros[i]));
            }

            // After this clear, the loop below leaves exactly four schedules: copies of the
            // device's first four, with blank ones filling any shortfall.
            _schedules.Clear();

            for (Int32 i = 0; i < 4; i++)
            {
                // Example: a device with 2 schedules yields copies of entries 0 and 1 plus two
                // blank schedules. A device with 6 yields copies of entries 0 to 3, and entries 4
                // and 5 are not taken.
                if (device.Schedules.Count > i)
                {
                    _schedules.Add(new tvSchedule(device.Schedules[i]));
                }
                else
                {
                    _schedules.Add(new tvSchedule());
                }
            }

            // The message arrays, host information and links come from host. The same message
            // arrays are then passed to the device on the next lines.
            _messagesNormal = host.MessagesNormal;
            _messagesSecurity = host.MessagesSecurity;
            _hostInformation = host.HostInformation;
            _hostLinks = host.HostLinks;
            // SetNames runs before the device's platform configuration is taken. Anything it
            // changes in that configuration is therefore in place when the configuration is stored
            // on the next line.
            device.SetNames(host.MessagesNormal, host.MessagesSecurity, device.MaxMacros);
            _platformConfig = device.PlatformConfiguration;

            // Treats the first port configuration's driver as a tvDevicePlatform. The cast through
            // object compiles whatever Driver's declared type is, and throws InvalidCastException
            // at run time if the driver is not a tvDevicePlatform. The configuration must contain
            // at least one port configuration.
            tvDevicePlatform dvr = (tvDevicePlatform)(object)_platformConfig.PortConfigurations[0].Driver;

            // Copies the device's system and motion timeout seconds onto that driver. None of the
            // fields assigned in this constructor receives them.
            dvr.TimeOutSeconds = device.SystemTimeOutSeconds;
            dvr.MotionTimeOutSeconds = device.MotionTimeOutSeconds;

            // Ports are read from the device's platform configuration, the same property stored in
            // _platformConfig above.
            _ports = device.PlatformConfiguration.Ports;
            // Monitor columns start as an empty collection, as in the default constructor.
            _monitorColumns = new tvMonitorColumnCollection();
        }

        /// <summary>
        /// The setter only replaces the field and leaves Ports untouched. For that reason the
        /// readers set Ports from the new configuration right after assigning it.
        /// </summary>
        public tvPlatformConfiguration PlatformConfiguration
        {
            get { return _platformConfig; }
            set { _platformConfig = value; }
        }

        #region Interface Implementation : tvObjectInterface

        /// <summary>
        /// The id is 0 for every phantom and the setter discards its value. Assigning Id has no
        /// effect, and ids cannot tell two phantoms apart.
        /// </summary>
        public Int32 Id
        {
            get { return (0); }
            set { ; }
        }

        /// <summary>
        /// Returns the same tag for every instance, independent of any field.
        /// </summary>
        public tvObjectType objectType
        {
            get { return tvObjectType.tvMonitorPhantom; }
        }

        #endregion

        #region Interface Implementation : IMonitor

        /// <summary>
        /// Like objectType, this is a constant that does not depend on instance state.
        /// </summary>
        public tvMonitorType MonitorType
        {
            get { return tvMonitorType.tvMonitorPhantom; }
        }

        /// <summary>
        /// Appends the marker to the stored name, so "Lobby" gives "Lobby (PHANTOM)". A null or
        /// empty name gives " (PHANTOM)", because string concatenation treats null as empty.
        /// </summary>
        public string MonitorNameDisplay
        {
            get
            {
                return _name + " (PHANTOM)";
            }
        }
 
        #endregion
                          
        // Convert Methods
        #region "-- Convert Methods --"

        public byte[] ToBytes()
        {
            // Writes the whole record into memory and returns it as one array. Nothing in the
            // stream names a field, so the order and the types written here must match
            // MonitorGetFromBinaryReaderV8 item by item. Strings go out with BinaryWriter's length
            // prefix, and a null string field makes Write throw ArgumentNullException. The macro
            // list, MAC address, software version and daylight-savings flag are not written. A
            // monitor read back holds a new instance's values for them.
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The marker comes before the version byte, but MonitorPhantomGet begins reading at
            // the version byte. Whoever reads this output must consume these two bytes first.
            bw.Write((Int16)21440);     // Cookie
            bw.Write((byte)VERSION);    // Version #
            bw.Write(_name);            // Monitor Location
            bw.Write(_serialNumber);    // Monitor Serial #
            bw.Write(_ipAddress);       // Monitor IP (readonly)
            bw.Write(_portPatrol);      // TCP/IP command port (readonly)
            bw.Write(_portControl);     // TCP/IP command port (readonly)
            bw.Write(_timeOut);         // TCP/IP Command time out
            bw.Write(_protocolVersion); // TCP/IP command Protocol version
            // The model number sits between protocol version and pass code. Formats before 5 lack
            // it, and their readers go straight from protocol version to pass code.
            bw.Write(_modelNumber);     // Monitor Control Model Number
            bw.Write(_passCode);        // --Secret Pass Code
            // The nested error block is appended with no length in front, so a reader finds its
            // end only by parsing it. The readers skip an Int16 at its start before calling
            // ErrorCollectionGet, just as callers of MonitorPhantomGet skip this record's own
            // marker.
            bw.Write(_errors.ToBytes());// Collection of Errors
            // Project is written first in the location group. Formats 1 to 3 have no project, and
            // their readers go straight to Location.
            bw.Write(_project);
            bw.Write(_location);
            bw.Write(_building);
            bw.Write(_group);
            bw.Write(_room);
            bw.Write(_driverFileName);
            // The monitor asset number is followed by four strings per device, always in the order
            // manufacturer, model, serial, asset.
            bw.Write(_monitorAssetNumber);
            bw.Write(_deviceManufacturer);
            bw.Write(_deviceModelNumber);
            bw.Write(_deviceSerialNumber);
            bw.Write(_deviceAssetNumber);            
            // The second device block follows the first. Formats 1 to 5 stop after the first
            // device and go straight to the purchase date.
            bw.Write(_device2Manufacturer);
            bw.Write(_device2ModelNumber);
            bw.Write(_device2SerialNumber);
            bw.Write(_device2AssetNumber);
            // Devices 3 to 6 exist only in format 8.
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
            // The installer sits between purchase and install dates, and is present from format 6
            // on.
            bw.Write(_installer);
            bw.Write(_installDate);
            bw.Write(_warrantyDate);
            // The schedule block is nested like the error block. The readers skip an Int16 before
            // it and leave the rest to ScheduleCollectionGet.
            bw.Write(_schedules.ToBytes());
            bw.Write(_dhcpEnabled);
            bw.Write(_subnet);
            bw.Write(_gateway);
            bw.Write(_dhcpDnsEnabled);
            bw.Write(_dnsPrimary);
            bw.Write(_dnsSecondary);
            bw.Write(_smtpServer);
            // The SMTP outgoing port follows the server name from format 3 on. Formats 1 and 2 go
            // straight from server to domain name.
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
            // The motion-off timer switch is present from format 5 on.
            bw.Write(_enableMotionOffTimer);
            // The UTC offset ends the switch section.
            bw.Write(_utcOffset);

            // Event macro numbers follow in this order, with motion-off third. Format 1 has only
            // start, system-off, connect and disconnect. Format 2 adds the first device on/off
            // pair, and format 5 adds motion-off.
            bw.Write(_macroOnStart);
            bw.Write(_macroOnSystemOffTimer);
            bw.Write(_macroOnMotionOff);
            bw.Write(_macroOnTekControlConnect);
            bw.Write(_macroOnTekControlDisconnect);
            bw.Write(_macroOnDeviceOn);
            bw.Write(_macroOnDeviceOff);
            
            // Device 2's on/off pair appears from format 7 on. The pairs for devices 3 to 6 appear
            // only in format 8.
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

            // The count goes out as one byte, so the list must hold at most 255 lines. With 300
            // lines the cast writes 44, yet all 300 lines still follow, and every later read lands
            // on the wrong bytes.
            bw.Write((byte)_hostInformation.Count);

            foreach (string line in _hostInformation)
            {
                bw.Write(line);
            }

            // The same one-byte limit applies to the host links.
            bw.Write((byte)_hostLinks.Count);

            foreach (string line in _hostLinks)
            {
                bw.Write(line);
            }

            // No count is written for either message array. Readers always read exactly ten normal
            // and then five security strings, so arrays of any other length shift everything after
            // them.
            foreach (string message in _messagesNormal)
            {
                bw.Write(message);
            }

            foreach (string message in _messagesSecurity)
            {
                bw.Write(message);
            }

            // The platform configuration is the last block. Readers skip an Int16 before it and
            // afterwards take Ports from the parsed configuration.
            bw.Write(_platformConfig.ToBytes());
            // ToArray copies the stream's contents into a new array before the writer and stream
            // are closed.
            byte[] bytes = ms.ToArray();
            bw.Close();
            ms.Close();

            return (bytes);
        }

        /// <summary>
        /// Reads one phantom from the reader's current position, which must be the version byte,
        /// i.e. just past the Int16 marker that ToBytes writes first. Versions 1 to 8 each have
        /// their own reader. Any other byte returns null after consuming only that byte, so callers
        /// must check for null. The reader is passed by ref and advanced through the whole record.
        /// </summary>
        public static tvMonitorPhantom MonitorPhantomGet(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = null;

            // The version is read once here, and the chosen reader continues from the next byte.
            byte version = br.ReadByte();
            switch (version)
            {
                case (1): monitor = MonitorGetFromBinaryReaderV1(ref br); break;
                case (2): monitor = MonitorGetFromBinaryReaderV2(ref br); break;
                case (3): monitor = MonitorGetFromBinaryReaderV3(ref br); break;
                case (4): monitor = MonitorGetFromBinaryReaderV4(ref br); break;
                case (5): monitor = MonitorGetFromBinaryReaderV5(ref br); break;
                case (6): monitor = MonitorGetFromBinaryReaderV6(ref br); break;
                case (7): monitor = MonitorGetFromBinaryReaderV7(ref br); break;
                case (8): monitor = MonitorGetFromBinaryReaderV8(ref br); break;
                
                // An unrecognised version leaves monitor as null.
                default: break;

            }

            return (monitor);
        }

        /// <summary>
        /// Reads format 1, the smallest layout. It has no project, model number, SMTP port, second
        /// device, installer, motion-off switch or macro, or device on/off macros. Those fields
        /// keep the default instance's values, e.g. ModelNumber stays 1.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
            // Skips the Int16 that precedes the nested error block, then lets ErrorCollectionGet
            // parse the block.
            br.ReadInt16();
            monitor.Errors = tvErrorCollection.ErrorCollectionGet(ref br);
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
            // In format 1 the dates follow the first device directly; there is no installer field.
            monitor.PurchaseDate = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            // Skips the Int16 ahead of the nested schedule block.
            br.ReadInt16();
            // The default four schedules are replaced by whatever collection ScheduleCollectionGet
            // parses from the stream.
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
            monitor.Subnet = br.ReadString();
            monitor.Gateway = br.ReadString();
            monitor.DHCPDNSEnabled = br.ReadBoolean();
            monitor.PrimaryDNS = br.ReadString();
            monitor.SecondaryDNS = br.ReadString();
            // Format 1 goes from SMTP server straight to domain name; there is no outgoing port.
            monitor.SMTPServer = br.ReadString();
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
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            // Only four event macros exist in format 1, and after them comes the host information
            // count.
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();

            // The host information count is a single byte, so 0 to 255 lines. The default
            // instance's list is cleared first, so the lines read replace it rather than follow
            // it.
            Int32 count = Convert.ToInt32(br.ReadByte());
            monitor._hostInformation.Clear();

            for (Int32 i = 0; i < count; i++)
            {
                monitor._hostInformation.Add(br.ReadString());
            }

            // Same one-byte count and clear-then-fill for host links.
            count = Convert.ToInt32(br.ReadByte());
            monitor._hostLinks.Clear();

            for (Int32 i = 0; i < count; i++)
            {
                monitor._hostLinks.Add(br.ReadString());
            }

            // Message counts are fixed in code rather than read from the stream: ten normal
            // strings, then five security strings.
            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            // Skips the Int16 ahead of the platform configuration block.
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            // Ports are taken from the parsed configuration, because setting PlatformConfiguration
            // alone leaves Ports as it was.
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }
        
        /// <summary>
        /// Reads format 2, which is format 1 plus the first device's on and off macro numbers after
        /// the connect/disconnect pair.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV2(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
            // As in format 1, an Int16 precedes the nested error block and is dropped here.
            br.ReadInt16();
            monitor.Errors = tvErrorCollection.ErrorCollectionGet(ref br);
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
            monitor.PurchaseDate = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
            monitor.Subnet = br.ReadString();
            monitor.Gateway = br.ReadString();
            monitor.DHCPDNSEnabled = br.ReadBoolean();
            monitor.PrimaryDNS = br.ReadString();
            monitor.SecondaryDNS = br.ReadString();
            monitor.SMTPServer = br.ReadString();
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
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            // These two Int32 values are the only difference from format 1.
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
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

            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            // The platform block is preceded by an Int16, as in every format.
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }

        /// <summary>
        /// Reads format 3, which is format 2 plus the SMTP outgoing port after the SMTP server
        /// name.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV3(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
            br.ReadInt16();
            monitor.Errors = tvErrorCollection.ErrorCollectionGet(ref br);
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
            monitor.PurchaseDate = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
            monitor.Subnet = br.ReadString();
            monitor.Gateway = br.ReadString();
            monitor.DHCPDNSEnabled = br.ReadBoolean();
            monitor.PrimaryDNS = br.ReadString();
            monitor.SecondaryDNS = br.ReadString();
            monitor.SMTPServer = br.ReadString();
            // This Int32 is the only addition over format 2. Reading format 2 data here would take
            // the domain name's bytes as a port.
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
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
            Int32 count = Convert.ToInt32(br.ReadByte());
            monitor._hostInformation.Clear();

            for (Int32 i = 0; i < count; i++)
            {
                monitor._hostInformation.Add(br.ReadString());
            }

            // Host links use the same one-byte count as host information.
            count = Convert.ToInt32(br.ReadByte());
            monitor._hostLinks.Clear();

            for (Int32 i = 0; i < count; i++)
            {
                monitor._hostLinks.Add(br.ReadString());
            }

            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }

        /// <summary>
        /// Reads format 4, which is format 3 plus the project string ahead of Location.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV4(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
            br.ReadInt16();
            monitor.Errors = tvErrorCollection.ErrorCollectionGet(ref br);
            // Project is the only addition over format 3.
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
            monitor.PurchaseDate = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            // An Int16 ahead of the schedule block is skipped, as in all formats.
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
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
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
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

            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }

        /// <summary>
        /// Reads format 5. It adds ModelNumber between ProtocolVersion and PassCode,
        /// EnableMotionOffTimer after EnableSystemOffTimer, and MacroOnMotionOff after
        /// MacroOnSystemOffTimer.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV5(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            // From this format on the model number is read, replacing the default of 1.
            monitor.ModelNumber = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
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
            monitor.PurchaseDate = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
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
            // The motion-off switch now sits between the system-off switch and the UTC offset.
            monitor.EnableMotionOffTimer = br.ReadBoolean();
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            // Motion-off comes third among the event macros, before connect and disconnect,
            // matching ToBytes.
            monitor.MacroOnMotionOff = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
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

            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            // Skips the Int16 before the platform block, then rebuilds the configuration and its
            // Ports.
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }

        /// <summary>
        /// Reads format 6, which is format 5 plus the second device's four strings and the
        /// installer name.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV6(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.ModelNumber = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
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
            // The second device block follows the first, in the same manufacturer, model, serial,
            // asset order.
            monitor.Device2Manufacturer = br.ReadString();
            monitor.Device2ModelNumber = br.ReadString();
            monitor.Device2SerialNumber = br.ReadString();
            monitor.Device2AssetNumber = br.ReadString();
            monitor.PurchaseDate = br.ReadString();
            // The installer sits between purchase and install dates.
            monitor.Installer = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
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
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnMotionOff = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
            // From here on the layout matches format 5.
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

            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }

        /// <summary>
        /// Reads format 7, which is format 6 plus the second device's on and off macro numbers.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV7(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.ModelNumber = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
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
            monitor.PurchaseDate = br.ReadString();
            monitor.Installer = br.ReadString();
            monitor.InstallDate = br.ReadString();
            monitor.WarrantyDate = br.ReadString();
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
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
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnMotionOff = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
            // This pair follows the first device's pair and is the only addition over format 6.
            monitor.MacroOnDevice2On = br.ReadInt32();
            monitor.MacroOnDevice2Off = br.ReadInt32();
            // Host information, links, messages and platform block follow unchanged from earlier
            // formats.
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

            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }

        /// <summary>
        /// Reads format 8, the layout ToBytes writes with VERSION 8. It adds devices 3 to 6 after
        /// device 2, and their on/off macro pairs after device 2's pair. Any change to the order or
        /// types in ToBytes must be mirrored here.
        /// </summary>
        private static tvMonitorPhantom MonitorGetFromBinaryReaderV8(ref BinaryReader br)
        {
            tvMonitorPhantom monitor = new tvMonitorPhantom();
            monitor.Name = br.ReadString();
            monitor.SerialNumber = br.ReadString();
            monitor.IPAddress = br.ReadString();
            monitor.PortPatrol = br.ReadInt32();
            monitor.PortControl = br.ReadInt32();
            monitor.TimeOut = br.ReadInt32();
            monitor.ProtocolVersion = br.ReadInt32();
            monitor.ModelNumber = br.ReadInt32();
            monitor.PassCode = br.ReadInt32();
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
            // The blocks for devices 3 to 6 follow device 2, four strings each.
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
            // Skips the Int16 that precedes the nested schedule block.
            br.ReadInt16();
            monitor.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            monitor.DHCPEnabled = br.ReadBoolean();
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
            monitor.UTCOffset = br.ReadInt32();
            monitor.MacroOnStart = br.ReadInt32();
            monitor.MacroOnSystemOffTimer = br.ReadInt32();
            monitor.MacroOnMotionOff = br.ReadInt32();
            monitor.MacroOnTekControlConnect = br.ReadInt32();
            monitor.MacroOnTekControlDisconnect = br.ReadInt32();
            monitor.MacroOnDeviceOn = br.ReadInt32();
            monitor.MacroOnDeviceOff = br.ReadInt32();
            monitor.MacroOnDevice2On = br.ReadInt32();
            monitor.MacroOnDevice2Off = br.ReadInt32();
            // The macro pairs for devices 3 to 6 follow device 2's pair, in device order.
            monitor.MacroOnDevice3On = br.ReadInt32();
            monitor.MacroOnDevice3Off = br.ReadInt32();
            monitor.MacroOnDevice4On = br.ReadInt32();
            monitor.MacroOnDevice4Off = br.ReadInt32();
            monitor.MacroOnDevice5On = br.ReadInt32();
            monitor.MacroOnDevice5Off = br.ReadInt32();
            monitor.MacroOnDevice6On = br.ReadInt32();
            monitor.MacroOnDevice6Off = br.ReadInt32();
            // A one-byte count, then that many host information lines, replacing the default list.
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

            // Ten normal and five security messages, with no count in the stream.
            count = 10;
            string[] messagesNormal = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesNormal[i] = br.ReadString();
            }

            monitor.MessagesNormal = messagesNormal;

            count = 5;
            string[] messagesSecurity = new string[count];

            for (Int32 i = 0; i < count; i++)
            {
                messagesSecurity[i] = br.ReadString();
            }

            monitor.MessagesSecurity = messagesSecurity;
            // Skips the Int16 ahead of the platform block.
            br.ReadInt16();
            monitor.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);
            // Ports are taken from the configuration just parsed.
            monitor.Ports = monitor.PlatformConfiguration.Ports;
            
            return (monitor);
        }
        #endregion
        
    }
}
