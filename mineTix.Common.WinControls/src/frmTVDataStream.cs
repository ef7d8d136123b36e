/*
 * Builds a hex dump of a byte array in one pass and puts it in a read-only, non-wrapping text box
 * with a fixed-width font, so the columns line up. The form is then shown without blocking. Each
 * call replaces both the text and the title.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Modeless hex dump of a host stream: sixteen bytes a line, offset first, then the bytes
    /// and their printable characters.
    /// </summary>
    public class frmTVDataStream : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.TextBox txtStream;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmTVDataStream()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// hostStream must not be null. An empty array gives an empty box and the title "0 bytes".
        /// </summary>
        public void MineTixStreamShow(byte[] hostStream)
        {
            StringBuilder dump = new StringBuilder();

            for (int line = 0; line < hostStream.Length; line += 16)
            {
                StringBuilder chars = new StringBuilder();

                // The offset has at least four hex digits, so the third line starts at 32 and
                // shows as 0020. X4 sets only a minimum width, so offsets past 0xFFFF take more
                // digits.
                dump.Append(line.ToString("X4") + "  ");
                for (int i = line; i < line + 16; i++)
                {
                    // On a short last line, each missing byte is padded with three spaces so the
                    // character column still lines up. For example, 5 remaining bytes leave 11
                    // blank cells of 3 spaces each.
                    if (i < hostStream.Length)
                    {
                        dump.Append(hostStream[i].ToString("X2") + " ");
                        // Only 0x20 to 0x7E are shown as themselves; anything else, such as 0x0D,
                        // shows as a dot.
                        chars.Append((hostStream[i] >= 0x20 && hostStream[i] < 0x7F) ? (char)hostStream[i] : '.');
                    }
                    else
                    {
                        dump.Append("   ");
                    }
                }
                dump.Append(" " + chars.ToString() + "\r\n");
            }

            Text = "Host Information: " + hostStream.Length.ToString() + " bytes";
            txtStream.Text = dump.ToString();
            // Show returns at once. Calling this again on the open form only refreshes its text
            // and title.
            Show();
        }

        #endregion Public Methods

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
            this.txtStream = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtStream
            // 
            this.txtStream.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStream.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtStream.Location = new System.Drawing.Point(0, 0);
            this.txtStream.Multiline = true;
            this.txtStream.Name = "txtStream";
            this.txtStream.ReadOnly = true;
            this.txtStream.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtStream.Size = new System.Drawing.Size(560, 400);
            this.txtStream.TabIndex = 0;
            this.txtStream.WordWrap = false;
            // 
            // frmTVDataStream
            // 
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.txtStream);
            this.Name = "frmTVDataStream";
            this.Text = "Host Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
