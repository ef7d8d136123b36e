/*
 * Declares the delegate type for handlers of active monitor events.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace mineTix.Common.WinControls
{
    #region " ActiveMonitor Related "

    public delegate void    ActiveMonitorEventHandler(object sender, ActiveMonitorEventArgs e);

    #endregion
}
