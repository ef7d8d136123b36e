/*
 * Holds a serial device command: a header, a name, a selection flag, a collection of serial
 * options, and string fields. The strings are a transmit/receive pair, an integer
 * transmit/operational pair and a raw start command. ToBytes writes all of these in a fixed order
 * behind a two-byte marker and a version byte. ToString wraps that output in Base64, and
 * ToDeviceCommand reverses it by dispatching on the version to a matching reader. ToControl and
 * ToInformation build byte records for a given port and command index, then append each option's
 * records using the option's position in the collection as its index.
 */
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    /// <summary>
    /// The fields _header, _name, _options and _isSelected come from tvDeviceCommandBase. Every
    /// field added here is written by ToBytes and read back by the version 2 reader in the same
    /// position, so a new field has to be added to both in matching order.
    /// </summary>
    public class tvDeviceCommandSerial : tvDeviceCommandBase, IDeviceCommand
    {
        #region Class Level Variables

        /// <summary>
        /// Version byte written by ToBytes. DeviceCommandSerialGet accepts both 1 and 2, and
        /// version 1 streams end before the raw start command.
        /// </summary>
        private const byte VERSION = 2;

        /// <summary>
        /// Written as a 32-bit int by ToBytes but cast to a byte in ToControl, so on the control
        /// path only its low eight bits are sent.
        /// </summary>
        private int _operation;

        /// <summary>
        /// Text form of the bytes to send. ToControl converts it through
        /// tvByteStreamHelper.GetByteStream and emits the transmit record only when it is not
        /// empty.
        /// </summary>
        private string _transmit;

        /// <summary>
        /// Only converted and sent inside the transmit record, so it has no effect while _transmit
        /// is empty.
        /// </summary>
        private string _receive;

        private int _integerOperation;

        /// <summary>
        /// A non-empty value adds a second, integer record in ToControl, independent of the
        /// transmit record.
        /// </summary>
        private string _integerTransmit;

        /// <summary>
        /// Converted the same way and sent after the integer transmit bytes in that record.
        /// </summary>
        private string _integerOperational;

        /// <summary>
        /// Only stored and serialized. Commands read from version 1 streams keep the empty string
        /// set by the constructor.
        /// </summary>
        private string _rawStartCommand;

        #endregion Class Level Variables

        #region Public Functions

        #region Constructors

        /// <summary>
        /// These constructors set header byte 0 to 68 and byte 2 to the command type in the base
        /// class's header array; byte 1 keeps whatever the base set.
        /// </summary>
        public tvDeviceCommandSerial(tvDeviceCommandType commandType)
        {
            _header[0] = 68;
            _header[2] = (byte) commandType;
            // Strings start empty rather than null, because ToBytes writes each one with
            // BinaryWriter.Write(string), which throws on null, and ToControl compares them to
            // string.Empty.
            _transmit = string.Empty;
            _receive = string.Empty;
            _rawStartCommand = string.Empty;
            _integerTransmit = string.Empty;
            _integerOperational = string.Empty;
        }

        /// <summary>
        /// Name-only constructor; the command type defaults to tvDeviceCommandByte.
        /// </summary>
        public tvDeviceCommandSerial(string name)
        {
            _header[0] = 68;
            _header[2] = (byte) tvDeviceCommandType.tvDeviceCommandByte;
            _name = name;
            _transmit = string.Empty;
            _receive = string.Empty;
            _rawStartCommand = string.Empty;
            _integerTransmit = string.Empty;
            _integerOperational = string.Empty;
        }

        public tvDeviceCommandSerial(tvDeviceCommandType commandType, string commandName)
        {
            _header[0] = 68;
            _header[2] = (byte) commandType;
            _name = commandName;
            _transmit = string.Empty;
            _receive = string.Empty;
            _rawStartCommand = string.Empty;
            _integerTransmit = string.Empty;
            _integerOperational = string.Empty;
        }

        /// <summary>
        /// Used by the stream readers. The header array is stored as given, not copied, so the
        /// caller's array and this command share it.
        /// </summary>
        public tvDeviceCommandSerial(byte[] header, string name)
        {
            _header = header;
            _name = name;
            _transmit = string.Empty;
            _receive = string.Empty;
            _rawStartCommand = string.Empty;
            _integerTransmit = string.Empty;
            _integerOperational = string.Empty;
        }

        /// <summary>
        /// Copies the first five header bytes into a new array, so the source header needs at least
        /// five entries and any beyond five are dropped. Strings are shared references, which .NET
        /// does not let anyone change in place.
        /// </summary>
        public tvDeviceCommandSerial(tvDeviceCommandSerial command)
        {
            _header = new[] {command.Header[0], command.Header[1], command.Header[2], command.Header[3], command.Header[4]};
            _name = command.Name;
            _operation = command.Operation;
            _transmit = command.Transmit;
            _receive = command.Receive;
            _rawStartCommand = command.RawStartCommand;
            _integerOperation = command.IntegerOperation;
            _integerTransmit = command.IntegerTransmit;
            _integerOperational = command.IntegerOperational;

            // The typed foreach casts each element, so an option of any other type in the
            // collection throws InvalidCastException here.
            foreach (tvDeviceCommandSerialOption option in command.Options)
            {
                _options.Add(new tvDeviceCommandSerialOption(option));
            }
        }

        /// <summary>
        /// Same copy as the constructor above, except that useCopy=true prefixes the name, e.g.
        /// "Power" becomes "Copy of Power".
        /// </summary>
        public tvDeviceCommandSerial(tvDeviceCommandSerial command, bool useCopy)
        {
            _header = new[] { command.Header[0], command.Header[1], command.Header[2], command.Header[3], command.Header[4] };

            // If we are using the Copy operation we need to update the name so we do not copy the same name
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

            foreach (tvDeviceCommandSerialOption option in command.Options)
            {
                _options.Add(new tvDeviceCommandSerialOption(option));
            }
        }

        #endregion

        #region Properties

        public int Operation
        {
            get { return (_operation); }

            set { _operation = value; }
        }

        public string Transmit
        {
            get { return (_transmit); }

            set { _transmit = value; }
        }

        public string Receive
        {
            get { return (_receive); }

            set { _receive = value; }
        }

        public int IntegerOperation
        {
            get { return (_integerOperation); }

            set { _integerOperation = value; }
        }

        public string IntegerTransmit
        {
            get { return (_integerTransmit); }

            set { _integerTransmit = value; }
        }

        public string IntegerOperational
        {
            get { return (_integerOperational); }

            set { _integerOperational = value; }
        }

        public string ValueString
        {
            get { return (string.Empty); }
        }

        public string RawStartCommand
        {
            get { return _rawStartCommand; }
            set { _rawStartCommand = value; }
        }

        #endregion

        #region Functions

        /// <summary>   Converts to a bytes. </summary>
        ///
        /// <returns>   An array of byte. </returns>
        public byte[] ToBytes()
        {
            var memoryStream = new MemoryStream();

            var writer = new BinaryWriter(memoryStream);

            // Layout: a marker short (two bytes, little-endian), the version byte, a header length
            // byte, the header, the length-prefixed name, one flag byte, the options block, a
            // 32-bit operation, then the strings. The readers consume these fields in the same
            // order after the marker, so reordering here breaks every stored command.
            writer.Write((short) 12736);
            writer.Write(VERSION);
            // The length is cast to a byte, so a header longer than 255 bytes would have its
            // length wrap.
            writer.Write((byte) _header.Length);
            writer.Write(_header);
            // BinaryWriter prefixes each string with a 7-bit encoded length and then writes its
            // UTF-8 bytes, which BinaryReader.ReadString reads back.
            writer.Write(_name);
            writer.Write(_isSelected);
            // The collection's bytes are written raw with no length in front. The readers skip two
            // bytes and then rely on DeviceCommandOptionCollectionGet stopping at the end of this
            // block, so the fields that follow line up.
            writer.Write(_options.ToBytes());
            writer.Write(_operation);
            writer.Write(_transmit);
            writer.Write(_receive);
            writer.Write(_integerOperation);
            writer.Write(_integerTransmit);
            writer.Write(_integerOperational);
            writer.Write(_rawStartCommand);

            // ToArray returns only the bytes written so far, not the stream's whole internal
            // buffer.
            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        ///ConvertTo a bytes.
        public byte[] ToBytes_a()
        {
            return (ToBytes());
        }

        /// <summary>
        /// Expects the reader to sit just after the two-byte marker, at the version byte. Any
        /// version other than 1 or 2 returns null and leaves the rest of the stream unread.
        /// </summary>
        public static tvDeviceCommandSerial DeviceCommandSerialGet(ref BinaryReader br)
        {
            tvDeviceCommandSerial command = null;

            byte Version = br.ReadByte();

            //check what the version type is
            switch (Version)
            {
                case 1:
                    command = DeviceCommandGetFromBinaryReaderV1(ref br);
                    break;
                case 2:
                    command = DeviceCommandGetFromBinaryReaderV2(ref br);
                    break;
                default:
                    break;
            }

            return (command);
        }

        public override string ToString()
        {
            // Base64 text of ToBytes; ToDeviceCommand turns it back into a command.
            return (System.Convert.ToBase64String(ToBytes_a()));
        }

        public static tvDeviceCommandSerial ToDeviceCommand(string sCommand)
        {
            // Convert.FromBase64String throws FormatException if sCommand is not valid Base64.
            var memoryStream = new MemoryStream(System.Convert.FromBase64String(sCommand));

            var reader = new BinaryReader(memoryStream);

            // Skips the two-byte marker written first by ToBytes. Each ReadByte consumes exactly one
            // byte, whatever its value.
            reader.ReadByte();
            reader.ReadByte();

            // Returns null when the version byte is not 1 or 2.
            return DeviceCommandSerialGet(ref reader);
        }

        public byte[] ToControl(int portNumber, int commandIndex)
        {
            // Builds up to two records, a transmit record when _transmit is set and an integer
            // record when _integerTransmit is set, followed by each option's control bytes. With
            // both strings empty and no options, the result is an empty array. Port, index, sizes
            // and lengths are cast to byte and keep only their low eight bits; for example, port
            // 300 is written as 44.
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            if (_transmit != string.Empty)
            {
                byte[] transmit = tvByteStreamHelper.GetByteStream(_transmit);
                byte[] receive = tvByteStreamHelper.GetByteStream(_receive);

                int size = 0;

                writer.Write((byte) 68);                                                                    // tvDeviceCommand
                writer.Write((byte) portNumber);                                                            // Port number
                writer.Write((byte) 81);                                                                    // Type of command
                writer.Write((byte) CommandType);                                                           // Command type
                writer.Write((byte) commandIndex);                                                          // Command Index

                // Size counts the bytes after the size byte: the operation, option count and
                // transmit length bytes (the 3), the transmit bytes, the receive length byte and
                // the receive bytes. Example: 2 transmit bytes and 3 receive bytes give 3+2+1+3 =
                // 9.
                size = 3 + transmit.Length + 1 + receive.Length;

                writer.Write((byte) size);
                writer.Write((byte) _operation);
                writer.Write((byte) _options.Count);

                writer.Write((byte) transmit.Length);
                writer.Write(transmit);

                writer.Write((byte) receive.Length);
                writer.Write(receive);
            }

            if (_integerTransmit != string.Empty)
            {
                byte[] transmit = tvByteStreamHelper.GetByteStream(_integerTransmit);
                byte[] integer = tvByteStreamHelper.GetByteStream(_integerOperational);

                writer.Write((byte) 68); // tvDeviceCommand
                writer.Write((byte) portNumber); // Port number
                writer.Write((byte) 73); // Type of command
                writer.Write((byte) commandIndex); // Command Index

                // One flag byte written ahead of the size and not counted in it.
                writer.Write(true);

                // Size covers the operation and transmit length bytes (the 2), the transmit bytes,
                // the integer length byte and the integer bytes. For example, 4 transmit bytes and
                // 2 integer bytes give 2+4+1+2 = 9.
                int size = 2 + transmit.Length + 1 + integer.Length;

                writer.Write((byte) size);
                writer.Write((byte) _integerOperation);
                writer.Write((byte) transmit.Length);
                writer.Write(transmit);
                writer.Write((byte) integer.Length);
                writer.Write(integer);
            }
            // Option records follow both command records, and each receives its loop position i as
            // the option index along with this command's CommandType.
            for (int i = 0; i < _options.Count; i++)
            {
                writer.Write(((tvDeviceCommandSerialOption) _options[i]).ToControl(CommandType, portNumber, commandIndex, i));
            }

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }
        //Tag: Command Serial to Information
        public byte[] ToInformation(int portNumber, int commandIndex)
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            // Write(char) encodes the character in UTF-8, so here it takes one byte like the byte
            // fields after it. Unlike ToControl, this record has no size byte; it ends with the
            // length-prefixed name, and the options' information records follow by index.
            writer.Write('D'); // Data
            writer.Write((byte) portNumber); // Port ID
            writer.Write((byte) CommandType); // Command Serial
            writer.Write((byte) commandIndex); // Command Index
            writer.Write(false);
            writer.Write(_name);

            for (int i = 0; i < _options.Count; i++)
            {
                writer.Write(((tvDeviceCommandSerialOption) _options[i]).ToInformation(CommandType, portNumber, commandIndex, i));
            }

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        #endregion Functions

        #endregion Public Functions

        #region Private Functions

        /// <summary>
        /// Version 1 reader. It matches version 2 up to IntegerOperational but reads no raw start
        /// command.
        /// </summary>
        private static tvDeviceCommandSerial DeviceCommandGetFromBinaryReaderV1(ref BinaryReader br)
        {
            byte headerLength = br.ReadByte();
            // ReadBytes returns fewer bytes than requested if the stream ends early, giving a
            // short header rather than an exception.
            byte[] header = br.ReadBytes(headerLength);

            string name = br.ReadString();

            // IsSelected is read inside the object initializer, right after the name, matching the
            // write order.
            tvDeviceCommandSerial command = new tvDeviceCommandSerial(header, name) {IsSelected = br.ReadBoolean()};

            // Discards two bytes ahead of the option collection data before passing the reader on.
            br.ReadInt16();

            command.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);

            command.Operation = br.ReadInt32();
            command.Transmit = br.ReadString();
            command.Receive = br.ReadString();
            command.IntegerOperation = br.ReadInt32();
            command.IntegerTransmit = br.ReadString();
            command.IntegerOperational = br.ReadString();
            
            return (command);
        }

        /// <summary>
        /// Version 2 reader; it must mirror ToBytes field for field.
        /// </summary>
        private static tvDeviceCommandSerial DeviceCommandGetFromBinaryReaderV2(ref BinaryReader br)
        {
            byte headerLength = br.ReadByte();
            byte[] header = br.ReadBytes(headerLength);

            string name = br.ReadString();

            tvDeviceCommandSerial command = new tvDeviceCommandSerial(header, name) { IsSelected = br.ReadBoolean() };

            br.ReadInt16();

            command.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);

            command.Operation = br.ReadInt32();
            command.Transmit = br.ReadString();
            command.Receive = br.ReadString();
            command.IntegerOperation = br.ReadInt32();
            command.IntegerTransmit = br.ReadString();
            command.IntegerOperational = br.ReadString();
            // Last field of version 2, absent from version 1.
            command.RawStartCommand = br.ReadString();

            return (command);
        }

        #endregion Private Functions
    }
}
