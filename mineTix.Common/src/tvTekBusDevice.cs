/*
 * Holds the settings for loading one file onto a bus device: the file path, the device type, a
 * one-byte address and a load type character, all readable and writable through properties. Both
 * constructors set the load type to 'R'.
 */
namespace mineTix.Common
{
	/// <summary>
	/// Class tvTekBusDevice
	/// </summary>
	public class tvTekBusDevice
	{
		#region Members
		private string				_loadFile;
		private tvTekBusDeviceType	_loadDevice;
		private byte				_loadAddress;
		private char				_loadType;
		#endregion Members

		#region Constructors
		public tvTekBusDevice(string loadFile, tvTekBusDeviceType device, byte address)
		{
			_loadFile		= loadFile;
			_loadDevice		= device;
			_loadAddress	= address;
			_loadType		= 'R';
		}

		/// <summary>
		/// Takes only the file; the device defaults to TekTouchPad at address 1.
		/// </summary>
		public tvTekBusDevice(string loadFile)
		{
			_loadFile		= loadFile;
			_loadDevice		= tvTekBusDeviceType.TekTouchPad;
			_loadAddress	= 1;
			_loadType		= 'R';
		}
		#endregion

		#region Interface
		#region Properties
		public string TekBusLoadFile
		{
			get{return _loadFile;}
			set{_loadFile = value;}
		}

		public tvTekBusDeviceType TekBusLoadDevice
		{
			get{return _loadDevice;}
			set{_loadDevice = value;}
		}

		public byte TekBusLoadAddress
		{
			get{return _loadAddress;}
			set{_loadAddress = value;}
		}

		public char TekBusLoadType
		{
			get{return _loadType;}
			set{_loadType = value;}
		}
		#endregion Properties
		#endregion Interface
	}
}
