/*
 * Pairs a name and header bytes with a selected flag, and serializes them as a class tag, a
 * version byte, a length-prefixed header, the name and the flag. The static reader takes the
 * stream just after the tag and rebuilds the selector; new selectors start unselected.
 */
using System;
using System.IO;

namespace mineTix.Common
{
	/// <summary>
	/// Summary description for tvDeviceCommandOptionSelector.
	/// </summary>
	public class tvDeviceCommandOptionSelector
	{
		#region Constants
		const byte VERSION = 1;
		#endregion

		#region Member Member Vairables
		byte[] _header;
		string _name;
		bool _isSelected;
		#endregion

		#region Construction / Destruction
		public tvDeviceCommandOptionSelector()
		{
			_name = string.Empty;
			_header = new byte[5];
			_isSelected = false;
		}

		/// <summary>
		/// Header arrays are kept by reference, not copied.
		/// </summary>
		public tvDeviceCommandOptionSelector(string name, byte[] header)
		{
			_name = name;
			_header = header;
			_isSelected = false;
		}

		public tvDeviceCommandOptionSelector(string name, byte[] header, bool isSelected)
		{
			_name = name;
			_header = header;
			_isSelected = isSelected;
		}

		public tvDeviceCommandOptionSelector(tvDeviceCommandOptionSelector optionSelector)
		{
			_name = optionSelector.Name;
			// The copy shares the source's header array, so editing header bytes through either
			// selector changes both; name and flag are independent.
			_header = optionSelector.Header;
			_isSelected = optionSelector.IsSelected;
		}
		#endregion

		#region Properties
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public byte[] Header
		{
			get
			{
				return _header;
			}
			set
			{
				_header = value;
			}
		}

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
			}
		}
		#endregion

		#region Public Methods
		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandOptionSelector));
			writer.Write(VERSION);

			// A header longer than 255 bytes throws OverflowException because its length is
			// written as one byte.
			writer.Write(Convert.ToByte(_header.Length));
			writer.Write(_header);

			writer.Write(_name);
			writer.Write(_isSelected);

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}

		public static tvDeviceCommandOptionSelector DeviceCommandOptionSelectorGet(ref BinaryReader br)
		{
			tvDeviceCommandOptionSelector optionSelector = new tvDeviceCommandOptionSelector();

			// Any version other than 1 reads nothing more and returns a default selector: empty
			// name, five-byte header, unselected.
			byte version = br.ReadByte();
			if(version == 1)
			{
				byte headerLength = br.ReadByte();
				optionSelector.Header = br.ReadBytes(headerLength);
				optionSelector.Name = br.ReadString();
				optionSelector.IsSelected = br.ReadBoolean();
			}

			return optionSelector;
		}
		#endregion
	}
}
