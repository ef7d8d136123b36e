/*
 * Represents one option of an IP-device command and produces three byte forms from it: a stored
 * record, control frames and an information frame. The stored record is written by ToBytes and
 * read back through DeviceCommandIPOptionGet and its version-1 reader. Control frames are built
 * from the transmit, receive and feedback strings, and the information frame carries the option
 * name. The strings stay as text and are turned into raw bytes by tvByteStreamHelper.GetByteStream
 * only when a frame is built. The reader consumes fields in the order ToBytes writes them, but
 * starts at the version byte, so the caller must already have read past the leading two-byte tag.
 */
using System;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandIPOption : tvDeviceCommandOptionBase, IDeviceCommandOption
    {
        /// <summary>
        /// Format version written just after the tag; DeviceCommandIPOptionGet recognises only
        /// 0x01.
        /// </summary>
        private const byte VERSION = 0x01;

        private int _operation;
        private string _transmit;
        private string _receive;
        private string _feedback;

        #region Initialization

        public tvDeviceCommandIPOption()
        {
            _transmit = string.Empty;
            _receive = string.Empty;
            _feedback = string.Empty;
        }
        public tvDeviceCommandIPOption(string name)
        {
            _transmit = string.Empty;
            _receive = string.Empty;
            _feedback = string.Empty;

            _name = name;
        }
        /// <summary>
        /// Copies the first five header bytes into a new array, plus the scalar fields. IsSelected
        /// is not copied, and the source header must hold at least five bytes.
        /// </summary>
        public tvDeviceCommandIPOption(tvDeviceCommandIPOption option)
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
        /// Makes the same copy as the single-argument form, except that a true useCopy puts "Copy
        /// of " in front of the name.
        /// </summary>
        public tvDeviceCommandIPOption(tvDeviceCommandIPOption option, bool useCopy)
        {
            _header = new byte[5];
            _header[0] = option.Header[0];
            _header[1] = option.Header[1];
            _header[2] = option.Header[2];
            _header[3] = option.Header[3];
            _header[4] = option.Header[4];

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
            get { return tvPortType.IPDevice; }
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
        public string Feedback
        {
            get { return _feedback; }
            set { _feedback = value; }
        }
        #endregion

        #region Byte Methods

        /// <summary>
        /// Layout: two-byte tag, version byte, header length byte and header, then the
        /// length-prefixed name and a selection byte. After those come the four-byte operation and
        /// the transmit, receive and feedback strings, each length-prefixed.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((short)12533);
            bw.Write(VERSION);
            bw.Write((byte)_header.Length);
            bw.Write(_header);
            bw.Write(_name);
            bw.Write(_isSelected);
            bw.Write(_operation);
            bw.Write(_transmit);
            bw.Write(_receive);
            bw.Write(_feedback);

            byte[] result = ms.ToArray();
            bw.Close();
            ms.Close();
            return result;
        }
        /// <summary>
        /// Reads the version byte and dispatches on it. For any version other than 0x01 it returns
        /// an option with empty strings and leaves the rest of the record unread in the stream.
        /// </summary>
        public static tvDeviceCommandIPOption DeviceCommandIPOptionGet(ref BinaryReader br)
        {
            tvDeviceCommandIPOption option = new tvDeviceCommandIPOption();
            byte version = br.ReadByte();

            switch (version)
            {
                case 0x01:
                    option = DeviceCommandOptionGetFromBinaryReaderV1(ref br);
                    break;
            }
            return option;
        }
        private static tvDeviceCommandIPOption DeviceCommandOptionGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceCommandIPOption option = new tvDeviceCommandIPOption();

            byte headerLength = br.ReadByte();

            option.Header = br.ReadBytes(headerLength);
            option.Name = br.ReadString();
            option.IsSelected = br.ReadBoolean();
            
            option.Operation = br.ReadInt32();
            option.Transmit = br.ReadString();
            option.Receive = br.ReadString();
            option.Feedback = br.ReadString();

            return option;
        }

        /// <summary>
        /// Builds up to two frames in one array: an 'O' control frame when Transmit is set and a
        /// feedback frame when Feedback is set. With both empty the result is empty.
        /// </summary>
        public byte[] ToControl(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            byte[] cmdBytes = null;

            byte[] rcvBytes = null;

            int length = 0;

            if (_transmit != string.Empty)
            {
                cmdBytes = tvByteStreamHelper.GetByteStream(_transmit);

                bw.Write('D');
                bw.Write((byte)portNumber);
                bw.Write('O');
                bw.Write((byte)commandIndex);
                bw.Write((byte)optionIndex);

                // The length counts every byte after the length byte itself: operation, a zero
                // flag and the command length byte (3), the command bytes, then a receive length
                // byte with its bytes, or one zero byte. Example: 4 transmit and 2 receive bytes
                // give 3 + 4 + 1 + 2 = 10, and with no receive string 3 + 4 + 1 = 8. The byte cast
                // wraps any total above 255.
                length += 3;
                length += cmdBytes.Length;

                if (_receive != string.Empty)
                {
                    rcvBytes = tvByteStreamHelper.GetByteStream(_receive);
                    length += (1 + rcvBytes.Length);
                }
                else
                {
                    length++;
                }

                bw.Write((byte)length);
                
                bw.Write((byte)_operation);
                bw.Write(false);
                bw.Write((byte)cmdBytes.Length);
                bw.Write(cmdBytes);

                if (_receive != string.Empty)
                {
                    bw.Write((byte)rcvBytes.Length);
                    bw.Write(rcvBytes);
                }
                else
                {
                    // When no receive string is set, a zero byte fills the receive-length
                    // position; this is the extra 1 counted above.
                    bw.Write(false);
                }
            }

            if (_feedback != string.Empty)
            {
                byte[] feedbackBuffer = tvByteStreamHelper.GetByteStream(_feedback);

                bw.Write('D');
                bw.Write((byte)portNumber);
                // The third letter picks the feedback kind: 'G' for mutex status, 'H' for bitwise
                // status and 'F' for every other command type.
                switch (commandType)
                {
                    case tvDeviceCommandType.tvDeviceCommandStatusMutex: bw.Write('G'); break;
                    case tvDeviceCommandType.tvDeviceCommandStatusBitwise: bw.Write('H'); break;
                    default: bw.Write('F'); break;
                }
                bw.Write((byte)commandIndex);
                bw.Write((byte)optionIndex);
                
                // The length is reset here to just the feedback byte count; the control-frame
                // total above is not carried over.
                length = feedbackBuffer.Length;
                
                bw.Write((byte)length);
                
                bw.Write(feedbackBuffer);
            }

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
        /// <summary>
        /// Writes 'D', port, a letter chosen by command type ('m', 'x' or 'O'), command index,
        /// option index, then the name as a length-prefixed string. Port and index values above 255
        /// wrap when cast to a byte.
        /// </summary>
        public byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write('D');
            bw.Write((byte)portNumber);
            switch (commandType)
            {
                case tvDeviceCommandType.tvDeviceCommandStatusMutex: bw.Write('m'); break;
                case tvDeviceCommandType.tvDeviceCommandStatusBitwise: bw.Write('x'); break;
                default: bw.Write('O'); break;
            }
            bw.Write((byte)commandIndex);
            bw.Write((byte)optionIndex);

            bw.Write(_name);

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
        #endregion
    }
}
