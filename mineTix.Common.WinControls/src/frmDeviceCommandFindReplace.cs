/*
 * Shows a find and replace form and, on OK, replaces the find text with the replace text in the
 * Transmit, Receive and Feedback strings of each serial option from a start index to the end of
 * the collection given to the constructor. The options are edited in place, and the result tells
 * whether any of them changed.
 */
using System;
using System.Windows.Forms;

using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog that replaces text in the transmit, receive and feedback strings of the serial
    /// options of one command, from a start option to the end of the list.
    /// </summary>
    public class frmDeviceCommandFindReplace : System.Windows.Forms.Form
    {
        #region Private Members

        /// <summary>
        /// The caller's own collection; the options in it are changed in place.
        /// </summary>
        private tvDeviceCommandOptionCollection _options;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.TextBox txtReplace;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandFindReplace(ref tvDeviceCommandOptionCollection options)
        {
            InitializeComponent();

            _options = options;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns true when at least one string of the options from startIndex on was changed;
        /// cancel or an empty find text changes nothing.
        /// </summary>
        public bool CommandOptionFindReplace(int startIndex)
        {
            bool changed = false;

            // An empty find text is handled like cancel, because string.Replace throws
            // ArgumentException for an empty old value. ShowDialog does not dispose the form, so
            // the text boxes can still be read after it closes.
            if (ShowDialog() != DialogResult.OK || txtFind.Text == string.Empty)
                return false;

            for (int i = startIndex; i < _options.Count; i++)
            {
                tvDeviceCommandSerialOption option = (tvDeviceCommandSerialOption)_options[i];

                // Replace is ordinal and case-sensitive and covers every occurrence: find "0D"
                // with replace "0A" turns "AB0D0D" into "AB0A0A", and an empty replace text
                // deletes the matches.
                string transmit = option.Transmit.Replace(txtFind.Text, txtReplace.Text);
                string receive = option.Receive.Replace(txtFind.Text, txtReplace.Text);
                string feedback = option.Feedback.Replace(txtFind.Text, txtReplace.Text);

                // All three strings are written back together only when at least one differs, so
                // an option with no match is left untouched and does not set changed.
                if (transmit != option.Transmit || receive != option.Receive || feedback != option.Feedback)
                {
                    option.Transmit = transmit;
                    option.Receive = receive;
                    option.Feedback = feedback;
                    changed = true;
                }
            }

            return changed;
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Find:";
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.Location = new System.Drawing.Point(88, 8);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(256, 20);
            this.txtFind.TabIndex = 1;
            this.txtFind.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Replace with:";
            // 
            // txtReplace
            // 
            this.txtReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReplace.Location = new System.Drawing.Point(88, 32);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(256, 20);
            this.txtReplace.TabIndex = 3;
            this.txtReplace.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(184, 64);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDeviceCommandFindReplace
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(352, 94);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtReplace);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.label1);
            this.Name = "frmDeviceCommandFindReplace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find and Replace";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
