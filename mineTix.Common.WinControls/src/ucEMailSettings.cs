/*
 * Edits the SMTP and account fields of monitor settings. Seven text boxes, built in a loop from
 * _captions, sit above a number box for the SMTP port. SettingsShow and SettingsUpdate copy the
 * same fields in both directions, addressing each text box by its index. So the caption order and
 * those indexes must change together.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// E-mail settings of a monitor template: SMTP server and port, account, sender and the
    /// normal and security recipients.
    /// </summary>
    public class ucEMailSettings : System.Windows.Forms.UserControl
    {
        #region Private Members

        /// <summary>
        /// Index i here labels txtFields[i]. Index 3 is the password box that InitializeComponent
        /// masks with '*'.
        /// </summary>
        private static readonly string[] _captions = new string[] {
            "SMTP Server:", "Domain Name:", "User:", "Password:", "From:", "To (Normal):", "To (Security):" };

        /// <summary>
        /// Both arrays are sized to _captions.Length and filled in InitializeComponent. Each must
        /// be built before SettingsShow or SettingsUpdate touches it.
        /// </summary>
        private System.Windows.Forms.Label[] lblFields;
        private System.Windows.Forms.TextBox[] txtFields;
        private System.Windows.Forms.Label lblSMTPOutgoingPort;
        private mineTix.Common.WinControls.ucNumberBox nbrSMTPOutgoingPort;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucEMailSettings()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public void SettingsShow(ref tvMonitorSettings settings, ref tvDeviceSettings device)
        {
            // The index order matches _captions: server, domain, user, password, sender, normal
            // recipients, security recipients.
            txtFields[0].Text = settings.SMTPServer;
            txtFields[1].Text = settings.DomainName;
            txtFields[2].Text = settings.EmailUser;
            txtFields[3].Text = settings.EmailPassword;
            txtFields[4].Text = settings.EmailFrom;
            txtFields[5].Text = settings.EmailToNormal;
            txtFields[6].Text = settings.EmailToSecurity;
            // The port number box comes after the seven text rows, both on screen and in tab
            // order.
            nbrSMTPOutgoingPort.Value = settings.SMTPOutgoingPort;
        }

        public bool SettingsUpdate(ref tvMonitorSettings settings, ref tvDeviceSettings device)
        {
            // Each box is copied back as typed, with no trimming and no check for empty text.
            settings.SMTPServer = txtFields[0].Text;
            settings.DomainName = txtFields[1].Text;
            settings.EmailUser = txtFields[2].Text;
            settings.EmailPassword = txtFields[3].Text;
            settings.EmailFrom = txtFields[4].Text;
            settings.EmailToNormal = txtFields[5].Text;
            settings.EmailToSecurity = txtFields[6].Text;
            settings.SMTPOutgoingPort = nbrSMTPOutgoingPort.Value;

            // Nothing here can reject input, so the result is always true.
            return true;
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFields = new System.Windows.Forms.Label[_captions.Length];
            this.txtFields = new System.Windows.Forms.TextBox[_captions.Length];
            this.lblSMTPOutgoingPort = new System.Windows.Forms.Label();
            this.nbrSMTPOutgoingPort = new mineTix.Common.WinControls.ucNumberBox();
            this.SuspendLayout();
            // 
            // lblFields, txtFields: one row each
            // 
            for (int i = 0; i < _captions.Length; i++)
            {
                this.lblFields[i] = new System.Windows.Forms.Label();
                this.lblFields[i].Location = new System.Drawing.Point(8, 12 + i * 26);
                this.lblFields[i].Name = "lblField" + i.ToString();
                this.lblFields[i].Size = new System.Drawing.Size(96, 16);
                this.lblFields[i].Text = _captions[i];

                this.txtFields[i] = new System.Windows.Forms.TextBox();
                this.txtFields[i].Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
                this.txtFields[i].Location = new System.Drawing.Point(104, 8 + i * 26);
                this.txtFields[i].Name = "txtField" + i.ToString();
                this.txtFields[i].Size = new System.Drawing.Size(280, 20);
                this.txtFields[i].TabIndex = i;

                this.Controls.Add(this.lblFields[i]);
                this.Controls.Add(this.txtFields[i]);
            }
            this.txtFields[3].PasswordChar = '*';
            // 
            // lblSMTPOutgoingPort
            // 
            this.lblSMTPOutgoingPort.Location = new System.Drawing.Point(8, 12 + _captions.Length * 26);
            this.lblSMTPOutgoingPort.Name = "lblSMTPOutgoingPort";
            this.lblSMTPOutgoingPort.Size = new System.Drawing.Size(96, 16);
            this.lblSMTPOutgoingPort.Text = "SMTP Port:";
            // 
            // nbrSMTPOutgoingPort
            // 
            this.nbrSMTPOutgoingPort.Location = new System.Drawing.Point(104, 8 + _captions.Length * 26);
            this.nbrSMTPOutgoingPort.Name = "nbrSMTPOutgoingPort";
            this.nbrSMTPOutgoingPort.Size = new System.Drawing.Size(64, 20);
            this.nbrSMTPOutgoingPort.TabIndex = _captions.Length;
            // 
            // ucEMailSettings
            // 
            this.Controls.Add(this.lblSMTPOutgoingPort);
            this.Controls.Add(this.nbrSMTPOutgoingPort);
            this.Name = "ucEMailSettings";
            this.Size = new System.Drawing.Size(496, 248);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
