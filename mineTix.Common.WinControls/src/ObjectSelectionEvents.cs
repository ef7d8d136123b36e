/*
 * Declares the object-selected handler delegate, which takes the general tvEventArgs.
 */
namespace mineTix.Common.WinControls
{
    #region " ObjectSelected Events "

    public delegate void tvEventHandlerObjectSelected( object sender, tvEventArgs e );

    #endregion

}
