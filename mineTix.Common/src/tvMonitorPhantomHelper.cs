/*
 * Issues sequential serial strings from one static counter, reached through a lazily created
 * single instance.
 */
namespace mineTix.Common
{
    public class tvMonitorPhantomHelper
    {
        static tvMonitorPhantomHelper _instance;

        static int _count = 0;

        private tvMonitorPhantomHelper() { }

        public static tvMonitorPhantomHelper Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new tvMonitorPhantomHelper();
                return _instance;
            }
        }

        public string GetSerialNumber()
        {
            // The counter is padded to at least four digits, so 7 gives PHA0007, while 12345 keeps
            // all five digits.
            string sn = "PHA" + _count.ToString().PadLeft(4, '0');
            _count++;
            return sn;
        }

        /// <summary>
        /// The value set here is the number the next serial will use.
        /// </summary>
        public void SetCounter(int count)
        {
            _count = count;
        }

        public int GetCounter()
        {
            return _count;
        }
    }
}
