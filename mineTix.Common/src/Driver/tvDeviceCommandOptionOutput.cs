/*
 * Represents one option of a digital-output command: an operation code, a time value and a list of
 * 16-bit command words. For storage it serialises itself through ToBytes, and
 * DeviceCommandOptionOutputGet reads back either the version-1 layout, which has no command words,
 * or the version-2 layout. For the device it produces an information frame (header plus name) and
 * a control frame carrying the operation, the time and the words packed low byte first.
 * ToInformation rewrites the stored header, so Header afterwards reflects the last port and
 * indexes passed to it.
 */
using System;
using System.IO;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandOptionOutput : tvDeviceCommandOptionBase, IDeviceCommandOption
    {
        /// <summary>
        /// Version 0x02 is the layout with the command-word list, and ToBytes always writes it.
        /// </summary>
        private const byte VERSION = 0x02;
        
        private int _operation;
        private int _time;         
    
        /// <summary>
        /// Every constructor here starts the list with a single zero word, so it is empty only if
        /// replaced through CommandStream or read back with a count of zero.
        /// </summary>
        ushort[] _commandStream;
        
        #region Initialization

        public tvDeviceCommandOptionOutput()
        {            
            _name = string.Empty;            
            _header = new byte[5];
            _commandStream = new ushort[1];
        }
        public tvDeviceCommandOptionOutput(string optionName)
        {            
            _name = optionName;
            _header = new byte[5];
            _commandStream = new ushort[1];
        }
        public tvDeviceCommandOptionOutput(string optionName, int operation)
        {            
            _name = optionName;
            _header = new byte[5];
            
            _operation = operation;
            
            _commandStream = new ushort[1];
        }
        /// <summary>
        /// The header is 'D', port, 'O', a zero command index and the option index; ToInformation
        /// fills in the command index byte later.
        /// </summary>
        public tvDeviceCommandOptionOutput(string optionName, int portNumber, int optionIndex, int operation, int time)
        {
            _name = optionName;
            _header[0] = (byte)'D';            
            _header[1] = (byte)portNumber;
            _header[2] = (byte)'O';            
            _header[3] = (byte)0x00;
            _header[4] = (byte)optionIndex;
            
            _operation = operation;
            _time = time;

            _commandStream = new ushort[1];
        }
        public tvDeviceCommandOptionOutput(string optionName, int operation, int time)
        {
            _name = optionName;
            _header = new byte[5];
            _operation = operation;
            _time = time;
            
            _commandStream = new ushort[1];
        }
        /// <summary>
        /// Deep copy: the header's first five bytes and every command word go into new arrays, so
        /// later edits to the copy do not reach the source. IsSelected is not copied.
        /// </summary>
        public tvDeviceCommandOptionOutput(tvDeviceCommandOptionOutput option)
        {
            _name = option.Name;
            _header = new byte[5];
            
            _header[0] = option.Header[0];
            _header[1] = option.Header[1];
            _header[2] = option.Header[2];
            _header[3] = option.Header[3];
            _header[4] = option.Header[4];

            _operation = option.Operation;
            _time = option.Time;

            _commandStream = new ushort[option.CommandStream.Length];

            for (int i = 0; i < option.CommandStream.Length; i++)
            {
                _commandStream[i] = option.CommandStream[i];
            }
        }
        /// <summary>
        /// Works like the copy constructor above, and puts "Copy of " in front of the name when
        /// useCopy is true.
        /// </summary>
        public tvDeviceCommandOptionOutput(tvDeviceCommandOptionOutput option, bool useCopy)
        {
            _header = new byte[5];
            _header[0] = option.Header[0];
            _header[1] = option.Header[1];
            _header[2] = option.Header[2];
            _header[3] = option.Header[3];
            _header[4] = option.Header[4];

            _operation = option.Operation;
            _time = option.Time;

            _commandStream = new ushort[option.CommandStream.Length];

            for (int i = 0; i < option.CommandStream.Length; i++)
            {
                _commandStream[i] = option.CommandStream[i];
            }

            if (useCopy)
            {
                _name = "Copy of " + option.Name;
                return;
            }

            _name = option.Name;
        }
        #endregion

        #region Properties
        public ushort[] CommandStream
        {
            get { return _commandStream; }
            set { _commandStream = value; }
        }
        public tvPortType PortType
        {
            get { return tvPortType.DigitalOutput; }
        }
        public int Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
        public int Time
        {
            get { return _time; }
            set { _time = value; }
        }
        #endregion
        
        #region Byte Methods
        /// <summary>
        /// Layout after the two-byte tag: version, header length and header, name, selection byte,
        /// then operation and time as four-byte integers. A one-byte word count follows, then each
        /// word as two bytes. Because the count is cast to a byte, a list of more than 255 words
        /// stores a count that no longer matches the words that follow.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            byte len = (byte)_commandStream.Length;
            
            bw.Write((short)13152);

            bw.Write(VERSION);
            bw.Write((byte)_header.Length);
            bw.Write(_header);
            bw.Write(_name);
            bw.Write(_isSelected);

            bw.Write(_operation);
            bw.Write(_time);
            bw.Write(len);

            foreach (ushort strm in _commandStream)
            {
                bw.Write(strm);
            }

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
        /// <summary>
        /// Reads the version byte and dispatches on it. An unknown version returns null and leaves
        /// the rest of the record unread.
        /// </summary>
        public static tvDeviceCommandOptionOutput DeviceCommandOptionOutputGet(ref BinaryReader br)
        {
            tvDeviceCommandOptionOutput option = null;
            byte version = br.ReadByte();

            switch (version)
            {
                case 0x01:
                    option = DeviceCommandOptionGetFromBinaryReaderV1(ref br);
                    break;
                case 0x02:
                    option = DeviceCommandOptionGetFromBinaryReaderV2(ref br);
                    break;
            }
            return option;
        }
        /// <summary>
        /// A version-1 record ends after Time, so the option keeps the single zero word set by the
        /// parameterless constructor.
        /// </summary>
        private static tvDeviceCommandOptionOutput DeviceCommandOptionGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceCommandOptionOutput option = new tvDeviceCommandOptionOutput();
            
            byte headerLength = br.ReadByte();

            option.Header = br.ReadBytes(headerLength);
            option.Name = br.ReadString();
            option.IsSelected = br.ReadBoolean();
            
            option.Operation = br.ReadInt32();
            option.Time = br.ReadInt32();

            return option;
        }
        private static tvDeviceCommandOptionOutput DeviceCommandOptionGetFromBinaryReaderV2(ref BinaryReader br)
        {
            tvDeviceCommandOptionOutput option = new tvDeviceCommandOptionOutput();

            byte headerLength = br.ReadByte();

            option.Header = br.ReadBytes(headerLength);
            option.Name = br.ReadString();
            option.IsSelected = br.ReadBoolean();

            option.Operation = br.ReadInt32();
            option.Time = br.ReadInt32();

            // The word count is one byte, so 0 to 255; a count of zero gives an empty list.
            byte len = br.ReadByte();

            option.CommandStream = new ushort[(int)len];

            for (int i = 0; i < len; i++)
            {
                option.CommandStream[i] = br.ReadUInt16();
            }

            return option;
        }

        /// <summary>
        /// Overwrites _header[0..4] with 'D', port, 'O', command index and option index, then
        /// writes the whole header and the length-prefixed name. The command type argument is not
        /// used.
        /// </summary>
        public byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            _header[0] = (byte)'D';
            _header[1] = (byte)portNumber;
            _header[2] = (byte)'O';
            _header[3] = (byte)commandIndex;
            _header[4] = (byte)optionIndex;

            bw.Write(_header);
            bw.Write(_name);

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }

        /// <summary>
        /// Control frame: 'D', port, 'O', command index, option index and a length byte, then the
        /// operation byte, the time as returned by GetWordFromInteger, a byte count and the words.
        /// With the default single word, the length byte is 4 + 2 = 6.
        /// </summary>
        public byte[] ToControl(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write('D');
            bw.Write((byte)portNumber);
            bw.Write('O');
            bw.Write((byte)commandIndex);
            bw.Write((byte)optionIndex);

            // Length of data portion of frame here... 4 bytes: operation, time, len, data
            bw.Write((byte)(4 + (_commandStream.Length * 2)));

            bw.Write((byte)_operation);
            bw.Write(tvByteArrayHelper.GetWordFromInteger(_time));
            // Gives the data byte count at two per word. It wraps once the list passes 127 words,
            // while the length byte above already wraps past 125.
            bw.Write((byte)(_commandStream.Length * 2));

            foreach (ushort cs in _commandStream)
            {
                // Each word goes out low byte first: 4660 (0x1234) is sent as 52 (0x34) and then
                // 18 (0x12).
                bw.Write((byte)(cs % 256));
                bw.Write((byte)(cs / 256));                               
            }

            byte[] result = ms.ToArray();

            bw.Close();
            ms.Close();

            return result;
        }
        #endregion
    }
}
