/*
 * Holds the settings of one monitor device: name, serial number, IP and MAC addresses, an address
 * range, patrol and control ports, timeout, pass code, model, protocol, hardware and software
 * versions, plus an error list. The default constructor fills working defaults, and the copy
 * constructor duplicates every field into a new object. The properties are plain get/set over the
 * protected fields, with three exceptions: DriverVersion derives an index into DRIVER_IDs from the
 * hardware version, HasError reads the error count, and Id is fixed at 0.
 */
using System;
using System.Data.SqlClient;
using System.Net;
using System.Xml.Serialization;

namespace mineTix.Common
{
	public class tvMonitorBase : tvObjectInterface
	{
		protected String	_name;
		protected String	_serialNumber;
		protected String	_ipAddress;
		protected String	_macAddress;
		protected String	_beginAddress;
		protected String	_endAddress;
		protected String	_searchIpAddress;
		protected Int32		_portPatrol;
		protected Int32		_portControl;
		protected Int32		_timeOut;
		protected Int32		_protocolVersion;
		protected Int32		_modelNumber;
		protected Int32		_passCode;
		protected Int32		_hardwareVersion;
		protected String	_softwareVersion;

		protected tvErrorCollection _errors;

		#region Constructors

		/// <summary>
		/// Leaves the serial number and IP address null and the protocol and hardware versions 0,
		/// so DriverVersion reports 0 until a hardware version is set.
		/// </summary>
		public tvMonitorBase()
		{
			_name				= String.Empty;
			_macAddress			= String.Empty;
			_beginAddress		= String.Empty;
			_endAddress			= String.Empty;
			_searchIpAddress	= String.Empty;
			_portPatrol			= 5070;
			_portControl		= 5072;
			_timeOut			= 2;
			_passCode			= 6373;
			_modelNumber		= 1;
			_softwareVersion	= String.Empty;
			_errors				= new tvErrorCollection();
		}

		/// <summary>
		/// Copies every field. The copy gets its own error list holding the source's error objects.
		/// </summary>
		public tvMonitorBase(tvMonitorBase monitor)
		{
			_name				= monitor._name;
			_serialNumber		= monitor._serialNumber;
			_ipAddress			= monitor._ipAddress;
			_macAddress			= monitor._macAddress;
			_beginAddress		= monitor._beginAddress;
			_endAddress			= monitor._endAddress;
			_searchIpAddress	= monitor._searchIpAddress;
			_portPatrol			= monitor._portPatrol;
			_portControl		= monitor._portControl;
			_timeOut			= monitor._timeOut;
			_protocolVersion	= monitor._protocolVersion;
			_modelNumber		= monitor._modelNumber;
			_passCode			= monitor._passCode;
			_hardwareVersion	= monitor._hardwareVersion;
			_softwareVersion	= monitor._softwareVersion;
			// The new list holds the same tvError objects, so later additions or removals on
			// either monitor's list do not affect the other.
			_errors				= new tvErrorCollection();
			foreach (tvError error in monitor._errors)
			{
				_errors.Add(error);
			}
		}

		#endregion

		#region Properties

		public String Name
		{
			get					{ return _name; }
			set					{ _name = value; }
		}

		public String SerialNumber
		{
			get					{ return _serialNumber; }
			set					{ _serialNumber = value; }
		}

		public String MACAddress
		{
			get					{ return _macAddress; }
			set					{ _macAddress = value; }
		}

		public String BeginAddress
		{
			get					{ return _beginAddress; }
			set					{ _beginAddress = value; }
		}

		public String EndAddress
		{
			get					{ return _endAddress; }
			set					{ _endAddress = value; }
		}

		public String IPAddress
		{
			get					{ return _ipAddress; }
			set					{ _ipAddress = value; }
		}

		public Int32 PortPatrol
		{
			get					{ return _portPatrol; }
			set					{ _portPatrol = value; }
		}

		public Int32 PortControl
		{
			get					{ return _portControl; }
			set					{ _portControl = value; }
		}

		public Int32 TimeOut
		{
			get					{ return _timeOut; }
			set					{ _timeOut = value; }
		}

		public Int32 ProtocolVersion
		{
			get					{ return _protocolVersion; }
			set					{ _protocolVersion = value; }
		}

		public Int32 ModelNumber
		{
			get					{ return _modelNumber; }
			set					{ _modelNumber = value; }
		}

		public Int32 PassCode
		{
			get					{ return _passCode; }
			set					{ _passCode = value; }
		}

		public Int32 HardwareVersion
		{
			get					{ return _hardwareVersion; }
			set					{ _hardwareVersion = value; }
		}

		// the lower bits of the hardware version represent the driver for the device.
		public Int32 DriverVersion
		{
			get
			{
				// DRIVER_IDs has 8 entries, so the 6-bit value is only accepted when it is 0 to 7.
				// Example: hardware version 0x45 gives 0x05 in both masks, driver 5, "MineTix 1201
				// HD".
				if ((_hardwareVersion & 0x3F) >= DRIVER_IDs.Length)    //the 6-bit value is not an available driver option.  Mainly to support legacy screens
				{
					// This is the fallback when the 6-bit value is 8 or more: hardware version
					// 0x13 gives 19 under 0x3F but 3 under 0x0F, so driver 3 is returned.
					if ((_hardwareVersion & 0x0F) >= DRIVER_IDs.Length) //check the old 4-bit way of doing the driver.
					{
						// Reached when both masks give 8 or more, e.g. 0x2A gives 42 and 10, so
						// the result stays a valid DRIVER_IDs index.
						return 0;   //bounds checking to ensure a correct value is passed out.
					}
					else
					{
						return (_hardwareVersion & 0x0F);
					}
				}

				
				// This is the normal path, where the 6-bit value is already 0 to 7 and is returned
				// unchanged.
				return (_hardwareVersion & 0x3F);
				
			}
		}

		public String SoftwareVersion
		{
			get					{ return _softwareVersion; }
			set					{ _softwareVersion = value; }
		}

		public String SearchIpAddress
		{
			get					{ return _searchIpAddress; }
			set					{ _searchIpAddress = value; }
		}

		public tvErrorCollection Errors
		{
			get
			{
				return _errors;
			}
			set
			{
				_errors = value;
			}
		}

		/// <summary>
		/// Needs a non-null error list; both constructors create an empty one, but the Errors
		/// setter accepts any value.
		/// </summary>
		public Boolean HasError
		{
			get				{ return _errors.Count > 0; }
		}


		/// <summary>
		/// Always reads 0; assignments are discarded.
		/// </summary>
		public Int32 Id
		{
			get				{ return 0; }
			set				{ return; }
		}

		public tvObjectType objectType
		{
			get { return tvObjectType.tvMonitorBase; }
		}

		#endregion


		public const byte TEK1 = 0x01;
		public const byte TEK2 = 0x02;
		public const byte TEK3 = 0x03;
		public const byte TEK4 = 0x04;
		public const Byte TEKPC = 0x05;
		public const Byte TEK4_PRO = 0x06;
		/// <summary>
		/// The array's length bounds both mask checks in DriverVersion, so adding an entry widens
		/// the range of accepted driver values.
		/// </summary>
		public static readonly string[] DRIVER_IDs = {
														"Unknown",
														"Default",
														"MineTix Serial Control",
														"MineTix Network Control",
														"MineTix 902",
														"MineTix 1201 HD",
														"Extron Teamwork",
														"MineTix 51T"
													 };
	}
}
