/*
 * Describes a digital input port device whose settings live in fields. ToBytes writes them as a
 * versioned binary record, and DeviceInputGet reads one back by picking one of four readers from
 * the version byte. ToControl turns the high and low macros, and for model 2 and up the invert,
 * pull-down, 12v and hysteresis bytes, into fixed seven-byte 'D' records. ToInformation builds 'D'
 * records for a Status item with Open and Closed states. The readers fill a new instance made by
 * the parameterless constructor, so any field a version lacks keeps that constructor's default.
 */
using System;
using System.IO;
using System.Linq;

namespace mineTix.Common.Driver
{
    public class tvDeviceInput : tvDeviceBase, IDeviceDriver
    {
        #region Member Variables

        /// <summary>
        /// Version byte written by ToBytes right after the 16-bit marker. ToBytes always writes the
        /// layout that DeviceGetFromBinaryReaderV4 reads, so raising this needs a matching reader
        /// and a case in DeviceInputGet.
        /// </summary>
        private const byte VERSION = 4;

        private int _onHighMacro;
        private int _onLowMacro;
        private byte _modelNumber;
        /// <summary>
        /// These three settings are kept as single bytes and sent unchanged as one-byte values by
        /// ToControl.
        /// </summary>
        private byte _invert;
        private byte _pulldown;
        private byte _12v;
        /// <summary>
        /// Starts at 1 rather than 0, so devices read by the V1 to V3 readers, whose records lack
        /// this byte, end up with hysteresis 1.
        /// </summary>
        private byte _hysteresis = 1;


        #endregion

        #region Constructors

        /// <summary>
        /// Every reader builds its result through this constructor. The model number starts at 1,
        /// so with default settings ToControl emits only the two macro records.
        /// </summary>
        public tvDeviceInput()
        {
            _portType = tvPortType.DigitalInput;
            _modelNumber = 0x01;
            _commands.Add(new tvDeviceCommandInput());
        }

        public tvDeviceInput(int portNumber)
        {
            _portType = tvPortType.DigitalInput;
            _portNumber = portNumber;
            _modelNumber = 0x01;
            _commands.Add(new tvDeviceCommandInput(_portNumber));
        }

        public tvDeviceInput(int portNumber, int modelNumber)
        {
            _portType = tvPortType.DigitalInput;
            _portNumber = portNumber;
            // The int model number is cut to its low byte, so 258 is stored as 2.
            _modelNumber = (byte)modelNumber;
            _commands.Add(new tvDeviceCommandInput(_portNumber));
        }

        #endregion

        #region Member Functions

        public int ModelNumber
        {
            get { return (int)_modelNumber; }
            // Values above 255 wrap, so setting 256 stores 0.
            set { _modelNumber = (byte)value; }
        }

        public int OnHighMacro
        {
            get { return _onHighMacro; }
            set { _onHighMacro = value; }
        }

        public int OnLowMacro
        {
            get { return _onLowMacro; }
            set { _onLowMacro = value; }
        }

        public byte OnInvert
        {
            get { return _invert; }
            set { _invert = value; }
        }

        public byte OnPullDown
        {
            get { return _pulldown; }
            set { _pulldown = value; }
        }

        public byte On_12v
        {
            get { return _12v; }
            set { _12v = value; }
        }

        public byte On_Hysteresis
        {
            get { return _hysteresis; }
            set { _hysteresis = value; }
        }

        /// <summary>
        /// The reader has no field tags, so the order here must match DeviceGetFromBinaryReaderV4
        /// exactly. The order is port, device type, seven strings, the command collection, two
        /// 32-bit macros, then the invert, pull-down, model, 12v and hysteresis bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream stm = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stm);

            // DeviceInputGet starts at the version byte, so whoever reads this record must consume
            // this 16-bit marker first.
            bw.Write((short)13344);
            bw.Write(VERSION);

            bw.Write(_portNumber);
            bw.Write(_deviceType);
            bw.Write(_manufacturer);
            bw.Write(_driverName);
            bw.Write(_models);
            bw.Write(_rom);
            bw.Write(_description);
            bw.Write(_version);
            bw.Write(_deviceNotes);
            // On reading, a 16-bit value is read and discarded before DeviceCommandCollectionGet
            // runs, so these bytes are consumed as that value followed by the collection.
            bw.Write(_commands.ToBytes());

            bw.Write(_onHighMacro);
            bw.Write(_onLowMacro);
            bw.Write(_invert);
            bw.Write(_pulldown);

            bw.Write(_modelNumber);
            bw.Write(_12v);
            bw.Write(_hysteresis);

            byte[] buffer = stm.ToArray();

            bw.Close();
            stm.Close();

            return buffer;
        }

        /// <summary>
        /// Reads one version byte and passes the rest of the record to the matching reader. Any
        /// version other than 1 to 4 leaves device null after only the version byte has been
        /// consumed. The reader is passed by ref but is never replaced.
        /// </summary>
        public static tvDeviceInput DeviceInputGet(ref BinaryReader br)
        {
            tvDeviceInput device = null;

            byte version = br.ReadByte();

            switch (version)
            {
                case 1: { device = DeviceGetFromBinaryReaderV1(ref br); break; }
                case 2: { device = DeviceGetFromBinaryReaderV2(ref br); break; }
                case 3: { device = DeviceGetFromBinaryReaderV3(ref br); break; }
                case 4: { device = DeviceGetFromBinaryReaderV4(ref br); break; }
            }
            return device;
        }

        /// <summary>
        /// Each setting becomes one seven-byte record: 'D', the port as a byte, 'O', command 0, a
        /// sub-index from 0 to 5, length 1 and the value. BinaryWriter's default UTF-8 encoding
        /// writes these ASCII chars as one byte each. Model 1 yields two records (14 bytes), and
        /// model 2 or higher yields six (42 bytes).
        /// </summary>
        public byte[] ToControl()
        {
            MemoryStream stm = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stm);

            bw.Write('D');
            // The port number is cut to its low byte here, as are the macros below, so a macro of
            // 300 is sent as 44.
            bw.Write((byte)_portNumber);
            bw.Write('O');
            bw.Write((byte)0 /*cmd*/);
            bw.Write((byte)0 /*cmdVersion*/);
            bw.Write((byte)1 /*length*/);
            bw.Write((byte)_onHighMacro);

            bw.Write('D');
            bw.Write((byte)_portNumber);
            bw.Write('O');
            bw.Write((byte)0 /*cmd*/);
            bw.Write((byte)1 /*cmdVersion*/);
            bw.Write((byte)1 /*length*/);
            bw.Write((byte)_onLowMacro);

            // Only model numbers 2 and above get the invert, pull-down, 12v and hysteresis
            // records. For model 1 these fields are still kept and written by ToBytes.
            if (_modelNumber >= 2)
            {
                bw.Write('D');
                bw.Write((byte)_portNumber);
                bw.Write('O');
                bw.Write((byte)0 /*cmd*/);
                bw.Write((byte)2 /*cmdVersion*/);
                bw.Write((byte)1 /*length*/);
                bw.Write(_invert);

                bw.Write('D');
                bw.Write((byte)_portNumber);
                bw.Write('O');
                bw.Write((byte)0 /*cmd*/);
                bw.Write((byte)3 /*cmdVersion*/);
                bw.Write((byte)1 /*length*/);
                bw.Write(_pulldown);

                bw.Write('D');
                bw.Write((byte)_portNumber);
                bw.Write('O');
                bw.Write((byte)0 /*cmd*/);
                bw.Write((byte)4 /*cmdVersion*/);
                bw.Write((byte)1 /*length*/);
                bw.Write(_12v);

                bw.Write('D');
                bw.Write((byte)_portNumber);
                bw.Write('O');
                bw.Write((byte)0 /*cmd*/);
                bw.Write((byte)5 /*cmdVersion*/);
                bw.Write((byte)1 /*length*/);
                bw.Write(_hysteresis);
            }
            byte[] buffer = stm.ToArray();

            bw.Close();
            stm.Close();

            return buffer;
        }

        /// <summary>
        /// Builds one 'M' record for the Status item, then two 'm' records for its states. Each
        /// string carries BinaryWriter's length prefix, so "Status" takes seven bytes.
        /// </summary>
        public byte[] ToInformation()
        {
            MemoryStream stm = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(stm);

            bw.Write('D');
            bw.Write((byte)_portNumber);
            bw.Write('M');
            //                                combine High, Low
            bw.Write(false);
            bw.Write(false);
            //                                notify, toggle
            bw.Write("Status");
            //                                displayName

            // *
            // * add high
            // *
            bw.Write('D');
            bw.Write((byte)_portNumber);
            // The Open and Closed records differ only in the inverted flag, which is false here
            // and true below, and in the state name.
            bw.Write('m');
            //                                name
            bw.Write(false);
            //                                inverted HIGH normal LOW
            bw.Write(false);
            //                                toggle
            bw.Write("Open");

            // *
            // * add low
            // *

            bw.Write('D');
            bw.Write((byte)_portNumber);
            bw.Write('m');
            //                                name
            bw.Write(false);
            //                                inverted HIGH normal LOW
            bw.Write(true);
            //                                toggle
            bw.Write("Closed");

            byte[] buffer = stm.ToArray();

            bw.Close();
            stm.Close();

            return buffer;
        }

        #endregion

        #region Static Functions

        /// <summary>
        /// Version 1 records hold only the shared fields, the command collection and the two
        /// macros. Invert, pull-down and 12v stay 0, model stays 1 and hysteresis stays 1, from the
        /// constructor and field defaults.
        /// </summary>
        private static tvDeviceInput DeviceGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceInput device = new tvDeviceInput()
            {
                PortNumber = br.ReadInt32(),
                DeviceType = br.ReadInt32(),
                Manufacturer = br.ReadString(),
                DriverName = br.ReadString(),
                Models = br.ReadString(),
                ROM = br.ReadString(),
                Description = br.ReadString(),
                Version = br.ReadString(),
                DeviceNotes = br.ReadString()
            };

            // This 16-bit value is read only to move past it and is not checked.
            Int16 cmdHeader = br.ReadInt16();

            device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);
            device.OnHighMacro = br.ReadInt32();
            device.OnLowMacro = br.ReadInt32();

            return device;

        }

        /// <summary>
        /// Version 2 adds the invert and pull-down bytes. Model number stays 1, so ToControl sends
        /// only the macro records for these devices unless ModelNumber is set later.
        /// </summary>
        private static tvDeviceInput DeviceGetFromBinaryReaderV2(ref BinaryReader br)
        {
            tvDeviceInput device = new tvDeviceInput()
            {
                PortNumber = br.ReadInt32(),
                DeviceType = br.ReadInt32(),
                Manufacturer = br.ReadString(),
                DriverName = br.ReadString(),
                Models = br.ReadString(),
                ROM = br.ReadString(),
                Description = br.ReadString(),
                Version = br.ReadString(),
                DeviceNotes = br.ReadString()
            };

            Int16 cmdHeader = br.ReadInt16();

            device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);
            device.OnHighMacro = br.ReadInt32();
            device.OnLowMacro = br.ReadInt32();

            device.OnInvert = br.ReadByte();
            device.OnPullDown = br.ReadByte();

            return device;

        }

        /// <summary>
        /// Version 3 adds the model number byte after pull-down, while 12v stays 0 and hysteresis
        /// stays 1.
        /// </summary>
        private static tvDeviceInput DeviceGetFromBinaryReaderV3(ref BinaryReader br)
        {
            tvDeviceInput device = new tvDeviceInput()
            {
                PortNumber = br.ReadInt32(),
                DeviceType = br.ReadInt32(),
                Manufacturer = br.ReadString(),
                DriverName = br.ReadString(),
                Models = br.ReadString(),
                ROM = br.ReadString(),
                Description = br.ReadString(),
                Version = br.ReadString(),
                DeviceNotes = br.ReadString()
            };

            Int16 cmdHeader = br.ReadInt16();

            device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);
            device.OnHighMacro = br.ReadInt32();
            device.OnLowMacro = br.ReadInt32();

            device.OnInvert = br.ReadByte();
            device.OnPullDown = br.ReadByte();
            device.ModelNumber = br.ReadByte();

            return device;

        }

        /// <summary>
        /// Reads exactly the layout ToBytes writes after its marker and version byte. Any change to
        /// ToBytes must be mirrored here, while the older readers must keep their layouts to read
        /// existing records.
        /// </summary>
        private static tvDeviceInput DeviceGetFromBinaryReaderV4(ref BinaryReader br)
        {
            tvDeviceInput device = new tvDeviceInput()
            {
                PortNumber = br.ReadInt32(),
                DeviceType = br.ReadInt32(),
                Manufacturer = br.ReadString(),
                DriverName = br.ReadString(),
                Models = br.ReadString(),
                ROM = br.ReadString(),
                Description = br.ReadString(),
                Version = br.ReadString(),
                DeviceNotes = br.ReadString()
            };

            Int16 cmdHeader = br.ReadInt16();

            device.Commands = tvDeviceCommandCollection.DeviceCommandCollectionGet(ref br);
            device.OnHighMacro = br.ReadInt32();
            device.OnLowMacro = br.ReadInt32();

            device.OnInvert = br.ReadByte();
            device.OnPullDown = br.ReadByte();
            device.ModelNumber = br.ReadByte();
            device.On_12v = br.ReadByte();
            device.On_Hysteresis = br.ReadByte();

            return device;

        }
        #endregion
    }
}
