/*
 * Represents one command sent to a device over a network connection. It holds a five-byte header,
 * a main transmit/receive pair with its operation code, an integer transmit/operational pair with
 * its own operation code, and a list of options. It serializes to a versioned binary record;
 * ToBytes and ToBytes_a write identical bytes. ToString wraps that record in Base64, and
 * ToDeviceCommand reads it back through DeviceCommandIPGet and the private V1 reader, so the
 * writer and the reader must keep the same field order. ToControl and ToInformation build the byte
 * packets for the device, each appending the packets of every option in list order.
 */
using System;
using System.Linq;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandIP : tvDeviceCommandBase, IDeviceCommand
    {
        /// <summary>
        /// Written after the type tag; the readers below return null for any other version byte.
        /// </summary>
        private const byte VERSION = 1;
       
       int _operation;
       string _transmit;
       string _receive;
       int _integerOperation;
       string _integerTransmit;
       string _integerOperational;
        string _rawStartCommand;

        /// <summary>
        /// Sets byte 0 to 68 and byte 2 to the command type in the header array held by the base,
        /// leaving the other bytes as the base set them. All strings start empty so the
        /// BinaryWriter calls in ToBytes do not meet null.
        /// </summary>
        public tvDeviceCommandIP(tvDeviceCommandType commandType)
        {
            _header[0] = 68;
            _header[2] = (byte)commandType;
            _transmit = String.Empty;
            _receive = String.Empty;
            _rawStartCommand = String.Empty;
            _integerTransmit = String.Empty;
            _integerOperational = String.Empty;
        }

        public tvDeviceCommandIP(string name)
        {
            _header[0] = 68;
            _header[2] = (byte)tvDeviceCommandType.tvDeviceCommandByte;
            _name = name;
            _transmit = String.Empty;
            _receive = String.Empty;
            _rawStartCommand = String.Empty;
            _integerTransmit = String.Empty;
            _integerOperational = String.Empty;
        }

        public tvDeviceCommandIP(tvDeviceCommandType commandType, string commandName)
        {
            _header[0] = 68;
            _header[2] = (byte)commandType;
            _name = commandName;
            _transmit = String.Empty;
            _receive = String.Empty;
            _rawStartCommand = String.Empty;
            _integerTransmit = String.Empty;
            _integerOperational = String.Empty;
        }

        /// <summary>
        /// Keeps the given array itself, not a copy, so changes made through either reference are
        /// visible to both.
        /// </summary>
        public tvDeviceCommandIP(byte[] header, string name)
        {
            _header = header;
            _name = name;
            _transmit = String.Empty;
            _receive = string.Empty;
            _rawStartCommand = string.Empty;
            _integerTransmit = string.Empty;
            _integerOperational = string.Empty;
        }

        public tvDeviceCommandIP(tvDeviceCommandIP command)
        {
            // Copies only the first five header bytes into a new array, so the source header must
            // hold at least five. Each option is rebuilt through its own copy constructor, and
            // every option must be a tvDeviceCommandIPOption or the cast throws
            // InvalidCastException.
            _header = new byte[5] { command.Header[0], command.Header[1], command.Header[2], command.Header[3], command.Header[4] };
            _name = command.Name;
            _operation = command.Operation;
            _transmit = command.Transmit;
            _receive = command.Receive;
            _rawStartCommand = command.RawStartCommand;
            _integerOperation = command.IntegerOperation;
            _integerTransmit = command.IntegerTransmit;
            _integerOperational = command.IntegerOperational;
            foreach (IDeviceCommandOption option in command.Options)
            {
                _options.Add(new tvDeviceCommandIPOption((tvDeviceCommandIPOption)option));
            }
        }

        public tvDeviceCommandIP(tvDeviceCommandIP command, bool useCopy)
        {
            _header = new byte[5] { command.Header[0], command.Header[1], command.Header[2], command.Header[3], command.Header[4] };
            // Example: a source named "Power" yields "Copy of Power" when useCopy is true and
            // "Power" otherwise; every other field is copied as in the single-argument
            // constructor.
            if (useCopy)
            {
                _name = "Copy of " + command.Name;
            }
            else
            {
                _name = command.Name;
            }
            _operation = command.Operation;
            _transmit = command.Transmit;
            _receive = command.Receive;
            _rawStartCommand = command.RawStartCommand;
            _integerOperation = command.IntegerOperation;
            _integerTransmit = command.IntegerTransmit;
            _integerOperational = command.IntegerOperational;
            foreach (IDeviceCommandOption option in command.Options)
            {
                _options.Add(new tvDeviceCommandIPOption((tvDeviceCommandIPOption)option));
            }
        }

        public int Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public string Transmit
        {
            get { return _transmit; }
            set { _transmit = value; }
        }

        public string Receive
        {
            get { return _receive; }
            set { _receive = value; }
        }

        public int IntegerOperation
        {
            get { return _integerOperation; }
            set { _integerOperation = value; }
        }

        public string IntegerTransmit
        {
            get { return _integerTransmit; }
            set { _integerTransmit = value; }
        }

        public string IntegerOperational
        {
            get { return _integerOperational; }
            set { _integerOperational = value; }
        }

        /// <summary>
        /// Always returns an empty string, whatever the command holds.
        /// </summary>
        public string ValueString
        {
            get
            {
                return string.Empty;
            }
        }

        public string RawStartCommand
        {
            get { return _rawStartCommand; }
            set { _rawStartCommand = value; }
        }

        /// <summary>
        /// After the tag and version the record holds: a header length byte, the header bytes, the
        /// name, the selected flag, the options' own bytes, an int32 operation, transmit, receive,
        /// an int32 integer operation, integer transmit and integer operational. Strings get
        /// BinaryWriter's length prefix, and BinaryWriter throws ArgumentNullException for a null
        /// string, so none of these may be null.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // tell everyone what type of object we are 
            writer.Write((short)12528);

            // tell everyone what version of the object we are
            writer.Write((byte)VERSION);

            // now we write the object specific data in the object's specific format

            writer.Write((byte)_header.Length);
            writer.Write(_header);
            writer.Write(_name);
            writer.Write(_isSelected);
            writer.Write(_options.ToBytes());
            writer.Write(_operation);
            writer.Write(_transmit);
            writer.Write(_receive);
            writer.Write(_integerOperation);
            writer.Write(_integerTransmit);
            writer.Write(_integerOperational);

            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }

        /// <summary>
        /// Writes exactly the same bytes as ToBytes; ToString serializes through this one.
        /// </summary>
        public byte[] ToBytes_a()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // tell everone what type of object we are 
            writer.Write((short)12528);

            // tell everyone what version of the object we are
            writer.Write((byte)VERSION);

            // now we write the object specific data in the object's specific format

            writer.Write((byte)_header.Length);
            writer.Write(_header);
            writer.Write(_name);
            writer.Write(_isSelected);
            writer.Write(_options.ToBytes());
            writer.Write(_operation);
            writer.Write(_transmit);
            writer.Write(_receive);
            writer.Write(_integerOperation);
            writer.Write(_integerTransmit);
            writer.Write(_integerOperational);

            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }

        /// <summary>
        /// Expects the reader to sit just after the type tag, on the version byte. It consumes that
        /// byte even when the version does not match, then returns null without reading further.
        /// </summary>
        public static tvDeviceCommandIP DeviceCommandIPGet(ref BinaryReader br)
        {
            tvDeviceCommandIP returnVal = null;

            byte bVersion = br.ReadByte();
            if (bVersion == VERSION)
            {
                returnVal = DeviceCommandGetFromBinaryReaderV1(ref br);
            }

            return returnVal;
        }

        public override string ToString()
        {
            string returnVal = System.Convert.ToBase64String(ToBytes_a());
            return returnVal;
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException on text that is not valid Base64. The
        /// result is null when the record's version byte is not 1.
        /// </summary>
        public static tvDeviceCommandIP ToDeviceCommand(string sCommand)
        {
            //First 2 bytes are the IDF, disregard
            MemoryStream memStream = new MemoryStream(Convert.FromBase64String(sCommand));
            BinaryReader writer = new BinaryReader(memStream);
            // Skips the type tag without comparing it to 12528, leaving the reader on the version
            // byte that DeviceCommandIPGet expects.
            writer.ReadInt16();
            tvDeviceCommandIP command = DeviceCommandIPGet(ref writer);
            return command;
        }

        /// <summary>
        /// Emits up to two command packets followed by one packet per option. The main packet (68,
        /// port, 81, command type, index, length, operation, option count, then transmit and
        /// receive each with a one-byte length) is written only when Transmit is non-empty. The
        /// integer packet is written only when IntegerTransmit is non-empty.
        /// </summary>
        public byte[] ToControl(int portNumber, int commandIndex)
        {            
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            if (_transmit != string.Empty)
            {
                byte[] bTransmit = tvByteStreamHelper.GetByteStream(_transmit);
                byte[] bReceive = tvByteStreamHelper.GetByteStream(_receive);

                int packetLength = 0;
                writer.Write((byte)68);
                writer.Write((byte)portNumber);
                writer.Write((byte)81);
                writer.Write((byte)CommandType);
                writer.Write((byte)commandIndex);

                // The length counts everything after the length byte: 3 for the operation, option
                // count and receive-length bytes, plus the transmit length byte and its bytes,
                // plus the receive bytes. Example: 4 transmit and 2 receive bytes give 3 + 5 + 2 =
                // 10. Values are cast to byte, so a total or stream longer than 255 wraps.
                packetLength = 3 + (bTransmit.Length + 1) + bReceive.Length;

                writer.Write((byte)packetLength);
                writer.Write((byte)_operation);
                writer.Write((byte)_options.Count);
                writer.Write((byte)bTransmit.Length);
                writer.Write(bTransmit);
                writer.Write((byte)bReceive.Length);
                writer.Write(bReceive);                
            }

            if (_integerTransmit != string.Empty)
            {
                byte[] bITransmit = tvByteStreamHelper.GetByteStream(_integerTransmit);
                byte[] bIOperational = tvByteStreamHelper.GetByteStream(_integerOperational);

                // Integer packet: 68, port, 73, command index, a true flag byte, length, integer
                // operation, then the two byte streams each with a one-byte length. Unlike the
                // main packet, it carries no command type byte.
                writer.Write((byte)68);
                writer.Write((byte)portNumber);
                writer.Write((byte)73);
                writer.Write((byte)commandIndex);
                writer.Write(true); //isVal - user entered value
                // Example: 3 integer transmit bytes and 1 operational byte give 2 + 4 + 1 = 7,
                // matching the operation byte, length byte, 3 bytes, length byte and 1 byte.
                writer.Write((byte)(2 + (bITransmit.Length + 1) + bIOperational.Length));
                writer.Write((byte)_integerOperation);
                writer.Write((byte)bITransmit.Length);
                writer.Write(bITransmit);
                writer.Write((byte)bIOperational.Length);
                writer.Write(bIOperational);
            }

            

            for (int i = 0; i < _options.Count; i++)
            {
                // Each option receives its position i as the option index; the cast requires every
                // option to be a tvDeviceCommandIPOption.
                writer.Write(((tvDeviceCommandIPOption)_options[i]).ToControl(CommandType, portNumber, commandIndex, i));
            }            

            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }

        /// <summary>
        /// The packet holds 'D' (one byte, since BinaryWriter writes chars in UTF-8 by default),
        /// port, command type, command index, a false has-next flag and the length-prefixed name.
        /// Each option's information bytes follow, with the option's position as its index.
        /// </summary>
        public byte[] ToInformation(int portNumber, int commandIndex)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // write the delimiter, device port number, information command character and command number
            writer.Write((char)'D');
            writer.Write((byte)portNumber);
            writer.Write((byte)CommandType);
            writer.Write((byte)commandIndex);

            // write our has next boolean
            writer.Write((bool)false);

            // write our command name
            writer.Write(_name);

            for (int i = 0; i < _options.Count; i++)
            {
                writer.Write(((tvDeviceCommandIPOption)_options[i]).ToInformation(CommandType, portNumber, commandIndex, i));
            }

            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }

        /// <summary>
        /// Reads fields in the order ToBytes writes them after the version byte; adding or
        /// reordering a field on one side without the other shifts every later read.
        /// </summary>
        private static tvDeviceCommandIP DeviceCommandGetFromBinaryReaderV1(ref BinaryReader br)
        {
            byte length = (byte)br.ReadByte();
            // ReadBytes returns fewer bytes than requested at the end of the stream instead of
            // throwing, so a truncated record yields a short header.
            byte[] header = (byte[])br.ReadBytes(length);
            string name = (string)br.ReadString();
            tvDeviceCommandIP returnVal = new tvDeviceCommandIP(header, name);
            returnVal.IsSelected = br.ReadBoolean();
            // our format does not contain a type, but we want to maintain
            // the same iteration number as the other options, 
            // so drop in the int16 as if we had written it
            br.ReadInt16();
            returnVal.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);
            returnVal.Operation = (int)br.ReadInt32();
            returnVal.Transmit = (string)br.ReadString();
            returnVal.Receive = (string)br.ReadString();
            returnVal.IntegerOperation = (int)br.ReadInt32();
            returnVal.IntegerTransmit = (string)br.ReadString();
            returnVal.IntegerOperational = (string)br.ReadString();

            return returnVal;
        }
    }
}
