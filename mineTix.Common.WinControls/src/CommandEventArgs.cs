/*
 * Event data that carries one integer, set once in the constructor and exposed read-only as
 * CommandIndex.
 */
using System;

namespace mineTix.Common.WinControls
{
    public class CommandEventArgs : EventArgs
    {
        private int _index;

        public CommandEventArgs(int Index)
        {
            _index = Index;
        }

        public int CommandIndex
        {
            get { return _index; }
        }
    }
}
