/*
 * Carries an object, an action on it, an index and a command to event handlers; only the
 * constructors set these fields, and the properties expose them read-only.
 */
using System;

namespace mineTix.Common
{
    public class tvEventArgs : System.EventArgs
    {
        private tvObjectAction _action;
        private tvObjectInterface _data;
        private int _index;
        private tvExecuteCommand _command;

        public tvEventArgs()
        {
        }
        /// <summary>
        /// A bare object means a Select action at index 0.
        /// </summary>
        public tvEventArgs(tvObjectInterface tvObject)
        {
            _action = tvObjectAction.Select;
            _data = tvObject;
            _index = 0;
        }
        public tvEventArgs(tvObjectInterface tvObject, tvObjectAction action)
        {
            _action = action;
            _data = tvObject;
            _index = 0;
        }
        public tvEventArgs(tvObjectInterface tvObject, tvObjectAction action, int index)
        {
            _action = action;
            _data = tvObject;
            _index = index;
        }
        /// <summary>
        /// Index is not set here and stays 0, while the other constructors leave the command at its
        /// default value.
        /// </summary>
        public tvEventArgs(tvObjectInterface tvObject, tvObjectAction action, tvExecuteCommand command)
        {
            _action = action;
            _data = tvObject;
            _command = command;
        }
        public tvObjectAction action { get { return _action; } }
        public tvObjectInterface tvData { get { return _data; } }
        public int Index { get { return _index; } }
        public tvExecuteCommand command { get { return _command; } }
    }
}
