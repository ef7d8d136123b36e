/*
 * Declares a configuration type that holds no data and has only an empty constructor.
 */
namespace mineTix.Common
{
    public class tvDriverConfiguration
    {
        public tvDriverConfiguration()
        {
        }
    }
}
