using System;
using System.Linq;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// tvPortSelector - used to write Commands to a selected Com Port
    /// </summary>
    public class tvPortSelector
    {
        // The Class ID
        private const tvClassTypeShort _classType = tvClassTypeShort.tvPortSelector;

        // The Version of this class
        private const byte VERSION = 2;
        /// <summary>
        /// PortName is matched by name in tvPortSelectorCollection.IsSelected, so it acts as the
        /// lookup key.
        /// </summary>
        private string _portName;
        private int _portNumber;
        private bool _isEnabled;
        private tvDeviceCommandSelectorCollection _commands;


        /// <summary>
        /// Standard constructor
        /// </summary>
        public tvPortSelector()
        {
            // Name starts empty rather than null because ToBytes writes it with BinaryWriter,
            // which throws on null.
            _portName = string.Empty;
            _portNumber = 0;
            _isEnabled = false;
            _commands = new tvDeviceCommandSelectorCollection();
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="name"></param>
        public tvPortSelector(string name)
        {
            _portName = name;
            _portNumber = 0;
            _isEnabled = false;
            _commands = new tvDeviceCommandSelectorCollection();
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="name">Name to store with Selector</param>
        /// <param name="portNumber">If port Number is not 0 then Remote connection (Port Number not yet supported)</param>
        public tvPortSelector(string name, int portNumber)
        {
            _portName = name;
            _portNumber = portNumber;
            _isEnabled = false;
            _commands = new tvDeviceCommandSelectorCollection();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="portSelector"></param>
        public tvPortSelector(tvPortSelector portSelector)
        {
            // The command selectors are deep-copied one by one so the new selector does not share
            // them with the source.
            _portName = portSelector.PortName;
            _portNumber = portSelector.PortNumber;
            _isEnabled = portSelector.IsEnabled;

            tvDeviceCommandSelectorCollection commandSelectors = new tvDeviceCommandSelectorCollection();
            foreach (tvDeviceCommandSelector commandSelector in portSelector.Commands)
            {
                commandSelectors.Add(new tvDeviceCommandSelector(commandSelector));
            }
            _commands = commandSelectors;

        }

        /// <summary>
        /// PortName - the Name assocaited with this Com Port which appears in the Transporter Controls
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        /// <summary>
        /// PortNumber
        /// </summary>
        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }

        /// <summary>
        /// IsEnabled - Sets or Gets if the port has been selcted via the selector
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>
        /// Commands - The list of device commands associated with the Com Port that can be written to a device
        /// </summary>
        public tvDeviceCommandSelectorCollection Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }


        /// <summary>
        /// Serializes the class
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // create a memorystream and binarywriter
            MemoryStream ms = new MemoryStream();
            // The field order written here (type, version, name, 16-bit number, flag, commands) is
            // what version 2 of PortSelectorGet reads back.
            BinaryWriter bw = new BinaryWriter(ms);

            // write the class type
            bw.Write((Int16)tvClassTypeShort.tvPortSelector);

            // write the VERSION byte
            bw.Write((byte)VERSION);

            // write the name
            bw.Write(_portName);

            // write the portnumber
            bw.Write((Int16)_portNumber);

            // write the isenabled
            bw.Write(_isEnabled);

            // write the Commands 
            bw.Write(_commands.ToBytes());

            // convert the stream to a byte array
            byte[] tmpArray = ms.ToArray();

            // close the streams
            bw.Close();
            ms.Close();

            // return the array
            return tmpArray;

        }


        /// <summary>
        /// Converts the serialized version of the class to a tvPortSelector
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static tvPortSelector PortSelectorGet(ref BinaryReader br)
        {
            // An unknown version falls through the switch and returns a default selector without
            // consuming its data, leaving the reader misaligned for the next item.
            tvPortSelector tmpPortSelector = new tvPortSelector();

            byte tmpVersion = br.ReadByte();

            switch (tmpVersion)
            {
                // Version 1 records carry no port number, so the selector keeps the default of 0
                // set by the parameterless constructor.
                case 1:
                    tmpPortSelector.PortName = br.ReadString();
                    tmpPortSelector.IsEnabled = br.ReadBoolean();

                    // read the count
                    br.ReadInt16();

                    tmpPortSelector.Commands = tvDeviceCommandSelectorCollection.DeviceCommandSelectorCollectionGet(ref br);
                    break;

                case 2:

                    // Version 02 of the class
                    tmpPortSelector.PortName = br.ReadString();
                    // Version 2 adds the port number as a 16-bit value between the name and the
                    // enabled flag; version 1 data leaves it at 0.
                    tmpPortSelector.PortNumber = br.ReadInt16();
                    tmpPortSelector.IsEnabled = br.ReadBoolean();

                    // read the count
                    br.ReadInt16();

                    tmpPortSelector.Commands = tvDeviceCommandSelectorCollection.DeviceCommandSelectorCollectionGet(ref br);
                    break;

            }

            return tmpPortSelector;
        }



    }
}
