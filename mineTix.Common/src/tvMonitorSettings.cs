/*
 * Keeps one monitor's network, email, feature-flag, location and hardware inventory values in
 * private fields behind plain get/set properties, and converts them to and from a binary block.
 * ToBytes writes a two-byte tag, then the current format version byte (10), then every field in a
 * fixed order. Strings are length-prefixed, bools take one byte and ints take four, and four
 * byte-counted string lists follow. MonitorSettingsGet reads the version byte and passes the same
 * reader to one of ten version readers. Each reader fills a fresh default-constructed object with
 * the fields its version wrote, in that version's order, so fields added in later versions keep
 * the constructor's defaults. The reader must already sit at the version byte, and after a
 * successful load it is left just past the last security message.
 */
using System;
using System.Collections;
using System.Net;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Every value lives in its own private field behind a get/set property with no validation, so
    /// a setter can store null or any number. The default constructor starts every string as
    /// non-null and fills each message slot with an empty string. ToBytes depends on that, because
    /// it writes each string without checking it.
    /// </summary>
    public class tvMonitorSettings
    {
        #region Variable Declarations

        //Settings variables for the settings object
        private const byte VERSION = 10;
        /// <summary>
        /// Expected to hold a path with backslash separators and an extension.
        /// TemplateNameFromFileName cuts a name out from between the last backslash and the last
        /// dot.
        /// </summary>
        private string _fileName;
        private string _templateName;
        /// <summary>
        /// Kept as text and never parsed. The version 1 to 6 readers do not read it, so data in
        /// those formats leaves it empty.
        /// </summary>
        private string _fileDate;
        /// <summary>
        /// Present in the stream only from format version 9, so earlier readers leave it empty.
        /// </summary>
        private string _deviceTemplateName;
        private string _monitorName;
        /// <summary>
        /// Defaults to the word Project, and version 1 to 3 data keeps that default because those
        /// readers never read this value.
        /// </summary>
        private string _project;
        private string _location;
        private string _building;
        private string _group;
        private string _roomName;
        /// <summary>
        /// While DHCP is on, the static address, subnet and gateway strings are still stored and
        /// written. Nothing in this class clears them based on this flag.
        /// </summary>
        private bool _dhcpEnabled;
        private string _ipAddress;
        private string _ipSubnet;
        private string _ipGateway;
        private bool _dhcpDnsEnabled;
        /// <summary>
        /// Port, timeout and pass-code values are plain ints, written as four bytes each with no
        /// range check here.
        /// </summary>
        private int _portPatrol;
        private int _portControl;
        private int _timeOut;
        private int _passCode;
        private string _smtpServer;
        /// <summary>
        /// Added to the stream in format version 3. The version 1 and 2 readers have no slot for
        /// it, so it stays 0 for that data.
        /// </summary>
        private int _smtpOutgoingPort;
        private string _domainName;
        private string _emailUser;
        private string _emailPassword;
        private string _emailFrom;
        private string _emailToNormal;
        private string _emailToSecurity;
        private string _dnsPrimary;
        private string _dnsSecondary;

        /// <summary>
        /// The flags are written one byte each, in this declaration order from _enableUsageReport
        /// through _enableTekBus. Each reader reads only the flags its version had.
        /// </summary>
        private bool _enableUsageReport;
        private bool _enableErrorMessages;
        private bool _enableSecurity;
        private bool _enableSystemOffTimer;
        /// <summary>
        /// _enableMotionOffTimer appears in the stream from version 5 and _enableTekBus from
        /// version 8. For older data both stay at their constructor value, false.
        /// </summary>
        private bool _enableMotionOffTimer;
        private bool _enableTekBus;
        /// <summary>
        /// A signed whole number stored as four bytes. Its unit is not interpreted anywhere in this
        /// class.
        /// </summary>
        private int _utcOffset;
        /// <summary>
        /// Written from format version 2 onward, so version 1 data leaves it false.
        /// </summary>
        private bool _adjustForDaylightSavings;

        /// <summary>
        /// An ordinary stored int, separate from the format version byte that selects a reader.
        /// MonitorSettingsGet never consults it.
        /// </summary>
        private int _protocolVersion;
        private string _hardwareVersion;
        private string _softwareVersion;
        /// <summary>
        /// Also exposed through the Model property, so ServerModel and Model always read and write
        /// this same field.
        /// </summary>
        private string _serverModel;
        private string _deviceType;
        private string _serialNumber;
        private string _serverAssetNumber;

        /// <summary>
        /// Every format version reads this first device block. The numbered blocks after it were
        /// added to the stream in later versions.
        /// </summary>
        private string _deviceManufacturer;
        private string _deviceModelNumber;
        private string _deviceSerialNumber;
        private string _deviceAssetNumber;

        /// <summary>
        /// The second device block appears in the stream from version 6.
        /// </summary>
        private string _device2Manufacturer;
        private string _device2ModelNumber;
        private string _device2SerialNumber;
        private string _device2AssetNumber;

        /// <summary>
        /// Device blocks 3 to 6 exist only in version 10 data, and every earlier reader leaves them
        /// empty.
        /// </summary>
        private string _device3Manufacturer;
        private string _device3ModelNumber;
        private string _device3SerialNumber;
        private string _device3AssetNumber;

        private string _device4Manufacturer;
        private string _device4ModelNumber;
        private string _device4SerialNumber;
        private string _device4AssetNumber;

        private string _device5Manufacturer;
        private string _device5ModelNumber;
        private string _device5SerialNumber;
        private string _device5AssetNumber;

        private string _device6Manufacturer;
        private string _device6ModelNumber;
        private string _device6SerialNumber;
        private string _device6AssetNumber;

        private string _purchaseDate;
        /// <summary>
        /// Sits between the purchase and installation dates in the stream. It is present from
        /// version 6 and stays empty for older data.
        /// </summary>
        private string _installer;
        private string _installationDate;
        private string _warrantyDate;
        private string _serverStatus;

        /// <summary>
        /// Both lists are expected to hold only strings, because ToBytes casts each entry to string
        /// while writing. Their counts go out as a single byte each.
        /// </summary>
        private ArrayList _hostInformation;
        private ArrayList _hostLinks;
        /// <summary>
        /// The default constructor sizes these arrays at 10 and 5, and every reader rebuilds them
        /// at exactly those sizes. The setters, however, accept an array of any length.
        /// </summary>
        private string[] _messagesNormal;
        private string[] _messagesSecurity;
        #endregion Variable Declarations

        #region Constructor Methods
        /// <summary>
        /// Gives every string field a non-null value and every message slot an empty string, so
        /// ToBytes can run on a fresh object without passing null to BinaryWriter, which rejects
        /// it. Every version reader starts from an object built here, so these values are what an
        /// older format leaves in place for fields it lacks.
        /// </summary>
        public tvMonitorSettings()
        {
            _fileName = string.Empty;
            _templateName = string.Empty;
            _fileDate = string.Empty;
            _deviceTemplateName = string.Empty;
            _monitorName = string.Empty;
            _project = "Project";
            _location = string.Empty;
            _building = string.Empty;
            _group = string.Empty;
            _roomName = string.Empty;
            _dhcpEnabled = true;
            _ipAddress = string.Empty;
            _ipSubnet = string.Empty;
            _ipGateway = string.Empty;
            _dhcpDnsEnabled = true;
            // Starting values for the two ports, the timeout and the pass code. Every version
            // reader overwrites all four, because each format carries them.
            _portPatrol = 5070;
            _portControl = 5072;
            _timeOut = 2;
            _passCode = 6373;
            _smtpServer = string.Empty;
            // Stays 0 until a version 3 or later reader, or a caller, sets a real port.
            _smtpOutgoingPort = 0;
            _domainName = string.Empty;
            _emailUser = string.Empty;
            _emailPassword = string.Empty;
            _emailFrom = string.Empty;
            _emailToNormal = string.Empty;
            _emailToSecurity = string.Empty;
            _dnsPrimary = string.Empty;
            _dnsSecondary = string.Empty;

            // Usage report, error messages, security and system-off timer start enabled. The two
            // flags added to the format later start disabled.
            _enableUsageReport = true;
            _enableErrorMessages = true;
            _enableSecurity = true;
            _enableSystemOffTimer = true;
            _enableMotionOffTimer = false;
            _enableTekBus = false;
            _utcOffset = 0;
            _adjustForDaylightSavings = false;

            _protocolVersion = 0;
            _hardwareVersion = string.Empty;
            _softwareVersion = string.Empty;
            _serverModel = string.Empty;
            _deviceType = string.Empty;
            _serialNumber = string.Empty;
            _serverAssetNumber = string.Empty;

            _deviceManufacturer = string.Empty;
            _deviceModelNumber = string.Empty;
            _deviceSerialNumber = string.Empty;
            _deviceAssetNumber = string.Empty;

            _device2Manufacturer = string.Empty;
            _device2ModelNumber = string.Empty;
            _device2SerialNumber = string.Empty;
            _device2AssetNumber = string.Empty;

            _device3Manufacturer = string.Empty;
            _device3ModelNumber = string.Empty;
            _device3SerialNumber = string.Empty;
            _device3AssetNumber = string.Empty;

            _device4Manufacturer = string.Empty;
            _device4ModelNumber = string.Empty;
            _device4SerialNumber = string.Empty;
            _device4AssetNumber = string.Empty;

            _device5Manufacturer = string.Empty;
            _device5ModelNumber = string.Empty;
            _device5SerialNumber = string.Empty;
            _device5AssetNumber = string.Empty;

            _device6Manufacturer = string.Empty;
            _device6ModelNumber = string.Empty;
            _device6SerialNumber = string.Empty;
            _device6AssetNumber = string.Empty;

            _purchaseDate = string.Empty;
            _installer = string.Empty;
            _installationDate = string.Empty;
            _warrantyDate = string.Empty;
            _serverStatus = string.Empty;

            // Empty lists, so ToBytes writes a count of 0 for each on a new object.
            _hostInformation = new ArrayList();
            _hostLinks = new ArrayList();
            // These sizes match what the readers allocate, so a default object written by ToBytes
            // reads back with the same 10 and 5 slots.
            _messagesNormal = new string[10];
            _messagesSecurity = new string[5];

            // Fills each slot so that neither ToBytes loop meets a null element on a new object.
            for (int i = 0; i < 10; i++)
            {
                _messagesNormal[i] = string.Empty;
            }
            for (int i = 0; i < 5; i++)
            {
                _messagesSecurity[i] = string.Empty;
            }
        }
        /// <summary>
        /// Copies each value from settings one field at a time, and settings must not be null. The
        /// strings and numbers end up equal, but the two lists and the two arrays are shared with
        /// settings rather than duplicated.
        /// </summary>
        public tvMonitorSettings(tvMonitorSettings settings)
        {
            _fileName = settings.FileName;
            _templateName = settings.TemplateName;
            _serverStatus = settings.ServerStatus;
            _timeOut = settings.TimeOut;
            _enableUsageReport = settings.EnableUsageReport;
            _enableErrorMessages = settings.EnableErrorMessages;
            _enableSecurity = settings.EnableSecurity;
            _enableSystemOffTimer = settings.EnableSystemOffTimer;
            _enableMotionOffTimer = settings.EnableMotionOffTimer;
            _enableTekBus = settings.EnableTekBus;
            _utcOffset = settings.UTCOffset;
            _adjustForDaylightSavings = settings.AdjustForDaylightSavings;
            _fileDate = settings.FileDate;
            _deviceTemplateName = settings._deviceTemplateName;
            _serialNumber = settings.SerialNumber;
            _passCode = settings.PassCode;
            _protocolVersion = settings.ProtocolVersion;
            _hardwareVersion = settings.HardwareVersion;
            _softwareVersion = settings.SoftwareVersion;
            _dhcpEnabled = settings.DHCPEnabled;
            _ipAddress = settings.IPAddress;
            _portPatrol = settings.PortPatrol;
            _portControl = settings.PortControl;
            _ipSubnet = settings.IPSubnet;
            _ipGateway = settings.IPGateway;
            _dhcpDnsEnabled = settings.DHCPDNSEnabled;
            _dnsPrimary = settings.DNSPrimary;
            _dnsSecondary = settings.DNSSecondary;
            _smtpServer = settings.SMTPServer;
            _smtpOutgoingPort = settings.SMTPOutgoingPort;
            _emailUser = settings.EmailUser;
            _emailPassword = settings.EmailPassword;
            _emailFrom = settings.EmailFrom;
            _emailToNormal = settings.EmailToNormal;
            _emailToSecurity = settings.EmailToSecurity;
            _domainName = settings.DomainName;
            _protocolVersion = settings.ProtocolVersion;
            _serverModel = settings.ServerModel;
            _serialNumber = settings.SerialNumber;
            _project = settings.Project;
            _location = settings.Location;
            _building = settings.Building;
            _group = settings.Group;
            _roomName = settings.RoomName;
            _monitorName = settings.MonitorName;
            _serverAssetNumber = settings.ServerAssetNumber;
            _purchaseDate = settings.PurchaseDate;
            _installer = settings.Installer;
            _installationDate = settings.InstallationDate;
            _warrantyDate = settings.WarrantyDate;

            _deviceType = settings.DeviceType;
            _deviceManufacturer = settings.DeviceManufacturer;
            _deviceModelNumber = settings.DeviceModelNumber;
            _deviceSerialNumber = settings.DeviceSerialNumber;
            _deviceAssetNumber = settings.DeviceAssetNumber;

            _device2Manufacturer = settings.Device2Manufacturer;
            _device2ModelNumber = settings.Device2ModelNumber;
            _device2SerialNumber = settings.Device2SerialNumber;
            _device2AssetNumber = settings.Device2AssetNumber;

            _device3Manufacturer = settings.Device3Manufacturer;
            _device3ModelNumber = settings.Device3ModelNumber;
            _device3SerialNumber = settings.Device3SerialNumber;
            _device3AssetNumber = settings.Device3AssetNumber;

            _device4Manufacturer = settings.Device4Manufacturer;
            _device4ModelNumber = settings.Device4ModelNumber;
            _device4SerialNumber = settings.Device4SerialNumber;
            _device4AssetNumber = settings.Device4AssetNumber;

            _device5Manufacturer = settings.Device5Manufacturer;
            _device5ModelNumber = settings.Device5ModelNumber;
            _device5SerialNumber = settings.Device5SerialNumber;
            _device5AssetNumber = settings.Device5AssetNumber;

            _device6Manufacturer = settings.Device6Manufacturer;
            _device6ModelNumber = settings.Device6ModelNumber;
            _device6SerialNumber = settings.Device6SerialNumber;
            _device6AssetNumber = settings.Device6AssetNumber;

            // These four assignments take the same ArrayList and array objects that settings
            // holds. Adding a host or changing a message through either object therefore shows up
            // in both.
            _hostInformation = settings.HostInformation;
            _hostLinks = settings.HostLinks;
            _messagesNormal = settings.MessagesNormal;
            _messagesSecurity = settings.MessagesSecurity;
        }
        #endregion Constructor Methods

        #region Public Methods and Properties
        /// <summary>
        /// TemplateNameFromFileName works from the path set here. The name it derives is returned
        /// to the caller, not stored back into TemplateName.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }
        public string FileDate
        {
            get { return _fileDate; }
            set { _fileDate = value; }
        }
        public string DeviceTemplateName
        {
            get { return _deviceTemplateName; }
            set { _deviceTemplateName = value; }
        }
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }
        public int PortPatrol
        {
            get { return _portPatrol; }
            set { _portPatrol = value; }
        }
        public int PortControl
        {
            get { return _portControl; }
            set { _portControl = value; }
        }
        public int TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }
        public string IPSubnet
        {
            get { return _ipSubnet; }
            set { _ipSubnet = value; }
        }
        public string IPGateway
        {
            get { return _ipGateway; }
            set { _ipGateway = value; }
        }
        public string SMTPServer
        {
            get { return _smtpServer; }
            set { _smtpServer = value; }
        }
        public int SMTPOutgoingPort
        {
            get { return _smtpOutgoingPort; }
            set { _smtpOutgoingPort = value; }
        }
        public string EmailUser
        {
            get { return _emailUser; }
            set { _emailUser = value; }
        }
        public string EmailPassword
        {
            get { return _emailPassword; }
            set { _emailPassword = value; }
        }
        public string EmailFrom
        {
            get { return _emailFrom; }
            set { _emailFrom = value; }
        }
        public string EmailToNormal
        {
            get { return _emailToNormal; }
            set { _emailToNormal = value; }
        }
        public string EmailToSecurity
        {
            get { return _emailToSecurity; }
            set { _emailToSecurity = value; }
        }
        public bool EnableErrorMessages
        {
            get { return _enableErrorMessages; }
            set { _enableErrorMessages = value; }
        }
        public bool EnableUsageReport
        {
            get { return _enableUsageReport; }
            set { _enableUsageReport = value; }
        }
        public bool EnableSecurity
        {
            get { return _enableSecurity; }
            set { _enableSecurity = value; }
        }
        public bool EnableSystemOffTimer
        {
            get { return _enableSystemOffTimer; }
            set { _enableSystemOffTimer = value; }
        }
        public bool EnableMotionOffTimer
        {
            get { return _enableMotionOffTimer; }
            set { _enableMotionOffTimer = value; }
        }
        public bool EnableTekBus
        {
            get { return _enableTekBus; }
            set { _enableTekBus = value; }
        }
        public int UTCOffset
        {
            get { return _utcOffset; }
            set { _utcOffset = value; }
        }
        public bool AdjustForDaylightSavings
        {
            get { return _adjustForDaylightSavings; }
            set { _adjustForDaylightSavings = value; }
        }
        public string DNSPrimary
        {
            get { return _dnsPrimary; }
            set { _dnsPrimary = value; }
        }
        public string DNSSecondary
        {
            get { return _dnsSecondary; }
            set { _dnsSecondary = value; }
        }
        public string DomainName
        {
            get { return _domainName; }
            set { _domainName = value; }
        }
        public int ProtocolVersion
        {
            get { return _protocolVersion; }
            set { _protocolVersion = value; }
        }

        public string HardwareVersion
        {
            get { return _hardwareVersion; }
            set { _hardwareVersion = value; }
        }
        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }
        public string ServerModel
        {
            get { return _serverModel; }
            set { _serverModel = value; }
        }

        public string DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        /// <summary>
        /// Stored as an int and written as four bytes. No digit count or range is enforced here.
        /// </summary>
        public int PassCode
        {
            get { return _passCode; }
            set { _passCode = value; }
        }
        /// <summary>
        /// A second name for _serverModel, so setting Model also changes what ServerModel returns.
        /// </summary>
        public string Model
        {
            get { return _serverModel; }
            set { _serverModel = value; }
        }
        public bool DHCPEnabled
        {
            get { return _dhcpEnabled; }
            set { _dhcpEnabled = value; }
        }
        public bool DHCPDNSEnabled
        {
            get { return _dhcpDnsEnabled; }
            set { _dhcpDnsEnabled = value; }
        }
        public string Project
        {
            get { return _project; }
            set { _project = value; }
        }
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }
        public string Building
        {
            get { return _building; }
            set { _building = value; }
        }
        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }
        public string RoomName
        {
            get { return _roomName; }
            set { _roomName = value; }
        }
        public string MonitorName
        {
            get { return _monitorName; }
            set { _monitorName = value; }
        }
        public string ServerAssetNumber
        {
            get { return _serverAssetNumber; }
            set { _serverAssetNumber = value; }
        }
        public string DeviceManufacturer
        {
            get { return _deviceManufacturer; }
            set { _deviceManufacturer = value; }
        }
        public string DeviceModelNumber
        {
            get { return _deviceModelNumber; }
            set { _deviceModelNumber = value; }
        }
        public string DeviceSerialNumber
        {
            get { return _deviceSerialNumber; }
            set { _deviceSerialNumber = value; }
        }
        public string DeviceAssetNumber
        {
            get { return _deviceAssetNumber; }
            set { _deviceAssetNumber = value; }
        }
        public string Device2Manufacturer
        {
            get { return _device2Manufacturer; }
            set { _device2Manufacturer = value; }
        }
        public string Device2ModelNumber
        {
            get { return _device2ModelNumber; }
            set { _device2ModelNumber = value; }
        }
        public string Device2SerialNumber
        {
            get { return _device2SerialNumber; }
            set { _device2SerialNumber = value; }
        }
        public string Device2AssetNumber
        {
            get { return _device2AssetNumber; }
            set { _device2AssetNumber = value; }
        }
        public string Device3Manufacturer
        {
            get { return _device3Manufacturer; }
            set { _device3Manufacturer = value; }
        }
        public string Device3ModelNumber
        {
            get { return _device3ModelNumber; }
            set { _device3ModelNumber = value; }
        }
        public string Device3SerialNumber
        {
            get { return _device3SerialNumber; }
            set { _device3SerialNumber = value; }
        }
        public string Device3AssetNumber
        {
            get { return _device3AssetNumber; }
            set { _device3AssetNumber = value; }
        }
        public string Device4Manufacturer
        {
            get { return _device4Manufacturer; }
            set { _device4Manufacturer = value; }
        }
        public string Device4ModelNumber
        {
            get { return _device4ModelNumber; }
            set { _device4ModelNumber = value; }
        }
        public string Device4SerialNumber
        {
            get { return _device4SerialNumber; }
            set { _device4SerialNumber = value; }
        }
        public string Device4AssetNumber
        {
            get { return _device4AssetNumber; }
            set { _device4AssetNumber = value; }
        }
        public string Device5Manufacturer
        {
            get { return _device5Manufacturer; }
            set { _device5Manufacturer = value; }
        }
        public string Device5ModelNumber
        {
            get { return _device5ModelNumber; }
            set { _device5ModelNumber = value; }
        }
        public string Device5SerialNumber
        {
            get { return _device5SerialNumber; }
            set { _device5SerialNumber = value; }
        }
        public string Device5AssetNumber
        {
            get { return _device5AssetNumber; }
            set { _device5AssetNumber = value; }
        }
        public string Device6Manufacturer
        {
            get { return _device6Manufacturer; }
            set { _device6Manufacturer = value; }
        }
        public string Device6ModelNumber
        {
            get { return _device6ModelNumber; }
            set { _device6ModelNumber = value; }
        }
        public string Device6SerialNumber
        {
            get { return _device6SerialNumber; }
            set { _device6SerialNumber = value; }
        }
        public string Device6AssetNumber
        {
            get { return _device6AssetNumber; }
            set { _device6AssetNumber = value; }
        }
        public string PurchaseDate
        {
            get { return _purchaseDate; }
            set { _purchaseDate = value; }
        }
        public string Installer
        {
            get { return _installer; }
            set { _installer = value; }
        }
        public string InstallationDate
        {
            get { return _installationDate; }
            set { _installationDate = value; }
        }
        public string WarrantyDate
        {
            get { return _warrantyDate; }
            set { _warrantyDate = value; }
        }
        public string ServerStatus
        {
            get { return _serverStatus; }
            set { _serverStatus = value; }
        }
        /// <summary>
        /// Returns the live list, not a copy, so callers can add or clear entries directly. For
        /// ToBytes every entry must be a string, and only counts up to 255 fit its one-byte count.
        /// </summary>
        public ArrayList HostInformation
        {
            get { return _hostInformation; }
            set { _hostInformation = value; }
        }
        public ArrayList HostLinks
        {
            get { return _hostLinks; }
            set { _hostLinks = value; }
        }
        /// <summary>
        /// The setter replaces the array outright. ToBytes writes whatever Length the array has,
        /// but readers allocate exactly 10 slots, so only arrays of at most 10 entries read back.
        /// </summary>
        public string[] MessagesNormal
        {
            get { return _messagesNormal; }
            set { _messagesNormal = value; }
        }
        /// <summary>
        /// Same arrangement as MessagesNormal, with the readers allocating five slots instead of
        /// ten.
        /// </summary>
        public string[] MessagesSecurity
        {
            get { return _messagesSecurity; }
            set { _messagesSecurity = value; }
        }
        /// <summary>
        /// Takes the text between the last backslash and the last dot of _fileName. For
        /// C:\cfg\room1.tms the last backslash is at index 6 and the last dot at 12. first becomes
        /// 7, and Substring(7, 5) gives room1.
        /// </summary>
        public string TemplateNameFromFileName()
        {
            string s = string.Empty;
            // Only backslash is searched for, so a path that uses forward slashes alone returns an
            // empty string. A null _fileName, which the setter allows, throws here.
            int first = _fileName.LastIndexOf("\\");
            int last = _fileName.LastIndexOf(".");
            // Both characters must be present. A bare name such as room1.tms, or a path with no
            // dot at all, gives the empty string.
            if (first > -1 && last > -1)
            {
                // Steps past the backslash so it is left out of the result.
                first++;
                // If the last dot lies before the last backslash, as in a.b\file, first is 3 then
                // 4 and last is 1. The length 1 - 4 = -3 makes Substring throw
                // ArgumentOutOfRangeException. With a dot straight after the backslash, as in
                // x\.cfg, the length is 0 and the result is empty.
                s = _fileName.Substring(first, last - first);
            }
            return s;
        }
        /// <summary>
        /// Serialises the object in the version 10 layout: tag, version byte, then every field in
        /// the order MonitorSettingsGetFromBinaryReaderV10 reads them, then four counted string
        /// lists. MonitorSettingsGet picks the field order purely from the version byte. Any change
        /// to what is written here therefore needs a new version number and a reader that matches
        /// it.
        /// </summary>
        public byte[] ToBytes()
        {
            // The writer and stream live only for this call, and the caller receives a standalone
            // byte array.
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // The short goes out as two little-endian bytes ahead of the version.
            // MonitorSettingsGet starts at the version byte, so whatever reads this block must
            // consume these two bytes first.
            bw.Write((short)21504);  //Header tag
            // This byte must equal the case number whose reader mirrors the writes below. At 10 it
            // selects MonitorSettingsGetFromBinaryReaderV10.
            bw.Write(VERSION);       //Format version

            // BinaryWriter writes each string as a 7-bit encoded length followed by UTF-8 bytes,
            // so an empty string costs one byte. A null field makes the write throw.
            bw.Write(_fileName);
            bw.Write(_templateName);
            bw.Write(_fileDate);
            bw.Write(_deviceTemplateName);
            bw.Write(_monitorName);
            bw.Write(_project);
            bw.Write(_location);
            bw.Write(_building);
            bw.Write(_group);
            bw.Write(_roomName);
            // Bools take one byte and ints four. They are interleaved in field order rather than
            // grouped by type, and the readers depend on that exact sequence.
            bw.Write(_dhcpEnabled);
            bw.Write(_ipAddress);
            bw.Write(_ipSubnet);
            bw.Write(_ipGateway);
            bw.Write(_dhcpDnsEnabled);
            bw.Write(_portPatrol);
            bw.Write(_portControl);
            bw.Write(_timeOut);
            bw.Write(_passCode);
            bw.Write(_smtpServer);
            // The SMTP port sits right after the server name. The version 1 and 2 readers have no
            // slot at this position.
            bw.Write(_smtpOutgoingPort);
            bw.Write(_domainName);
            bw.Write(_emailUser);
            bw.Write(_emailPassword);
            bw.Write(_emailFrom);
            bw.Write(_emailToNormal);
            bw.Write(_emailToSecurity);
            bw.Write(_dnsPrimary);
            bw.Write(_dnsSecondary);

            bw.Write(_enableUsageReport);
            bw.Write(_enableErrorMessages);
            bw.Write(_enableSecurity);
            bw.Write(_enableSystemOffTimer);
            bw.Write(_enableMotionOffTimer);
            // TekBus is the last of the six flag bytes, and only the version 8 to 10 readers read
            // it.
            bw.Write(_enableTekBus);
            bw.Write(_utcOffset);
            bw.Write(_adjustForDaylightSavings);

            bw.Write(_protocolVersion);
            bw.Write(_hardwareVersion);
            bw.Write(_softwareVersion);
            bw.Write(_serverModel);
            bw.Write(_deviceType);
            bw.Write(_serialNumber);
            bw.Write(_serverAssetNumber);

            // The six device blocks go out in order 1 to 6, four strings each, 24 strings in all.
            // Only the version 10 reader takes all six.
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
            // Installer goes between purchase date and installation date, the position the version
            // 6 and later readers expect.
            bw.Write(_installer);
            bw.Write(_installationDate);
            bw.Write(_warrantyDate);

            bw.Write(_serverStatus);
            // The count is cast to one byte, so only lists of up to 255 entries keep their count.
            // A list of 300 would be recorded as 44 (300 minus 256) while all 300 strings are
            // still written. After that the stream no longer lines up with the reader.
            bw.Write((byte)_hostInformation.Count);
            // foreach casts each ArrayList entry to string, so a non-string entry throws
            // InvalidCastException here. A null entry makes the write below throw.
            foreach (string s in _hostInformation)
            {
                bw.Write(s);
            }
            bw.Write((byte)_hostLinks.Count);
            foreach (string s in _hostLinks)
            {
                bw.Write(s);
            }
            // Writes the array's Length, not the number of non-empty messages, so empty slots are
            // written too. A default object writes 10 here and 5 for the security messages.
            bw.Write((byte)_messagesNormal.Length);
            foreach (string s in _messagesNormal)
            {
                bw.Write(s);
            }
            bw.Write((byte)_messagesSecurity.Length);
            foreach (string s in _messagesSecurity)
            {
                bw.Write(s);
            }

            // The bytes are copied out of the MemoryStream before the writer and stream are
            // closed. The returned array stays usable after both are closed.
            byte[] b = ms.ToArray();
            bw.Close();
            ms.Close();
            return b;
        }

        /// <summary>
        /// Reads one version byte and dispatches to the matching reader. For any byte other than 1
        /// to 10 it returns null, with that byte already consumed. br is passed by ref, but only
        /// its position changes: after a successful load it sits just after the last security
        /// message, ready for whatever the caller reads next.
        /// </summary>
        public static tvMonitorSettings MonitorSettingsGet(ref BinaryReader br)
        {
            tvMonitorSettings settings = null;
            // This is the byte ToBytes writes from VERSION. The two-byte tag before it is not read
            // here, and an empty stream makes ReadByte throw EndOfStreamException.
            switch(br.ReadByte())
            {
                case 1:
                    settings = MonitorSettingsGetFromBinaryReaderV1(ref br);
                    break;
                case 2:
                    settings = MonitorSettingsGetFromBinaryReaderV2(ref br);
                    break;
                case 3:
                    settings = MonitorSettingsGetFromBinaryReaderV3(ref br);
                    break;
                case 4:
                    settings = MonitorSettingsGetFromBinaryReaderV4(ref br);
                    break;
                case 5:
                    settings = MonitorSettingsGetFromBinaryReaderV5(ref br);
                    break;
                case 6:
                    settings = MonitorSettingsGetFromBinaryReaderV6(ref br);
                    break;
                case 7:
                    settings = MonitorSettingsGetFromBinaryReaderV7(ref br);
                    break;
                case 8:
                    settings = MonitorSettingsGetFromBinaryReaderV8(ref br);
                    break;
                case 9:
                    settings = MonitorSettingsGetFromBinaryReaderV9(ref br);
                    break;
                // The current format. Data already saved in this layout keeps loading only while
                // this case and its reader stay in place alongside any newer version.
                case 10:
                    settings = MonitorSettingsGetFromBinaryReaderV10(ref br);
                    break;
            }
            return settings;
        }
        /// <summary>
        /// The oldest layout. It has no project, file date, device template name, SMTP port,
        /// daylight-savings flag, motion-off or TekBus flags, no second to sixth device blocks and
        /// no installer, so all of those keep their defaults.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV1(ref BinaryReader br)
        {
            // Starting from a default object is what supplies values for every field this layout
            // omits. The later readers rely on the same step.
            tvMonitorSettings settings = new tvMonitorSettings();
            // Reads are strictly positional, and each call advances br, so swapping two lines
            // would shift every later value. A stream that ends early throws EndOfStreamException
            // out of this method.
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();
            // Location follows the monitor name directly in this layout, because Project is
            // absent.
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            // No SMTP port follows the server name in version 1. DomainName is read next and
            // SMTPOutgoingPort stays 0.
            settings.SMTPServer = br.ReadString();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            // The UTC offset follows the system-off flag directly here, and
            // AdjustForDaylightSavings stays false.
            settings.UTCOffset = br.ReadInt32();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            // The purchase date is followed straight by the installation date, so Installer stays
            // empty.
            settings.PurchaseDate = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            // The list is already empty from the constructor. One length-prefixed string is
            // appended per count, up to 255.
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            // The normal-messages count arrives as a byte, but the target array is fixed at 10
            // slots.
            cnt = Convert.ToInt32(br.ReadByte());
            // A fresh array replaces the constructor's filled one, so slots beyond cnt are null
            // rather than empty. A count of 3 leaves indices 3 to 9 null, and a count above 10
            // throws IndexOutOfRangeException at index 10.
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            // Same pattern with five slots for the security messages. A count above 5 throws, and
            // a shorter count leaves trailing nulls.
            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            // br now sits after the last security string, which is where the caller resumes
            // reading.
            return settings;
        }
        /// <summary>
        /// Same as version 1 except that AdjustForDaylightSavings follows the UTC offset.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV2(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            // The first layout with the daylight-savings flag, one byte right after the four-byte
            // UTC offset.
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            // Host information is read before host links, the same order ToBytes writes them in.
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            return settings;
        }
        /// <summary>
        /// The version 2 layout plus a four-byte SMTP outgoing port written directly after the SMTP
        /// server name.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV3(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            // This int moves everything after it four bytes further on, so version 2 data cannot
            // go through this reader.
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            return settings;
        }
        /// <summary>
        /// The version 3 layout plus a project name string between the monitor name and the
        /// location.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV4(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();

            // Without this read, version 4 data would put the project text into Location and shift
            // every later string by one.
            settings.Project = br.ReadString();

            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            return settings;
        }
        /// <summary>
        /// The version 4 layout plus the motion-off timer flag after the system-off flag.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV5(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();

            settings.Project = br.ReadString();

            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();

            // One extra byte before the UTC offset. EnableTekBus is still absent and stays false.
            settings.EnableMotionOffTimer = br.ReadBoolean();

            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            return settings;
        }
        /// <summary>
        /// The version 5 layout plus a second device block after the first, and an installer string
        /// after the purchase date.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV6(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();
            settings.Project = br.ReadString();
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.EnableMotionOffTimer = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            // The second device's four strings follow the first device's asset number directly.
            settings.Device2Manufacturer = br.ReadString();
            settings.Device2ModelNumber = br.ReadString();
            settings.Device2SerialNumber = br.ReadString();
            settings.Device2AssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            // Installer sits between the purchase and installation dates, matching the order
            // ToBytes uses.
            settings.Installer = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            return settings;
        }
        /// <summary>
        /// The version 6 layout plus a file date string right after the template name.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV7(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            // FileDate is read as raw text with no date parsing, so any string round-trips
            // unchanged.
            settings.FileDate = br.ReadString();
            settings.MonitorName = br.ReadString();
            settings.Project = br.ReadString();
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.EnableMotionOffTimer = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.Device2Manufacturer = br.ReadString();
            settings.Device2ModelNumber = br.ReadString();
            settings.Device2SerialNumber = br.ReadString();
            settings.Device2AssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.Installer = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            return settings;
        }

        /// <summary>
        /// The version 7 layout plus the TekBus flag after the motion-off flag.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV8(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.FileDate = br.ReadString();
            settings.MonitorName = br.ReadString();
            settings.Project = br.ReadString();
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.EnableMotionOffTimer = br.ReadBoolean();
            // The last of the six flags, which makes the flag block six bytes wide from this
            // version on.
            settings.EnableTekBus = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.Device2Manufacturer = br.ReadString();
            settings.Device2ModelNumber = br.ReadString();
            settings.Device2SerialNumber = br.ReadString();
            settings.Device2AssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.Installer = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesSecurity = strings;

            return settings;
        }
        /// <summary>
        /// The version 8 layout plus the device template name after the file date. It also
        /// tolerates read failures in the security messages.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV9(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.FileDate = br.ReadString();
            // DeviceTemplateName is the fourth string, ahead of the monitor name.
            settings.DeviceTemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();
            settings.Project = br.ReadString();
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.EnableMotionOffTimer = br.ReadBoolean();
            settings.EnableTekBus = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.Device2Manufacturer = br.ReadString();
            settings.Device2ModelNumber = br.ReadString();
            settings.Device2SerialNumber = br.ReadString();
            settings.Device2AssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.Installer = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                // Any exception from ReadString, such as reaching the end of a short stream, is
                // swallowed and the loop carries on. With a count of 5 and only two strings left,
                // slots 2 to 4 all end up empty and the load still returns an object.
                try
                {
                    strings[i] = br.ReadString();
                }
                catch
                {
                    // An empty string here, unlike the null left in slots past the count.
                    strings[i] = "";
                }
            }
            settings.MessagesSecurity = strings;
            
            return settings;
        }
        /// <summary>
        /// Matches ToBytes field for field: the version 9 layout plus device blocks 3 to 6 after
        /// the second device block.
        /// </summary>
        private static tvMonitorSettings MonitorSettingsGetFromBinaryReaderV10(ref BinaryReader br)
        {
            tvMonitorSettings settings = new tvMonitorSettings();
            // The reads here must stay in the same positions as the writes in ToBytes, because
            // nothing in the stream marks where one field ends and the next begins apart from the
            // string lengths.
            settings.FileName = br.ReadString();
            settings.TemplateName = br.ReadString();
            settings.FileDate = br.ReadString();
            settings.DeviceTemplateName = br.ReadString();
            settings.MonitorName = br.ReadString();
            settings.Project = br.ReadString();
            settings.Location = br.ReadString();
            settings.Building = br.ReadString();
            settings.Group = br.ReadString();
            settings.RoomName = br.ReadString();
            settings.DHCPEnabled = br.ReadBoolean();
            settings.IPAddress = br.ReadString();
            settings.IPSubnet = br.ReadString();
            settings.IPGateway = br.ReadString();
            settings.DHCPDNSEnabled = br.ReadBoolean();
            settings.PortPatrol = br.ReadInt32();
            settings.PortControl = br.ReadInt32();
            settings.TimeOut = br.ReadInt32();
            settings.PassCode = br.ReadInt32();
            settings.SMTPServer = br.ReadString();
            settings.SMTPOutgoingPort = br.ReadInt32();
            settings.DomainName = br.ReadString();
            settings.EmailUser = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailToNormal = br.ReadString();
            settings.EmailToSecurity = br.ReadString();
            settings.DNSPrimary = br.ReadString();
            settings.DNSSecondary = br.ReadString();

            settings.EnableUsageReport = br.ReadBoolean();
            settings.EnableErrorMessages = br.ReadBoolean();
            settings.EnableSecurity = br.ReadBoolean();
            settings.EnableSystemOffTimer = br.ReadBoolean();
            settings.EnableMotionOffTimer = br.ReadBoolean();
            settings.EnableTekBus = br.ReadBoolean();
            settings.UTCOffset = br.ReadInt32();
            settings.AdjustForDaylightSavings = br.ReadBoolean();

            settings.ProtocolVersion = br.ReadInt32();
            settings.HardwareVersion = br.ReadString();
            settings.SoftwareVersion = br.ReadString();
            settings.ServerModel = br.ReadString();
            settings.DeviceType = br.ReadString();
            settings.SerialNumber = br.ReadString();
            settings.ServerAssetNumber = br.ReadString();

            settings.DeviceManufacturer = br.ReadString();
            settings.DeviceModelNumber = br.ReadString();
            settings.DeviceSerialNumber = br.ReadString();
            settings.DeviceAssetNumber = br.ReadString();

            settings.Device2Manufacturer = br.ReadString();
            settings.Device2ModelNumber = br.ReadString();
            settings.Device2SerialNumber = br.ReadString();
            settings.Device2AssetNumber = br.ReadString();

            // Devices 3 to 6 add 16 strings that no earlier version carries. Each block is
            // manufacturer, model, serial and asset, as ToBytes writes it.
            settings.Device3Manufacturer = br.ReadString();
            settings.Device3ModelNumber = br.ReadString();
            settings.Device3SerialNumber = br.ReadString();
            settings.Device3AssetNumber = br.ReadString();

            settings.Device4Manufacturer = br.ReadString();
            settings.Device4ModelNumber = br.ReadString();
            settings.Device4SerialNumber = br.ReadString();
            settings.Device4AssetNumber = br.ReadString();

            settings.Device5Manufacturer = br.ReadString();
            settings.Device5ModelNumber = br.ReadString();
            settings.Device5SerialNumber = br.ReadString();
            settings.Device5AssetNumber = br.ReadString();

            settings.Device6Manufacturer = br.ReadString();
            settings.Device6ModelNumber = br.ReadString();
            settings.Device6SerialNumber = br.ReadString();
            settings.Device6AssetNumber = br.ReadString();

            settings.PurchaseDate = br.ReadString();
            settings.Installer = br.ReadString();
            settings.InstallationDate = br.ReadString();
            settings.WarrantyDate = br.ReadString();
            settings.ServerStatus = br.ReadString();

            //get host information
            int cnt = Convert.ToInt32(br.ReadByte());
            // Host lists are read back using the byte counts ToBytes wrote, so a list saved with
            // more than 255 entries does not come back intact.
            settings._hostInformation.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostInformation.Add(br.ReadString());
            }

            //get host links
            cnt = Convert.ToInt32(br.ReadByte());
            settings._hostLinks.Clear();
            for (int i = 0; i < cnt; i++)
            {
                settings._hostLinks.Add(br.ReadString());
            }

            // Normal messages get exactly 10 slots. A default object writes a count of 10, so
            // reading it back fills every slot.
            cnt = Convert.ToInt32(br.ReadByte());
            string[] strings = new string[10];
            for (int i = 0; i < cnt; i++)
            {
                strings[i] = br.ReadString();
            }
            settings.MessagesNormal = strings;

            cnt = Convert.ToInt32(br.ReadByte());
            strings = new string[5];
            for (int i = 0; i < cnt; i++)
            {
                // The catch works as in version 9: a failed read leaves an empty string in that
                // slot and the loop moves on to the next.
                try
                {
                    strings[i] = br.ReadString();
                }
                catch
                {
                    strings[i] = "";
                }
            }
            // The array assigned here always has five slots, whatever count was read.
            settings.MessagesSecurity = strings;

            // On return br is positioned past this whole settings block.
            return settings;
        }
        #endregion Public Methods and Properties

    }
}
