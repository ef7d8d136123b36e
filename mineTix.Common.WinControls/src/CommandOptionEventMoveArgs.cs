using System.Linq;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Overload event arguments for command option sequence. Return the from and to indices.
    /// </summary>
    public class CommandOptionEventMoveArgs
    {
        private int _fromIndex;
        private int _toIndex;

        /// <summary>
        /// Constructor for the CommandOptionEventMoveArgs. Param the index moved
        /// from and the index moved to.
        /// </summary>
        /// <param name="fromIndex">original index</param>
        /// <param name="toIndex">new index</param>
        public CommandOptionEventMoveArgs(int fromIndex, int toIndex)
        {
            // Both indexes are stored exactly as given; the constructor does not check their range
            // or whether they are equal.
            _fromIndex = fromIndex;
            _toIndex = toIndex;
        }

        public int FromIndex
        {
            get { return _fromIndex; }
        }

        public int ToIndex
        {
            get { return _toIndex; }
        }

    }
}
