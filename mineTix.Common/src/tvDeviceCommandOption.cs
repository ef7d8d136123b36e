/*
 * Represents one selectable option of a device command: a name and a header byte array, optionally
 * linked to a parent tvDeviceCommand whose port and name are captured when linked. ToBytes writes
 * a class tag, a version byte, the header with a one-byte length, and the name;
 * DeviceCommandOptionGet reads back everything after the tag, dispatching on the version.
 * HeaderString renders the header as fixed-width text, and the two control methods return empty
 * arrays.
 */
using System;
using System.IO;
using System.Text;

namespace mineTix.Common
{
	/// <summary>
	/// Summary description for tvDeviceCommandOption.
	/// </summary>
	public class tvDeviceCommandOption : tvDeviceCommandOptionBase, IDeviceCommandOption
	{
		#region Constants
		/// <summary>
		/// Written after the class tag and checked on read; DeviceCommandOptionGet parses only this
		/// version.
		/// </summary>
		const byte VERSION = 1;
		#endregion

		#region Member Vairables
		private string _portName;
		private string _commandName;

		private tvDeviceCommand _command;
		#endregion

		#region Construction / Destruction
		public tvDeviceCommandOption()
		{
		}

		public tvDeviceCommandOption(string name)
		{
			_name = name;
		}

		public tvDeviceCommandOption(string name, byte[] header)
		{
			_name = name;
			// The passed array is kept by reference, so later edits by the caller show up in this
			// option.
			_header = header;
		}

		public tvDeviceCommandOption(string name, byte[] header, ref tvDeviceCommand command)
		{
			_name = name;
			_header = header;

			// Port and command names are captured at construction; later changes to the command's
			// PortName or Name are not reflected here, while Parent still returns the live
			// command.
			_portName = command.PortName;
			_commandName = command.Name;

			_command = command;
		}

		public tvDeviceCommandOption(tvDeviceCommandOption option)
		{
			_deviceCommandID = option._deviceCommandID;
			_deviceCommandOptionID = option._deviceCommandOptionID;
			_isSelected = option._isSelected;
			_name = option._name;

			// The copy gets its own header array, independent of the source option.
			_header = option._header == null ? null : (byte[])option._header.Clone();
			
			// Without a parent command, the source option's own port and command names are copied.
			if (option._command == null)
			{
				_portName = option._portName;
				_commandName = option._commandName;
				return;
			}

			_portName = option._command.PortName;
			_commandName = option._command.Name;

			// The parent is duplicated through the tvDeviceCommand copy constructor, so the copy's
			// Parent is a different object from the source's.
			_command = new tvDeviceCommand(option._command);
		}
		#endregion

		#region Properties
		public tvPortType PortType
		{
			get
			{
				// Always Serial, whatever the header or parent hold.
				return tvPortType.Serial;
			}
		}

		public string PortName
		{
			get
			{
				return _portName;
			}
			set
			{
				_portName = value;
			}
		}

		public string CommandName
		{
			get
			{
				return _commandName;
			}
			set
			{
				_commandName = value;
			}
		}

		public tvDeviceCommand Parent
		{
			get
			{
				return _command;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Builds a fixed-width string from the first five header bytes: bytes 0 and 2 as
		/// characters, bytes 1, 3 and 4 as decimals padded to three digits. For example {65, 1, 66,
		/// 12, 7} gives "A001B012007". A header of fewer than five bytes throws
		/// IndexOutOfRangeException.
		/// </summary>
		public string HeaderString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append((char)_header[0]);
			sb.Append(_header[1].ToString().PadLeft(3, '0'));
			sb.Append((char)_header[2]);
			sb.Append(_header[3].ToString().PadLeft(3, '0'));
			sb.Append(_header[4].ToString().PadLeft(3, '0'));

			return sb.ToString();
		}

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(Convert.ToInt16(tvClassTypeShort.tvDeviceCommandOption));
			writer.Write(VERSION);

			// Convert.ToByte throws OverflowException for headers longer than 255 bytes, since the
			// length is stored in one byte.
			writer.Write(Convert.ToByte(_header.Length));
			writer.Write(_header);

			// BinaryWriter length-prefixes the string; a null name throws ArgumentNullException.
			writer.Write(_name);

			byte[] bytes = ms.ToArray();

			writer.Close();
			ms.Close();

			return bytes;
		}

		
		/// <summary>
		/// Returns the DeviceCommandOption object from the data contained within the specified BinaryReader.
		/// </summary>
		/// <param name="br">BinaryReader instance containing the DeviceCommandOption data.</param>
		/// <returns>DeviceCommandOption object.</returns>
		public static tvDeviceCommandOption DeviceCommandOptionGet(ref BinaryReader br)
		{
			tvDeviceCommandOption deviceCommandOption = null;

			// The class tag is assumed consumed by the caller; a version other than 1 reads
			// nothing more and returns null.
			byte version = br.ReadByte();
			switch(version)
			{
				case VERSION:
					deviceCommandOption = DeviceCommandOptionGetFromBinaryReaderV1(ref br);
					break;
			}

			return deviceCommandOption;
		}

		private static tvDeviceCommandOption DeviceCommandOptionGetFromBinaryReaderV1(ref BinaryReader br)
		{
			tvDeviceCommandOption deviceCommandOption = new tvDeviceCommandOption();

			// Mirrors ToBytes after the tag and version: length byte, header bytes, then the
			// length-prefixed name. Port name, command name and parent are not stored, so they
			// stay null after a read.
			byte headerLength = br.ReadByte();
			deviceCommandOption.Header = br.ReadBytes(headerLength);

			deviceCommandOption.Name = br.ReadString();

			return deviceCommandOption;
		}

		#region ISerial Members
		/// <summary>
		/// Returns an empty array regardless of the arguments.
		/// </summary>
		public byte[] ToControl(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
		{
			return new byte[0];
		}

		public byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
		{
			return new byte[0];
		}
		#endregion
		#endregion
	}
}
