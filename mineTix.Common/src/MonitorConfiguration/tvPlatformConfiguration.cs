using System;
using System.IO;
using mineTix.Common.CommunicationService;
using mineTix.Common.Driver;

namespace mineTix.Common.MonitorConfiguration
{
    /// <summary>
    /// The device template's port configurations with their drivers, and the macro names and mail
    /// messages that the host port offers as commands.
    /// </summary>
    public class tvPlatformConfiguration
    {
        // The Version of this class
        private const byte VERSION = 1;
        private int _maxMacros;
        private int _modelNumber;
        private string[] _macroNames;
        private string[] _messagesNormal;
        private string[] _messagesSecurity;
        private tvPortConfigurationCollection _portConfigurations;

        /// <summary>
        /// Builds the fixed base layout that callers read by position: 0 platform, 1 serial 1,
        /// 2 to 5 inputs 1 to 4, 6 to 9 outputs (digital out 1, digital out 2, relay 1, relay 2), 10
        /// output 5.
        /// Ports that depend on the model are added by the callers.
        /// </summary>
        public tvPlatformConfiguration(int maxMacros, int modelNumber)
        {
            _maxMacros = maxMacros;
            _modelNumber = modelNumber;
            _macroNames = NamesNew(maxMacros);
            _messagesNormal = NamesNew(10);
            _messagesSecurity = NamesNew(5);
            _portConfigurations = new tvPortConfigurationCollection();

            _portConfigurations.Add(new tvPortConfiguration(tvPortType.Platform, 0, "Platform"));
            _portConfigurations.Add(new tvPortConfiguration(tvPortType.Serial, tvDeviceBase.PRI_PORT, "MINETIX Default"));

            for (int portNumber = 50; portNumber <= 53; portNumber++)
            {
                _portConfigurations.Add(new tvPortConfiguration(tvPortType.DigitalInput, portNumber, "Input " + (portNumber - 49)));
            }

            // Outputs are named by port number less 25, as the report shows them. Output 5 (port 30)
            // follows at position 10: the hardware page reads it on every model.
            foreach (int portNumber in new int[] { 28, tvDeviceBase.IO_PORT_1, tvDeviceBase.IO_PORT_2, 27, 30 })
            {
                _portConfigurations.Add(new tvPortConfiguration(tvPortType.DigitalOutput, portNumber, "Output " + (portNumber - 25)));
            }

            ResetDrivers(modelNumber);
        }

        public tvPortConfigurationCollection PortConfigurations
        {
            get { return _portConfigurations; }
            set { _portConfigurations = value; }
        }

        public int MaxMacros
        {
            get { return _maxMacros; }
            set { _maxMacros = value; }
        }

        public string[] MacroNames
        {
            get { return _macroNames; }
            set { _macroNames = value; }
        }

        public string[] MessagesNormal
        {
            get { return _messagesNormal; }
            set { _messagesNormal = value; }
        }

        public string[] MessagesSecurity
        {
            get { return _messagesSecurity; }
            set { _messagesSecurity = value; }
        }

        /// <summary>
        /// Built anew on every read. Entry 0 is the host port: the host commands of the model, the
        /// two mail commands and "Run Macro" last. Then one port per enabled configuration with a
        /// driver (the platform excluded), holding plain tvDeviceCommand copies of the driver's
        /// commands.
        /// </summary>
        public tvPortCollection Ports
        {
            get
            {
                tvServerCommandHelper helper = new tvServerCommandHelper();
                tvPortCollection ports = new tvPortCollection();

                tvPort host = new tvPort("Host", 0);
                foreach (IDeviceCommand hostCommand in helper.HostCommands(_modelNumber))
                {
                    host.Commands.Add(hostCommand);
                }
                host.Commands.Add(helper.HostCommandMailSendNormal(_messagesNormal));
                host.Commands.Add(helper.HostCommandMailSendSecurity(_messagesSecurity));
                host.Commands.Add(helper.HostCommandMacroRun(_macroNames, _maxMacros));
                ports.Add(host);

                foreach (tvPortConfiguration portConfiguration in _portConfigurations)
                {
                    if (portConfiguration.PortType == tvPortType.Platform || !portConfiguration.IsEnabled || portConfiguration.Driver == null)
                        continue;

                    tvPort port = new tvPort(portConfiguration.PortName, portConfiguration.PortNumber);
                    foreach (IDeviceCommand driverCommand in portConfiguration.Commands)
                    {
                        byte[] header = (byte[])driverCommand.Header.Clone();
                        header[1] = (byte)portConfiguration.PortNumber;
                        tvDeviceCommand command = new tvDeviceCommand(driverCommand.Name, header);
                        foreach (IDeviceCommandOption driverOption in driverCommand.Options)
                        {
                            command.Options.Add(new tvDeviceCommandOption(driverOption.Name, (byte[])driverOption.Header.Clone()));
                        }
                        // Set after the options, so each option takes the port and command name.
                        command.PortName = portConfiguration.PortName;
                        port.Commands.Add(command);
                    }
                    ports.Add(port);
                }

                return ports;
            }
        }

        /// <summary>
        /// Index of the first port with this number, or -1. inPorts searches Ports instead of
        /// PortConfigurations.
        /// </summary>
        public int FindPort(int portNumber, bool inPorts)
        {
            if (inPorts)
                return Ports.IndexOfPort(portNumber);

            for (int i = 0; i < _portConfigurations.Count; i++)
            {
                if (_portConfigurations[i].PortNumber == portNumber)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Keeps the model and hands it to the input and output drivers, which use it in
        /// ToControl.
        /// </summary>
        public void ResetDrivers(int modelNumber)
        {
            _modelNumber = modelNumber;
            foreach (tvPortConfiguration portConfiguration in _portConfigurations)
            {
                if (portConfiguration.Driver is tvDeviceInput)
                    ((tvDeviceInput)portConfiguration.Driver).ModelNumber = modelNumber;
                else if (portConfiguration.Driver is tvDeviceOutput)
                    ((tvDeviceOutput)portConfiguration.Driver).ModelNumber = modelNumber;
            }
        }

        /// <summary>
        /// Device configuration (device.dcc): for each enabled port with a driver, in order, the
        /// driver's control bytes and then each command's, indexed by header byte 3.
        /// </summary>
        public byte[] ToDCC()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            foreach (tvPortConfiguration portConfiguration in _portConfigurations)
            {
                if (!portConfiguration.IsEnabled || portConfiguration.Driver == null)
                    continue;

                bw.Write(portConfiguration.Driver.ToControl());
                foreach (IDeviceCommand command in portConfiguration.Commands)
                {
                    bw.Write(command.ToControl(portConfiguration.PortNumber, command.Header[3]));
                }
            }

            byte[] tmpArray = ms.ToArray();

            bw.Close();
            ms.Close();

            return tmpArray;
        }

        /// <summary>
        /// Device information (device.inf), built like ToDCC from the information bytes.
        /// </summary>
        public byte[] ToINF()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            foreach (tvPortConfiguration portConfiguration in _portConfigurations)
            {
                if (!portConfiguration.IsEnabled || portConfiguration.Driver == null)
                    continue;

                bw.Write(portConfiguration.Driver.ToInformation());
                foreach (IDeviceCommand command in portConfiguration.Commands)
                {
                    bw.Write(command.ToInformation(portConfiguration.PortNumber, command.Header[3]));
                }
            }

            byte[] tmpArray = ms.ToArray();

            bw.Close();
            ms.Close();

            return tmpArray;
        }

        /// <summary>
        /// Layout: Int16 class type, version, max macros, model, then macro names, normal and
        /// security messages (each an Int16 count and the strings), then the port configurations.
        /// No length prefix: the reader must consume exactly these bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((Int16)tvClassTypeShort.tvPlatformConfiguration);
            bw.Write((byte)VERSION);
            bw.Write(_maxMacros);
            bw.Write(_modelNumber);
            NamesWrite(bw, _macroNames);
            NamesWrite(bw, _messagesNormal);
            NamesWrite(bw, _messagesSecurity);
            bw.Write(_portConfigurations.ToBytes());

            byte[] tmpArray = ms.ToArray();

            bw.Close();
            ms.Close();

            return tmpArray;
        }

        /// <summary>
        /// Expects the reader positioned after the class type. Any version other than 1 returns
        /// null.
        /// </summary>
        public static tvPlatformConfiguration PlatformConfigurationGet(ref BinaryReader br)
        {
            tvPlatformConfiguration platformConfiguration = null;

            // VERSION
            if (br.ReadByte() == 1)
            {
                platformConfiguration = PlatformConfigurationGetFromBinaryReaderV1(ref br);
            }

            return platformConfiguration;
        }

        private static string[] NamesNew(int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = String.Empty;
            }
            return names;
        }

        private static void NamesWrite(BinaryWriter bw, string[] names)
        {
            bw.Write((Int16)names.Length);
            foreach (string name in names)
            {
                bw.Write(name);
            }
        }

        private static string[] NamesRead(BinaryReader br)
        {
            string[] names = new string[br.ReadInt16()];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = br.ReadString();
            }
            return names;
        }

        #region V1

        private static tvPlatformConfiguration PlatformConfigurationGetFromBinaryReaderV1(ref BinaryReader br)
        {
            int maxMacros = br.ReadInt32();
            tvPlatformConfiguration platformConfiguration = new tvPlatformConfiguration(maxMacros, br.ReadInt32());

            platformConfiguration.MacroNames = NamesRead(br);
            platformConfiguration.MessagesNormal = NamesRead(br);
            platformConfiguration.MessagesSecurity = NamesRead(br);

            // read the class id - should be tvPortConfigurationCollection
            br.ReadInt16();
            platformConfiguration.PortConfigurations = tvPortConfigurationCollection.PortConfigurationCollectionGet(ref br);

            return platformConfiguration;
        }
        #endregion
    }
}
