/*
 * Describes a network-attached device driver and moves it between three forms: a JSON definition
 * file, a versioned binary record, and byte blocks for device control. DeviceGetFromJsonV1 reads
 * the file and builds the command list through GetCommandsFromJSONObject, which numbers each
 * command and option within its group. ToBytes writes the binary record, and DeviceIPGet with
 * DeviceGetFromBinaryReaderV1 reads it back field for field, so the writer and reader must change
 * together. ToBytesa and ToControl build other layouts from the same fields, including reset
 * counters and the serial manufacturer ID, which the versioned record does not carry.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using mineTix.Common.Helpers;

namespace mineTix.Common.Driver
{
    public class tvDeviceIP : tvDeviceBase, IDeviceDriver
    {
        /// <summary>
        /// Written right after the 16-bit marker in ToBytes and compared by DeviceIPGet; a record
        /// with any other version byte is not read.
        /// </summary>
        private const byte VERSION = (byte)1;
        private string _deviceIP = "192.168.0.100";
        /// <summary>
        /// Sent as word values by ToBytesa and ToControl; no member of this class changes it or
        /// _lampReset from 0.
        /// </summary>
        private int _maintenanceReset = 0;
        private int _lampReset = 0;
        private string _jsFile = "default.js";
        private string _jsonFile = "default.js";
        /// <summary>
        /// Truncated to its low byte wherever it is serialized, so only values 0 to 255 survive.
        /// </summary>
        private int _serialManufacturerID = 0;
        private string _typeName = "IP Device";
        private string _notes = "";

        public tvDeviceIP()
        {
            _portType = tvPortType.IPDevice;
            _serialManufacturerID = 0;
        }

        public tvDeviceIP(int portNumber)
        {
            _portType = tvPortType.IPDevice;
            _portNumber = portNumber;
            _serialManufacturerID = 0;
        }

        /// <summary>
        /// Deep-copies the command list through the tvDeviceCommandIP copy constructor, so editing
        /// the copy's commands leaves the source untouched. Every element of the source collection
        /// must be a tvDeviceCommandIP, because the loop casts each one and any other command type
        /// throws InvalidCastException.
        /// </summary>
        public tvDeviceIP(tvDeviceIP ipDevice)
        {
            _portType = tvPortType.IPDevice;
            _portNumber = ipDevice.PortNumber;
            _deviceType = ipDevice.DeviceType;
            _serialManufacturerID = ipDevice.SerialManufacturerID;
            _manufacturer = ipDevice.Manufacturer;
            _driverName = ipDevice.DriverName;
            _models = ipDevice.Models;
            _rom = ipDevice.ROM;
            _description = ipDevice.Description;
            _version = ipDevice.Version;
            _deviceIP = ipDevice.DeviceIPAddress;
            _deviceNotes = ipDevice.DeviceNotes;
            JsFile = ipDevice.JsFile;
            JsonFile = ipDevice.JsonFile;
            Commands = new tvDeviceCommandCollection();
            foreach (tvDeviceCommandIP loopCommand in ipDevice.Commands)
            {
                tvDeviceCommandIP command = new tvDeviceCommandIP(loopCommand);
                Commands.Add(command);
            }
            _deviceNotes = ipDevice.DeviceNotes;
            _internalComments = ipDevice.InternalComments;
        }

        public string DeviceIPAddress
        {
            get { return _deviceIP; }
            set { _deviceIP = value; }
        }

        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }

        public int SerialManufacturerID
        {
            get { return _serialManufacturerID; }
            set { _serialManufacturerID = value; }
        }

        public string JsFile
        {
            get { return _jsFile; }
            set { _jsFile = value; }
        }

        public string JsonFile
        {
            get { return _jsonFile; }
            set { _jsonFile = value; }
        }

        /// <summary>
        /// Layout: marker short, VERSION byte, port, device type, seven strings, the raw command
        /// bytes, then IP address, JSON file and script file. BinaryWriter gives each string a
        /// length prefix and throws on a null string, so every string field must be set first. The
        /// command bytes carry no length prefix, so the reader finds where they end only by parsing
        /// them.
        /// </summary>
        public byte[]ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter((Stream)ms);
            bw.Write((short)13360);
            bw.Write(VERSION);
            bw.Write(this._portNumber);
            bw.Write(this._deviceType);
            bw.Write(this._manufacturer);
            bw.Write(this._driverName);
            bw.Write(this._models);
            bw.Write(this._rom);
            bw.Write(this._description);
            bw.Write(this._version);
            bw.Write(this._deviceNotes);
            bw.Write(this._commands.ToBytes());
            bw.Write(this._deviceIP);
            bw.Write(this._jsonFile);
            bw.Write(this._jsFile);
            byte[] dataToSave = ms.ToArray();
            bw.Close();
            ms.Close();
            return dataToSave;
        }

        /// <summary>
        /// Expects the reader positioned on the version byte, so the caller must already have read
        /// the 16-bit marker that ToBytes puts first. Returns null for any version other than
        /// VERSION, leaving the reader just past that byte.
        /// </summary>
        public static tvDeviceIP DeviceIPGet(ref BinaryReader br)
        {
            tvDeviceIP device = null;
            byte version = br.ReadByte();
            if (version == VERSION)
            {
                device = DeviceGetFromBinaryReaderV1(ref br);
            }
            return device;
        }

        /// <summary>
        /// A second layout that starts with ROM and internal comments and carries the reset
        /// counters and serial manufacturer ID. Device type, serial manufacturer ID and command
        /// count are each cast to one byte.
        /// </summary>
        public byte[]ToBytesa()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter((Stream)ms);

            bw.Write(this._rom);
            bw.Write(this._internalComments);

            bw.Write((byte)TagNames.tagNameManfuturer);
            bw.Write((byte)this._deviceType);
            bw.Write(this._manufacturer);
            bw.Write(this._models);
            bw.Write(this._description);
            bw.Write(this._version);
            bw.Write(tvByteArrayHelper.Instance.getWord(this._maintenanceReset));
            bw.Write(tvByteArrayHelper.Instance.getWord(this._lampReset));
            bw.Write((byte)this._serialManufacturerID);
            bw.Write(this._driverName);
            bw.Write(this._deviceNotes);
            // The byte cast keeps only the low 8 bits by default, so 256 commands would be written
            // as a count of 0 and 300 as 44.
            bw.Write((byte)this._commands.Count);
            foreach (tvDeviceCommand command in this._commands)
            {
                byte[] commandBytes = command.ToBytes();
                // Each command's bytes are appended with no length or separator, so a reader has
                // to know each command's size from its own contents.
                bw.Write(commandBytes);
            }
            byte[] bytes = ms.ToArray();
            bw.Close();
            ms.Close();
            return bytes;
        }

        /// <summary>
        /// Builds six option blocks, indexed 0 to 5, each starting with 'D' and the port number's
        /// low byte, then 'C', the option index and a false byte. For port 79 and device type 1 the
        /// first block is 'D', 79, 'C', 0, 0, 1, 1.
        /// </summary>
        public byte[] ToControl()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter((Stream)ms);
            byte[] id = { (byte)'D', (byte)this._portNumber };
            byte optionCount = 0x00;
            bw.Write(id);
            bw.Write('C');
            bw.Write(optionCount);
            bw.Write(false);
            // A BinaryWriter writes true as the single byte 1; the reset blocks below put 2 in
            // this position, ahead of their word value.
            bw.Write(true);
            bw.Write((byte)this._deviceType);
            optionCount++;

            // Blocks 1 and 2 hold a serial driver's baud rate and protocol; a network device has
            // neither and sends 0.
            bw.Write(id);
            bw.Write('C');
            bw.Write(optionCount);
            bw.Write(false);
            bw.Write(true);
            bw.Write((byte)0);
            optionCount++;

            bw.Write(id);
            bw.Write('C');
            bw.Write(optionCount);
            bw.Write(false);
            bw.Write(true);
            bw.Write((byte)0);
            optionCount++;

            // Maintenance reset
            bw.Write(id);
            bw.Write('C');
            bw.Write(optionCount);
            bw.Write(false);
            bw.Write((byte)2);
            bw.Write(tvByteArrayHelper.Instance.getWord(this._maintenanceReset));
            optionCount++;

            // Lamp reset
            bw.Write(id);
            bw.Write('C');
            bw.Write(optionCount);
            bw.Write(false);
            bw.Write((byte)2);
            bw.Write(tvByteArrayHelper.Instance.getWord(this._lampReset));
            optionCount++;

            // Serial manufacturer
            bw.Write(id);
            bw.Write('C');
            bw.Write(optionCount);
            bw.Write(false);
            bw.Write(true);
            bw.Write((byte)this._serialManufacturerID);
            byte[] bytes = ms.ToArray();
            bw.Close();
            ms.Close();
            return bytes;
        }

        /// <summary>
        /// Always returns a new zero-length array, so callers get no information bytes but never
        /// null.
        /// </summary>
        public byte[] ToInformation()
        {
            byte[] returnValue;
            returnValue = new byte[0];
            return returnValue;
        }

        /// <summary>
        /// Expects a top-level "device" object; if it is absent, the first member access fails at
        /// run time. A missing key under it leaves that property null, which later makes ToBytes
        /// throw. The name key fills both DriverName and Models, the driver key gives the script
        /// file, and the path that was read becomes both FileName and the JSON file.
        /// </summary>
        public static tvDeviceIP DeviceGetFromJsonV1(string filePath)
        {
            tvDeviceIP device = new tvDeviceIP();
            string json = File.ReadAllText(filePath);
            var jsonObject = JsonConvert.DeserializeObject<dynamic>(json);
            device.PortNumber = 79;
            device.Manufacturer = (string)jsonObject.device.manufacturer;
            device.DeviceIPAddress = (string)jsonObject.device.ip;
            device.DriverName = (string)jsonObject.device.name;
            device.FileName = filePath;
            device._jsFile = (string)jsonObject.device.driver;
            device._jsonFile = filePath;
            device.Models = (string)jsonObject.device.name;
            device.Version = (string)jsonObject.device.version;
            device.DeviceNotes = (string)jsonObject.device.notes;
            device.DeviceType = 1;
            device.Commands = GetCommandsFromJSONObject(jsonObject);
            return device;
        }

        /// <summary>
        /// Reads three optional arrays in order: status_cmds, byte_cmds and int_cmds. The index
        /// restarts at 0 for each group, so a command is identified by its type and index together.
        /// The index is a byte and wraps to 0 after 255.
        /// </summary>
        static tvDeviceCommandCollection GetCommandsFromJSONObject(dynamic jsonObject)
        {
            tvDeviceCommandCollection commands = new tvDeviceCommandCollection();
            // Status Commands
            byte index = 0;
            if (jsonObject.device.status_cmds != null)
            {
                foreach (var cmd in jsonObject.device.status_cmds)
                {
                    var options = cmd.options;
                    int opCode = (int)TagNames.tagNameStatus;
                    tvDeviceCommandIP command = new tvDeviceCommandIP((tvDeviceCommandType)(byte)opCode, (string)cmd.name);
                    command.CommandIndex = index;
                    command.Operation = (int)TagValues.xvaluesSend;
                    command.Options = new tvDeviceCommandOptionCollection();
                    command.Transmit = "";
                    command.Receive = "";
                    byte optionIndex = 0;
                    // Each status entry needs an options array, since it is enumerated without a
                    // null check.
                    foreach (var option in options)
                    {
                        tvDeviceCommandIPOption ipOption = new tvDeviceCommandIPOption((string)option.name);
                        ipOption.CommandIndex = index;
                        // The five-byte header holds 'D', 'O', 'M', the command index and the
                        // option index; the third option of the second status command gets 'D',
                        // 'O', 'M', 1, 2.
                        ipOption.Header[0] = (byte)'D';
                        ipOption.Header[1] = (byte)'O';
                        ipOption.Header[2] = (byte)'M';
                        ipOption.Header[3] = (byte)index;
                        ipOption.Header[4] = optionIndex;
                        ipOption.Operation = (int)TagValues.xvaluesSend;
                        ipOption.Transmit = "";
                        ipOption.Receive = "";
                        optionIndex++;
                        command.Options.Add(ipOption);
                    }
                    commands.Add(command);
                    index++;
                }
            }

            // Control Commands
            index = 0;
            if (jsonObject.device.byte_cmds != null)
            {
                foreach (var cmd in jsonObject.device.byte_cmds)
                {
                    var options = cmd.options;
                    int opCode = (int)TagNames.tagNameByte;
                    tvDeviceCommandIP command = new tvDeviceCommandIP((tvDeviceCommandType)(byte)opCode, (string)cmd.name);
                    command.CommandIndex = index;
                    command.Operation = (int)TagValues.xvaluesSend;
                    command.Options = new tvDeviceCommandOptionCollection();
                    command.Transmit = "";
                    command.Receive = "";
                    byte optionIndex = 0;
                    foreach (var option in options)
                    {
                        tvDeviceCommandIPOption ipOption = new tvDeviceCommandIPOption((string)option.name);
                        ipOption.CommandIndex = index;
                        ipOption.Header[0] = (byte)'D';
                        ipOption.Header[1] = (byte)'O';
                        // Byte commands use 'O' where status commands use 'M', so options of both
                        // groups with the same indexes still get different headers.
                        ipOption.Header[2] = (byte)'O';
                        ipOption.Header[3] = (byte)index;
                        ipOption.Header[4] = optionIndex;
                        ipOption.Operation = (int)TagValues.xvaluesSend;
                        ipOption.Transmit = "";
                        ipOption.Receive = "";
                        optionIndex++;
                        command.Options.Add(ipOption);
                    }
                    commands.Add(command);
                    index++;
                }
            }

            // Input Commands
            index = 0;
            if (jsonObject.device.int_cmds != null)
            {
                // Input commands get an empty option list, whatever options the JSON entry holds.
                foreach (var cmd in jsonObject.device.int_cmds)
                {
                    var options = cmd.options;
                    int opCode = (int)TagNames.tagNameInt;
                    tvDeviceCommandIP command = new tvDeviceCommandIP((tvDeviceCommandType)(byte)opCode, (string)cmd.name);
                    command.CommandIndex = index;
                    command.Operation = (int)TagValues.xvaluesSend;
                    command.Options = new tvDeviceCommandOptionCollection();
                    command.Transmit = "";
                    command.Receive = "";
                    commands.Add(command);
                    index++;
                }
            }
            return commands;
        }

        /// <summary>
        /// Reads fields in exactly the order ToBytes writes them after the version byte, with port
        /// and device type read as 32-bit integers. Fields absent from this layout, such as the
        /// reset counters and serial manufacturer ID, keep the defaults set by the parameterless
        /// constructor.
        /// </summary>
        static tvDeviceIP DeviceGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceIP device = new tvDeviceIP();
            device.PortNumber = br.ReadInt32();
            device.DeviceType = br.ReadInt32();
            device.Manufacturer = br.ReadString();
            device.DriverName = br.ReadString();
            device.Models = br.ReadString();
            device.ROM = br.ReadString();
            device.Description = br.ReadString();
            device.Version = br.ReadString();
            device.DeviceNotes = br.ReadString();
            // Discards the 16-bit value ahead of the command data, so the collection reader starts
            // on the commands themselves.
            br.ReadInt16();
            device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);
            device._deviceIP = br.ReadString();
            device._jsonFile = br.ReadString();
            device._jsFile = br.ReadString();
            return device;
        }
    }
}
