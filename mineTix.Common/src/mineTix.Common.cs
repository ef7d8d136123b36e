/*
 * Declares the shared codes of the program: enums, event-handler delegates and two interfaces,
 * spread over namespaces for the object model, the communication service, data files, drivers and
 * serial settings. None of these types holds state or runs logic, so the numeric values are what
 * other code depends on, and the names are only labels. Several enums repeat values found in
 * others. baseConfigPayloadTypes mirrors three tvClassTypeShort codes. The command, option and tag
 * enums share codes such as 73 and 79. Renumbering a member can therefore break a match with
 * another enum.
 */
using System;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.CSharp;
using Newtonsoft.Json;
using mineTix.Common.CommunicationService;

namespace mineTix.Common
{
	/// <summary>
	/// The same codes as tvDeviceSettings, tvError and tvErrorCollection in tvClassTypeShort; the
	/// device-settings file reader checks for 13824.
	/// </summary>
	public enum baseConfigPayloadTypes : short
	{
		/// <summary>
		/// Both enums are short-based with equal values, so a cast keeps the member. For example,
		/// (baseConfigPayloadTypes)tvClassTypeShort.tvError is TVERROR, because both are 14336.
		/// </summary>
		DEVICE_SETTINGS = 13824,
		TVERROR = 14336,
		ERROR_COLLECTION = 14352
	}
	//--------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Each code is a byte, so every value must stay within 0..255. Codes are not in name order, so
	/// a field's code cannot be worked out from its name or its neighbour.
	/// </summary>
	public enum dataFieldServer : byte
	{
		/// <summary>
		/// Codes 0 to 33 follow declaration order. After that the list jumps, and 34–39, 85–89, 99,
		/// 158–199 and 202–255 belong to no field.
		/// </summary>
		ipAddress = 0,
		subnet = 1,
		gateway = 2,
		tekPatrolPort = 3,
		tekControlPort = 4,
		passCode = 5,
		emailUser = 6,
		emailPassword = 7,
		emailFrom = 8,
		emailToNormal = 9,
		emailToSecurity = 10,
		smtpServer = 11,
		domainName = 12,
		dnsPrimary = 13,
		dnsSecondary = 14,
		htmlUser = 15,
		htmlPassword = 16,
		enableSecurity = 17,
		enableUsageReport = 18,
		enableErrorMessages = 19,
		enableSystemOffTimer = 20,
		enableLockout = 21,
		smtpPort = 22,
		enableMotionOffTimer = 23,
		enableSNMP = 24,
		macroSystemStart = 25,
		macroSystemOffTimer = 26,
		macroTekControlConnect = 27,
		macroTekControlDisconnect = 28,
		scheduleOnOff = 29,
		schedule1 = 30,
		schedule2 = 31,
		schedule3 = 32,
		schedule4 = 33,
		/// <summary>
		/// Macros 1 to 30 sit at 39 plus their number, so macro01 is 40 and macro30 is 69. Code 70
		/// onward belongs to emailMessageNormal01, so this run cannot grow in place.
		/// </summary>
		macro01 = 40,
		macro02 = 41,
		macro03 = 42,
		macro04 = 43,
		macro05 = 44,
		macro06 = 45,
		macro07 = 46,
		macro08 = 47,
		macro09 = 48,
		macro10 = 49,
		macro11 = 50,
		macro12 = 51,
		macro13 = 52,
		macro14 = 53,
		macro15 = 54,
		macro16 = 55,
		macro17 = 56,
		macro18 = 57,
		macro19 = 58,
		macro20 = 59,
		macro21 = 60,
		macro22 = 61,
		macro23 = 62,
		macro24 = 63,
		macro25 = 64,
		macro26 = 65,
		macro27 = 66,
		macro28 = 67,
		macro29 = 68,
		macro30 = 69,
		/// <summary>
		/// Macros 31 to 80 sit at 69 plus their number, so macro31 is 100 and macro80 is 149. Any
		/// code computed from a macro number must pick its formula by whether the number is above
		/// 30.
		/// </summary>
		macro31 = 100,
		macro32 = 101,
		macro33 = 102,
		macro34 = 103,
		macro35 = 104,
		macro36 = 105,
		macro37 = 106,
		macro38 = 107,
		macro39 = 108,
		macro40 = 109,
		macro41 = 110,
		macro42 = 111,
		macro43 = 112,
		macro44 = 113,
		macro45 = 114,
		macro46 = 115,
		macro47 = 116,
		macro48 = 117,
		macro49 = 118,
		macro50 = 119,
		macro51 = 120,
		macro52 = 121,
		macro53 = 122,
		macro54 = 123,
		macro55 = 124,
		macro56 = 125,
		macro57 = 126,
		macro58 = 127,
		macro59 = 128,
		macro60 = 129,
		macro61 = 130,
		macro62 = 131,
		macro63 = 132,
		macro64 = 133,
		macro65 = 134,
		macro66 = 135,
		macro67 = 136,
		macro68 = 137,
		macro69 = 138,
		macro70 = 139,
		macro71 = 140,
		macro72 = 141,
		macro73 = 142,
		macro74 = 143,
		macro75 = 144,
		macro76 = 145,
		macro77 = 146,
		macro78 = 147,
		macro79 = 148,
		macro80 = 149,
		/// <summary>
		/// These members are declared after macro80 but have lower values. Enum.GetValues returns
		/// members sorted by value, so they come out between macro30 and dhcpEnabled, not in source
		/// order.
		/// </summary>
		emailMessageNormal01 = 70,
		emailMessageNormal02 = 71,
		emailMessageNormal03 = 72,
		emailMessageNormal04 = 73,
		emailMessageNormal05 = 74,
		emailMessageNormal06 = 75,
		emailMessageNormal07 = 76,
		emailMessageNormal08 = 77,
		emailMessageNormal09 = 78,
		emailMessageNormal10 = 79,
		/// <summary>
		/// Security messages continue the normal run, so security message n has code 79 + n. For
		/// example, emailMessageSecurity05 is 84.
		/// </summary>
		emailMessageSecurity01 = 80,
		emailMessageSecurity02 = 81,
		emailMessageSecurity03 = 82,
		emailMessageSecurity04 = 83,
		emailMessageSecurity05 = 84,
		dhcpEnabled = 90,
		utcOffset = 91,
		macAddress = 92,
		adjustForDaylightSavings = 93,
		/// <summary>
		/// Device 1 uses 94 for off and 95 for on. Device 2 uses 97 and 98, with
		/// macroMotionOffTimer at 96 between the two pairs. No single formula maps devices 1 and 2
		/// to their codes.
		/// </summary>
		macroDeviceOff = 94,
		macroDeviceOn = 95,
		macroMotionOffTimer = 96,
		macroDevice2Off = 97,
		macroDevice2On = 98,
		/// <summary>
		/// For devices 3 to 6, off is 150 + 2 × (n − 3) and on is off + 1. Device 5 gives 154 and
		/// 155, and device 6 gives 156 and 157.
		/// </summary>
		macroDevice3Off = 150,
		macroDevice3On = 151,
		macroDevice4Off = 152,
		macroDevice4On = 153,
		macroDevice5Off = 154,
		macroDevice5On = 155,
		macroDevice6Off = 156,
		macroDevice6On = 157,
		/// <summary>
		/// reset and saveReset sit at 200 and 201, above every data field (the highest is 157). A
		/// check for codes of 200 and up therefore separates these two from field codes.
		/// </summary>
		reset = 200,
		saveReset = 201
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvAttributeEnum : int
	{
		/// <summary>
		/// No member is 0. A default or unset tvAttributeEnum field holds 0, which is neither
		/// Information nor Link.
		/// </summary>
		Information = 1,
		Link = 2
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvChecksumType : byte
	{
		/// <summary>
		/// None is 0, so a zeroed or unset checksum type means no checksum rather than CRC.
		/// </summary>
		None = 0,
		CRCCyclicalRedundancyCheck = 1,
		XORExclusiveOR = 2
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvClassTypeShort : short
	{
		/// <summary>
		/// Every ...Collection member equals its item code plus 16. For example, tvMacro is 20480
		/// and tvMacroCollection is 20496, and tvFacility is 14976 and tvFacilityCollection is
		/// 14992. The base type is short, so a new code above 32767 will not compile as a member.
		/// </summary>
		tvCommandMonitor = 8192,
		tvCommandMonitorCollection = 8208,
		tvDeviceCommand = 12288,
		tvDeviceCommandCollection = 12304,
		tvDeviceCommandConfiguration = 12352,
		tvDeviceCommandConfigurationCollection = 12368,
		tvDeviceCommandOption = 12416,
		tvDeviceCommandOptionCollection = 12432,
		tvDeviceCommandOptionConfiguration = 12448,
		tvDeviceCommandOptionConfigurationCollection = 12464,
		tvDeviceCommandInput = 12480,
		tvDeviceCommandInputOption = 12512,
		tvDeviceCommandIP = 12528,
		tvDeviceCommandIPOption = 12533,
		tvDeviceCommandSelector = 12672,
		tvDeviceCommandSelectorCollection = 12688,
		tvDeviceCommandSerial = 12736,
		tvDeviceCommandSerialOption = 12752,
		tvDeviceCommandOptionSelector = 12928,
		tvDeviceCommandOptionSelectorCollection = 12944,
		tvDeviceCommandOutput = 13120,
		tvDeviceCommandOutputOption = 13152,
		tvDeviceCommandPlatform = 13184,
		tvDeviceCommandPlatformOption = 13216,
		tvDeviceCommandStatus = 13248,
		tvDeviceCommandStatusOption = 13264,
		tvDeviceInput = 13344,
		tvDeviceIP = 13360,
		tvDeviceOutput = 13376,
		tvDevicePlatform = 13408,
		tvDeviceSerial = 13440,
		tvDeviceStatus = 13600,
		/// <summary>
		/// baseConfigPayloadTypes.DEVICE_SETTINGS, TVERROR and ERROR_COLLECTION repeat this value
		/// and the next two. A change here leaves the two enums out of step unless both are edited.
		/// </summary>
		tvDeviceSettings = 13824,
		tvError = 14336,
		tvErrorCollection = 14352,
		tvFacility = 14976,
		tvFacilityCollection = 14992,
		tvIPRange = 17408,
		tvIPRangeCollection = 17424,
		tvMacro = 20480,
		tvMacroCollection = 20496,
		tvMacroConditionTest = 20544,
		tvMacroElement = 20608,
		tvMacroElementCollection = 20624,
		/// <summary>
		/// tvMacroElementEnd (20752) is declared before tvMacroElementScriptCommand (20736) but is
		/// larger. Value order and source order differ here.
		/// </summary>
		tvMacroElementEnd = 20752,
		tvMacroElementScriptCommand = 20736,
		tvMacroElementScriptCommandOption = 20768,
		tvMacroElementCondition = 20800,
		tvMacroElementMail = 20816,
		tvMacroElementWait = 20832,
		tvMonitor = 21056,
		tvMonitorCollection = 21072,
		tvMonitorActive = 21120,
		tvMonitorColumn = 21248,
		tvMonitorColumnCollection = 21264,
		tvMonitorMap = 21376,
		tvMonitorMapCollection = 21392,
		tvMonitorPhantom = 21440,
		tvMonitorSettings = 21504,
		tvMonitorSettingsCollection = 21520,
		tvMonitorStandard = 21632,
		tvPlatformConfiguration = 23680,
		tvPort = 23840,
		tvPortCollection = 23856,
		tvPortConfiguration = 23936,
		tvPortConfigurationCollection = 23952,
		tvPortSelector = 23968,
		tvPortSelectorCollection = 23984,
		tvProject = 24064,
		tvProjectCollection = 24080,
		tvReportFilter = 24096,
		tvReportFilterCollection = 24112,
		tvReportSettings = 24128,
		tvSchedule = 27264,
		tvScheduleCollection = 27280,
		tvScheduleClockTime = 27392,
		tvScheduleDate = 27456,
		tvSerialSettings = 27712,
		tvTekControlConfiguration = 28800,
		tvTekControlConfigurationCollection = 28816,
		tvTekControlSettings = 28928,
		tvTekLinkMacro = 29056,
		tvTekLinkMacroElement = 29088,
		tvTekLinkMacroElementCollection = 29104,
		tvTekLinkSettings = 29120,
		tvPrivaLiaSettings = 29184,
		tvView = 30208,
		tvViewCollection = 30224,
		tvViewColumn = 30336,
		tvViewColumnCollection = 30352,
		/// <summary>
		/// 30368 is the highest code in the enum.
		/// </summary>
		tvUsageReport = 30368,
	}
	//------------------------------------------------------------------------------------------------------------------------
	public enum tvDeviceCommandOptionType : byte
	{
		/// <summary>
		/// These values match other enums. 79 is DeviceCommandType.Control and Information, 120 is
		/// InformationBitwise and 109 is InformationMutex. 73 is
		/// tvDeviceCommandType.tvDeviceCommandInteger. A cast by value between these enums lands on
		/// the paired member.
		/// </summary>
		tvDeviceCommandOptionByte = 79,
		tvDeviceCommandOptionInteger = 73,
		tvDeviceCommandOptionStatusBitwise = 120,
		tvDeviceCommandOptionStatusMutex = 109
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvDeviceCommandType : byte
	{
		/// <summary>
		/// tvDeviceCommandByte, tvDeviceCommandInteger and tvDeviceCommandStatusMutex equal
		/// TagNames.tagNameByte, tagNameInt and tagNameStatus (66, 73 and 77). Casts between the
		/// two enums keep these meanings.
		/// </summary>
		tvDeviceCommandByte = 66,
		tvDeviceCommandInteger = 73,
		tvDeviceCommandStatusBitwise = 88,
		tvDeviceCommandString = 83,
		tvDeviceCommandStatusMutex = 77,
		tvDeviceCommandInput = 89,
		tvDeviceCommandDate = 68,
		tvDeviceCommandTime = 84,
		/// <summary>
		/// RelatedCommand and Temporary are kept at the top of the byte range, apart from the letter
		/// codes that commands carry in header byte 2.
		/// </summary>
		RelatedCommand = 254,
		Temporary = 253
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvDeviceEditorAction : short
	{
		/// <summary>
		/// The values run from 1 to 5. An unset tvDeviceEditorAction holds 0, which is none of
		/// these actions.
		/// </summary>
		Clear = 1,
		Refresh = 2,
		Add = 3,
		Show = 4,
		Delete = 5
	}
	//---------------------------------------------------------------------------------------------------------------------------
	public enum tvDeviceType : int
	{
		/// <summary>
		/// The values run from 1 to 19 without gaps. 0 is not a member, so an unset field reads as
		/// an undefined device type rather than DefaultConfiguration.
		/// </summary>
		DefaultConfiguration = 1,
		Projector = 2,
		PlasmaOrLCDOrMonitor = 3,
		ControlSystem = 4,
		Lighting = 5,
		HVAC = 6,
		Security = 7,
		Irrigation = 8,
		TheftDetector = 9,
		OccupancyDetector = 10,
		ScreenRelay = 11,
		Alarm = 12,
		Switcher = 13,
		SwitchPanel = 14,
		IR = 15,
		PowerControl = 16,
		Miscellaneous = 17,
		AudioVideoExperts = 18,
		Serial = 19
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public delegate void tvEventHandler(object sender, tvEventArgs e);
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvExecuteCommand : int
	{
		/// <summary>
		/// SystemOff is 0, so an unset tvExecuteCommand means SystemOff.
		/// </summary>
		SystemOff = 0,
		SystemOn = 1,
		DeviceOff = 2,
		DeviceOn = 3,
		ClearErrors = 4
	}
	///--------------------------------------------------------------------------------------------------------------------------
	public enum tvFacilityLevel : int
	{
		/// <summary>
		/// None lies below Project: the project root node has no level, and the >= tests on levels
		/// need it to sort first.
		/// </summary>
		None = -1,
		/// <summary>
		/// Levels rise by one from Project (0) to Monitor (5), so a comparison such as level &gt;=
		/// Room selects only Room and Monitor.
		/// </summary>
		Project = 0,
		Location = 1,
		Building = 2,
		Group = 3,
		Room = 4,
		Monitor = 5
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMacroBooleanJoinType : byte
	{
		/// <summary>
		/// None is 0, so an unset join type means no join.
		/// </summary>
		None = 0,
		ScriptBooleanOr = 1,
		ScriptBooleanNOr = 2,
		ScriptBooleanAnd = 3,
		ScriptBooleanNAnd = 4,
		ScriptBooleanExclusiveOr = 5
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMacroConditionType : byte
	{
		/// <summary>
		/// The values run from 1 to 6, and 0 names no condition.
		/// </summary>
		Equals = 1,
		NotEquals = 2,
		LessThan = 3,
		LessThanOrEqual = 4,
		GreaterThan = 5,
		GreaterThanOrEqual = 6,
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMacroElementType : int
	{
		/// <summary>
		/// ScriptCommandOption is 1 here but 0 in tvMacroVariableType. A value cast from one enum
		/// to the other changes meaning.
		/// </summary>
		ScriptCommand = 0,
		ScriptCommandOption = 1,
		ScriptCondition = 2,
		ScriptWait = 3,
		ScriptMail = 4,
		ScriptEnd = 5
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMacroVariableType : byte
	{
		/// <summary>
		/// ScriptCommandOption is 0 here, so an unset variable type reads as a command option, not
		/// a byte.
		/// </summary>
		ScriptCommandOption = 0,
		ScriptByte = 1,
		ScriptInteger = 2,
		ScriptString = 3,
		ScriptDateTime = 4
	}
	///--------------------------------------------------------------------------------------------------------------------------
	public enum tvMonitorEventType : byte
	{
		/// <summary>
		/// The values start at 1, so 0 is not an event type.
		/// </summary>
		Add = 1,
		Delete = 2,
		Link = 3,
		MultiSelect = 4,
		Deselect = 5
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMonitorGridColumnType : int
	{
		/// <summary>
		/// The LED kinds come in pairs that list the same two colours in swapped order, such as
		/// RedGreen 5 and GreenRed 6, or GrayRed 9 and RedGray 10. Text is 0 and is the value of an
		/// unset column type.
		/// </summary>
		Text = 0,
		Number = 1,
		IconLEDDevicePower = 2,
		IconLEDLamp = 3,
		IconLEDMaintenance = 4,
		IconLEDRedGreen = 5,
		IconLEDGreenRed = 6,
		IconLEDGrayGreen = 7,
		IconLEDGreenGray = 8,
		IconLEDGrayRed = 9,
		IconLEDRedGray = 10
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public delegate void tvMonitorLoadEventHandler(object sender, tvMonitorLoadEventArgs e);
	//--------------------------------------------------------------------------------------------------------------------------
	public delegate void tvMonitorMapEventHandler(object sender, tvMonitorMapEventArgs e);
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMonitorModelNumbers : int
	{
		/// <summary>
		/// The values 2, 3 and 5 skip 4, so a model value of 4 casts to no named member.
		/// </summary>
		mtModelSerial3 = 2,
		mtModelSerial4 = 3,
		mtModelSerial6 = 5
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMonitorSerialPorts : int
	{
		/// <summary>
		/// portSerialN equals N + 1 for N from 1 to 6; for example, portSerial4 is 5. The value 1
		/// is not used.
		/// </summary>
		portSystem = 0,
		portSerial1 = 2,
		portSerial2 = 3,
		portSerial3 = 4,
		portSerial4 = 5,
		portSerial5 = 6,
		portSerial6 = 7,
		portSystemHardware = 74
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvMonitorType : int
	{
		/// <summary>
		/// These values are one lower than the matching tvObjectType members.
		/// tvMonitorType.tvMonitorPhantom (1) cast to tvObjectType gives tvMonitorActive (1), so
		/// conversions must go by name.
		/// </summary>
		tvMonitorActive = 0,
		tvMonitorPhantom = 1,
		tvMonitorStub = 2
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvObjectAction : int
	{
		/// <summary>
		/// Codes 0 to 12 are contiguous. Add is the default of an unset action.
		/// </summary>
		Add = 0,
		Update = 1,
		Remove = 2,
		ConfigureSettings = 3,
		Select = 4,
		Refresh = 5,
		RefreshAll = 6,
		Control = 7,
		MacroExecute = 8,
		CommandExecute = 9,
		MoveMonitorToHold = 10,
		LinkList = 11,
		ErrorPopUp = 12,
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public interface tvObjectInterface
	{
		/// <summary>
		/// objectType has no setter, so each implementer fixes its own type. Id and Errors can be
		/// replaced by callers.
		/// </summary>
		int Id { get; set; }
		tvObjectType objectType { get; }
		tvErrorCollection Errors { get; set; }
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvObjectType : int
	{
		/// <summary>
		/// The monitor kinds 1 to 3 equal tvMonitorType's 0 to 2 plus one.
		/// </summary>
		tvFacility = 0,
		tvMonitorActive = 1,
		tvMonitorPhantom = 2,
		tvMonitorStub = 3,
		tvMonitorBase = 4,
		tvItemList = 5,
		tvNodeList = 6
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvPortType : byte
	{
		/// <summary>
		/// Codes 0 to 12 are contiguous. Clock sits alone at 255, the top of the byte range.
		/// </summary>
		Serial = 0,
		Ethernet = 1,
		SerialRS232 = 2,
		DigitalRelay = 3,
		DigitalInput = 4,
		InfraredSend = 5,
		InfraredReceive = 6,
		AnalogToDigitalInput = 7,
		DigitalToAnalogOutput = 8,
		DigitalOutput = 9,
		Platform = 10,
		Status = 11,
		IPDevice = 12,
		Clock = 255
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public delegate void tvProgressEventHandler(object sender, tvProgressEventArgs e);
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvProjectAccessLevel : int
	{
		/// <summary>
		/// The values start at 1. An unset access level holds 0, which matches none of the three
		/// roles.
		/// </summary>
		Administrator = 1,
		HelpDesk = 2,
		Monitor = 3
	}
	//---------------------------------------------------------------------------------------------------------------------------
	public enum tvScheduleDays : int
	{
		/// <summary>
		/// System.DayOfWeek numbers Sunday as 0, so converting from it needs + 1. For example,
		/// DayOfWeek.Wednesday (3) becomes tvWednesday (4).
		/// </summary>
		tvSunday = 1,
		tvMonday = 2,
		tvTuesday = 3,
		tvWednesday = 4,
		tvThursday = 5,
		tvFriday = 6,
		tvSaturday = 7
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvScheduleInterval : int
	{
		/// <summary>
		/// Neither value is 0, so an unset interval is neither daily nor once.
		/// </summary>
		tvDaily = 1,
		tvOnce = 2
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvServerMessage : int
	{
		/// <summary>
		/// The members have implicit values 0 to 4 in declaration order. Reordering them changes
		/// every code.
		/// </summary>
		findServer,
		getServer,
		getDevice,
		setServer,
		setDevice
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvServerState : int
	{
		/// <summary>
		/// phantom is 0, so an unset server state reads as phantom.
		/// </summary>
		phantom = 0,
		active = 1,
		disabled = 2,
		unresponsive = 3
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvSortType : int
	{
		/// <summary>
		/// None is -1 and Descending is 0, so an unset tvSortType reads as Descending, not None.
		/// </summary>
		None = -1,
		Descending = 0,
		Ascending = 1
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvTekBusDeviceType : int
	{
		TekTouchPad = 0,
		TekPortExpander = 1
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public delegate void tvWizardLoadEventHandler(object sender, tvWizardLoadEventArgs e);
	//--------------------------------------------------------------------------------------------------------------------------
}

namespace mineTix.Common.CommunicationService
{
	public delegate void LocalUpdateHandler(object originator, rxQueItemArgs rxItem);
	//--------------------------------------------------------------------------------------------------------------------------
	public delegate void tvCommunicationServiceTCPEventHandler(object sender, tvCommunicationServiceTCPEventArgs e);
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvControlOperationalCommand : int
	{
		/// <summary>
		/// Codes 0x00 to 0x0A are contiguous. The GiveMe requests take 0x01–0x04 and the HereIs
		/// members take 0x05–0x0A.
		/// </summary>
		Start = 0x00,
		GiveMeAllDeviceControl = 0x01,
		GiveMe1LocationInformation = 0x02,
		GiveMe1DeviceInformation = 0x03,
		GiveMe1DeviceControlInformation = 0x04,
		HereIsAllDeviceControl = 0x05,
		HereIsAllDeviceControlGroup = 0x06,
		HereIsDeviceControlEnd = 0x07,
		HereIs1LocationInformation = 0x08,
		HereIs1DeviceControl = 0x09,
		HereIs1DeviceInformation = 0x0A
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvReceiveRequest : int
	{
		/// <summary>
		/// The members have implicit values 0 to 4, so inserting a member shifts InvalidData and
		/// NoResponse.
		/// </summary>
		locationInformation,
		deviceInformation,
		deviceControl,
		InvalidData,
		NoResponse
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public delegate tvMonitorActive tvSearch(string ipAddress, int portNumber, int timeOut, int passCode, bool raiseEvent);
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvServerOperationalCommand : int
	{
		/// <summary>
		/// The codes run from 0x01 to 0x10 without gaps. An unset value of 0 matches no command.
		/// </summary>
		getServerInfo = 0x01,
		getOpstat = 0x02,
		getLocationAll = 0x03,
		getDeviceAll = 0x04,
		getControlAll = 0x05,
		getLocationOne = 0x06,
		getDeviceOne = 0x07,
		getControlOne = 0x08,
		setServerFile = 0x09,
		dataEnd = 0x0A,
		setLocationOne = 0x0B,
		setControlOne = 0x0C,
		getFile = 0x0D,
		getAllData = 0x0E,
		getDSFile = 0x0F,
		getDriverInfo = 0x10
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvServerStatusCommunication : byte
	{
		/// <summary>
		/// These codes are sequential, not bit flags, so a status holds one of them. ok is 0.
		/// </summary>
		ok = 0x00,
		invalidData = 0x01,
		invalidCommand = 0x02,
		deviceLocked = 0x03,
		checkSumError = 0x04,
		busy = 0x05,
		tooMuchData = 0x06,
		dataEnd = 0x07,
		invalidSerialNumber = 0x08,
		responseTimeOut = 0x09,
		deviceNotReady = 0x0A,
		invalidPassCode = 0x0B
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvServerStatusOperational : byte
	{
		/// <summary>
		/// Each non-zero member is a distinct bit, so several can be ORed into one byte and tested
		/// with &amp;. The enum has no [Flags] attribute, so ToString of a combination such as
		/// newDeviceData | configurationChanged (0x03) prints the number 3.
		/// </summary>
		ok = 0,
		newDeviceData = 0x01,
		configurationChanged = 0x02,
		configurationError = 0x04,
		ioError = 0x08,
		timerError = 0x10,
		newLocationData = 0x20
	}
	//------------------------------------------------------------------------------------------------------------------------
	public enum tvTransmitError : int
	{
		/// <summary>
		/// ok is 0, so an unset transmit error means success.
		/// </summary>
		ok = 0,
		timeout = 1,
		monitorError = 2
	}
	//-------------------------------------------------------------------------------------------------------------------------
	public enum tvTransmitRequest : int
	{
		/// <summary>
		/// Codes 0x00 to 0x16 are contiguous. GetControl is the default of an unset request.
		/// </summary>
		GetControl = 0x00,
		GetMap = 0x01,
		GetMonitorTemplate = 0x02,
		GetDeviceTemplate = 0x03,
		Load = 0x04,
		LoadROMOnly = 0x05,
		LoadDriverOnly = 0x06,
		Refresh = 0x07,
		RefreshAll = 0x08,
		RefreshStatus = 0x09,
		SearchIPAddressForMonitor = 0x0A,
		SearchIPRangeForMonitors = 0x0B,
		SearchForLostMonitor = 0x0C,
		Set = 0x0D,
		SetTime = 0x0E,
		TestFirst = 0x0F,
		UploadControl = 0x10,
		UploadMonitorTemplate = 0x11,
		UploadDeviceTemplate = 0x12,
		ClearLog = 0x13,
		DownloadLog = 0x14,
		DownloadMessageLog = 0x15,
		ClearMessageLog = 0x16
	}
}
namespace mineTix.Common.DataService
{
	public enum tvFileType : int
	{
		/// <summary>
		/// tvProject is 0 and is the default of an unset file type.
		/// </summary>
		tvProject = 0,
		tvTemplateHost = 1,
		tvTemplateDevice = 2,
		tvDeviceDriver = 3,
		tvMonitorMap = 4,
		tvTekControlCommandSet = 5
	}
}
namespace mineTix.Common.Driver
{
	/// <summary>
	/// Kind letter of a driver option packet, after 'D' and the port: 'O' for a transmit or an
	/// information frame, 'F', 'G' and 'H' for feedback, 'm' and 'x' for status information, and
	/// 'o' for information that is not broadcast. Control and Information share 'O'.
	/// </summary>
	public enum DeviceCommandType : byte
	{
		/// <summary>
		/// Control and Information share the value 79. A switch cannot have a case for both, and
		/// ToString of 79 may return either name.
		/// </summary>
		Control = 79,
		/// <summary>
		/// Status, StatusMutex and StatusBitwise are the consecutive values 70, 71 and 72.
		/// </summary>
		Status = 70,
		StatusMutex = 71,
		StatusBitwise = 72,
		Information = 79,
		InformationMutex = 109,
		InformationBitwise = 120,
		InformationNoBroadcast = 111
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public interface IDeviceDriver
	{
		/// <summary>
		/// PortType has only a getter, so each driver fixes its own port kind. PortNumber has a
		/// setter and can also be changed through SetPortNumber.
		/// </summary>
		int DeviceBaseID { get; set; }
		tvPortType PortType { get; }

		int PortNumber { get; set; }
		int DeviceType { get; set; }
		string Manufacturer { get; set; }
		string DriverName { get; set; }
		string Models { get; set; }
		string ROM { get; set; }
		string Description { get; set; }
		string Version { get; set; }
		tvDeviceCommandCollection Commands { get; set; }
		string FileName { get; set; }
		string DeviceNotes { get; set; }
		string InternalComments { get; set; }
		void SetPortNumber(int portNumber);
		byte[] ToBytes();
		byte[] ToControl();
		byte[] ToInformation();
	}
	//--------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// tagNameByte, tagNameInt and tagNameStatus are the command type bytes 'B', 'I' and 'M' that
	/// JSON commands get; tagNameManfuturer is the zero byte the serial device writes in the same
	/// place.
	/// </summary>
	public enum TagNames : byte
	{
		tagNameManfuturer = 0,
		tagNameByte = 66,
		tagNameInt = 73,
		tagNameStatus = 77
	}
	//--------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// xvaluesSend is the allow-transmit bit of the option byte (tvSerialOperation).
	/// </summary>
	public enum TagValues : byte
	{
		/// <summary>
		/// The member is bit 0. Test it with a bitwise AND, because equality with 1 fails once any
		/// other bit of the byte is set.
		/// </summary>
		xvaluesSend = 1
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvDeviceManufacturerInput : int
	{
		/// <summary>
		/// NotSpecified is 0, so an unset field means not specified.
		/// </summary>
		NotSpecified = 0,
		Input = 1
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvDeviceManufacturerOutput : int
	{
		/// <summary>
		/// NotSpecified is 0, so an unset field means not specified.
		/// </summary>
		NotSpecified = 0,
		Output = 1
	}

	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvDeviceManufacturerPlatform : int
	{
		/// <summary>
		/// NotSpecified is 0, so an unset field means not specified.
		/// </summary>
		NotSpecified = 0,
		MineTix = 1
	}
	//-------------------------------------------------------------------------------------------------------------------------
}
namespace mineTix.Common.DriverFile
{
	public enum tvFileGroupItemType : int
	{
		/// <summary>
		/// Each value is the COB number minus one; for example, COB4 is 3. The value works as a
		/// zero-based index.
		/// </summary>
		COB1 = 0,
		COB2 = 1,
		COB3 = 2,
		COB4 = 3,
		COB5 = 4,
		COB6 = 5
	}
}

namespace mineTix.Common.SerialCommunication
{
	public enum tvSerialDataBits : int
	{
		/// <summary>
		/// Both data-bit values fall within bits 2 and 3 (0x0C).
		/// </summary>
		DataBits7 = 0x08,
		DataBits8 = 0x0C
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvSerialParity : int
	{
		/// <summary>
		/// The parity values use only bits 4 and 5, and the stop-bit values only bits 6 and 7. One
		/// value from each of the data-bit, parity and stop-bit enums can be ORed without overlap;
		/// for example, DataBits8 | Even | StopBits1 is 0x0C | 0x30 | 0x40 = 0x7C.
		/// </summary>
		None = 0x00,
		Odd = 0x10,
		Even = 0x030
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvSerialProtocol : int
	{
		/// <summary>
		/// The value 2 is not used.
		/// </summary>
		RS232C = 0,
		RS422_485 = 1,
		RS485_2Wire = 3
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvSerialSpeed : int
	{
		/// <summary>
		/// The codes do not rise with the rate. Baud115200 (0x08) is numerically above Baud038000
		/// (0x00), and 0x05 to 0x07 are not used, so rates cannot be compared by code.
		/// </summary>
		Baud038000 = 0x00,
		Baud019200 = 0x01,
		Baud009600 = 0x02,
		Baud004800 = 0x03,
		Baud002400 = 0x04,
		Baud115200 = 0x08,
		Baud057600 = 0x09
	}
	//--------------------------------------------------------------------------------------------------------------------------
	public enum tvSerialStopBits : int
	{
		/// <summary>
		/// StopBits2 (0xC0) contains the 0x40 bit of StopBits1. Testing for StopBits1 with &amp;
		/// also matches StopBits2, so compare with equality.
		/// </summary>
		StopBits1 = 0x40,
		StopBits2 = 0xC0
	}
}
