/*
 * Declares tvTimeHelper, which has only a public parameterless constructor.
 */
namespace mineTix.Common.Helpers
{
    public class tvTimeHelper
    {
        public tvTimeHelper()
        {
        }
    }
}
