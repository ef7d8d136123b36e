using System;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Event data of the tvEventHandlerDeviceCommand delegate; it carries nothing beyond EventArgs.
    /// </summary>
    public class tvEventArgsDeviceCommand : EventArgs
    {
    }
}
