/*
 * Declares the handler delegates for command, device command and device command option events,
 * each taking the sender and its own event-arguments class.
 */
namespace mineTix.Common.WinControls
{
    #region " Command Events "

    public delegate void CommandEventHandler( object sender, CommandEventArgs e );

    #endregion

    #region " Device Command Events "

    /// <summary>
    /// Both device command delegates share one shape and differ only in their argument class.
    /// </summary>
    public delegate void tvEventHandlerDeviceCommand( object sender, tvEventArgsDeviceCommand e );
    public delegate void tvDeviceCommandEventHandler( object sender, tvDeviceCommandEventArgs e );

    #endregion

    #region " Device Command Option Events "

    public delegate void tvEventHandlerDeviceCommandOption( object sender, tvEventArgsDeviceCommandOption e );

    #endregion

}
