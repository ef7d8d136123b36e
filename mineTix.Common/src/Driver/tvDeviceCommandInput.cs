using System;
using System.Linq;
using System.IO;

namespace mineTix.Common.Driver
{
    /// <summary>
    /// Command of a digital input, reporting its state as one of its options.
    /// </summary>
    public class tvDeviceCommandInput : tvDeviceCommandBase, IDeviceCommand
    {
        private const byte VERSION = 1;
        public tvDeviceCommandInput()
        {
            // Byte 0 is the 'D' delimiter and byte 2 (77) marks a mutex status command.
            _header[0] = 68;
            _header[2] = 77;
            _name = "Status";
            _options.Add(new tvDeviceCommandOptionInput("Open"));
            _options.Add(new tvDeviceCommandOptionInput("Close"));
        }

        /// <summary>
        /// Option indexes 0 and 1 follow the list order, so the value byte maps straight to "Open"
        /// or "Closed".
        /// </summary>
        public tvDeviceCommandInput(int portNumber)
        {
            _header[0] = 68;
            _header[1] = (byte)portNumber;
            _header[2] = 77;
            _name = "Status";
            _options.Add(new tvDeviceCommandOptionInput("Open", portNumber, 0));
            _options.Add(new tvDeviceCommandOptionInput("Closed", portNumber, 1));
        }

        public tvDeviceCommandInput(byte[] header, string commandName)
        {
            _header = header;
            _name = commandName;
        }

        /// <summary>
        /// The first value byte picks the option name; an empty value or an index past the options
        /// gives an empty string.
        /// </summary>
        public string ValueString
        {
            get
            {
                string returnVal = string.Empty;
                if (_value.Length > 0)
                {
                    if (_value[0] < _options.Count)
                    {
                        returnVal = _options[_value[0]].Name;
                    }
                }
                return returnVal;
            }
        }

        public byte[] ToBytes()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // tell everone what type of object we are 
            writer.Write((short)12480);

            // tell everyone what version of the object we are
            writer.Write((byte)VERSION);
            
            // now we write the object specific data in the object's specific format
            writer.Write((byte)_header.Length);
            writer.Write(_header);
            writer.Write(_name);
            // The option collection writes its own count and options; the reader reads it back in
            // this same position.
            writer.Write(_options.ToBytes());

            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }
        public byte[] ToBytes_a()
        {
            return ToBytes();
        }

        /// <summary>
        /// The type code has already been read by the caller, so this starts at the version byte;
        /// an unknown version returns null without reading further.
        /// </summary>
        public static tvDeviceCommandInput DeviceCommandInputGet(ref  BinaryReader br)
        {
            tvDeviceCommandInput returnVal = null;

            byte bVersion = br.ReadByte();
            if (bVersion == VERSION)
            {
                returnVal = DeviceCommandGetFromBinaryReaderV1(ref br);
            }

            return returnVal;
        }

        private static tvDeviceCommandInput DeviceCommandGetFromBinaryReaderV1(ref BinaryReader br)
        {
            byte length = (byte)br.ReadByte();
            byte[] header = (byte[])br.ReadBytes(length);
            string name = (string)br.ReadString();
            
            tvDeviceCommandInput returnVal = new tvDeviceCommandInput(header, name);

            // our format does not contain a type, but we want to maintain the same iteration number as the other options, 
            // so drop in the int16 as if we had written it
            br.ReadInt16();
            
            returnVal.Options = tvDeviceCommandOptionCollection.DeviceCommandOptionCollectionGet(ref br);

            return returnVal;
        }

       
        /// <summary>
        /// Information packet: 'D', port, status character from header byte 2, command number, a
        /// false has-next flag, then the name.
        /// </summary>
        public byte[] ToInformation(int portNumber, int commandIndex)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);            

            // write the delimiter, device port number, information command character and command number
            writer.Write((char)'D');
            writer.Write((byte)portNumber);
            writer.Write((byte)_header[2]);
            writer.Write((byte)commandIndex);

            // write our has next boolean
            writer.Write((bool)false);

            // write our command name
            writer.Write(_name);
            
            byte[] returnData = stream.ToArray();
            writer.Close();
            stream.Close();

            return returnData;
        }

        /// <summary>
        /// Inputs send no control data, so the packet is empty.
        /// </summary>
        public byte[] ToControl(int portNumber, int commandIndex)
        {
            return new byte[0];
        }

    }
}
