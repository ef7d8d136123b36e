using System;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Event data of the PropertySpecEventHandler delegate; it carries nothing beyond EventArgs.
    /// </summary>
    public class PropertySpecEventArgs : EventArgs
    {
    }
}
