using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;

namespace mineTix.Common
{
    /// <summary>
    /// Defines the Com Port settings
    /// </summary>
    public class tvPort
    {
        // The Version of this class
        private const byte VERSION = 1;
        private string _portName;
        private int _portNumber;
        private tvDeviceCommandCollection _commands;
        private bool _isSelected;

        /// <summary>
        /// Standard Contructor
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="portNumber"></param>
        public tvPort(string portName, int portNumber)
        {
            // Commands starts empty rather than null, so ToBytes and the copy constructor can
            // iterate it straight away.
            _portName = portName;
            _portNumber = portNumber;
            _commands = new tvDeviceCommandCollection();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="port"></param>
        public tvPort(tvPort port)
        {
            // IsSelected is not copied; the new port starts unselected.
            _portName = port.PortName;
            _portNumber = port.PortNumber;
            // Each command is copied through its own copy constructor, so later edits to the copy
            // do not reach the source port's commands.
            _commands = new tvDeviceCommandCollection();
            foreach (tvDeviceCommand command in port.Commands)
            {
                tvDeviceCommand newCommand = new tvDeviceCommand(command);
                _commands.Add(newCommand);
            }
        }

        /// <summary>
        /// PortName is the Name of the Com Port as it is identified by the Operating System.
        /// In Windows Systems the Com port name will be one of:
        /// "COM1", "COM2", "COM3", COM4" or "TELNET"
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        /// <summary>
        /// PortNumber PortNumber is only meaningfull if the PortName is "TELNET"
        /// In this case it will be a number between 1 and 65535
        /// </summary>
        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }

        /// <summary>
        /// Commands - A Collection of tvDeviceCommands that will be used to control a device
        /// </summary>
        public tvDeviceCommandCollection Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        /// <summary>
        /// IsSelected for Commands
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// Serializes the class
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // create a memorystream and binarywriter
            MemoryStream ms = new MemoryStream();
            // The class type and version written below must match what PortGet and
            // PortCollectionGet consume, in the same order.
            BinaryWriter bw = new BinaryWriter(ms);

            // write the class type
            bw.Write((Int16)tvClassTypeShort.tvPort);

            // write the version
            bw.Write((byte)VERSION);

            // BinaryWriter writes the string with a length prefix, so a null port name throws
            // here; readers rely on ReadString to consume exactly this prefix.
            bw.Write(_portName);

            bw.Write(_portNumber);

            // ISLOCAL
            // if the _portnumber is zero then the device is connected locally and commands should be written at the Service Level
            // Otherwise the device is remote so Service Level Commands are written by the Site Agent
            if (_portNumber == 0)
            {

                // A local port (number 0) leaves server commands out of the stream, so the count
                // passed here is only the non-server commands.
                bw.Write(this._commands.ToBytes(GetCommandCount(false)));
            }
            else
            {
                // A remote port writes every command, server commands included, for the Site Agent
                // to apply.
                bw.Write(this._commands.ToBytes());
            }

            // convert the stream to a byte array
            byte[] tmpArray = ms.ToArray();

            // close the streams
            bw.Close();
            ms.Close();

            // return the array
            return tmpArray;

        }

        /// <summary>
        /// Creates a class from a stream of bytes
        /// </summary>
        /// <param name="br">The binary reader</param>
        /// <returns>tvPort</returns>
        public static tvPort PortGet(ref BinaryReader br)
        {
            tvPort port = null;

            // VERSION
            if (br.ReadByte() == 1)
            {
                // Any version other than 1 leaves port null, and the caller adds that null to its
                // collection without reading the rest of the record.
                port = PortGetFromBinaryReaderV1(ref br);
            }

            return port;

        }
        
        /// <summary>
        /// Calculates the number of Device Commands that will be written to the configuration
        /// This will be different if the device is local (serial attached)
        /// </summary>
        /// <param name="includeServerCommands"></param>
        /// <returns></returns>
        private int GetCommandCount(bool includeServerCommands)
        {
            int cnt = 0;

            foreach (tvDeviceCommand cmd in _commands)
            {
                // Non-short-circuit OR; with includeServerCommands false this counts only commands
                // whose IsServerCommand is false.
                if (!cmd.IsServerCommand | includeServerCommands)
                {
                    cnt++;
                }
            }

            return cnt;
        }

        #region V1

        /// <summary>
        /// For the Version 1 of the class
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        private static tvPort PortGetFromBinaryReaderV1(ref BinaryReader br)
        {
            // create the port
            tvPort tmpPort = new tvPort(br.ReadString(), br.ReadInt32());

            // read the count of the commands
            Int16 tmpCnt = br.ReadInt16();

            // read to get the list of device commands
            tmpPort.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);

            // pass the port to each devicecommand
            for (int i = 0; i < tmpPort.Commands.Count; i++)
            {
                ((tvDeviceCommand)tmpPort.Commands[i]).PortName = tmpPort.PortName;
            }

            return tmpPort;
        }
        #endregion
    }
}
