/*
 * Holds a manufacturer's number and name as a mutable pair.
 */
namespace mineTix.Common
{
    public class tvManufacturer
    {
        private int _manufacturerNumber;
        private string _manufacturerName;

        /// <summary>
        /// Starts with number 0 and an empty name, so ManufacturerName is not null on a new
        /// instance.
        /// </summary>
        public tvManufacturer()
        {
            _manufacturerNumber = 0;
            _manufacturerName = string.Empty;
        }

        public tvManufacturer(int manufacturerNumber, string manufacturerName)
        {
            _manufacturerNumber = manufacturerNumber;
            _manufacturerName = manufacturerName;
        }

        /// <summary>
        /// Copies both values from item, which must not be null. Later changes to either object do
        /// not affect the other.
        /// </summary>
        public tvManufacturer(tvManufacturer item)
        {
            _manufacturerNumber = item.ManufacturerNumber;
            _manufacturerName = item.ManufacturerName;
        }
        public int ManufacturerNumber
        {
            get { return _manufacturerNumber; }
            set { _manufacturerNumber = value; }
        }
        public string ManufacturerName
        {
            get { return _manufacturerName; }
            set { _manufacturerName = value; }
        }

    }
}
