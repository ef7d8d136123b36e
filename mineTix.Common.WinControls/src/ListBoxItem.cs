using System;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// One entry of a list box: the text shown and the command monitor it stands for.
    /// </summary>
    public class ListBoxItem
    {
        private string _name;
        private tvCommandMonitor _value;

        public ListBoxItem(string name, tvCommandMonitor value)
        {
            _name = name;
            _value = value;
        }

        public string Name
        {
            get { return _name; }
        }

        public tvCommandMonitor Value
        {
            get { return _value; }
        }

        /// <summary>
        /// The list box shows, and FindString searches, this text.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
