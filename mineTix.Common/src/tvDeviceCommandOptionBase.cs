/*
 * Holds the fields shared by command options: identifiers, a name, a selected flag and a header
 * byte array whose fixed positions hold the option type, command index and option index. The
 * properties read and write those header positions directly, with one header shape moving where
 * the option index lives. Header can be replaced with an array of any length, and the index
 * properties rely on it being long enough.
 */
using System;

namespace mineTix.Common
{
    /// <summary>
    /// Summary description for tvDeviceCommandOptionBase.
    /// </summary>
    public class tvDeviceCommandOptionBase
    {
        #region Protected Member Vairables

        protected int _deviceCommandOptionID;
        protected int _deviceCommandID;
        protected byte[] _header;           // [2] = Option Type, [3] = Command Index, [4] = Command Option Index
        protected string _name;
        protected bool _isSelected;

        /// <summary>
        /// Positions within _header, declared as assignable instance fields rather than constants,
        /// so the properties read whatever values they hold at the time.
        /// </summary>
        protected int COMMAND_OPTION_TYPE = 2;
        protected int COMMAND_INDEX = 3;
        protected int COMMAND_OPTION_INDEX = 4;
        protected int TP_IP_CONTROL = 74;

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Instantiates a default instance of the tvDeviceCommandOptionBase class.
        /// </summary>
        public tvDeviceCommandOptionBase()
        {
            // Defaults are a zero ID, a five-byte header so indexes 2 to 4 exist, and an empty
            // name; _isSelected and _deviceCommandID keep their defaults of false and zero.
            _deviceCommandOptionID = 0;
            _header = new byte[5];
            _name = string.Empty;
        }

        #endregion

        #region Properties

        public int DeviceCommandOptionID
        {
            get
            {
                return _deviceCommandOptionID;
            }
            set
            {
                _deviceCommandOptionID = value;
            }
        }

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

        public int CommandIndex
        {
            get
            {
                return _header[COMMAND_INDEX];
            }
            set
            {
                // The cast to byte keeps only the low eight bits; for example 260 is stored as 4.
                _header[COMMAND_INDEX] = (byte)value;
            }
        }

        public int CommandOptionIndex
        {
            get
            {
                // A seven-byte header whose first byte is 83 keeps its option index two places
                // later, at index 6; any other header uses index 4. For example a seven-byte
                // header starting with 83 reads _header[6], while a five-byte header reads
                // _header[4].
                if (_header[0] == 83 && _header.Length == 7)
                    return _header[COMMAND_OPTION_INDEX + 2];
                else
                    return _header[COMMAND_OPTION_INDEX];
            }
            set
            {
                // Uses the same rule as the getter so a write lands where a later read looks.
                if (_header[0] == 83 && _header.Length == 7)
                    _header[COMMAND_OPTION_INDEX + 2] = (byte)value;
                else
                    _header[COMMAND_OPTION_INDEX] = (byte)value;
            }
        }

        public tvDeviceCommandOptionType CommandOptionType
        {
            get
            {
                // Any byte converts to the enum, even one with no named member.
                return (tvDeviceCommandOptionType)_header[COMMAND_OPTION_TYPE];
            }
            set
            {
                _header[COMMAND_OPTION_TYPE] = (byte)value;
            }
        }


        /// <summary>
        /// Returns and stores the array by reference with no length check, so a header shorter than
        /// five bytes makes the index properties throw.
        /// </summary>
        public byte[] Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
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

        #endregion
    }
}
