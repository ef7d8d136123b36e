
/*
 * Declares the handler delegate for default monitor map events.
 */
namespace mineTix.Common.WinControls
{
    #region " DefaultMonitorMap Related "

    public delegate void tvDefaultMonitorMapEventHandler(object sender, tvDefaultMonitorMapEventArgs e);

    #endregion
}
