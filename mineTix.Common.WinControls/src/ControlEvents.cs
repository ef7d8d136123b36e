/*
 * Declares the delegate type for handling control events that carry tvControlEventArgs.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace mineTix.Common.WinControls
{
    #region " Control Events "

    public delegate void    tvControlEventHandler(object sender, tvControlEventArgs e);

    #endregion
}
