using System.IO;

namespace mineTix.Common.Driver
{
    /// <summary>
    /// Status command: only a name and a list of status options, with no serial strings of its own.
    /// </summary>
    public class tvDeviceCommandStatus : tvDeviceCommandBase, IDeviceCommand
    {
        #region Class Level Variables

        private const byte VERSION = 1;

        #endregion Class Level Variables

        #region Public Functions

        #region Constructors

        public tvDeviceCommandStatus()
        {
            _header[0] = 68;
            // Byte 1 is fixed at 74 here, whereas the serial command leaves it unset.
            _header[1] = 74;
            _header[2] = (byte) tvDeviceCommandType.tvDeviceCommandByte;
        }

        public tvDeviceCommandStatus(byte[] header, string name)
        {
            _header = header;
            _name = name;
        }

        public tvDeviceCommandStatus(tvDeviceCommandStatus deviceStatus)
        {
            // The header array and the options are copied, so edits of the copy leave the source as
            // it was.
            _header = (byte[]) deviceStatus.Header.Clone();
            _name = deviceStatus.Name;

            _options = new tvDeviceCommandOptionCollection();

            //Copy the entire collection of options
            var options = deviceStatus.Options;

            foreach (tvDeviceCommandStatusOption option in options)
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(option.ToBytes()));
                reader.ReadInt16();
                _options.Add(tvDeviceCommandStatusOption.DeviceCommandStatusOptionGet(ref reader));
            }

            _isSelected = deviceStatus._isSelected;
            _isServerCommand = deviceStatus._isServerCommand;
            _value = deviceStatus._value;
            _deviceBaseID = deviceStatus._deviceBaseID;
            _deviceCommandID = deviceStatus._deviceCommandID;
        }

        public string ValueString
        {
            get { return (string.Empty); }
        }

        #endregion

        #region Functions

        public override string ToString()
        {
            return (System.Convert.ToBase64String(ToBytes()));
        }

        public static tvDeviceCommandStatus ToDeviceCommandStatus(string sDeviceCommand)
        {
            // Expects data from ToBytes: the first two Read calls skip the short marker, then the
            // version is read.
            var memoryStream = new MemoryStream(System.Convert.FromBase64String(sDeviceCommand));

            var reader = new BinaryReader(memoryStream);

            reader.Read();
            reader.Read();

            return DeviceCommandStatusGet(ref reader);
        }

        public byte[] ToBytes()
        {
            MemoryStream memoryStream = new MemoryStream();

            BinaryWriter writer = new BinaryWriter(memoryStream);

            writer.Write((short) 13248);
            writer.Write(VERSION);
            writer.Write((byte) _header.Length);
            writer.Write(_header);
            writer.Write(_name);
            writer.Write(_isSelected);
            // The options blob starts with its own marker, which the V1 reader skips with
            // ReadInt16.
            writer.Write(_options.ToBytes());

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        public byte[] ToBytes_a()
        {
            return (ToBytes());
        }

        public static tvDeviceCommandStatus DeviceCommandStatusGet(ref BinaryReader br)
        {
            //deviceCommand will either point to null or a streamed Status object Depending on -
            // the version of the protocol we are using
            tvDeviceCommandStatus deviceCommand = null;


            //grab the version from the binary file
            byte version = br.ReadByte();

            //Control the statuses that are pulled based off the version we have
            if (version == 1)
            {
                // Any other version leaves the result null.
                deviceCommand = DeviceCommandGetFromBinaryReaderV1(ref br);
            }

            return (deviceCommand);
        }

        /// <summary>   Index of the port. </summary>
        ///
        /// <param name="portNumber">    Number of the port. </param>
        ///
        /// <returns>   An array of byte. </returns>
        public byte[] ToControl(int portNumber, int commandIndex)
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            // The status options in the shown code return empty arrays, so this normally yields an
            // empty packet.
            for (int i = 0; i < _options.Count; i++)
            {
                writer.Write(((tvDeviceCommandStatusOption) _options[i]).ToControl(CommandType, portNumber, commandIndex, i));
            }

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        //Tag: Status to info
        public byte[] ToInformation(int portNumber, int commandIndex)
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            writer.Write((byte) 68); // Data
            writer.Write((byte) portNumber); // Port ID
            writer.Write((byte) CommandType); // Command Status
            writer.Write((byte) commandIndex); // Command Index
            writer.Write(false);
            writer.Write(_name);

            for (int i = 0; i < _options.Count; i++)
            {
                // Passes each option's own header so a no-broadcast option (header byte 2 of 111)
                // can report as InformationNoBroadcast.
                writer.Write(((tvDeviceCommandStatusOption) _options[i]).ToInformation(CommandType, portNumber, commandIndex, i, _options[i].Header));
            }

            var data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        #endregion Functions

        #endregion Public Functions

        #region Private Functions

        /// <summary>   Device command get from binary reader v 1. </summary>
        ///
        /// <param name="br">   [in,out] The Binary Reader </param>
        ///
        /// <returns>   The tvDeviceCommandStatus for version 1. </returns>
        private static tvDeviceCommandStatus DeviceCommandGetFromBinaryReaderV1(ref BinaryReader br)
        {
            //create the appropriate placeholder objects to draw information from the file
            byte headerLength = br.ReadByte();
            byte[] header = br.ReadBytes(headerLength);
            string name = br.ReadString();

            //Draw the information from the file and create the command
            tvDeviceCommandStatus deviceCommand = new tvDeviceCommandStatus(header, name) {IsSelected = br.ReadBoolean()};

            br.ReadInt16();

            deviceCommand.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);

            return (deviceCommand);
        }

        #endregion Private Functions
    }
}
