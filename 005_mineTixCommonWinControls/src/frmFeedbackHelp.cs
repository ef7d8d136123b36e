using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Help window on the feedback text of a serial option, in the byte stream syntax that
    /// tvByteStreamHelper reads.
    /// </summary>
    public class frmFeedbackHelp : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label lblHelp;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmFeedbackHelp()
        {
            InitializeComponent();
        }

        #endregion Constructor

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHelp = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHelp
            // 
            this.lblHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHelp.Location = new System.Drawing.Point(0, 0);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Padding = new System.Windows.Forms.Padding(8);
            this.lblHelp.Size = new System.Drawing.Size(440, 200);
            this.lblHelp.TabIndex = 0;
            this.lblHelp.Text = "Feedback: the bytes the controller matches in the data from the device\r\n" +
                "to report this option as the device's status.\r\n" +
                "\r\n" +
                "Byte stream text:\r\n" +
                "Every printable character stands for its own ASCII byte.\r\n" +
                "A backslash starts an escape:\r\n" +
                "  \\r    carriage return (0x0D)\r\n" +
                "  \\n    line feed (0x0A)\r\n" +
                "  \\\\    the backslash itself\r\n" +
                "  \\xHH  the byte with the two hex digits HH, e.g. \\x02\r\n" +
                "Any other character or escape is refused.\r\n" +
                "\r\n" +
                "Example: PWR ON\\r is the bytes 50 57 52 20 4F 4E 0D.";
            // 
            // frmFeedbackHelp
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 200);
            this.Controls.Add(this.lblHelp);
            this.Name = "frmFeedbackHelp";
            this.Text = "Feedback Help";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
