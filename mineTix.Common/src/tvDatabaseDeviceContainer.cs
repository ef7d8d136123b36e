/*
 * Bundles two free-text strings with an IDeviceDriver reference. The default constructor sets both
 * strings empty and the driver to null. The copy constructor copies the string references and
 * shares the same driver object, so any change made through that driver is visible from both
 * containers.
 */
namespace mineTix.Common
{
    using mineTix.Common.Driver;

    public class tvDatabaseDeviceContainer
    {
        #region Enumerators

        #endregion

        #region Fields and Variables

        private string _deviceNotes;
        private string _internalComments;
        private IDeviceDriver _deviceBase;

        #endregion
        #region Constructors
        public tvDatabaseDeviceContainer()
        {
            _deviceNotes = System.String.Empty;
            _internalComments = System.String.Empty;
            // Starts null, so callers must assign DeviceBase before using the driver through this
            // container.
            _deviceBase = null;
        }
        public tvDatabaseDeviceContainer(string deviceNotes, string internalComments, IDeviceDriver deviceBase)
        {
            _deviceNotes = deviceNotes;
            _internalComments = internalComments;
            _deviceBase = deviceBase;
        }

        /// <summary>
        /// item must not be null; only the driver reference is copied, not the driver itself.
        /// </summary>
        public tvDatabaseDeviceContainer(tvDatabaseDeviceContainer item)
        {
            _deviceNotes = item.DeviceNotes;
            _internalComments = item.InternalComments;
            _deviceBase = item.DeviceBase;
        }
        #endregion

        #region Interface

        public string DeviceNotes { get => _deviceNotes; set => _deviceNotes = value; }
        public string InternalComments { get => _internalComments; set => _internalComments = value; }

        public IDeviceDriver DeviceBase { get => _deviceBase; set => _deviceBase = value; }

        #endregion

    }
}
