/*
 * Holds one device's type, manufacturer, model number and file path as plain settable values with
 * no validation. Both constructors leave the file path empty, so it is filled only through
 * FullFilePath, and the default constructor uses the DefaultConfiguration device type with empty
 * strings.
 */
namespace mineTix.Common
{
    public class tvDeviceManufacturerModel
    {
        #region Private Member Vairables

        private string _fullFilePath;
        private tvDeviceType _deviceType;
        /// <summary>
        /// The constructors repeat these empty-string initializers; the parameterized one
        /// overwrites them with whatever is passed, including null.
        /// </summary>
        private string _deviceManufacturer = string.Empty;
        private string _deviceModelNumber = string.Empty;

        #endregion

        #region Construction / Destruction
        public tvDeviceManufacturerModel()
        {
            _fullFilePath = string.Empty;
            _deviceType = tvDeviceType.DefaultConfiguration;
            _deviceManufacturer = string.Empty;
            _deviceModelNumber = string.Empty;
        }
        /// <summary>
        /// Arguments are stored as given, without checks.
        /// </summary>
        public tvDeviceManufacturerModel(tvDeviceType devicetype, string devicemanufacturer, string devicemodelnumber)
        {
            _fullFilePath = string.Empty;
            _deviceType = devicetype;
            _deviceManufacturer = devicemanufacturer;
            _deviceModelNumber = devicemodelnumber;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Empty until set; the setter accepts null.
        /// </summary>
        public string FullFilePath
        {
            get
            {
                return _fullFilePath;
            }
            set
            {
                _fullFilePath = value;
            }
        }

        public tvDeviceType DeviceType
        {
            get
            {
                return _deviceType;
            }
            set
            {
                _deviceType = value;
            }
        }

        public string DeviceManufacturer
        {
            get
            {
                return _deviceManufacturer;
            }
            set
            {
                _deviceManufacturer = value;
            }
        }

        public string DeviceModelNumber
        {
            get
            {
                return _deviceModelNumber;
            }
            set
            {
                _deviceModelNumber = value;
            }
        }
        #endregion
    }
}
