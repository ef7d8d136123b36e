/*
 * Represents an option of a platform command that carries only a header, a name and a selection
 * flag. It round-trips through ToBytes and DeviceCommandOptionPlatformGet and contributes no
 * control or information bytes for the device.
 */
using System;
using System.IO;
using System.Linq;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandOptionPlatform : tvDeviceCommandOptionBase, IDeviceCommandOption
    {
        private const byte VERSION = 0x01;

        public tvDeviceCommandOptionPlatform() { }
        public tvDeviceCommandOptionPlatform(string name)
        {
            _name = name;
        }
        /// <summary>
        /// Keeps the caller's header array by reference, so later changes the caller makes to that
        /// array show through.
        /// </summary>
        public tvDeviceCommandOptionPlatform(string name, byte[] header)
        {
            _name = name;

            _header = header;
        }
        /// <summary>
        /// Derives the option header from its command. If the command header starts with 'D', bytes
        /// 0, 1 and 3 are kept in the existing _header, byte 2 becomes 'O' and byte 4 the option
        /// index. Otherwise a new 7-byte header holds the first five command bytes, then 0x01 and
        /// the option index; option index 3 gives [c0, c1, c2, c3, c4, 1, 3]. Either way the
        /// command header needs at least five bytes.
        /// </summary>
        public tvDeviceCommandOptionPlatform(ref tvDeviceCommandPlatform command, string name, int optionIndex)
        {
            if(command.Header[0] == 'D')
            {
                _header[0] = command.Header[0];
                _header[1] = command.Header[1];
                _header[2] = (byte)'O';
                _header[3] = command.Header[3];
                _header[4] = (byte)optionIndex;
            }
            else
            {                
                _header = new byte[7];
                Array.Copy(command.Header, 0, _header, 0, 5);
                _header[5] = 0x01;
                _header[6] = (byte)optionIndex;
            }
            
            _name = name;
        }

        public tvPortType PortType
        {
            get { return tvPortType.Platform; }
        }

        #region Byte Methods

        /// <summary>
        /// Layout after the two-byte tag: version, header length and header, name and selection
        /// byte, with nothing after them.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)13216);
            bw.Write(VERSION);
            bw.Write((byte)_header.Length);
            bw.Write(_header);
            bw.Write(_name);
            bw.Write(_isSelected);
            
            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
        /// <summary>
        /// Returns null for any version other than 0x01.
        /// </summary>
        public static tvDeviceCommandOptionPlatform DeviceCommandOptionPlatformGet(ref BinaryReader br)
        {
            tvDeviceCommandOptionPlatform option = null;
            byte version = br.ReadByte();
            
            switch(version)
            {
                case 0x01:
                    option = DeviceCommandOptionGetFromBinaryReaderV1(ref br);
                    break;
            }
            return option;
        }
        private static tvDeviceCommandOptionPlatform DeviceCommandOptionGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceCommandOptionPlatform option = new tvDeviceCommandOptionPlatform();

            byte headerLength = br.ReadByte();

            option.Header = br.ReadBytes(headerLength);
            option.Name = br.ReadString();
            option.IsSelected = br.ReadBoolean();
            
            return option;
        }

        
        /// <summary>
        /// Both frame methods return empty arrays, so a platform command gets no bytes from its
        /// options.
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
    }
}
