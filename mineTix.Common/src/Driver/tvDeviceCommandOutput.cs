/*
 * Represents a digital-output command: a header, a name and a collection of
 * tvDeviceCommandOptionOutput options. ToBytes serialises the command and its options, and
 * ToString and ToDeviceCommand give a Base64 text form of that record. Device frames are built by
 * asking each option, in collection order, for its information or control bytes, with the option's
 * position passed as its index.
 */
using System;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandOutput : tvDeviceCommandBase, IDeviceCommand
    {
        private const byte VERSION = 0x01;
        
        #region Initialization

        /// <summary>
        /// Sets only header bytes 0 ('D') and 2 ('B') and leaves the port byte untouched.
        /// </summary>
        public tvDeviceCommandOutput(string commandName)
        {
            _header[0] = (byte)'D';
            _header[2] = (byte)'B';
            _name = commandName;
        }
        /// <summary>
        /// The header is 'D', port, 'B'. Seven standard options follow, each with an option index
        /// equal to its operation code (Off 0 through Stop 6); the two pulse options use a time of
        /// 10 and Oscillate uses 5.
        /// </summary>
        public tvDeviceCommandOutput(string commandName, int portNumber)
        {
            _header[0] = (byte)'D';
            _header[1] = (byte)portNumber;
            _header[2] = (byte)'B';
            _name = commandName;
            
            _options.Add(new tvDeviceCommandOptionOutput("Off", portNumber, 0x00, 0x00, 0));
            _options.Add(new tvDeviceCommandOptionOutput("On", portNumber, 0x01, 0x01, 0));
            _options.Add(new tvDeviceCommandOptionOutput("Toggle", portNumber, 0x02, 0x02, 0));
            _options.Add(new tvDeviceCommandOptionOutput("Pulse Off", portNumber, 0x03, 0x03, 10));
            _options.Add(new tvDeviceCommandOptionOutput("Pulse On", portNumber, 0x04, 0x04, 10));
            _options.Add(new tvDeviceCommandOptionOutput("Oscillate", portNumber, 0x05, 0x05, 5));
            _options.Add(new tvDeviceCommandOptionOutput("Stop", portNumber, 0x06, 0x06, 0));
        }
        /// <summary>
        /// Keeps the given header array and starts with an empty option collection, which the
        /// stream reader relies on before it assigns Options.
        /// </summary>
        public tvDeviceCommandOutput(byte[] header, string commandName)
        {
            _header = header;
            _name = commandName;
            _options = new tvDeviceCommandOptionCollection();
        }
        /// <summary>
        /// Copies the first five header bytes and deep-copies every option. Each option must be a
        /// tvDeviceCommandOptionOutput, or the cast throws InvalidCastException.
        /// </summary>
        public tvDeviceCommandOutput(tvDeviceCommandOutput command, bool useCopy)
        {
            byte[] hdr = new byte[5];
            hdr[0] = command.Header[0];
            hdr[1] = command.Header[1];
            hdr[2] = command.Header[2];
            hdr[3] = command.Header[3];
            hdr[4] = command.Header[4];
            _header = hdr;

            if (useCopy)
            {
                _name = "Copy of " + command.Name;
            }
            else
            {
                _name = command.Name;
            }

            foreach (IDeviceCommandOption option in command.Options)
            {
                _options.Add(new tvDeviceCommandOptionOutput((tvDeviceCommandOptionOutput)option));
            }
        }
        #endregion

        #region ByteMethods

        public string ValueString
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Layout after the two-byte tag: version, header length and header, name, selection byte,
        /// then the bytes of the option collection.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)13120);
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
        public static tvDeviceCommandOutput DeviceCommandOutputGet(ref BinaryReader br)
        {
            tvDeviceCommandOutput command = null;
            byte version = br.ReadByte();
            
            switch(version)
            {
                case 0x01:
                    command = DeviceCommandGetFromBinaryReaderV1(ref br);
                    break;
            }
            return command;
        }
        /// <summary>
        /// Reads the fields in the order ToBytes writes them. The short read before the options is
        /// discarded, and the collection reader carries on from the byte after it.
        /// </summary>
        private static tvDeviceCommandOutput DeviceCommandGetFromBinaryReaderV1(ref BinaryReader br)
        {
            
            byte headerLength = br.ReadByte();

            byte[] buffer = br.ReadBytes(headerLength);

            string name = br.ReadString();

            tvDeviceCommandOutput command = new tvDeviceCommandOutput(buffer, name) { IsSelected = br.ReadBoolean() };
            
            br.ReadInt16();
            
            command.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);

            return command;
        }

        public override string ToString()
        {
            return Convert.ToBase64String(ToBytes_a());
        }

        /// <summary>
        /// Reverses ToString by decoding the Base64 text. The two single-character reads step past
        /// the leading tag, because DeviceCommandOutputGet expects the version byte to come next.
        /// </summary>
        public static tvDeviceCommandOutput ToDeviceCommand(string sCommand)
        {
            byte[] buffer = Convert.FromBase64String(sCommand);

            MemoryStream ms = new MemoryStream(buffer);
            BinaryReader br = new BinaryReader(ms);

            br.Read();
            br.Read();

            return DeviceCommandOutputGet(ref br);
        }
        #endregion

        /// <summary>
        /// Writes 'D', port, the command type as a byte, command index, a true byte and the name.
        /// Each option's information frame follows, with the option's position as its option index.
        /// </summary>
        public byte[] ToInformation(int portNumber, int commandIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write('D');
            bw.Write((byte)portNumber);
            byte StatusByte = (byte)CommandType;
            bw.Write(StatusByte);
            bw.Write((byte)commandIndex);
            bw.Write(true); // there are always options

            bw.Write(_name);

            for (int optionIndex = 0; optionIndex < _options.Count; optionIndex++)
            {
                bw.Write(_options[optionIndex].ToInformation(CommandType, portNumber, commandIndex, optionIndex));
            }

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
        /// <summary>
        /// Concatenates each option's control frame with its position as index; with no options the
        /// result is empty.
        /// </summary>
        public byte[] ToControl(int portNumber, int commandIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            for (int i = 0; i < _options.Count; i++)
            {
                bw.Write(_options[i].ToControl(CommandType, portNumber, commandIndex, i));
            }

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
    }
}
