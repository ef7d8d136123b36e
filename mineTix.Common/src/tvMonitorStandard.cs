#region using


using System.Xml.Serialization;


using System.Collections;
using Newtonsoft.Json;

#endregion //using

namespace mineTix.Common
{
    /// <summary>
    /// OptOut makes every public property part of the JSON unless marked JsonIgnore, so renaming a
    /// property changes the serialized form.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
	public class tvMonitorStandard : tvMonitorBase
	{
		#region constants

		/// <summary>
		/// These limits set array and loop sizes in the copy constructor: 10 normal and 5 security
		/// message slots, 4 schedules.
		/// </summary>
		public const byte MAX_TEKPC_MACROS = 80;
		public const byte MAX_TEK4_MACROS = 80;
		public const byte MAX_TEK3_MACROS = 50;
		public const byte MAX_TEK2_MACROS = 30;
		public const byte MAX_TEK1_MACROS = 20;
		public const byte MAX_TEK3_TEKBUS_DRIVERS = 4;
		public const byte MAX_TEK3_LAN_DRIVERS = 4;
		public const byte MAX_TEK3_IO_DRIVERS = 2;
		public const byte MAX_TEK3_SERIAL_DRIVERS = 3;
		public const byte MAX_TEK2_SERIAL_DRIVERS = 1;
		public const byte MAX_TEK1_SERIAL_DRIVERS = 0;
		public const byte MAX_SCHEDULES = 4;
		public const byte MAX_MESSAGES_NORMAL = 10;
		public const byte MAX_MESSAGES_SECURITY = 5;
		public const byte MAX_LAN_CONTROL_PORTS = 8;
		public const byte MAX_TEK3_DRIVERS = 13;

		#endregion //constants

		#region constructors

        /// <summary>
        /// Strings start empty rather than null so comparisons and serialization see a value; only
        /// the project gets a non-empty default.
        /// </summary>
        protected tvMonitorStandard()
            : base()
		{
            // set empty locations
            _project = "Project";
            _location = string.Empty;
            _building = string.Empty; ;
            _group = string.Empty; ;
            _room = string.Empty; ;

            // set device defaults
            _monitorAssetNumber = string.Empty;
            _driverFileName = string.Empty;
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


            // set install defaults
            _purchaseDate = string.Empty;
            _installer = string.Empty;
            _installDate = string.Empty;
            _warrantyDate = string.Empty;

            _dhcpEnabled = true;
            _ipAddressInternal = string.Empty;
            _subnet  = string.Empty;
            _gateway = string.Empty;

            _dhcpDnsEnabled = true;
            _dnsPrimary = string.Empty;
            _dnsSecondary = string.Empty;

            _smtpServer = string.Empty;
            _domainName = string.Empty;

            _emailUserName = string.Empty;
            _emailPassword = string.Empty;
            _emailFrom = string.Empty;
            _emailToNormal = string.Empty;
            _emailToSecurity = string.Empty;

            _htmlUserName = string.Empty;
            _htmlPassword = string.Empty;

            _enableSecurity = true;
            _enableUsageReport = true;
            _enableErrorMessages = true;

            _enableSystemOffTimer = false;
            _enableMotionOffTimer = false;

            _utcOffset = 0;
            _enableTekBus = false;

            // set some macro defaults
            _macroOnStart = 0;
            _macroOnSystemOffTimer = 0;
            _macroOnMotionOff = 0;
            _macroOnTekControlConnect = 0;
            _macroOnTekControlDisconnect = 0;

            // The default macro limit is the smallest model's, 20, but the macro collection starts
            // empty; the macros are not created here.
            _maxMacros = tvMonitorStandard.MAX_TEK1_MACROS;
            _macros = new tvMacroCollection();
            _schedules = new tvScheduleCollection();

            // host information
            _hostInformation = new ArrayList();
            _hostLinks = new ArrayList();

            // messages
            _messagesNormal = new string[MAX_MESSAGES_NORMAL];
            _messagesSecurity = new string[MAX_MESSAGES_SECURITY];

            _monitorColumns = new tvMonitorColumnCollection();
            _ports = new tvPortCollection();
		}

		protected tvMonitorStandard(tvMonitorStandard monitor) : base(monitor)
		{
			tvMonitorStandard m = (tvMonitorStandard)monitor;

			_project = m.Project;
			_location = m.Location;
			_building = m.Building;
			_group    = m.Group;
			_room     = m.RoomName;

			_monitorAssetNumber = m.MonitorAssetNumber;
			_driverFileName = m.DriverFileName;
			_deviceManufacturer = m.DeviceManufacturer;
			_deviceModelNumber = m.DeviceModelNumber;
			_deviceSerialNumber = m.DeviceSerialNumber;
			_deviceAssetNumber = m.DeviceAssetNumber;
			_device2Manufacturer = m.Device2Manufacturer;
			_device2ModelNumber = m.Device2ModelNumber;
			_device2SerialNumber = m.Device2SerialNumber;
			_device2AssetNumber = m.Device2AssetNumber;
			_device3Manufacturer = m.Device3Manufacturer;
			_device3ModelNumber = m.Device3ModelNumber;
			_device3SerialNumber = m.Device3SerialNumber;
			_device3AssetNumber = m.Device3AssetNumber;
			_device4Manufacturer = m.Device4Manufacturer;
			_device4ModelNumber = m.Device4ModelNumber;
			_device4SerialNumber = m.Device4SerialNumber;
			_device4AssetNumber = m.Device4AssetNumber;
			_device5Manufacturer = m.Device5Manufacturer;
			_device5ModelNumber = m.Device5ModelNumber;
			_device5SerialNumber = m.Device5SerialNumber;
			_device5AssetNumber = m.Device5AssetNumber;
			_device6Manufacturer = m.Device6Manufacturer;
			_device6ModelNumber = m.Device6ModelNumber;
			_device6SerialNumber = m.Device6SerialNumber;
			_device6AssetNumber = m.Device6AssetNumber;

			_purchaseDate = m.PurchaseDate;
			_installer = m.Installer;
			_installDate = m.InstallDate;
			_warrantyDate = m.WarrantyDate;

			_dhcpEnabled = m.DHCPEnabled;
			_ipAddressInternal = m.IPAddressInternal;
			_subnet = m.Subnet;
			_gateway = m.Gateway;

			_dhcpDnsEnabled = m.DHCPDNSEnabled;
			_dnsPrimary = m.PrimaryDNS;
			_dnsSecondary = m.SecondaryDNS;

			_smtpServer = m.SMTPServer;
			_domainName = m.DomainName;
			_emailUserName = m.EMailUserName;
			_emailPassword = m.EMailPassword;
			_emailFrom = m.EMailFrom;
			_emailToNormal = m.EMailToNormal;
			_emailToSecurity = m.EMailToSecurity;

			_htmlUserName = m.HTMLUserName;
			_htmlPassword = m.HTMLPassword;
			_smtpOutgoingPort = m.SMTPOutgoingPort;

			_enableSecurity = m.EnableSecurity;
			_enableUsageReport = m.EnableUsageReport;
			_enableErrorMessages = m.EnableErrorMessages;

			_enableSystemOffTimer = m.EnableSystemOffTimer;
			_enableMotionOffTimer = m.EnableMotionOffTimer;
			_utcOffset = m.UTCOffset;
			_enableTekBus = m._enableTekBus;
			_useSNMP = m.UseSNMP;
			_adjustForDaylightSavings = m.AdjustForDaylightSavings;

			_macroOnStart              = m.MacroOnStart;
			_macroOnSystemOffTimer     = m.MacroOnSystemOffTimer;
			_macroOnMotionOff          = m.MacroOnMotionOff;
			_macroOnTekControlConnect  = m.MacroOnTekControlConnect;
			_macroOnTekControlDisconnect = m.MacroOnTekControlDisconnect;
			_macroOnDeviceOn = m.MacroOnDeviceOn;
			_macroOnDeviceOff = m.MacroOnDeviceOff;
			_macroOnDevice2On = m.MacroOnDevice2On;
			_macroOnDevice2Off = m.MacroOnDevice2Off;
			_macroOnDevice3On = m.MacroOnDevice3On;
			_macroOnDevice3Off = m.MacroOnDevice3Off;
			_macroOnDevice4On = m.MacroOnDevice4On;
			_macroOnDevice4Off = m.MacroOnDevice4Off;
			_macroOnDevice5On = m.MacroOnDevice5On;
			_macroOnDevice5Off = m.MacroOnDevice5Off;
			_macroOnDevice6On = m.MacroOnDevice6On;
			_macroOnDevice6Off = m.MacroOnDevice6Off;

			// Exactly _maxMacros macros and MAX_SCHEDULES schedules are copied, so the source must
			// hold at least that many entries or indexing will throw.
			_maxMacros = m._maxMacros;
			_macros = new tvMacroCollection();
			_schedules = new tvScheduleCollection();
			_messagesNormal = new string[MAX_MESSAGES_NORMAL];
			_messagesSecurity = new string[MAX_MESSAGES_SECURITY];
			for (int macro=0;macro<_maxMacros;++macro)
			{
                _macros.Add(new tvMacro(m.Macros[macro]));
			}

			for (int schedule=0;schedule<tvMonitorStandard.MAX_SCHEDULES;++schedule)
			{
                _schedules.Add(new tvSchedule(m.Schedules[schedule]));
			}

			// messages

			for (int messageNumber=0;messageNumber<tvMonitorStandard.MAX_MESSAGES_NORMAL;++messageNumber)
			{
				// One loop covers both arrays: security messages use only the first 5 of the 10
				// passes. Both source arrays must be at least that long.
				_messagesNormal[messageNumber] = m.MessagesNormal[messageNumber];

				if (messageNumber < tvMonitorStandard.MAX_MESSAGES_SECURITY)
				{
					_messagesSecurity[messageNumber] = m.MessagesSecurity[messageNumber];
				}
			}


            // New lists are made so the copy does not share the source's host lists; the strings
            // inside are shared.
            _hostInformation = new ArrayList();
            _hostLinks = new ArrayList();
			
			foreach (string hostInformation in m.HostInformation)
			{
                _hostInformation.Add(hostInformation);
			}

			foreach (string hostLink in m.HostLinks)
			{
				_hostLinks.Add(hostLink);
			}

            _monitorColumns = new tvMonitorColumnCollection();

			// Columns are copied like the ports, so changing a column mapping on the copy leaves
			// the source alone.
			foreach (tvMonitorColumn monitorColumn in m.MonitorColumns)
			{
				_monitorColumns.Add(new tvMonitorColumn(monitorColumn));
			}

            _ports = new tvPortCollection();

			foreach (tvPort port in m.Ports)
			{
                _ports.Add(new tvPort(port));
			}
			
        }

		#endregion //constructors

		#region properties

		public string Project
		{
			get { return _project;}
			set { _project = value;}
		}

		public string Location
		{
			get { return _location;}
			set { _location = value;}
		}

		public string Building
		{
			get { return _building;}
			set { _building = value;}
		}

		public string Group
		{
			get { return _group;}
			set { _group = value;}
		}

		public string RoomName
		{
			get { return _room;}
			set { _room = value;}
		}

		public string DriverFileName
		{
			get { return _driverFileName; }
			set { _driverFileName = value; }
		}

		public string MonitorAssetNumber
		{
			get { return _monitorAssetNumber; }
			set { _monitorAssetNumber = value; }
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

		public string InstallDate
		{
			get { return _installDate; }
			set { _installDate = value; }
		}

		public string WarrantyDate
		{
			get { return _warrantyDate; }
			set { _warrantyDate = value; }
		}

		public bool DHCPEnabled
		{
			get { return _dhcpEnabled; }
			set { _dhcpEnabled = value; }
		}

		public string IPAddressInternal
		{
			get { return _ipAddressInternal; }
			set { _ipAddressInternal = value; }
		}

		public string Subnet
		{
			get { return _subnet; }
			set { _subnet = value; }
		}

		public string Gateway
		{
			get { return _gateway; }
			set { _gateway = value; }
		}

		public bool DHCPDNSEnabled
		{
			get { return _dhcpDnsEnabled; }
			set { _dhcpDnsEnabled = value; }
		}

		public string PrimaryDNS
		{
			get { return _dnsPrimary; }
			set { _dnsPrimary = value; }
		}

		public string SecondaryDNS
		{
			get { return _dnsSecondary; }
			set { _dnsSecondary = value; }
		}

		public string SMTPServer
		{
			get { return _smtpServer; }
			set { _smtpServer = value; }
		}

		public string DomainName
		{
			get { return _domainName; }
			set { _domainName = value; }
		}

		public string EMailUserName
		{
			get { return _emailUserName; }
			set { _emailUserName = value; }
		}

		public string EMailPassword
		{
			get { return _emailPassword; }
			set { _emailPassword = value; }
		}

		public string EMailFrom
		{
			get { return _emailFrom; }
			set { _emailFrom = value; }
		}

		public string EMailToNormal
		{
			get { return _emailToNormal; }
			set { _emailToNormal = value; }
		}

		public string EMailToSecurity
		{
			get { return _emailToSecurity; }
			set { _emailToSecurity = value; }
		}

		public string HTMLUserName
		{
			get { return _htmlUserName; }
			set { _htmlUserName = value; }
		}

		public string HTMLPassword
		{
			get { return _htmlPassword; }
			set { _htmlPassword = value; }
		}

		public int SMTPOutgoingPort
		{
			get { return _smtpOutgoingPort; }
			set { _smtpOutgoingPort = value; }
		}

		public bool EnableSecurity
		{
			get { return _enableSecurity; }
			set { _enableSecurity = value; }
		}

		public bool EnableUsageReport
		{
			get { return _enableUsageReport; }
			set { _enableUsageReport = value; }
		}

		public bool EnableErrorMessages
		{
			get { return _enableErrorMessages; }
			set { _enableErrorMessages = value; }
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

		public int MacroOnStart
		{
			get { return _macroOnStart; }
			set { _macroOnStart = value; }
		}

		public int MacroOnSystemOffTimer
		{
			get { return _macroOnSystemOffTimer; }
			set { _macroOnSystemOffTimer = value; }
		}

		public int MacroOnTekControlConnect
		{
			get { return _macroOnTekControlConnect; }
			set { _macroOnTekControlConnect = value; }
		}

		public int MacroOnTekControlDisconnect
		{
			get { return _macroOnTekControlDisconnect; }
			set { _macroOnTekControlDisconnect = value; }
		}

		public int MacroOnDeviceOn
		{
			get { return _macroOnDeviceOn; }
			set { _macroOnDeviceOn = value; }
		}

		public int MacroOnDeviceOff
		{
			get { return _macroOnDeviceOff; }
			set { _macroOnDeviceOff = value; }
		}

		public int MacroOnDevice2On
		{
			get { return _macroOnDevice2On; }
			set { _macroOnDevice2On = value; }
		}

		public int MacroOnDevice2Off
		{
			get { return _macroOnDevice2Off; }
			set { _macroOnDevice2Off = value; }
		}

		public int MacroOnDevice3On
		{
			get { return _macroOnDevice3On; }
			set { _macroOnDevice3On = value; }
		}

		public int MacroOnDevice3Off
		{
			get { return _macroOnDevice3Off; }
			set { _macroOnDevice3Off = value; }
		}
		
		public int MacroOnDevice4On
		{
			get { return _macroOnDevice4On; }
			set { _macroOnDevice4On = value; }
		}

		public int MacroOnDevice4Off
		{
			get { return _macroOnDevice4Off; }
			set { _macroOnDevice4Off = value; }
		}

		public int MacroOnDevice5On
		{
			get { return _macroOnDevice5On; }
			set { _macroOnDevice5On = value; }
		}

		public int MacroOnDevice5Off
		{
			get { return _macroOnDevice5Off; }
			set { _macroOnDevice5Off = value; }
		}

		public int MacroOnDevice6On
		{
			get { return _macroOnDevice6On; }
			set { _macroOnDevice6On = value; }
		}

		public int MacroOnDevice6Off
		{
			get { return _macroOnDevice6Off; }
			set { _macroOnDevice6Off = value; }
		}

		public bool UseSNMP
		{
			get { return _useSNMP; }
			set { _useSNMP = value; }
		}

		public int MacroOnMotionOff
		{
			get { return _macroOnMotionOff; }
			set { _macroOnMotionOff = value; }
		}

		public int MaxMacros
		{
			get { return _maxMacros; }
			set { _maxMacros = value; }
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
		
		public string[] MessagesNormal
		{
			get { return _messagesNormal; }
			set { _messagesNormal = value; }
		}

		public string[] MessagesSecurity
		{
			get { return _messagesSecurity; }
			set { _messagesSecurity = value; }
		}

		public tvMacroCollection Macros
		{
			get { return _macros; }
			set { _macros = value; }
		}

		public tvScheduleCollection Schedules
		{
			get { return _schedules; }
			set { _schedules = value; }
		}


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
        /// Ports are left out of JSON, so a serialized monitor comes back with no ports unless they
        /// are set again.
        /// </summary>
        [JsonIgnore]
		public tvPortCollection Ports
		{
			get { return _ports; }
			set { _ports = value; }
		}

		public tvMonitorColumnCollection MonitorColumns
		{
			get { return _monitorColumns; }
			set { _monitorColumns = value; }
		}
		
		private int ScheduleOnOffValue
		{
			get { return 0; }
		}

		#endregion //properties

		#region methods



		/// <summary>
		/// A location is complete only when location, building, group, room and the unit name are
		/// all non-empty; the project is not checked.
		/// </summary>
		public bool HasCompleteLocation()
		{
			bool flag = true;

			if (_location == string.Empty || _location == null) 
			{ flag = false; }
			
			if (_building == string.Empty || _building == null) 
			{ flag = false; }
			
			if (_group == string.Empty || _group == null) 
			{ flag = false; }
			
			if (_room == string.Empty || _room == null) 
			{ flag = false; }
			
			if (_name == string.Empty || _name == null) 
			{ flag = false; }

			return flag;
		}

		/// <summary>
		/// Maps one column to a target, clearing that target from any other column first so each
		/// target has at most one column.
		/// </summary>
		public bool MonitorColumnMap(tvMonitorColumn columnToMap, string mapTo)
		{
			bool foundColumn = false;
			// The loop runs to the end, so a column after the matched one that holds the target
			// is cleared too.
			for (int count=0;count<_monitorColumns.Count;++count)
			{	
				// if a column already exists just change the mapping to add or delete between the boxes
				if (mapTo == _monitorColumns[count].MappedTo)
				{
					_monitorColumns[count].MappedTo = string.Empty;
				}

				// Equality here is the column type's own == comparison; a match with a different
				// key is replaced by the given object.
				if (!foundColumn && columnToMap == _monitorColumns[count])
				{
					// if the key is not the same replace the column to be cool
					if (_monitorColumns[count].Key != columnToMap.Key)
					{
						_monitorColumns.RemoveAt(count);
						_monitorColumns.Insert(count, columnToMap);
					}
					_monitorColumns[count].MappedTo = mapTo;
					foundColumn = true;
				}
			}

			// if its not found yet add it to the list
			if (!foundColumn)
			{
				// An unmatched column is added as a copy, so later changes to the caller's object
				// do not affect the stored one.
				tvMonitorColumn newColumn = new tvMonitorColumn(columnToMap);
				newColumn.MappedTo = mapTo;
				_monitorColumns.Add(newColumn);
				// This method always returns true.
				foundColumn = true;
			}

			return foundColumn;
		}

		/// <summary>
		/// Replaces all columns with copies of the given ones; the result is always false.
		/// </summary>
		public bool MonitorColumnSet(tvMonitorColumnCollection columns)
		{
			bool foundColumn = false;

			_monitorColumns.Clear();
			foreach (tvMonitorColumn monitorColumn in columns)
			{
				_monitorColumns.Add(new tvMonitorColumn(monitorColumn));
			}

			return foundColumn;
		}

		/// <summary>
		/// Removes only the first column mapped to the target and always returns false.
		/// </summary>
		public bool MonitorColumnMapClear(string mappedTo)
		{
			bool foundColumn = false;
			for (int count=0;count<_monitorColumns.Count;++count)
			{	
				if (mappedTo == _monitorColumns[count].MappedTo)
				{
					_monitorColumns.RemoveAt(count);
					break;
				}
			}

			return foundColumn;
		}

		#endregion //methods

		#region members

		protected string _project;
		protected string _location;
		protected string _building;
		protected string _group;
		protected string _room;

		protected string _driverFileName;
		protected string _monitorAssetNumber;
		protected string _deviceManufacturer;
		protected string _deviceModelNumber;
		protected string _deviceSerialNumber;
		protected string _deviceAssetNumber;
		protected string _device2Manufacturer;
		protected string _device2ModelNumber;
		protected string _device2SerialNumber;
		protected string _device2AssetNumber;
		protected string _device3Manufacturer;
		protected string _device3ModelNumber;
		protected string _device3SerialNumber;
		protected string _device3AssetNumber;
		protected string _device4Manufacturer;
		protected string _device4ModelNumber;
		protected string _device4SerialNumber;
		protected string _device4AssetNumber;
		protected string _device5Manufacturer;
		protected string _device5ModelNumber;
		protected string _device5SerialNumber;
		protected string _device5AssetNumber;
		protected string _device6Manufacturer;
		protected string _device6ModelNumber;
		protected string _device6SerialNumber;
		protected string _device6AssetNumber;

		protected string _purchaseDate;
		protected string _installer;
		protected string _installDate;
		protected string _warrantyDate;

		protected tvMacroCollection _macros;
		protected tvScheduleCollection _schedules;

		protected bool _dhcpEnabled;
		protected string _ipAddressInternal;
		protected string _subnet;
		protected string _gateway;

		protected bool _dhcpDnsEnabled;
		protected string _dnsPrimary;
		protected string _dnsSecondary;

		protected string _smtpServer;
		protected string _domainName;
		protected string _emailUserName;
		protected string _emailPassword;
		protected string _emailFrom;
		protected string _emailToNormal;
		protected string _emailToSecurity;

		protected string _htmlUserName;
		protected string _htmlPassword;

		protected int _smtpOutgoingPort;

		protected bool _enableSecurity;
		protected bool _enableUsageReport;
		protected bool _enableErrorMessages;
		protected bool _enableSystemOffTimer;
		protected bool _enableMotionOffTimer;
		protected bool _enableTekBus;

		protected int _utcOffset;
		protected bool _adjustForDaylightSavings;

		protected int _macroOnStart;
		protected int _macroOnSystemOffTimer;
		protected int _macroOnMotionOffTimer;
		protected int _macroOnTekControlConnect;
		protected int _macroOnTekControlDisconnect;
		protected int _macroOnDeviceOn;
		protected int _macroOnDeviceOff;
		protected int _macroOnDevice2On;
		protected int _macroOnDevice2Off;
		protected int _macroOnDevice3On;
		protected int _macroOnDevice3Off;
		protected int _macroOnDevice4On;
		protected int _macroOnDevice4Off;
		protected int _macroOnDevice5On;
		protected int _macroOnDevice5Off;
		protected int _macroOnDevice6On;
		protected int _macroOnDevice6Off;
		protected bool _useSNMP;
		protected int _macroOnMotionOff;
		protected int _maxMacros;

		protected ArrayList _hostInformation;
		protected ArrayList _hostLinks;

		protected string[] _messagesNormal;
		protected string[] _messagesSecurity;

		protected tvPortCollection _ports;
		protected tvMonitorColumnCollection _monitorColumns;

		#endregion //members
	}
}
