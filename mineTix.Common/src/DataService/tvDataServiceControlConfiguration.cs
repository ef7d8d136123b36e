/*
 * Declares a public class holding no state, with only an empty parameterless constructor.
 */
using System.Windows.Forms;

namespace mineTix.Common.DataService
{
  public class tvDataServiceControlConfiguration
  {
    public tvDataServiceControlConfiguration()
    {
    }
  }
}
