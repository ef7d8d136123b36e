/*
 * Groups a device name with a collection of button panel elements. The copy constructor shares the
 * source's element collection rather than copying it, so elements added or removed through either
 * panel appear in both.
 */
namespace mineTix.Common
{
    public class tvControlButtonPanel
    {
        #region Enumerators
        #endregion

        #region Fields and Variables

        private string _deviceName;
        private tvControlButtonPanelElementCollection _elements;
        #endregion

        #region Constructors
        public tvControlButtonPanel()
        {
            // Starts with an empty collection, so Elements is non-null until someone assigns null.
            _deviceName = string.Empty;
            _elements = new tvControlButtonPanelElementCollection();
        }

        public tvControlButtonPanel(tvControlButtonPanel item)
        {
            _deviceName = item.DeviceName;
            _elements = item.Elements;
        }
        #endregion

        #region Interface

        public string DeviceName { get => _deviceName; set => _deviceName = value; }
        public tvControlButtonPanelElementCollection Elements { get => _elements; set => _elements = value; }

        #endregion
    }
}
