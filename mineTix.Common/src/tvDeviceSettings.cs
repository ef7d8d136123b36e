/*
 * Holds one device's settings template (platform configuration, macro slot numbers, timeouts,
 * macros, schedules and command monitors) and converts it to and from a versioned binary form. A
 * new instance builds a default platform configuration for 20 macros and model 1, then fills 20
 * "Undefined" macros and four empty schedules. ToBytes writes a payload-type header, the version
 * byte and every serialized field in a fixed order. DeviceSettingsGet is called after that header
 * has been read: it dispatches on the version byte to a reader that starts from a default instance
 * and overwrites only the fields that version carried. TestExternalCommands checks each command
 * monitor against the ports and commands of the platform configuration, while SetNames and
 * MacroCollectionRePopulate copy macro names into the configuration's name list.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO;
using mineTix.Common.MonitorConfiguration;

namespace mineTix.Common
{
    public class tvDeviceSettings
    {
        #region private variables

        /// <summary>
        /// Written by ToBytes as the format version; it must equal the highest case in
        /// DeviceSettingsGet, and that case's reader must read fields in the same order ToBytes
        /// writes them.
        /// </summary>
        private const byte VERSION = 8;
        /// <summary>
        /// Kept in memory only; neither ToBytes nor any of the version readers touches it.
        /// </summary>
        private String _fileName;
        private String _templateName;
        private String _fileDate;
        private tvPlatformConfiguration _platformConfig;
        /// <summary>
        /// Each macro number below is written and read as an Int32; when a stream's version lacks
        /// one, it stays at the default of 0.
        /// </summary>
        private int _macroStartNumber;
        private int _macroTimeOutNumber;
        private int _macroOnConnectNumber;
        private int _macroOnDisconnectNumber;
        private int _macroDeviceOnNumber;
        private int _macroDeviceOffNumber;
        private int _macroDevice2OnNumber;
        private int _macroDevice2OffNumber;
        private int _macroDevice3OnNumber;
        private int _macroDevice3OffNumber;
        private int _macroDevice4OnNumber;
        private int _macroDevice4OffNumber;
        private int _macroDevice5OnNumber;
        private int _macroDevice5OffNumber;
        private int _macroDevice6OnNumber;
        private int _macroDevice6OffNumber;
        private int _macroMotionOffNumber;
        private int _systemTimeOutSeconds;
        private int _motionTimeOutSeconds;
        /// <summary>
        /// Number of macro slots; the constructors set 20 and size the macro collection from it,
        /// and MacroCollectionRePopulate resizes the collection to this value after it changes.
        /// </summary>
        private int _maxMacros;
        private int _modelNumber;
        /// <summary>
        /// The stream readers replace this whole collection, discarding the constructor's 20
        /// default macros.
        /// </summary>
        private tvMacroCollection _macros;
        private tvScheduleCollection _schedules;
        /// <summary>
        /// Starts empty; only streams of version 5 and later replace it.
        /// </summary>
        private tvCommandMonitorCollection _commandMonitors;

        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Order matters: the platform configuration must exist before MacroCollectionPopulate
        /// writes each default macro name into its MacroNames array.
        /// </summary>
        public tvDeviceSettings()
        {
            _fileName = String.Empty;
            _templateName = String.Empty;
            _fileDate = String.Empty;
            _maxMacros = 20;
            _modelNumber = 1;
            _platformConfig = new tvPlatformConfiguration(_maxMacros, _modelNumber);

            _commandMonitors = new tvCommandMonitorCollection();

            MacroCollectionPopulate();
            ScheduleCollectionPopulate();

        }
        /// <summary>
        /// This constructor uses the same defaults as the parameterless one, with the given
        /// template name.
        /// </summary>
        public tvDeviceSettings(String templateName)
        {
            _fileName = String.Empty;
            _fileDate = String.Empty;
            _maxMacros = 20;
            _modelNumber = 1;

            _templateName = templateName;

            _platformConfig = new tvPlatformConfiguration(_maxMacros, _modelNumber);
            _commandMonitors = new tvCommandMonitorCollection();

            MacroCollectionPopulate();
            ScheduleCollectionPopulate();
        }
        #endregion

        #region properties
        public String FileName { get { return _fileName; } set { _fileName = value; } }

        public String FileDate { get { return _fileDate; } set { _fileDate = value; } }


        public String TemplateName { get { return _templateName; } set { _templateName = value; } }

        /// <summary>
        /// Assigning a new configuration does not copy macro names into it; SetNames and
        /// MacroCollectionRePopulate are what fill its MacroNames from the macros.
        /// </summary>
        public tvPlatformConfiguration PlatformConfiguration { get { return _platformConfig; } set { _platformConfig = value; } }

        public int MacroStartNumber { get { return _macroStartNumber; } set { _macroStartNumber = value; } }
        public int MacroTimeOutNumber { get { return _macroTimeOutNumber; } set { _macroTimeOutNumber = value; } }
        public int MacroOnConnectNumber { get { return _macroOnConnectNumber; } set { _macroOnConnectNumber = value; } }
        public int MacroOnDisconnectNumber { get { return _macroOnDisconnectNumber; } set { _macroOnDisconnectNumber = value; } }
        public int MacroDeviceOnNumber { get { return _macroDeviceOnNumber; } set { _macroDeviceOnNumber = value; } }
        public int MacroDeviceOffNumber { get { return _macroDeviceOffNumber; } set { _macroDeviceOffNumber = value; } }
        public int MacroDevice2OnNumber { get { return _macroDevice2OnNumber; } set { _macroDevice2OnNumber = value; } }
        public int MacroDevice2OffNumber { get { return _macroDevice2OffNumber; } set { _macroDevice2OffNumber = value; } }
		public int MacroMotionOffNumber { get { return _macroMotionOffNumber; } set { _macroMotionOffNumber = value; } }

		public int SystemTimeOutSeconds { get { return _systemTimeOutSeconds; } set { _systemTimeOutSeconds = value; } }
		public int MotionTimeOutSeconds { get { return _motionTimeOutSeconds; } set { _motionTimeOutSeconds = value; } }
        /// <summary>
        /// Setting this does not resize Macros; MacroCollectionRePopulate does that.
        /// </summary>
        public int MaxMacros { get { return _maxMacros; } set { _maxMacros = value; } }
        public int ModelNumber { get { return _modelNumber; } set { _modelNumber = value; } }

        public tvMacroCollection Macros { get { return _macros; } set { _macros = value; } }

        public tvScheduleCollection Schedules { get { return _schedules; } set { _schedules = value; } }
        public tvCommandMonitorCollection CommandMonitors { get { return _commandMonitors; } set { _commandMonitors = value; } }
        public int MacroDevice3OnNumber { get { return _macroDevice3OnNumber; } set { _macroDevice3OnNumber = value; } }
        public int MacroDevice3OffNumber { get { return _macroDevice3OffNumber; } set { _macroDevice3OffNumber = value; } }
        public int MacroDevice4OnNumber { get { return _macroDevice4OnNumber; } set { _macroDevice4OnNumber = value; } }
        public int MacroDevice4OffNumber { get { return _macroDevice4OffNumber; } set { _macroDevice4OffNumber = value; } }
        public int MacroDevice5OnNumber { get { return _macroDevice5OnNumber; } set { _macroDevice5OnNumber = value; } }
        public int MacroDevice5OffNumber { get { return _macroDevice5OffNumber; } set { _macroDevice5OffNumber = value; } }
        public int MacroDevice6OnNumber { get { return _macroDevice6OnNumber; } set { _macroDevice6OnNumber = value; } }
        public int MacroDevice6OffNumber { get { return _macroDevice6OffNumber; } set { _macroDevice6OffNumber = value; } }
        #endregion

        /// <summary>
        /// Stores the new model number first, then has the platform configuration reset its drivers
        /// for that same model.
        /// </summary>
        public void ResetPlatform(int modelNumber)
        {
            _modelNumber = modelNumber;
            _platformConfig.ResetDrivers(modelNumber);
        }

        /// <summary>
        /// Returns the CommandOption text of each command monitor that finds no matching command on
        /// the platform configuration; an empty list means every monitor matched. Header[1] is
        /// compared with a port number and Header[3] with a command index. A matched command counts
        /// if it has no options, if one option's index equals the monitor's OptionIndex, or if the
        /// last '/'-separated part of CommandOption is "Base".
        /// </summary>
        public ArrayList TestExternalCommands()
        {
            bool done;
            ArrayList badCommands = new ArrayList();
            foreach (tvCommandMonitor cm in _commandMonitors)
            {
                // Split always yields at least one element, so options[options.Length - 1] is the
                // last segment, or the whole string when there is no '/'; for example,
                // "Input/Base" gives "Base".
                String[] options = cm.CommandOption.Split('/');
                done = false;
                // A port byte of 127 skips only this monitor. The monitors after it are still
                // checked.
                if (cm.Header[1] == 127)
                {
                    done = true;
                    continue;
                }
                // Once done is true it stays true, so one match on any port with that number is
                // enough; the outer loops keep scanning after a match.
                foreach (tvPort p in _platformConfig.Ports)
                {
                    if (p.PortNumber == cm.Header[1])
                    {
                        foreach (tvDeviceCommand c in p.Commands)
                        {
                            if (c.CommandIndex == cm.Header[3])
                            {
                                foreach (tvDeviceCommandOption o in c.Options)
                                {
                                    // With a "Base" suffix the first option of the matched command
                                    // passes this test, so any matched command with at least one
                                    // option is accepted.
                                    if (o.CommandOptionIndex == cm.OptionIndex || options[options.Length - 1] == "Base")
                                    {
                                        done = true;
                                        break;
                                    }
                                }
                                // A matched command with no options passes on its own; the break
                                // leaves only the command loop.
                                if (c.Options.Count == 0)
                                {
                                    done = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (!done)
                    badCommands.Add(cm.CommandOption);
            }
            return badCommands;
        }

        #region Service Functions
        /// <summary>
        /// Writes an Int16 payload-type header, the VERSION byte, the template name and file date
        /// as length-prefixed strings, and the nested platform bytes. Then come seventeen Int32
        /// macro numbers, the two timeouts, MaxMacros and ModelNumber, followed by the macro,
        /// schedule and command monitor bytes. Nested byte arrays are written raw, with no length,
        /// so a reader must parse each nested block to find where the next field starts.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write((Int16)baseConfigPayloadTypes.DEVICE_SETTINGS);
            bw.Write(VERSION);
            bw.Write(_templateName);
            bw.Write(_fileDate);
            bw.Write(_platformConfig.ToBytes());
            bw.Write(_macroStartNumber);
            bw.Write(_macroTimeOutNumber);
            bw.Write(_macroOnConnectNumber);
            bw.Write(_macroOnDisconnectNumber);
            bw.Write(_macroDeviceOnNumber);
            bw.Write(_macroDeviceOffNumber);
            bw.Write(_macroDevice2OnNumber);
            bw.Write(_macroDevice2OffNumber);
            bw.Write(_macroDevice3OnNumber);
            bw.Write(_macroDevice3OffNumber);
            bw.Write(_macroDevice4OnNumber);
            bw.Write(_macroDevice4OffNumber);
            bw.Write(_macroDevice5OnNumber);
            bw.Write(_macroDevice5OffNumber);
            bw.Write(_macroDevice6OnNumber);
            bw.Write(_macroDevice6OffNumber);
            bw.Write(_macroMotionOffNumber);
            bw.Write(_systemTimeOutSeconds);
            bw.Write(_motionTimeOutSeconds);
            bw.Write(_maxMacros);
            bw.Write(_modelNumber);
            bw.Write(_macros.ToBytes());
            bw.Write(_schedules.ToBytes());
            bw.Write(_commandMonitors.ToBytes());

            Byte[] bytes = ms.ToArray();

            bw.Close();
            ms.Close();

            return bytes;
        }

        #endregion

        /// <summary>
        /// Expects the caller to have already read the Int16 payload-type header that ToBytes
        /// writes, so the next byte is the version. Returns null for any version outside 1 to 8;
        /// each case reads the layout of its own version, so older data still loads.
        /// </summary>
        public static tvDeviceSettings DeviceSettingsGet(ref BinaryReader br)
        {
            tvDeviceSettings rv = null;
            byte version = br.ReadByte();
            switch (version)
            {
                case 1:
                    rv = DeviceSettingsGetFromBinaryReaderV1(ref br);
                    break;
                case 2:
                    rv = DeviceSettingsGetFromBinaryReaderV2(ref br);
                    break;
                case 3:
                    rv = DeviceSettingsGetFromBinaryReaderV3(ref br);
                    break;
                case 4:
                    rv = DeviceSettingsGetFromBinaryReaderV4(ref br);
                    break;
                case 5:
                    rv = DeviceSettingsGetFromBinaryReaderV5(ref br);
                    break;
                case 6:
                    rv = DeviceSettingsGetFromBinaryReaderV6(ref br);
                    break;
                case 7:
                    rv = DeviceSettingsGetFromBinaryReaderV7(ref br);
                    break;
                case 8:
                    rv = DeviceSettingsGetFromBinaryReaderV8(ref br);
                    break;
            }
            return rv;
        }

        /// <summary>
        /// Replaces the configuration's two message arrays with the given ones and rebuilds
        /// MacroNames from the first maxMacros macros. The macro collection must hold at least that
        /// many entries, and maxMacros is not stored in MaxMacros.
        /// </summary>
        public void SetNames(string[] normal, string[] security, int maxMacros)
        {
            _platformConfig.MessagesNormal = normal;
            _platformConfig.MessagesSecurity = security;
            string[] temp = new string[maxMacros];
            for (int i = 0; i < maxMacros; i++)
            {
                temp[i] = _macros[i].MacroName;
            }
            _platformConfig.MacroNames = temp;
        }


        #region Service Functions
        /// <summary>
        /// Version 1 layout: template name, platform block, four macro numbers (start, timeout,
        /// connect, disconnect), system timeout, macros and schedules. Fields this layout lacks
        /// keep the new instance's defaults: empty file date, zero for the other macro numbers and
        /// the motion timeout, 20 for MaxMacros, model 1 and an empty command monitor list.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();

            // Reads and discards the Int16 that precedes the platform block; each nested block
            // below is preceded by one such Int16, which is skipped the same way.
            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);

            return ds;
        }
        /// <summary>
        /// Version 2 adds the device on and off macro numbers after the disconnect number.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV2(ref BinaryReader br)
        {
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();

            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();
            ds.MacroDeviceOnNumber = br.ReadInt32();
            ds.MacroDeviceOffNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);

            return ds;
        }
        /// <summary>
        /// Reads exactly the same layout as version 2.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV3(ref BinaryReader br)
        {
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();

            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();
            ds.MacroDeviceOnNumber = br.ReadInt32();
            ds.MacroDeviceOffNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            return ds;
        }
        /// <summary>
        /// Version 4 adds the motion-off macro number after the device numbers, and the motion
        /// timeout, MaxMacros and ModelNumber after the system timeout.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV4(ref BinaryReader br)
        {
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();

            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();
            ds.MacroDeviceOnNumber = br.ReadInt32();
            ds.MacroDeviceOffNumber = br.ReadInt32();
            ds.MacroMotionOffNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            ds.MotionTimeOutSeconds = br.ReadInt32();
            // Assigning MaxMacros resizes nothing; the macro collection read next replaces the
            // default macros whatever this value is.
            ds.MaxMacros = br.ReadInt32();
            ds.ModelNumber = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);
            return ds;
        }
        /// <summary>
        /// Version 5 adds the command monitor collection after the schedules.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV5(ref BinaryReader br)
        {
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();

            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();
            ds.MacroDeviceOnNumber = br.ReadInt32();
            ds.MacroDeviceOffNumber = br.ReadInt32();
            ds.MacroMotionOffNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            ds.MotionTimeOutSeconds = br.ReadInt32();
            ds.MaxMacros = br.ReadInt32();
            ds.ModelNumber = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);

            br.ReadInt16();
            ds.CommandMonitors = tvCommandMonitorCollection.CommandMonitorCollectionGet(ref br);
            return ds;
        }
        /// <summary>
        /// Version 6 adds the file date string right after the template name.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV6(ref BinaryReader br)
        {
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();
            ds.FileDate = br.ReadString();

            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();
            ds.MacroDeviceOnNumber = br.ReadInt32();
            ds.MacroDeviceOffNumber = br.ReadInt32();
            ds.MacroMotionOffNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            ds.MotionTimeOutSeconds = br.ReadInt32();
            ds.MaxMacros = br.ReadInt32();
            ds.ModelNumber = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);

            br.ReadInt16();
            ds.CommandMonitors = tvCommandMonitorCollection.CommandMonitorCollectionGet(ref br);

            return ds;
        }
        /// <summary>
        /// Version 7 adds the device 2 on and off numbers after device off and before motion off.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV7(ref BinaryReader br)
        {
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();
            ds.FileDate = br.ReadString();

            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();
            ds.MacroDeviceOnNumber = br.ReadInt32();
            ds.MacroDeviceOffNumber = br.ReadInt32();
            ds.MacroDevice2OnNumber = br.ReadInt32();
            ds.MacroDevice2OffNumber = br.ReadInt32();
            ds.MacroMotionOffNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            ds.MotionTimeOutSeconds = br.ReadInt32();
            ds.MaxMacros = br.ReadInt32();
            ds.ModelNumber = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);

            br.ReadInt16();
            ds.CommandMonitors = tvCommandMonitorCollection.CommandMonitorCollectionGet(ref br);

            return ds;
        }
        /// <summary>
        /// Version 8 is the layout ToBytes writes: device 3 to 6 on and off numbers follow device
        /// 2, so this method and ToBytes must change together.
        /// </summary>
        private static tvDeviceSettings DeviceSettingsGetFromBinaryReaderV8(ref BinaryReader br)
        {
            // Starting from a default instance means the constructor first builds default macros,
            // schedules and a platform configuration, and the stream's data then replaces them.
            tvDeviceSettings ds = new tvDeviceSettings();
            ds.TemplateName = br.ReadString();
            ds.FileDate = br.ReadString();

            br.ReadInt16();
            ds.PlatformConfiguration = tvPlatformConfiguration.PlatformConfigurationGet(ref br);

            ds.MacroStartNumber = br.ReadInt32();
            ds.MacroTimeOutNumber = br.ReadInt32();
            ds.MacroOnConnectNumber = br.ReadInt32();
            ds.MacroOnDisconnectNumber = br.ReadInt32();
            ds.MacroDeviceOnNumber = br.ReadInt32();
            ds.MacroDeviceOffNumber = br.ReadInt32();
            ds.MacroDevice2OnNumber = br.ReadInt32();
            ds.MacroDevice2OffNumber = br.ReadInt32();
            ds.MacroDevice3OnNumber = br.ReadInt32();
            ds.MacroDevice3OffNumber = br.ReadInt32();
            ds.MacroDevice4OnNumber = br.ReadInt32();
            ds.MacroDevice4OffNumber = br.ReadInt32();
            ds.MacroDevice5OnNumber = br.ReadInt32();
            ds.MacroDevice5OffNumber = br.ReadInt32();
            ds.MacroDevice6OnNumber = br.ReadInt32();
            ds.MacroDevice6OffNumber = br.ReadInt32();
            ds.MacroMotionOffNumber = br.ReadInt32();

            ds.SystemTimeOutSeconds = br.ReadInt32();
            ds.MotionTimeOutSeconds = br.ReadInt32();
            ds.MaxMacros = br.ReadInt32();
            ds.ModelNumber = br.ReadInt32();
            br.ReadInt16();
            ds.Macros = tvMacroCollection.MacroCollectionGet(ref br);

            br.ReadInt16();
            ds.Schedules = tvScheduleCollection.ScheduleCollectionGet(ref br);

            br.ReadInt16();
            ds.CommandMonitors = tvCommandMonitorCollection.CommandMonitorCollectionGet(ref br);

            return ds;
        }
        #endregion

        #region macro and schedule methods
        /// <summary>
        /// Resizes the macro collection to _maxMacros while keeping existing macros by position,
        /// and rebuilds MacroNames at the same length. Example: with 20 macros and MaxMacros set to
        /// 24, the 20 are kept and slots 20 to 23 become "Undefined"; with MaxMacros set to 16,
        /// macros 16 to 19 are dropped.
        /// </summary>
        public void MacroCollectionRePopulate()
        {
            tvMacroCollection temp = new tvMacroCollection();
            _platformConfig.MacroNames = new string[_maxMacros];

            String undef = "Undefined";

            for (int i = 0; i < _maxMacros; i++)
            {
                if ((this._macros != null) && (i < this._macros.Count))
                {
                    _platformConfig.MacroNames[i] = this._macros[i].MacroName;
                    // Existing macros keep their index, so macro i of the new collection is macro
                    // i of the old one.
                    temp.Add(this._macros[i]);
                }
                else
                {
                    temp.Add(new tvMacro(undef));
                    _platformConfig.MacroNames[i] = undef;
                }
            }
            _macros.Clear();
            _macros = temp;
        }

        /// <summary>
        /// Fills _maxMacros "Undefined" macros and the matching MacroNames entries. The platform
        /// configuration must already exist, and its MacroNames array must have at least _maxMacros
        /// entries.
        /// </summary>
        private void MacroCollectionPopulate()
        {
            _macros = new tvMacroCollection();
            String undef = "Undefined";

            for (int i = 0; i < _maxMacros; i++)
            {
                _macros.Add(new tvMacro(undef));
                _platformConfig.MacroNames[i] = undef;
            }
        }
        /// <summary>
        /// Creates four default schedules; the version readers replace this collection with the one
        /// read from the stream.
        /// </summary>
        private void ScheduleCollectionPopulate()
        {
            _schedules = new tvScheduleCollection();
            Schedules.Add(new tvSchedule());
            Schedules.Add(new tvSchedule());
            Schedules.Add(new tvSchedule());
            Schedules.Add(new tvSchedule());

        }
        #endregion

    }
}
