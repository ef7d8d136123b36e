/*
 * Declares the handler delegate for property spec events.
 */
namespace mineTix.Common.WinControls
{
    #region " PropertySpec Events "

        public delegate void PropertySpecEventHandler( object sender, PropertySpecEventArgs e );

    #endregion
}
