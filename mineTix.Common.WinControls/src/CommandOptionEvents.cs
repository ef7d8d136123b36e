/*
 * Declares the delegate for command option events, plus a separate handler type whose arguments
 * are CommandOptionEventMoveArgs.
 */
namespace mineTix.Common.WinControls
{
    #region " CommandOption Related "

    public delegate void CommandOptionEventHandler(object sender, CommandOptionEventArgs e);
    public delegate void CommandOptionEventMoveHandler(object sender, CommandOptionEventMoveArgs e);

    #endregion
}                                           
