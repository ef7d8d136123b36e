/*
 * Holds the shared state of a device command: a five-byte header whose third byte carries the
 * command type and fourth byte the command index, a payload byte array, a name, identifiers, an
 * option collection and two flags. CommandType, CommandIndex and CommandChar are all views over
 * the same header bytes, so setting one changes what the others read. Protected fields let derived
 * classes reach the header and payload directly.
 */
using System;

namespace mineTix.Common
{
    /// <summary>
    /// Base class used to create a tvDevicCommand, to add functionality to Manufacutrer Commands or any other derived command.
    /// </summary>
    public class tvDeviceCommandBase
    {
        #region Protected Constants

        /// <summary>
        /// Positions within _header read and written by CommandType, CommandChar and CommandIndex;
        /// both must stay below the header length of five set by the constructor.
        /// </summary>
        protected const int COMMAND_TYPE_INDEX = 2;
        protected const int COMMAND_INDEX = 3;

        protected const byte DEVICE_COMMAND = 68;
        protected const byte TS_IP_CONTROL = 74;

        #endregion

        #region Member Vairables

        protected int _deviceCommandID;
        protected int _deviceBaseID;
        protected string _name;
        protected byte[] _header;           // [2] = Command Type, [3] = Command Index
        /// <summary>
        /// Payload bytes; stays null until assigned through Value, and both Value and ValueStream
        /// hand out this same array.
        /// </summary>
        protected byte[] _value;
        protected tvDeviceCommandOptionCollection _options;
        protected bool _isSelected;
        protected bool _isServerCommand;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Instantiates a default instance of the tvDeviceCommandBase class.
        /// </summary>
        public tvDeviceCommandBase()
        {
            // Fixed at five bytes so indexes 2 and 3 always exist; the unused bytes start at zero.
            _header = new byte[5];
            _options = new tvDeviceCommandOptionCollection();
            // New commands start selected, while _isServerCommand keeps its default of false.
            _isSelected = true;
        }

        #endregion

        #region Properties

        public int DeviceCommandID
        {
            get
            {
                return _deviceCommandID;
            }
            set
            {
                _deviceCommandID = value;
            }
        }

        public int DeviceBaseID
        {
            get
            {
                return _deviceBaseID;
            }
            set
            {
                _deviceBaseID = value;
            }
        }

        public int CommandIndex
        {
            get
            {
                return _header[COMMAND_INDEX];
            }
            set
            {
                // The value is cast to byte, so only 0 to 255 round-trip; for example 300 is
                // stored as 44 (300 - 256).
                _header[COMMAND_INDEX] = (byte)value;
            }
        }

        /// <summary>
        /// Returns the live header array, not a copy, so writing into it changes this command;
        /// HeaderStream returns the same array.
        /// </summary>
        public byte[] Header
        {
            get
            {
                return _header;
            }
        }

        public tvDeviceCommandType CommandType
        {
            get
            {
                // Any byte value converts to the enum, including values with no named member.
                return (tvDeviceCommandType)_header[COMMAND_TYPE_INDEX];
            }
            set
            {
                _header[COMMAND_TYPE_INDEX] = (byte)value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public byte[] HeaderStream
        {
            get
            {
                return _header;
            }
        }

        public byte[] Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public byte[] ValueStream
        {
            get
            {
                return _value;
            }
        }

        public tvDeviceCommandOptionCollection Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
            }
        }


        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
            }
        }

        public bool IsServerCommand
        {
            get
            {
                return _isServerCommand;
            }
            set
            {
                _isServerCommand = value;
            }
        }

        /// <summary>
        /// Reads Count from whatever collection Options currently holds, so replacing Options
        /// changes this result.
        /// </summary>
        public int OptionCount
        {
            get
            {
                return _options.Count;
            }
        }

        public string CommandChar
        {
            get
            {
                // Treats the type byte as a character code and returns it as a one-character
                // string; for example a type byte of 65 gives "A".
                return Convert.ToString(Convert.ToChar(_header[COMMAND_TYPE_INDEX]));
            }
        }

        #endregion
    }
}
