/*
 * Edits one output command option in a modal form. The embedded ucOption control handles the
 * common fields, and for infrared options this form adds the IR stream as comma-separated unsigned
 * 16-bit words. The output type, fixed in the constructor, decides whether the stream box is shown
 * and whether OptionShow and OptionGet touch CommandStream. CommandOptionAdd and
 * ComandOptionUpdate both load the controls from an option before ShowDialog and read them back
 * only on OK.
 */
using System;
using System.Windows.Forms;

using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog for one output command option: name, operation and time, and for infrared options
    /// also the IR stream, entered as comma-separated words like the option list shows it.
    /// </summary>
    public class frmDeviceCommandOutputOption : System.Windows.Forms.Form
    {
        /// <summary>
        /// IO_Type edits digital outputs and relays; IR_Type edits infrared options.
        /// </summary>
        public enum OutputType
        {
            IO_Type,
            IR_Type
        }

        #region Private Members

        private OutputType _outputType;

        private ucDeviceCommandOutputOption ucOption;
        private System.Windows.Forms.Label lblStream;
        private System.Windows.Forms.TextBox txtStream;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandOutputOption(OutputType outputType)
        {
            _outputType = outputType;

            InitializeComponent();

            // Only infrared options carry a stream, so the other types hide it.
            if (_outputType != OutputType.IR_Type)
            {
                lblStream.Visible = false;
                txtStream.Visible = false;
                // Controls anchored to the right follow the smaller client area, whose width drops
                // by 272 and height by 80: OK moves from (400,168) to (128,88), and ucOption
                // shrinks from 544 to 272 wide.
                this.ClientSize = new System.Drawing.Size(288, 118);
            }
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns a new option holding the entered values, or null on cancel.
        /// </summary>
        public tvDeviceCommandOptionOutput CommandOptionAdd()
        {
            tvDeviceCommandOptionOutput option = new tvDeviceCommandOptionOutput("New Output Option");

            // The new option is loaded first, so the controls start from its values.
            OptionShow(ref option);

            if (ShowDialog() != DialogResult.OK)
                return null;

            OptionGet(ref option);

            return option;
        }

        /// <summary>
        /// Changes the option in place only when the user confirmed.
        /// </summary>
        public bool ComandOptionUpdate(ref tvDeviceCommandOptionOutput option)
        {
            OptionShow(ref option);

            if (ShowDialog() != DialogResult.OK)
                return false;

            OptionGet(ref option);

            return true;
        }

        #endregion Public Methods

        #region Private Methods

        private void OptionShow(ref tvDeviceCommandOptionOutput option)
        {
            ucOption.CommandOptionShow(ref option);

            if (_outputType == OutputType.IR_Type)
            {
                // Each word is written in decimal and joined with commas, so a stream of 100, 200
                // and 300 shows as "100,200,300"; an empty stream shows an empty box.
                string[] words = new string[option.CommandStream.Length];
                for (int i = 0; i < option.CommandStream.Length; i++)
                {
                    words[i] = option.CommandStream[i].ToString();
                }
                txtStream.Text = string.Join(",", words);
            }
        }

        /// <summary>
        /// The stream is read as comma-separated words; ushort.Parse throws on anything else.
        /// </summary>
        private void OptionGet(ref tvDeviceCommandOptionOutput option)
        {
            ucOption.CommandOptionGet(ref option);

            if (_outputType == OutputType.IR_Type)
            {
                // Split keeps empty entries, so an empty box or a trailing comma yields a word
                // that ushort.Parse rejects with FormatException, and a value above 65535 raises
                // OverflowException; spaces around a word are accepted.
                string[] words = txtStream.Text.Split(new char[] { ',' });
                ushort[] stream = new ushort[words.Length];
                for (int i = 0; i < words.Length; i++)
                {
                    stream[i] = ushort.Parse(words[i]);
                }
                // The stream is assigned only after every word has parsed, so a throw leaves
                // CommandStream unchanged, although ucOption.CommandOptionGet has already run.
                option.CommandStream = stream;
            }
        }

        #endregion Private Methods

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
            this.ucOption = new mineTix.Common.WinControls.ucDeviceCommandOutputOption();
            this.lblStream = new System.Windows.Forms.Label();
            this.txtStream = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucOption
            // 
            this.ucOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucOption.Location = new System.Drawing.Point(8, 8);
            this.ucOption.Name = "ucOption";
            this.ucOption.Size = new System.Drawing.Size(544, 72);
            this.ucOption.TabIndex = 0;
            // 
            // lblStream
            // 
            this.lblStream.Location = new System.Drawing.Point(8, 88);
            this.lblStream.Name = "lblStream";
            this.lblStream.Size = new System.Drawing.Size(80, 23);
            this.lblStream.TabIndex = 1;
            this.lblStream.Text = "IR Stream:";
            // 
            // txtStream
            // 
            this.txtStream.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStream.Location = new System.Drawing.Point(88, 88);
            this.txtStream.Multiline = true;
            this.txtStream.Name = "txtStream";
            this.txtStream.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStream.Size = new System.Drawing.Size(464, 72);
            this.txtStream.TabIndex = 2;
            this.txtStream.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(400, 168);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(480, 168);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // frmDeviceCommandOutputOption
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(560, 198);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtStream);
            this.Controls.Add(this.lblStream);
            this.Controls.Add(this.ucOption);
            this.Name = "frmDeviceCommandOutputOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Output Command Option";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
