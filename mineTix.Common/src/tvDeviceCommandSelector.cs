/*
 * Describes a selectable command: name, header bytes, selected flag and a nested list of option
 * selectors. ToBytes writes a class tag, a version byte, the length-prefixed header, name, flag
 * and then the whole option selector collection with its own tag and count. The reader takes the
 * stream after the selector's tag and parses the options only when the following two-byte tag
 * equals a fixed value. The copy constructor duplicates each option selector but shares header
 * arrays.
 */
using System;
using System.IO;

namespace mineTix.Common
{
	/// <summary>
	/// Summary description for tvDeviceCommandSelector.
	/// </summary>
	public class tvDeviceCommandSelector
	{
		#region Constants
		const byte VERSION = 1;
		#endregion

		#region Member Member Vairables
		byte[] _header;
		string _name;
		bool _isSelected;

		/// <summary>
		/// Both constructors assign their own collection, so this initial instance is always
		/// replaced.
		/// </summary>
		tvDeviceCommandOptionSelectorCollection _deviceCommandOptionSelectors = new tvDeviceCommandOptionSelectorCollection();
		#endregion

		#region Construction / Destruction
		public tvDeviceCommandSelector()
		{
			_name = string.Empty;
			_header = new byte[5];
			_isSelected = false;

			_deviceCommandOptionSelectors = new tvDeviceCommandOptionSelectorCollection();
		}

		public tvDeviceCommandSelector(tvDeviceCommandSelector commandSelector)
		{
			_name = commandSelector.Name;
			// The header array is shared with the source, not copied.
			_header = commandSelector.Header;
			_isSelected = commandSelector.IsSelected;

			// Builds a fresh list of copied option selectors, so adding or removing options on the
			// copy leaves the source's list unchanged; the option selectors' header arrays are
			// still shared.
			tvDeviceCommandOptionSelectorCollection deviceCommandOptionSelectors = new tvDeviceCommandOptionSelectorCollection();
			foreach(tvDeviceCommandOptionSelector optionSelector in commandSelector.Options)
				deviceCommandOptionSelectors.Add(new tvDeviceCommandOptionSelector(optionSelector));
			_deviceCommandOptionSelectors = deviceCommandOptionSelectors;
		}
		#endregion

		#region Properties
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

		public tvDeviceCommandOptionSelectorCollection Options
		{
			get
			{
				return _deviceCommandOptionSelectors;
			}
			set
			{
				_deviceCommandOptionSelectors = value;
			}
		}
		#endregion

		#region Public Methods
		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandSelector));
			writer.Write(VERSION);

			writer.Write(Convert.ToByte(_header.Length));
			writer.Write(_header);

			writer.Write(_name);
			writer.Write(_isSelected);
			// The nested bytes include the collection's own tag, which the reader checks before
			// parsing options.
			writer.Write(_deviceCommandOptionSelectors.ToBytes());

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}

		public static tvDeviceCommandSelector DeviceCommandSelectorGet(ref BinaryReader br)
		{
			tvDeviceCommandSelector commandSelector = new tvDeviceCommandSelector();

			byte version = br.ReadByte();
			// Versions other than 1 read nothing more and return an unselected selector with an
			// empty name and no options.
			if(version == 1)
			{
				byte headerLength = br.ReadByte();
				commandSelector.Header = br.ReadBytes(headerLength);
				commandSelector.Name = br.ReadString();
				commandSelector.IsSelected = br.ReadBoolean();

				// These two bytes are consumed even when they do not match, in which case Options
				// stays the empty collection from the constructor.
				short classType = br.ReadInt16();
				if(classType == 12944)		// CLASSTYPE of tvDeviceCommandOptionSelectorCollection
					commandSelector.Options = tvDeviceCommandOptionSelectorCollection.DeviceCommandOptionSelectorCollectionGet(ref br);
			}

			return commandSelector;
		}
		#endregion
	}
}
