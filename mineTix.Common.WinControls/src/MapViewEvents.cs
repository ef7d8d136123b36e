/*
 * Declares the handler delegate for map view events.
 */
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    #region " MapView Events "

    public delegate void    tvMapViewEventHandler(object sender, tvMapViewEventArgs e);
    
    #endregion

}
