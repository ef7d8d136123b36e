using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Help window on the receive text of a serial command or option, in the byte stream syntax that
    /// tvByteStreamHelper reads.
    /// </summary>
    public class frmReceiveHelp : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.Label lblHelp;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmReceiveHelp()
            : this("frmReceiveHelp", "Receive Help",
                "Receive: the bytes expected back from the device after the transmit.\r\n" +
                "Leave it empty when the device sends no reply.\r\n")
        {
        }

        /// <summary>
        /// The help windows of the other byte stream texts (frmFeedbackHelp, frmSetValHelp) put their
        /// own first lines before the same syntax description.
        /// </summary>
        protected frmReceiveHelp(string name, string title, string purpose)
        {
            InitializeComponent();
            this.Name = name;
            this.Text = title;
            this.lblHelp.Text = purpose + this.lblHelp.Text;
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
            this.lblHelp.Text = "\r\n" +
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
            // frmReceiveHelp
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(440, 200);
            this.Controls.Add(this.lblHelp);
            this.Name = "frmReceiveHelp";
            this.Text = "Receive Help";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
