/*
 * Holds a status option that carries only a header, a name and a selection flag. The constructor's
 * noBroadcast flag sets header byte 2 to one of two values. The five-argument ToInformation checks
 * that byte to choose between a no-broadcast information record and a plain one. ToBytes and
 * DeviceCommandStatusOptionGet save and restore the option behind a marker and a version byte.
 */
using System.IO;

namespace mineTix.Common.Driver
{
    public class tvDeviceCommandStatusOption : tvDeviceCommandOptionBase, IDeviceCommandOption
    {
        #region Class Level Variables

        private const byte VERSION = 1;

        #endregion Class Level Variables

        #region Public functions

        #region Constructors

        /// <summary>
        /// Header byte 0 is fixed at 68 and byte 1 at TP_IP_CONTROL. Byte 2 is 111 when noBroadcast
        /// is true and 79 otherwise, and the ToInformation overload that takes a header compares
        /// byte 2 against 111.
        /// </summary>
        public tvDeviceCommandStatusOption(bool noBroadcast)
        {
            _header[0] = 68;
            _header[1] = (byte) TP_IP_CONTROL;
            _header[2] = noBroadcast ? (byte) 111 : (byte) 79;
        }

        #endregion

        #region Properties

        public tvPortType PortType
        {
            // Always Status, whatever the option holds.
            get { return (tvPortType.Status); }
        }

        #endregion

        #region Functions

        /// <summary>   Converts to a bytes. </summary>
        ///
        /// <returns>   An array of byte. </returns>
        public byte[] ToBytes()
        {
            MemoryStream memoryStream = new MemoryStream();

            BinaryWriter writer = new BinaryWriter(memoryStream);

            // Layout: a marker short, the version byte, a header length byte, the header, the
            // length-prefixed name and one flag byte. The version 1 reader consumes the same
            // fields in that order after the version byte.
            writer.Write((short) 13264);
            writer.Write(VERSION);
            writer.Write((byte) _header.Length);
            writer.Write(_header);
            writer.Write(_name);
            writer.Write(_isSelected);

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        /// <summary>
        /// Expects the reader at the version byte, with the marker already consumed. Any version
        /// other than 1 returns a default option built with noBroadcast false and leaves the
        /// option's remaining bytes unread.
        /// </summary>
        public static tvDeviceCommandStatusOption DeviceCommandStatusOptionGet(ref BinaryReader br)
        {
            tvDeviceCommandStatusOption option = new tvDeviceCommandStatusOption(false);

            byte version = br.ReadByte();

            if (version == 1)
            {
                option = DeviceCommandOptionGetFromBinaryReaderV1(ref br);
            }

            return (option);
        }

        /// <summary>   Index of the port. </summary>
        ///
        /// <param name="portNumber">       Number of the port. </param>
        /// <param name="commandIndex">     Zero-based index of the command. </param>
        /// <param name="optionIndex">      Zero-based index of the option. </param>
        ///
        /// <returns>   An array of byte. </returns>
        public byte[] ToControl(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            MemoryStream memoryStream = new MemoryStream();

            BinaryWriter writer = new BinaryWriter(memoryStream);
            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        //Tag: Status option to info
        /// <summary>   Index of the port. </summary>
        ///
        /// <param name="portNumber">       Number of the port. </param>
        /// <param name="commandIndex">     Zero-based index of the command. </param>
        /// <param name="optionIndex">      Zero-based index of the option. </param>
        ///
        /// <returns>   An array of byte. </returns>
        public byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex)
        {
            // Produces the same record as the five-argument overload, except that its default
            // branch never picks the no-broadcast type.
            MemoryStream memoryStream = new MemoryStream();

            BinaryWriter writer = new BinaryWriter(memoryStream);

            writer.Write((byte) 68); // Device Command
            writer.Write((byte) portNumber); // Port number

            switch (commandType)
            {
                case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                {
                    writer.Write((byte) DeviceCommandType.InformationMutex);
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                {
                    writer.Write((byte) DeviceCommandType.InformationBitwise);
                    break;
                }
                default:
                {
                    writer.Write((byte) DeviceCommandType.Information);
                    break;
                }
            }

            writer.Write((byte) commandIndex); // Command Index
            writer.Write((byte) optionIndex); // Option Index
            writer.Write(_name);

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        /// <summary>
        /// Unlike the four-argument overload, the default branch reads byte 2 of the header
        /// argument. The value 111, as set by the constructor with noBroadcast true, selects
        /// InformationNoBroadcast; any other value selects Information. The parent status command
        /// passes each option's own Header here, and in that branch the header needs at least three
        /// entries.
        /// </summary>
        public byte[] ToInformation(tvDeviceCommandType commandType, int portNumber, int commandIndex, int optionIndex, byte[] header)
        {
            MemoryStream memoryStream = new MemoryStream();

            BinaryWriter writer = new BinaryWriter(memoryStream);

            writer.Write((byte) 68); // Device Command
            writer.Write((byte) portNumber); // Port number

            switch (commandType)
            {
                // Mutex and bitwise types never look at the header, so the no-broadcast byte has
                // no effect for them.
                case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                {
                    writer.Write((byte) DeviceCommandType.InformationMutex);
                    break;
                }
                case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                {
                    writer.Write((byte) DeviceCommandType.InformationBitwise);
                    break;
                }
                default:
                {
                    if (header[2] == 111)
                    { 
                        writer.Write((byte)DeviceCommandType.InformationNoBroadcast);          
                    }
                    else
                    {
                        writer.Write((byte)DeviceCommandType.Information);
                    }
                    break;
                }
            }

            writer.Write((byte) commandIndex); // Command Index
            writer.Write((byte) optionIndex); // Option Index
            writer.Write(_name);

            byte[] data = memoryStream.ToArray();

            writer.Close();
            memoryStream.Close();

            return (data);
        }

        private static tvDeviceCommandStatusOption DeviceCommandOptionGetFromBinaryReaderV1(ref BinaryReader br)
        {
            // The header read next from the stream is assigned through Header, and the parent
            // status command later passes that stored header to ToInformation.
            tvDeviceCommandStatusOption option = new tvDeviceCommandStatusOption(false);

            byte headerLength = br.ReadByte();

            // ReadBytes may return fewer than headerLength bytes at the end of the stream, giving
            // a shorter header.
            option.Header = br.ReadBytes(headerLength);

            option.Name = br.ReadString();
            option.IsSelected = br.ReadBoolean();

            return (option);
        }

        #endregion Functions

        #endregion Public Functions
    }
}
