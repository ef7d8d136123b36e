using System;
using System.IO;
using mineTix.Common.Driver;

namespace mineTix.Common.MonitorConfiguration
{
    /// <summary>
    /// One configured port slot of the unit and the driver that runs on it. The runtime tvPort
    /// objects are built from these by tvPlatformConfiguration.Ports.
    /// </summary>
    public class tvPortConfiguration
    {
        // The Version of this class
        private const byte VERSION = 1;
        private tvPortType _portType;
        private int _portNumber;
        private string _portName;
        private bool _isEnabled;
        private IDeviceDriver _driver;
        private string _deviceDriverFileName;

        /// <summary>
        /// Copy Constructor. The driver is shared with the source, not copied: the status driver's
        /// copy constructor copies nothing, and the callers swap in the edited commands only when
        /// the edit is confirmed.
        /// </summary>
        public tvPortConfiguration(tvPortConfiguration portConfiguration)
        {
            _portType = portConfiguration.PortType;
            _portNumber = portConfiguration.PortNumber;
            _portName = portConfiguration.PortName;
            _isEnabled = portConfiguration.IsEnabled;
            _driver = portConfiguration.Driver;
            _deviceDriverFileName = portConfiguration.DeviceDriverFileName;
        }

        public tvPortConfiguration(tvPortType portType, int portNumber)
            : this(portType, portNumber, String.Empty)
        {
        }

        /// <summary>
        /// A new port is enabled and carries the default driver of its type (none for other types).
        /// </summary>
        public tvPortConfiguration(tvPortType portType, int portNumber, string portName)
        {
            _portType = portType;
            _portNumber = portNumber;
            _portName = portName;
            _isEnabled = true;
            _deviceDriverFileName = String.Empty;
            _driver = DefaultDriver(portType, portNumber);
        }

        public tvPortType PortType
        {
            get { return _portType; }
            set { _portType = value; }
        }

        /// <summary>
        /// Firmware port code: 0 platform, 2-7 serial, 26-31 outputs, 50-54 inputs, 74 status,
        /// 79-81 network.
        /// </summary>
        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }

        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public IDeviceDriver Driver
        {
            get { return _driver; }
            set { _driver = value; }
        }

        public tvDeviceCommandCollection Commands
        {
            get { return _driver.Commands; }
        }

        /// <summary>
        /// The driver file this port's driver came from; empty when the driver was not loaded from
        /// a file.
        /// </summary>
        public string DeviceDriverFileName
        {
            get { return _deviceDriverFileName; }
            set { _deviceDriverFileName = value; }
        }

        /// <summary>
        /// The driver takes this port's number, and the file name comes from the driver.
        /// </summary>
        public void SetDriver(IDeviceDriver driver)
        {
            _driver = driver;
            _driver.SetPortNumber(_portNumber);
            _deviceDriverFileName = driver.FileName;
        }

        public void SetDriver(IDeviceDriver driver, string portName)
        {
            SetDriver(driver);
            _portName = portName;
        }

        /// <summary>
        /// Puts back the default driver of the port type. The port name stays.
        /// </summary>
        public void ClearDriver()
        {
            _driver = DefaultDriver(_portType, _portNumber);
            _deviceDriverFileName = String.Empty;
        }

        /// <summary>
        /// A ComboBox shows the port by its name.
        /// </summary>
        public override string ToString()
        {
            return _portName;
        }

        private static IDeviceDriver DefaultDriver(tvPortType portType, int portNumber)
        {
            switch (portType)
            {
                case tvPortType.Platform:
                    return new tvDevicePlatform();
                case tvPortType.Serial:
                    return new tvDeviceSerial(portNumber);
                case tvPortType.DigitalInput:
                    return new tvDeviceInput(portNumber);
                case tvPortType.DigitalOutput:
                    return new tvDeviceOutput(portNumber);
            }
            return null;
        }

        /// <summary>
        /// Layout: Int16 class type, version, port type, number, name, enabled, driver file name,
        /// then a flag and the driver's own tagged bytes when there is a driver.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write((Int16)tvClassTypeShort.tvPortConfiguration);
            bw.Write((byte)VERSION);
            bw.Write((byte)_portType);
            bw.Write(_portNumber);
            bw.Write(_portName);
            bw.Write(_isEnabled);
            bw.Write(_deviceDriverFileName);

            if (_driver == null)
            {
                bw.Write((Boolean)false);
            }
            else
            {
                bw.Write((Boolean)true);
                bw.Write(_driver.ToBytes());
            }

            byte[] tmpArray = ms.ToArray();

            bw.Close();
            ms.Close();

            return tmpArray;
        }

        /// <summary>
        /// Expects the reader positioned after the class type. Any version other than 1 returns
        /// null.
        /// </summary>
        public static tvPortConfiguration PortConfigurationGet(ref BinaryReader br)
        {
            tvPortConfiguration portConfiguration = null;

            // VERSION
            if (br.ReadByte() == 1)
            {
                portConfiguration = PortConfigurationGetFromBinaryReaderV1(ref br);
            }

            return portConfiguration;
        }

        #region V1

        private static tvPortConfiguration PortConfigurationGetFromBinaryReaderV1(ref BinaryReader br)
        {
            tvPortType portType = (tvPortType)br.ReadByte();
            int portNumber = br.ReadInt32();
            tvPortConfiguration portConfiguration = new tvPortConfiguration(portType, portNumber, br.ReadString());

            portConfiguration.IsEnabled = br.ReadBoolean();
            portConfiguration.DeviceDriverFileName = br.ReadString();
            portConfiguration.Driver = null;

            if (br.ReadBoolean())
            {
                // Each driver writes its own class type; its Get starts at the version byte.
                switch ((tvClassTypeShort)br.ReadInt16())
                {
                    case tvClassTypeShort.tvDevicePlatform:
                        portConfiguration.Driver = tvDevicePlatform.DevicePlatformGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceSerial:
                        portConfiguration.Driver = tvDeviceSerial.DeviceSerialGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceOutput:
                        portConfiguration.Driver = tvDeviceOutput.DeviceOutputGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceInput:
                        portConfiguration.Driver = tvDeviceInput.DeviceInputGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceIP:
                        portConfiguration.Driver = tvDeviceIP.DeviceIPGet(ref br);
                        break;
                    case tvClassTypeShort.tvDeviceStatus:
                        portConfiguration.Driver = tvDeviceStatus.DeviceStatusGet(ref br);
                        break;
                }
            }

            return portConfiguration;
        }
        #endregion
    }
}
