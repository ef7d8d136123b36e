/*
 * Describes one device driver: its identity and file name, port number, device type, manufacturer,
 * model and ROM text, version, notes, and the collection of commands the device understands, plus
 * a fixed table of port identifiers. Most members are plain get/set pairs over protected fields
 * that derived device types share. SetPortNumber is the one method with logic. It records the port
 * and then rewrites the byte headers of every command and every option already in Commands so they
 * carry that port. It must therefore run after the commands are loaded; commands added afterwards
 * keep whatever headers they were built with.
 */
using System;
using System.Xml.Serialization;
using System.Data;

namespace mineTix.Common.Driver
{
    public class tvDeviceBase
    {
        /************************************************************** 
        Port Identification Settings
        **************************************************************/
        public const int PRI_PORT = 2;       /* Primary Serial Port    */
        public const int AUX_PORT = 3;       /* Auxiliary Serial Port    */
        public const int AUX_PORT_2 = 4;       /* Auxiliary Serial Port 2    */
        public const int AUX_PORT_3 = 5;       /* Auxiliary Serial Port 3    */
        public const int AUX_PORT_4 = 6;       /* Auxiliary Serial Port 4    */
        public const int AUX_PORT_5 = 7;       /* Auxiliary Serial Port 5    */
        public const int IO_PORT_1 = 29;      /* Digital I/O or A/D Port 1 (Pins 15, 16, 17) */
        public const int IO_PORT_2 = 26;      /* Digital I/O or A/D Port 2 (Pins 18, 19, 20) */
        public const int NET_PORT_1 = 79;      /* NET Port 1 (Can support SSL if add-on is installed) */
        public const int NET_PORT_2 = 80;      /* NET Port 2 (Can support SSL if add-on is installed) */
        public const int NET_PORT_3 = 81;      /* NET Port 3 (Can support SSL if add-on is installed) */
        public const int NET_PORT_4 = 82;      /* NET Port 4 (Can support SSL if add-on is installed) */
        public const int TB_PORT_1 = 90;      /* Tieline Port 1 Base Station */
        public const int TB_PORT_2 = 91;      /* Tieline Port 2 Base Station */
        public const int TB_PORT_3 = 92;      /* Tieline Port 3 Base Station */
        public const int TB_PORT_4 = 93;      /* Tieline Port 4 Base Station */

        /// <summary>
        /// _portType has only a getter below and is not assigned in this class, so it stays at the
        /// enum's default value unless a derived type sets it.
        /// </summary>
        protected int _deviceBaseID;
        protected string _fileName;
        protected tvPortType _portType;
        protected int _portNumber;
        protected int _deviceType;
        protected string _manufacturer;
        protected string _driverName;
        protected string _models;
        protected string _rom;
        protected string _description;
        protected string _version;
        protected string _deviceNotes;
        protected string _internalComments;
        protected tvDeviceCommandCollection _commands;
        protected string _selectedModel;

        /// <summary>
        /// Leaves _selectedModel null and _portType at its default. Every other string starts empty
        /// except the manufacturer, which starts as "Not Specified". Commands starts as an empty
        /// collection so SetPortNumber can iterate it straight away.
        /// </summary>
        public tvDeviceBase()
        {
            _deviceBaseID = 0;
            _fileName = String.Empty;
            _portNumber = 0;
            _deviceType = 0;
            _manufacturer = "Not Specified";
            _driverName = String.Empty;
            _models = String.Empty;
            _rom = String.Empty;
            _description = String.Empty;
            _version = String.Empty;
            _commands = new tvDeviceCommandCollection();
            _deviceNotes = String.Empty;
            _internalComments = String.Empty;
        }

        public int DeviceBaseID
        {
            get { return _deviceBaseID; }
            set { _deviceBaseID = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public tvPortType PortType
        {
            get { return _portType; }
        }

        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }

        public int DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
            set { _manufacturer = value; }
        }

        public string DriverName
        {
            get { return _driverName; }
            set { _driverName = value; }
        }

        public string Models
        {
            get { return _models; }
            set { _models = value; }
        }

        public string ROM
        {
            get { return _rom; }
            set { _rom = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// The setter accepts any collection, including null; a null value makes SetPortNumber
        /// throw when it reads Count.
        /// </summary>
        public tvDeviceCommandCollection Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        public string SelectedModel
        {
            get { return _selectedModel; }
            set { _selectedModel = value; }
        }

        public string DeviceNotes
        {
            get { return _deviceNotes; }
            set { _deviceNotes = value; }
        }

        public string InternalComments
        {
            get { return _internalComments; }
            set { _internalComments = value; }
        }

        /// <summary>
        /// Every command header is indexed up to position 3 and every option header up to position
        /// 4, so each must be at least that long. Otherwise an IndexOutOfRangeException stops the
        /// loop partway, leaving earlier commands updated and later ones not. With an empty
        /// Commands collection only _portNumber changes.
        /// </summary>
        public void SetPortNumber(int portNumber)
        {
            _portNumber = portNumber;
            for (int i = 0; i < _commands.Count; i++)
            {
                IDeviceCommand command = _commands[i];
                // The byte cast keeps only the low 8 bits, so a port above 255 wraps: 300 becomes
                // 44.
                command.Header[1] = (byte)_portNumber;
                for(int j = 0; j < command.Options.Count; j++)
                {
                    IDeviceCommandOption option = command.Options[j];
                    option.Header[0] = (byte)68; /* Always D Delim*/
                    option.Header[1] = (byte)_portNumber;
                    // The option's third header byte is chosen by the parent command's type: byte
                    // commands get the value of NET_PORT_1 (79), bitwise status commands get 88
                    // and mutex status commands get 77. Any other command type leaves that byte as
                    // it was.
                    switch(command.CommandType)
                    {
                        case tvDeviceCommandType.tvDeviceCommandByte:
                            option.Header[2] = (byte)NET_PORT_1;
                            break;
                        case tvDeviceCommandType.tvDeviceCommandStatusBitwise:
                            option.Header[2] = (byte)88;
                            break;
                        case tvDeviceCommandType.tvDeviceCommandStatusMutex:
                            option.Header[2] = (byte)77;
                            break;
                    }                   
                    // The fourth byte is copied from the parent command and the fifth is the
                    // option's position in Options, so reordering options changes their headers.
                    // Example: port 2, a mutex command whose header[3] is 5, and its third option
                    // give {68, 2, 77, 5, 2}.
                    option.Header[3] = command.Header[3];
                    option.Header[4] = (byte)j;
                }
            }
        }
    }
}
