using System;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Event data of the tvEventHandlerDeviceCommandOption delegate; it carries nothing beyond EventArgs.
    /// </summary>
    public class tvEventArgsDeviceCommandOption : EventArgs
    {
    }
}
