/*
 * Builds a new, empty tvPortSelectorCollection and returns it; the monitor argument is not read.
 */
namespace mineTix.Common.Helpers
{
    public class tvPortSelectorHelper
    {
        public tvPortSelectorHelper()
        {
        }

        public static tvPortSelectorCollection GetDefaultPortSelectorCollection(tvMonitorActive monitor)
        {
            tvPortSelectorCollection collection = new tvPortSelectorCollection();

            return collection;
        }
    }
}
