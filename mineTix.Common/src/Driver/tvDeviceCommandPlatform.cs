/*
 * Represents a platform command whose header encodes a command type and a data index. It
 * serialises to the same record shape as the other commands, but reads its options back only when
 * a marker value comes before them. It sends no control bytes, and its information frame holds
 * only its own name, since platform options add no bytes.
 */
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandPlatform : tvDeviceCommandBase, IDeviceCommand
    {
        private const byte VERSION = 0x01;

        #region Initialization

        /// <summary>
        /// Header byte 2 is 'B' here and the command type in the overloads below; byte 4 is 0x01 in
        /// all three of these constructors.
        /// </summary>
        public tvDeviceCommandPlatform(string commandName)
        {
            _name = commandName;
            _header[0] = (byte)'D';
            _header[2] = (byte)'B';
            _header[4] = (byte)0x01;
        }
        public tvDeviceCommandPlatform(string commandName, tvDeviceCommandType commandType)
        {
            _name = commandName;
            _header[0] = (byte)'D';
            _header[2] = (byte)commandType;
            _header[4] = (byte)0x01;
        }
        /// <summary>
        /// dataIndex is stored in header byte 3, truncated to its low 8 bits.
        /// </summary>
        public tvDeviceCommandPlatform(string commandName, tvDeviceCommandType commandType, int dataIndex)
        {
            _name = commandName;
            _header[0] = (byte)'D';
            _header[2] = (byte)commandType;
            _header[3] = (byte)dataIndex;
            _header[4] = (byte)0x01;
        }
        public tvDeviceCommandPlatform(string commandName, byte[] header)
        {
            _name = commandName;
            _header = header;
        }
        #endregion

        #region ByteMethods

        public string ValueString
        {
            get { return string.Empty; }
        }
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)13184);
            bw.Write(VERSION);
            bw.Write((byte)_header.Length);
            bw.Write(_header);
            bw.Write(_name);
            bw.Write(_isSelected);
            bw.Write(_options.ToBytes());

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
        public byte[] ToBytes_a()
        {
            return ToBytes();
        }
        public static tvDeviceCommandPlatform DeviceCommandPlatformGet(ref BinaryReader br)
        {
            tvDeviceCommandPlatform command = null;
            byte version = br.ReadByte();
            
            switch(version)
            {
                case 0x01:
                    command = DeviceCommandGetFromBinaryReaderV1(ref br);
                    break;
            }

            return command;
        }
        private static tvDeviceCommandPlatform DeviceCommandGetFromBinaryReaderV1(ref BinaryReader br)
        {
            byte headerLength = br.ReadByte();

            byte[] buffer = br.ReadBytes(headerLength);
            string name = br.ReadString();
            tvDeviceCommandPlatform command = new tvDeviceCommandPlatform(name, buffer);
            command.IsSelected = br.ReadBoolean();

            // Options are parsed only when the next short equals 12432; otherwise the command
            // keeps the options it was built with. The short is consumed in both cases.
            if (br.ReadInt16() == 12432)
            {
                command.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);
            }

            return command;
        }

        /// <summary>
        /// Writes 'D', port, the command type byte, command index, a true byte and the name, then
        /// each option's information, which is empty for platform options. The foreach casts every
        /// option to tvDeviceCommandOptionPlatform, so any other option type throws
        /// InvalidCastException.
        /// </summary>
        public byte[] ToInformation(int portNumber, int commandIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            int optionIndex = 0;

            bw.Write('D');
            bw.Write((byte)portNumber);
            byte StatusByte = (byte)CommandType;
            bw.Write(StatusByte);
            bw.Write((byte)commandIndex);
            bw.Write(true);

            bw.Write(_name);

            foreach (tvDeviceCommandOptionPlatform option in _options)
            {
                bw.Write(option.ToInformation(CommandType, portNumber, commandIndex, optionIndex));
                optionIndex++;
            }
            

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }

        /// <summary>
        /// Platform commands send no control bytes.
        /// </summary>
        public byte[] ToControl(int portNumber, int commandIndex)
        {
            return new byte[0];
        }
        #endregion
    }
}
