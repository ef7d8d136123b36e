/*
 * Declares a class holding only a public parameterless constructor.
 */
namespace mineTix.Common.DataService
{
    public class tvDataServiceTekMonitor
    {
        public tvDataServiceTekMonitor()
        {
        }
    }
}
