/*
 * Represents one state of a digital input, such as open or closed: a header whose first and third
 * bytes are fixed at 68 and 109, a name and a selected flag. It serializes to a versioned record
 * tagged 12512 and is read back through DeviceCommandOptionInputGet. ToInformation emits the
 * header and name for the device, while ToControl always returns an empty array, so an input
 * option adds nothing to a control stream.
 */
using System.Linq;
using System.IO;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandOptionInput : tvDeviceCommandOptionBase, IDeviceCommandOption
    {
        private const byte VERSION = 1;
        public tvDeviceCommandOptionInput()
        {
            _name = string.Empty;
            _header[0] = 68;
            _header[1] = 0;
            _header[2] = 109;
        }

        public tvDeviceCommandOptionInput(string optionName)
        {
            _name = optionName;
            _header[0] = 68;
            _header[1] = 0;
            _header[2] = 109;
        }

        /// <summary>
        /// Also sets byte 3 to 0 and byte 4 to the option's index, cast to byte.
        /// </summary>
        public tvDeviceCommandOptionInput(string optionName, int portNumber, int optionIndex)
        {
            _name = optionName;
            _header[0] = 68;
            _header[1] = (byte)portNumber;
            _header[2] = 109;
            _header[3] = 0;
            _header[4] = (byte)optionIndex;
        }

        public tvPortType PortType { get { return tvPortType.DigitalInput; } }


        /// <summary>
        /// After the tag and version come the header length byte, the header bytes, the
        /// length-prefixed name and the selected flag, the same order the V1 reader consumes.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // tell everone what type of object we are 
            writer.Write((short)12512);

            // tell everyone what version of the object we are
            writer.Write((byte)VERSION);
            
            // now we write the object specific data in the object's specific format
            writer.Write((byte)_header.Length);
            writer.Write(_header);
            writer.Write(_name);
            writer.Write(_isSelected);

            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }

        public static tvDeviceCommandOptionInput DeviceCommandOptionInputGet(ref BinaryReader br)
        {
            tvDeviceCommandOptionInput returnVal = null;

            // Consumes the version byte and returns null, reading nothing more, when it is not 1.
            byte bVersion = br.ReadByte();
            if (bVersion == VERSION)
            {
                returnVal = DeviceCommandOptionGetFromBinaryReaderV1(ref br);
            }

            return returnVal;
        }

        private static tvDeviceCommandOptionInput DeviceCommandOptionGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceCommandOptionInput returnVal = new tvDeviceCommandOptionInput();
            byte length = (byte)br.ReadByte();
            // The stored header is replaced by the array read here, so the 68 and 109 set by the
            // constructor survive only if the record holds them.
            returnVal.Header = (byte[])br.ReadBytes(length);
            returnVal.Name = (string)br.ReadString();
            returnVal.IsSelected = (bool)br.ReadBoolean();

            return returnVal;
        }

        public byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // Overwrites the stored header's option-index byte with the caller's index before
            // writing, so the change persists on this object after the call.
            _header[COMMAND_OPTION_INDEX] = (byte)optionIndex;

            // The header goes out raw with no length prefix, so nothing in this packet states its
            // size; the name follows with BinaryWriter's length prefix.
            writer.Write(_header);
            writer.Write(_name);

            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }

        public byte[] ToControl(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            return new byte[0];
        }
    }
}
