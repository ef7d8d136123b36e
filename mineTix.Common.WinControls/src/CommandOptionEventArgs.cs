using System;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Overloaded event arguments for command option. Return index only.
    /// <seealso>Class EventArgs</seealso>
    /// </summary>
    public class CommandOptionEventArgs : EventArgs
    {
        /// <summary>
        /// Index given at construction and never changed.
        /// </summary>
        private int _index;

        public CommandOptionEventArgs(int index)
        {
            _index = index;
        }

        /// <summary>
        /// Read-only, so handlers cannot change the index seen by later handlers.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
        }
    }
}
