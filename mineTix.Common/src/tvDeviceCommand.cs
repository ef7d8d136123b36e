/*
 * Represents a device command as a five-byte header, a value byte array and a collection of
 * options, and converts the value between bytes and text. Header byte 2 selects the value type,
 * and bytes 1 and 3 give the port and command indexes. The SetValue overloads fill the value from
 * a string, an option or an integer, and ValueStringX turns it back into text using header bytes
 * 0, 2 and 3. ToBytes writes the header and a length-prefixed value. ToBytes_a writes a versioned
 * block with name and options, which DeviceCommandGet reads back once the caller has consumed the
 * two-byte block id.
 */
using System.IO;
using System.Text;
using mineTix.Common.Helpers;

namespace mineTix.Common
{
    public class tvDeviceCommand : IDeviceCommand
    {
        #region Enumerators

        #endregion

        #region Fields and Variables

        private const byte VERSION = 0x01;

        /// <summary>
        /// Header positions read by PortIndex and CommandIndex.
        /// </summary>
        private const byte PORT_HEADER_INDEX = 1;

        private const byte COMMAND_HEADER_INDEX = 3;

        /// <summary>
        /// Set to five bytes by the macro and reader paths; CommandType, PortIndex, IsReadOnly,
        /// SetValue and ValueStringX index into it, so they throw when the name-only or
        /// parameterless constructor left it null.
        /// </summary>
        private byte[] _header;
        /// <summary>
        /// Byte layout depends on the header: one byte for an option index, two big-endian bytes
        /// for an integer, three or more for date and time types, or raw text.
        /// </summary>
        private byte[] _value;
        private bool _isServerCommand = false;

        private string _portName;

        private string _name = string.Empty;
        private tvDeviceCommandOptionCollection _options = new tvDeviceCommandOptionCollection();
        #endregion

        #region Constructors
        public tvDeviceCommand() { }

        /// <summary>
        ///     Constructor to create a new device command by names
        /// </summary>
        /// <param name="name">Options common name to be retreived later</param>
        public tvDeviceCommand(string name)
        {
            _name = name;
        }

        public tvDeviceCommand(string name, byte[] header)
        {
            _name = name;
            _header = header;
        }

        public tvDeviceCommand(string name, byte[] header, byte[] value)
        {
            _name = name;
            _header = header;
            _value = value;
        }
        public tvDeviceCommand(tvMacroElement element)
        {
            var stream2 = new MemoryStream();
            var writer = new BinaryWriter(stream2);
            _name = element.CommandName;
            _portName = element.PortName;
            // Copies the first five macro bytes into a new array that becomes the header.
            writer.Write(element.MacroData, 0, 5);

            _header = stream2.ToArray();
            writer.Close();
            stream2.Close();

            // For a leading 'S', byte 5 is a length and the value is the bytes that follow; for
            // example [5] = 3 copies macro bytes 6, 7 and 8.
            if (element.MacroData[0] == 'S')
            {
                var length2 = element.MacroData[5];
                _value = new byte[length2];

                System.Array.Copy(element.MacroData, 6, _value, 0, length2);
            }
            else if (element.MacroData[2] == 'B')
            {
                // Type 'B' keeps one value byte from index 5.
                _value = new byte[1];
                _value[0] = element.MacroData[5];
            }
            else if (element.MacroData[2] == 'I' || element.MacroData[2] == 'E')
            {
                // Types 'I' and 'E' keep two value bytes from indexes 5 and 6.
                _value = new byte[2];
                _value[0] = element.MacroData[5];
                _value[1] = element.MacroData[6];
            }
            else
            {
                // Any other type leaves no value, which ToBytes cannot write.
                _value = null;
            }
        }



        /// <summary>
        ///     Copy instance constructor for object
        /// </summary>
        /// <param name="command">Object instance to make copy of</param>
        public tvDeviceCommand(tvDeviceCommand command)
        {
            // A null source leaves every field at its default, including a null header.
            if (command == null)
                return;

            _portName = command.PortName;

            _name = command.Name;

            _header = new byte[command.Header.Length];
            for (var i = 0; i < _header.Length; i++)
                _header[i] = command.Header[i];

            // Each option is rebuilt from its name and header, with its port and command names
            // copied.
            foreach (tvDeviceCommandOption commandoption in command.Options)
            {
                var option = new tvDeviceCommandOption(commandoption.Name, commandoption.Header) { PortName = commandoption.PortName, CommandName = commandoption.CommandName };
                _options.Add(option);
            }
            // ValueStream returns _value, so this makes a separate copy of the source value, and a
            // null value stays null.
            if (command.ValueStream != null)
            {
                _value = new byte[command.ValueStream.Length];
                for (var i = 0; i < _value.Length; i++)
                    _value[i] = command.ValueStream[i];
            }
        }

        #endregion

        #region Interface

        public string CommandChar => string.Empty;

        public string Name { get => _name; set => _name = value; }
        public byte[] Header => _header;
        public byte[] Value { get => _value; set => _value = value; }
        /// <summary>
        /// Also stamps every option with this command's current name and the new port name, so set
        /// Name before PortName if the options must carry the final name.
        /// </summary>
        public string PortName { get => _portName; set { _portName = value; for (var i = 0; i < _options.Count; i++) { tvDeviceCommandOption op = (tvDeviceCommandOption)_options[i]; op.CommandName = _name; op.PortName = _portName; } } }
        /// <summary>
        /// Same array as Value; both setters replace it.
        /// </summary>
        public byte[] ValueStream { get => _value; set => _value = value; }
        public int OptionCount => _options.Count;
        public tvDeviceCommandOptionCollection Options { get => _options; set => _options = value; }
        public bool IsServerCommand { get => _isServerCommand; set => _isServerCommand = value; }
        /// <summary>
        /// Casts header byte 2 directly, so bytes outside the enum still give a value.
        /// </summary>
        public tvDeviceCommandType CommandType => (tvDeviceCommandType)_header[2];
        public int PortIndex => _header[PORT_HEADER_INDEX];

        public int CommandIndex => _header[COMMAND_HEADER_INDEX];
        public bool IsReadOnly
        {
            get
            {
                var readonlyCommand = false;
                var cmdType = _header[2];
                // True for the status-mutex type and for 'X', the two types whose text comes from
                // an option or status rather than a set value.
                if (cmdType == (byte)tvDeviceCommandType.tvDeviceCommandStatusMutex || cmdType == (byte)'X')
                    readonlyCommand = true;

                return readonlyCommand;
            }
        }
        public string ValueString => ValueStringX();
        #endregion

        #region Methods

        public void SetValue(string value)
        {
            // The value type in header byte 2 picks the conversion; the time type leaves _value
            // unchanged.
            switch (_header[2])
            {
                case (byte)tvDeviceCommandType.tvDeviceCommandDate: //Date
                    {
                        _value = tvByteArrayHelper.GetDate(value);
                        break;
                    }
                case (byte)tvDeviceCommandType.tvDeviceCommandInteger:
                    {
                        // int.Parse throws on text that is not a whole number.
                        _value = tvByteArrayHelper.GetWordFromInteger(int.Parse(value));
                        break;
                    }//Integer
                case (byte)tvDeviceCommandType.tvDeviceCommandString: //String
                    _value = tvByteArrayHelper.GetByteArrayFromString(value);
                    break;
                case (byte)tvDeviceCommandType.tvDeviceCommandTime: //Time
                    break;
            }

            // A leading 'F' overrides whatever the type switch stored, parsing the text as a byte
            // string.
            if (_header[0] == (byte)'F')
            {
                _value = tvByteArrayHelper.GetByteArrayFromByteString(value);
            }
        }

        public void SetValue(tvDeviceCommandOption option)
        {
            // A known option stores its selector byte as the one-byte value; an unknown option is
            // only appended and the value is left as it was.
            if (_options.Contains(option))
            {
                _value = new byte[1];
                // 'S' option headers keep the selector at index 6, all others at index 4.
                if (option.Header[0] == (byte)'S')
                    _value[0] = option.Header[6];
                else
                    _value[0] = option.Header[4];
            }
            else
            {
                _options.Add(option);
            }
        }

        public void SetValue(int value)
        {
            // An existing value array is reused, so it must have at least two bytes, and any
            // longer array keeps its trailing bytes.
            if (_value == null)
                _value = new byte[2];

            // Values from 0 to 65535 become a big-endian word; for example 300 gives [1, 44].
            if (value < 256)
            {
                _value[0] = 0;
                _value[1] = (byte)value;
            }
            else
            {
                _value[0] = (byte)(value / 256);
                _value[1] = (byte)(value - (_value[0] * 256));
            }
        }

        public int ValueInteger()
        {
            var retVal = 0;
            // Only an exactly two-byte value is read; anything else gives 0, and [1, 44] gives
            // 300.
            if (_value != null && _value.Length == 2)
                retVal = (_value[0] * 256) + _value[1];

            return retVal;
        }

        public string ValueStringX()
        {
            var pvalue = new StringBuilder();

            if (_value != null && _value.Length > 0)
            {
                // Leading 'B', 'E' or 'F' print the first value byte as a number and return before
                // the type switch.
                switch (_header[0])
                {
                    case (byte)'B':
                    case (byte)'E':
                    case (byte)'F':
                        {
                            pvalue.Append(_value[0].ToString());
                            return pvalue.ToString();
                        }
                }

                switch (_header[2])
                {
                    // Type 0x00 reads header byte 3: some commands show Enabled or Disabled from
                    // the first byte, 0x1B and 0x1C show fixed text whatever the value is, and any
                    // other command gives empty text.
                    case 0x00:
                        switch (_header[3])
                        {
                            case 0x11:
                            case 0x12:
                            case 0x13:
                            case 0x14:
                            case 0x15:
                            case 0x17:
                                {
                                    if (_value[0] == 0x00)
                                        pvalue.Append("Disabled");
                                    else
                                        pvalue.Append("Enabled");
                                    break;
                                }
                            case 0x1B:
                                {
                                    pvalue.Append("Disconnected");
                                    break;
                                }
                            case 0x1C:
                                {
                                    pvalue.Append("Connected");
                                    break;
                                }
                        }
                        break;
                    case (byte)'B':

                        // The first value byte is an index into the options; an out-of-range index
                        // is reported with its number.
                        if (_value == null || _value.Length == 0)
                            pvalue.Append("No Value");
                        else if (_options.Count > _value[0])
                            pvalue.Append(_options[_value[0]].Name);
                        else
                            pvalue.Append("Invalid Option Value : " + _value[0]);
                        break;
                    case (byte)tvDeviceCommandType.tvDeviceCommandDate: //Date
                        // Three bytes printed two digits each with a fixed "20" century; for
                        // example [5, 9, 24] gives "05/09/2024".
                        if (_value[0] < 10)
                            pvalue.Append("0");
                        pvalue.Append(_value[0].ToString());
                        pvalue.Append("/");
                        if (_value[1] < 10)
                            pvalue.Append("0");
                        pvalue.Append(_value[1].ToString());
                        pvalue.Append("/20");
                        if (_value[2] < 10)
                            pvalue.Append("0");
                        pvalue.Append(_value[2].ToString());
                        break;

                    case (byte)tvDeviceCommandType.tvDeviceCommandInteger:
                        {
                            // Needs at least two bytes, otherwise the text stays empty.
                            if (_value == null || _value.Length < 2)
                                break;
                            pvalue.Append(tvByteArrayHelper.Instance.getInteger(ref _value, 0));
                            break;
                        }/*Integer*/

                    case (byte)tvDeviceCommandType.tvDeviceCommandString: /*String*/
                        {
                            // A single-byte value gives empty text; longer values are decoded as
                            // UTF-8.
                            if (_value == null || _value.Length <= 1)
                                break;
                            pvalue.Append(Encoding.UTF8.GetString(_value));
                            break;
                        }
                    case (byte)tvDeviceCommandType.tvDeviceCommandStatusMutex:
                        // With command byte 1 or more on port 0 the value is status text: a
                        // leading 0 byte or a value of one byte shows "No", and longer values are
                        // decoded as UTF-8.
                        if (Header[3] >= 1 && Header[1] == 0)
                        {
                            if (_value != null && _value[0] == 0)
                            {
                                pvalue.Append("No");
                                break;
                            }
                            if (_value != null && (_value.Length > 1))
                            {
                                pvalue.Append(Encoding.UTF8.GetString(_value));
                                break;
                            }
                            pvalue.Append("No");
                            break;
                        }
                        // Otherwise the first byte selects an option name; with no options the
                        // text stays empty.
                        if (_options.Count > 0 && _value != null && _value.Length > 0)
                        {
                            if (_options.Count > _value[0])
                            {
                                pvalue.Append(_options[_value[0]].Name);
                                break;
                            }

                            pvalue.Append("Invalid M Value: " + _value[0]);
                        }
                        break;

                    case (byte)tvDeviceCommandType.tvDeviceCommandTime: //"T":

                        // Header byte 3 picks the layout; weekday bytes count from 1, so 1 prints
                        // Sunday, and an out-of-range byte prints as a number.
                        switch (_header[3])
                        {
                            case 0x00:
                                pvalue.Append(_value[0].ToString().PadLeft(2, '0'));
                                pvalue.Append(":");
                                pvalue.Append(_value[1].ToString().PadLeft(2, '0'));
                                pvalue.Append(":");
                                pvalue.Append(_value[2].ToString().PadLeft(2, '0'));
                                break;

                            case 0x01:
                                pvalue.Append(_value[0].ToString().PadLeft(2, '0'));
                                pvalue.Append("/");
                                pvalue.Append(_value[1].ToString().PadLeft(2, '0'));
                                pvalue.Append("/20");
                                pvalue.Append(_value[2].ToString().PadLeft(2, '0'));
                                pvalue.Append(" ");
                                var dayOfWeek = (System.DayOfWeek)(_value[3] - 1);
                                pvalue.Append(dayOfWeek.ToString());
                                break;

                            case 0x02:
                                // Layout 0x02 needs seven bytes: time in 0 to 2, date in 3 to 5
                                // and weekday in 6.
                                var dow = (System.DayOfWeek)(_value[6] - 1);
                                pvalue.Append(dow.ToString());
                                pvalue.Append(" ");
                                pvalue.Append(_value[3].ToString().PadLeft(2, '0'));
                                pvalue.Append("/");
                                pvalue.Append(_value[4].ToString().PadLeft(2, '0'));
                                pvalue.Append("/20");
                                pvalue.Append(_value[5].ToString().PadLeft(2, '0'));
                                pvalue.Append(" ");
                                pvalue.Append(_value[0].ToString().PadLeft(2, '0'));
                                pvalue.Append(":");
                                pvalue.Append(_value[1].ToString().PadLeft(2, '0'));
                                pvalue.Append(":");
                                pvalue.Append(_value[2].ToString().PadLeft(2, '0'));
                                break;

                            case 0x03:
                                pvalue.Append(_value[0].ToString().PadLeft(2, '0'));
                                pvalue.Append(":");
                                pvalue.Append(_value[1].ToString().PadLeft(2, '0'));
                                pvalue.Append(":");
                                pvalue.Append(_value[2].ToString().PadLeft(2, '0'));
                                pvalue.Append(" ");
                                var dow3 = (System.DayOfWeek)(_value[3] - 1);
                                pvalue.Append(dow3.ToString());
                                break;
                        }
                        break;

                    case (byte)'X':
                        // Type 'X' shows the option name at the index in the first value byte.
                        if (_options.Count > _value[0])
                            pvalue.Append(_options[_value[0]].Name);
                        else
                            pvalue.Append("Invalid X Value: " + _value[0]);
                        break;
                }
            }
            return pvalue.ToString();
        }



        #endregion

        #region Public Methods

        /// <summary>
        ///     Gets the data stream for device command
        /// </summary>
        public byte[] ToBytes()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);

            writer.Write(_header);
            // The length is a single byte, so the value must be non-null and at most 255 bytes
            // long for the prefix to match.
            writer.Write((byte)_value.Length);
            writer.Write(_value);

            var bytes = stream.ToArray();

            writer.Close();
            stream.Close();

            return bytes;
        }

        public byte[] ToBytes_a()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);

            // Block id written before the version; DeviceCommandGet does not read it, so the
            // caller must consume these two bytes first.
            var dblockID = (short)0x3000;

            writer.Write(dblockID);
            writer.Write(VERSION);
            writer.Write(_name); //Variable Length contains delimeter.
            writer.Write(_header);
            // A null value is written as a single false byte, which the reader takes as length 0
            // and turns into an empty array.
            if (_value == null)
                writer.Write(false);
            else
            {
                writer.Write((byte)_value.Length);
                writer.Write(_value);
            }

            // Option bytes follow the value; the reader loads them only when it finds the Int16
            // marker 12432 at this point.
            writer.Write(_options.ToBytes());

            var bytes = stream.ToArray();

            writer.Close();
            stream.Close();

            return bytes;
        }
        #endregion

        #region Static Methods

        public static tvDeviceCommand DeviceCommandGet(ref BinaryReader br)
        {
            tvDeviceCommand command = null;

            // Any version other than 0x01 returns null, with only the version byte consumed.
            var version = br.ReadByte();
            if (version == 0x01)
                command = DeviceCommandGetFromBinaryReaderV1(ref br);

            return command;
        }


        #endregion

        #region Private Static Methods

        private static tvDeviceCommand DeviceCommandGetFromBinaryReaderV1(ref BinaryReader br)
        {
            var name = br.ReadString();
            var header = br.ReadBytes(5);
            var valuelength = br.ReadByte();
            byte[] value = null;
            // A zero length gives an empty array, not null.
            if (valuelength == 0)
                value = new byte[0];
            else
                value = br.ReadBytes(valuelength);

            var command = new tvDeviceCommand(name, header, value);
            // The two marker bytes are consumed either way; if they differ the command keeps an
            // empty option collection.
            if (br.ReadInt16() == 12432)
                command.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);

            return command;
        }
        #endregion


        public byte[] ToInformation(int portNumber, int commandIndex)
        {

            return new byte[0];
        }

        public byte[] ToControl(int portNumber, int commandIndex)
        {

            return new byte[0];
        }

        public tvDeviceCommandOption CommandOptionGet(byte[] commandOptionHeader)
        {
            tvDeviceCommandOption option = null;
            var theHeader = commandOptionHeader;
            byte[] testHeader = null;
            // Lowercase 'o' at index 2 is treated as 'O'; this changes the caller's array in
            // place.
            if (theHeader[2] == (byte)'o')
                theHeader[2] = (byte)'O';
            foreach (IDeviceCommandOption commandOption in _options)
            {
                testHeader = commandOption.Header;
                if (testHeader[2] == (byte)'o')
                    testHeader[2] = (byte)'O';
                // All five header bytes must match, so both headers must hold at least five bytes.
                if (theHeader[0] == testHeader[0] && theHeader[1] == testHeader[1] && theHeader[2] == testHeader[2] &&
                    theHeader[3] == testHeader[3] && theHeader[4] == testHeader[4])
                {
                    option = (tvDeviceCommandOption)commandOption;
                    break;
                }
            }

            // The first matching option is returned, or null when none matches.
            return option;
        }


    }
}
