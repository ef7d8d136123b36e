/*
 * Holds one option of a serial command: a header, a name, a selection flag, an operation value,
 * and strings for bytes to transmit, bytes to receive and feedback. ToBytes and
 * DeviceCommandSerialOptionGet save and restore an option behind a marker and a version byte. The
 * copy constructors duplicate an option when its parent command is copied. ToControl and
 * ToInformation produce records addressed by port, command index and this option's index, which
 * the parent command passes from its loop over its options.
 */
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandSerialOption : tvDeviceCommandOptionBase, IDeviceCommandOption
    {
        #region Class Level Variables

        /// <summary>
        /// DeviceCommandSerialOptionGet understands only version 1; any other version yields a
        /// blank option.
        /// </summary>
        private const byte VERSION = 1;

        private int _operation;

        private string _transmit;

        private string _receive;

        /// <summary>
        /// A non-empty value adds a separate status record in ToControl, whose type follows the
        /// parent command's type.
        /// </summary>
        private string _feedback;

        #endregion Class Level Variables

        #region Public Functions

        #region Constructors

        /// <summary>
        /// Strings start empty because ToBytes writes each with BinaryWriter.Write(string), which
        /// throws on null, and ToControl tests them against string.Empty.
        /// </summary>
        public tvDeviceCommandSerialOption()
        {
            _transmit = string.Empty;
            _receive = string.Empty;
            _feedback = string.Empty;
        }

        public tvDeviceCommandSerialOption(string name)
        {
            _transmit = string.Empty;
            _receive = string.Empty;
            _feedback = string.Empty;

            _name = name;
        }

        /// <summary>
        /// Copies into a fresh five-byte header, so the source header needs at least five entries
        /// and any beyond five are dropped.
        /// </summary>
        public tvDeviceCommandSerialOption(tvDeviceCommandSerialOption option)
        {
            _header = new byte[5];

            _header[0] = option.Header[0];
            _header[1] = option.Header[1];
            _header[2] = option.Header[2];
            _header[3] = option.Header[3];
            _header[4] = option.Header[4];

            _name = option.Name;
            _operation = option.Operation;
            _transmit = option.Transmit;
            _receive = option.Receive;
            _feedback = option.Feedback;
        }

        /// <summary>
        /// Same as the copy constructor above, except that useCopy=true turns a name such as
        /// "Input" into "Copy of Input".
        /// </summary>
        public tvDeviceCommandSerialOption(tvDeviceCommandSerialOption option, bool useCopy)
        {
            _header = new byte[5];

            _header[0] = option.Header[0];
            _header[1] = option.Header[1];
            _header[2] = option.Header[2];
            _header[3] = option.Header[3];
            _header[4] = option.Header[4];

            // If we are using the Copy operation we need to update the name so we do not copy the same name
            if (useCopy)
            {
                _name = "Copy of " + option.Name;
            }
            else
            {
                _name = option.Name;
            }

            _operation = option.Operation;
            _transmit = option.Transmit;
            _receive = option.Receive;
            _feedback = option.Feedback;
        }

        #endregion

        #region Properties

        public tvPortType PortType
        {
            // Always Serial, whatever the option holds.
            get { return (tvPortType.Serial); }
        }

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

        public string Feedback
        {
            get { return (_feedback); }

            set { _feedback = value; }
        }

        #endregion

        #region Functions

        public byte[] ToBytes()
        {
            MemoryStream memoryStream = new MemoryStream();

            BinaryWriter writer = new BinaryWriter(memoryStream);

            // Layout: a marker short, the version byte, a header length byte, the header, the
            // name, the selection flag, a 32-bit operation, then the transmit, receive and
            // feedback strings. DeviceCommandOptionGetFromBinaryReaderV1 reads the same fields in
            // the same order, and the header length byte wraps past 255.
            writer.Write((short) 12752);
            writer.Write(VERSION);
            writer.Write((byte) _header.Length);
            writer.Write(_header);
            writer.Write(_name);
            writer.Write(_isSelected);
            writer.Write(_operation);
            writer.Write(_transmit);
            writer.Write(_receive);
            writer.Write(_feedback);

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        /// <summary>
        /// Expects the reader at the version byte, with the marker already consumed by the caller.
        /// An unknown version returns a new empty option, not null, and leaves the rest of that
        /// option's bytes unread.
        /// </summary>
        public static tvDeviceCommandSerialOption DeviceCommandSerialOptionGet(ref BinaryReader br)
        {
            tvDeviceCommandSerialOption option = new tvDeviceCommandSerialOption();

            byte version = br.ReadByte();

            // Go to specific command version being sent
            switch (version)
            {
                case 1:
                {
                    option = DeviceCommandOptionGetFromBinaryReaderV1(ref br);
                    break;
                }

                default:
                {
                    break;
                }
            }

            return (option);
        }

        /// <summary>
        /// Fields are assigned through the properties in exactly the order ToBytes writes them.
        /// </summary>
        private static tvDeviceCommandSerialOption DeviceCommandOptionGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceCommandSerialOption option = new tvDeviceCommandSerialOption();

            byte headerLength = br.ReadByte();

            option.Header = br.ReadBytes(headerLength);
            option.Name = br.ReadString();
            option.IsSelected = br.ReadBoolean();
            option.Operation = br.ReadInt32();
            option.Transmit = br.ReadString();
            option.Receive = br.ReadString();
            option.Feedback = br.ReadString();

            return (option);
        }

        /// <summary>
        ///     serial command Port Number, Command Index, Option Index
        /// </summary>
        /// <param name="portNumber"></param>
        /// <param name="commandIndex"></param>
        /// <param name="optionIndex"></param>
        /// <returns></returns>
        public byte[] ToControl(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            // Builds up to two records: a control record when _transmit is set and a status record
            // when _feedback is set. With both empty the result is an empty array. commandType
            // affects only the status record's type.
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            byte[] transmit = null;
            byte[] receive = null;

            int size = 0;

            // Receive is optional inside this record. With it empty, no conversion happens and a
            // placeholder byte takes its place.
            if (_transmit != string.Empty)
            {
                transmit = tvByteStreamHelper.GetByteStream(_transmit);

                writer.Write((byte) 68);                    // Device Command
                writer.Write((byte) portNumber);                // Port number
                writer.Write((byte) DeviceCommandType.Control); // Type of command
                writer.Write((byte) commandIndex); // Command Index
                writer.Write((byte) optionIndex);                // Option Index

                // Size counts the bytes after the size byte: the operation, the false flag and the
                // transmit length (the 3), plus the transmit bytes, then either the receive length
                // and receive bytes or one placeholder. For example, 4 transmit bytes and no
                // receive give 3+4+1 = 8; adding 2 receive bytes gives 3+4+1+2 = 10.
                size = 3 + transmit.Length;

                if (_receive != string.Empty)
                {
                    receive = tvByteStreamHelper.GetByteStream(_receive);

                    size += 1 + receive.Length;
                }
                else
                {
                    size += 1;
                }

                writer.Write((byte) size);
                writer.Write((byte) _operation);
                writer.Write(false);

                writer.Write((byte) transmit.Length);
                writer.Write(transmit);

                if (_receive != string.Empty)
                {
                    writer.Write((byte) receive.Length);
                    writer.Write(receive);
                }
                else
                {
                    // Writes a single zero byte where the receive length would go, which the size
                    // above counts as 1.
                    writer.Write(false);
                }
            }

            if (_feedback != string.Empty)
            {
                byte[] feedback = tvByteStreamHelper.GetByteStream(_feedback);

                writer.Write((byte) 68); // Device Command
                writer.Write((byte) portNumber); // Port number

                // Mutex and bitwise status command types choose their own record types. Every
                // other type, including tvDeviceCommandByte, falls through to plain Status.
                switch (commandType)
                {
                    case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                    {
                        writer.Write((byte)DeviceCommandType.StatusMutex);
                        break;
                    }
                    case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                    {
                        writer.Write((byte)DeviceCommandType.StatusBitwise);
                        break;
                    }
                    default:
                    {
                        writer.Write((byte)DeviceCommandType.Status);
                        break;
                    }
                }

                writer.Write((byte) commandIndex); // Command Index
                writer.Write((byte) optionIndex); // Option Index
                
                // Here size is only the feedback length, because nothing but the feedback bytes
                // follows the size byte.
                size = feedback.Length;
                
                writer.Write((byte)size);
                writer.Write(feedback);
            }

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        //Tag: Serial Option to info
        /// <summary>
        ///     serial command Port Number, Command Index, Option Index
        /// </summary>
        /// <param name="portNumber"></param>
        /// <param name="commandIndex"></param>
        /// <param name="optionIndex"></param>
        /// <returns></returns>
        public byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            // The information record holds a marker byte, the port, an information type chosen
            // from commandType in the same way as the status record in ToControl, the command
            // index, the option index and the name.
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            writer.Write((byte)68);                    // Device Command
            writer.Write((byte)portNumber);                // Port number

            switch (commandType)
            {
                case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                {
                    writer.Write((byte)DeviceCommandType.InformationMutex);
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                {
                    writer.Write((byte)DeviceCommandType.InformationBitwise);
                    break;
                }
                default:
                {
                    writer.Write((byte)DeviceCommandType.Information);
                    break;
                }
            }

            writer.Write((byte) commandIndex); // Command Index
            writer.Write((byte) optionIndex); // Option Index
            // BinaryWriter length-prefixes the name, so no separate size byte is written.
            writer.Write(_name);

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }
        #endregion Functions

        #endregion Public Functions
    }
}
