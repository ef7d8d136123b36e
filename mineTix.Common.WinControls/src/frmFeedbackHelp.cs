namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Help window on the feedback text of a serial option, in the byte stream syntax that
    /// tvByteStreamHelper reads.
    /// </summary>
    public class frmFeedbackHelp : frmReceiveHelp
    {
        public frmFeedbackHelp()
            : base("frmFeedbackHelp", "Feedback Help",
                "Feedback: the bytes the controller matches in the data from the device\r\n" +
                "to report this option as the device's status.\r\n")
        {
        }
    }
}
