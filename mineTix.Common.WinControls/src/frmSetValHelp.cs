namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Help window on the set-value texts of an integer serial command, in the byte stream syntax that
    /// tvByteStreamHelper reads.
    /// </summary>
    public class frmSetValHelp : frmReceiveHelp
    {
        public frmSetValHelp()
            : base("frmSetValHelp", "Set Value Help",
                "Set Value: Transmit and Operational are both byte stream text.\r\n" +
                "The set-value packet carries the transmit bytes, then the operational bytes.\r\n")
        {
        }
    }
}
