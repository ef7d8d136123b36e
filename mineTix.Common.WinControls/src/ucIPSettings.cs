/*
 * Moves a tvMonitorSettings object into and out of a group of address boxes, DHCP check boxes and
 * number boxes. MonitorSettingsShow fills the controls and MonitorSettingsUpdate copies them back
 * into the same object, field for field. Setting a check box raises its CheckedChanged handler
 * only when the value changes, and those handlers call FormShow to enable or disable the address
 * boxes. Leaving the IP address box or pressing Ping runs IPTest, which pings the address when
 * DHCP is off, warns if something answers, and raises IPCheckEvent so the host can check the new
 * address too.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Edits the IP and communication settings of a monitor.
    /// </summary>
    public class ucIPSettings : System.Windows.Forms.UserControl
    {
        #region Variables
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private CheckBox chkDHCPEnabled;
        private CheckBox chkDHCPDNSEnabled;
        private Label label6;
        private Label label7;
        private Label label8;
        private GroupBox groupBox3;
        private Label label9;
        private ucNumberBox ucPortPatrol;
        private ucNumberBox ucPortControl;
        private ucNumberBox ucTimeOut;
        private ucNumberBox ucPassCode;
        private ucIP ucIPAddress;
        private ucIP ucIPSubnet;
        private ucIP ucIPGateway;
        private ucIP ucIPDNSPreferred;
        private ucIP ucIPDNSAlternate;
        private ucIpPaste ucIpAddress1;
        private ucIpPaste ucIpSubnet1;
        private ucIpPaste ucIpGateway1;
        private ucIpPaste ucIpDNSPreferred1;
        private ucIpPaste ucIpDNSAlternate1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Label labelPing;
        private Button buttonPing;
        #endregion

        #region Events
        /// <summary>
        /// Occurs when one of IPAddress properties change
        /// </summary>
        public event tvEventHandler IPCheckEvent;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ucIPSettings()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }
        #endregion

        #region ShowControlData

        /// <summary>
        /// Get/Set MonitorSettings
        /// </summary>
        public void MonitorSettingsShow(ref tvMonitorSettings settings)
        {
            // DHCP is set before the DNS box on purpose: when it ends up unchecked its handler
            // clears and locks the DNS box, and the stored DNS value written below must win.
            chkDHCPEnabled.Checked = settings.DHCPEnabled;
            ucIpAddress1.IpAddress = settings.IPAddress;
            ucIpSubnet1.IpAddress = settings.IPSubnet;
            ucIpGateway1.IpAddress = settings.IPGateway;
            chkDHCPDNSEnabled.Checked = settings.DHCPDNSEnabled;
            ucIpDNSPreferred1.IpAddress = settings.DNSPrimary;
            ucIpDNSAlternate1.IpAddress = settings.DNSSecondary;
            ucPortPatrol.Value = settings.PortPatrol;
            ucPortControl.Value = settings.PortControl;
            ucPassCode.Value = settings.PassCode;
            ucTimeOut.Value = settings.TimeOut;

            // Only ever disables Ping; it is turned back on by the DHCP check box handler.
            if (chkDHCPDNSEnabled.Checked)
            {
                buttonPing.Enabled = false;
            }
        }
        #endregion

        #region Public_Methods
        /// <summary>
        /// Update settings with current values for ipAddress 
        /// </summary>
        public void MonitorSettingsUpdate(ref tvMonitorSettings settings)
        {
            // The caller's settings object is changed in place, one field per control, matching
            // the fields read by MonitorSettingsShow.
            settings.DHCPEnabled = chkDHCPEnabled.Checked;
            settings.IPAddress = ucIpAddress1.IpAddress;
            settings.IPSubnet = ucIpSubnet1.IpAddress;
            settings.IPGateway = ucIpGateway1.IpAddress;
            settings.DHCPDNSEnabled = chkDHCPDNSEnabled.Checked;
            settings.DNSPrimary = ucIpDNSPreferred1.IpAddress;
            settings.DNSSecondary = ucIpDNSAlternate1.IpAddress;
            settings.PortPatrol = ucPortPatrol.Value;
            settings.PortControl = ucPortControl.Value;
            settings.PassCode = ucPassCode.Value;
            settings.TimeOut = ucTimeOut.Value;
        }
        #endregion

        #region Helper_Functions
        /// <summary>
        /// Update the display to show which address fields are editable
        /// </summary>
        public void FormShow()
        {
            bool DHCPEnabled = chkDHCPEnabled.Checked;
            bool DHCPDNSEnabled = chkDHCPDNSEnabled.Checked;

            // An address from DHCP makes the address, subnet and gateway boxes read-only, since
            // their values come from the network.
            ucIpAddress1.ucEnabled(!DHCPEnabled);
            ucIpSubnet1.ucEnabled(!DHCPEnabled);
            ucIpGateway1.ucEnabled(!DHCPEnabled );
            
            // The DNS boxes follow their own check box, apart from the address boxes.
            ucIpDNSPreferred1.ucEnabled(!DHCPDNSEnabled );
            ucIpDNSAlternate1.ucEnabled(!DHCPDNSEnabled );


        }//Method FormShow
        /// <summary>
        /// Ping selected IP Address
        /// </summary>
        private bool PingNetwork(string IPAddress)
        {
        	// Don't-fragment is set so the echo request goes out as one packet.
        	System.Net.NetworkInformation.Ping PingNet = new System.Net.NetworkInformation.Ping();
            System.Net.NetworkInformation.PingReply PingReply = null;
    	    System.Net.NetworkInformation.PingOptions PingOption = new System.Net.NetworkInformation.PingOptions();
            PingOption.DontFragment = true;

        	// Fixed ASCII payload sent in each echo request.
        	string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
            // Send timeout in milliseconds for the one echo request.
            int TimeOut = 120;



            try
            {
                // Send throws on an address it cannot parse or resolve, or on a network error; any
                // exception counts as no host found.
                PingReply = PingNet.Send(IPAddress, TimeOut, buffer, PingOption);

            }
            catch
            {
                return (false);
            }

            // Any reply status other than Success, such as a timeout, means nothing answered at
            // that address.
            if (PingReply.Status != System.Net.NetworkInformation.IPStatus.Success) return (false);

            return (true);
        }//Method PingNetwork
        /// <summary>
        /// Confirm whether net is available - notify user.
        /// Also sends event to allow Host app to verify new IP address
        /// </summary>
        private bool IPTest()
        {
           
            // Stays false when DHCP is on, because no fixed address is tested then.
            bool Dup = false;
            //Do not check the ip address if dhcp is enabled
            if (!chkDHCPEnabled.Checked)
            {
                //test address on network
                if (PingNetwork(ucIpAddress1.IpAddress))
                {
                    // An answer means another device already uses the address typed in.
                    MessageBox.Show("IP Address " + ucIpAddress1.IpAddress + " Detected on Net!", "WARNING", MessageBoxButtons.OK);
                    Dup = true;
                }
                //Send Event to try new address in Main Application
                if (IPCheckEvent != null)
                {
                    // Raised whether or not the ping answered; the temporary monitor carries only
                    // the address, for the host to try it.
                    tvMonitorActive tmpMonitor = new tvMonitorActive();
                    tmpMonitor.IPAddress = ucIpAddress1.IpAddress;
                    tvEventArgs eventArgs = new tvEventArgs(tmpMonitor);
                    IPCheckEvent(this, eventArgs);
                }//if


            }//if
            // Both callers here ignore this result; the warning box is the only feedback they
            // give.
            return ( Dup );
        }//Method IPTest
        #endregion

        #region Event_Handlers
        #region Receive_Events
        private void ucIpAddress1_Leave(object sender, EventArgs e)
        {
            // Runs on every focus loss, even when the address did not change, so a ping and the
            // event follow each time.
            IPTest();
        }//EventHandler ucIpAddress1_Leave

        /// <summary>
        /// Set addresses to editable if DHCP is not enabled
        /// </summary>
        private void chkDHCPEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            // Static addressing forces DNS off DHCP and locks that box, since DHCP DNS needs a
            // DHCP lease; Ping is allowed because there is a fixed address.
            if (chkDHCPEnabled.Checked == false)
            {
                chkDHCPDNSEnabled.Checked = false;
                chkDHCPDNSEnabled.Enabled = false;
                buttonPing.Enabled = true;
            }
            else
            {
                // With DHCP on, the DNS choice opens again and Ping is off, as there is no fixed
                // address to test.
                chkDHCPDNSEnabled.Enabled = true;
                buttonPing.Enabled = false;
            }//if
            // Refreshes which address boxes can be edited after the DHCP boxes change.
            FormShow();
        }//EventHandler chkDHCPEnabled_CheckedChanged
        /// <summary>
        /// Enable DNS address edit controls if selected
        /// </summary>
        private void chkDHCPDNSEnabled_CheckedChanged(object sender, System.EventArgs e)
        {
            bool DHCPDNSenabled = chkDHCPDNSEnabled.Checked;
            // Turns the DNS address boxes on or off to match the box just changed.
            FormShow();
        }//Method chkDHCPDNSEnabled_CheckedChanged
        #endregion

        private void ucIPDNSAlternate_Load(object sender, EventArgs e)
        {

        }

        private void ucIPDNSPreferred_Load(object sender, EventArgs e)
        {

        }

        private void buttonPing_Click(object sender, EventArgs e)
        {
            // Same test as leaving the address box; when DHCP is checked, IPTest does nothing and
            // returns false.
            IPTest();

        }
        #endregion



        #region Windows_Form_Designer_generated_code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True only when called through Dispose(), not from the finalizer, so the components
            // container is released only then.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelPing = new System.Windows.Forms.Label();
            this.ucIpDNSAlternate1 = new mineTix.Common.WinControls.ucIpPaste();
            this.buttonPing = new System.Windows.Forms.Button();
            this.ucIpDNSPreferred1 = new mineTix.Common.WinControls.ucIpPaste();
            this.ucIpGateway1 = new mineTix.Common.WinControls.ucIpPaste();
            this.ucIpSubnet1 = new mineTix.Common.WinControls.ucIpPaste();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkDHCPDNSEnabled = new System.Windows.Forms.CheckBox();
            this.chkDHCPEnabled = new System.Windows.Forms.CheckBox();
            this.ucIpAddress1 = new mineTix.Common.WinControls.ucIpPaste();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ucPassCode = new mineTix.Common.WinControls.ucNumberBox();
            this.ucTimeOut = new mineTix.Common.WinControls.ucNumberBox();
            this.ucPortControl = new mineTix.Common.WinControls.ucNumberBox();
            this.ucPortPatrol = new mineTix.Common.WinControls.ucNumberBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ucIPDNSAlternate = new mineTix.Common.WinControls.ucIP();
            this.ucIPDNSPreferred = new mineTix.Common.WinControls.ucIP();
            this.ucIPGateway = new mineTix.Common.WinControls.ucIP();
            this.ucIPSubnet = new mineTix.Common.WinControls.ucIP();
            this.ucIPAddress = new mineTix.Common.WinControls.ucIP();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelPing);
            this.groupBox1.Controls.Add(this.ucIpDNSAlternate1);
            this.groupBox1.Controls.Add(this.buttonPing);
            this.groupBox1.Controls.Add(this.ucIpDNSPreferred1);
            this.groupBox1.Controls.Add(this.ucIpGateway1);
            this.groupBox1.Controls.Add(this.ucIpSubnet1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chkDHCPDNSEnabled);
            this.groupBox1.Controls.Add(this.chkDHCPEnabled);
            this.groupBox1.Controls.Add(this.ucIpAddress1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(248, 222);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IP Address";
            // 
            // labelPing
            // 
            this.labelPing.AutoSize = true;
            this.labelPing.Location = new System.Drawing.Point(112, 192);
            this.labelPing.Name = "labelPing";
            this.labelPing.Size = new System.Drawing.Size(0, 13);
            this.labelPing.TabIndex = 19;
            // 
            // ucIpDNSAlternate1
            // 
            this.ucIpDNSAlternate1.IpAddress = "0.0.0.0";
            this.ucIpDNSAlternate1.Location = new System.Drawing.Point(120, 160);
            this.ucIpDNSAlternate1.Name = "ucIpDNSAlternate1";
            this.ucIpDNSAlternate1.Size = new System.Drawing.Size(112, 24);
            this.ucIpDNSAlternate1.TabIndex = 22;
            // 
            // buttonPing
            // 
            this.buttonPing.Location = new System.Drawing.Point(6, 187);
            this.buttonPing.Name = "buttonPing";
            this.buttonPing.Size = new System.Drawing.Size(75, 23);
            this.buttonPing.TabIndex = 18;
            this.buttonPing.Text = "Ping IP";
            this.buttonPing.UseVisualStyleBackColor = true;
            this.buttonPing.Click += new System.EventHandler(this.buttonPing_Click);
            // 
            // ucIpDNSPreferred1
            // 
            this.ucIpDNSPreferred1.IpAddress = "0.0.0.0";
            this.ucIpDNSPreferred1.Location = new System.Drawing.Point(120, 136);
            this.ucIpDNSPreferred1.Name = "ucIpDNSPreferred1";
            this.ucIpDNSPreferred1.Size = new System.Drawing.Size(112, 24);
            this.ucIpDNSPreferred1.TabIndex = 21;
            // 
            // ucIpGateway1
            // 
            this.ucIpGateway1.IpAddress = "0.0.0.0";
            this.ucIpGateway1.Location = new System.Drawing.Point(120, 88);
            this.ucIpGateway1.Name = "ucIpGateway1";
            this.ucIpGateway1.Size = new System.Drawing.Size(112, 24);
            this.ucIpGateway1.TabIndex = 20;
            // 
            // ucIpSubnet1
            // 
            this.ucIpSubnet1.IpAddress = "0.0.0.0";
            this.ucIpSubnet1.Location = new System.Drawing.Point(120, 64);
            this.ucIpSubnet1.Name = "ucIpSubnet1";
            this.ucIpSubnet1.Size = new System.Drawing.Size(112, 24);
            this.ucIpSubnet1.TabIndex = 19;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Default gateway:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 16);
            this.label4.TabIndex = 2;
            this.label4.Text = "Subnet mask:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "IP address:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Alternate DNS server:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Preferred DNS server:";
            // 
            // chkDHCPDNSEnabled
            // 
            this.chkDHCPDNSEnabled.Location = new System.Drawing.Point(6, 113);
            this.chkDHCPDNSEnabled.Name = "chkDHCPDNSEnabled";
            this.chkDHCPDNSEnabled.Size = new System.Drawing.Size(168, 20);
            this.chkDHCPDNSEnabled.TabIndex = 4;
            this.chkDHCPDNSEnabled.Text = "Get DNS from DHCP";
            this.chkDHCPDNSEnabled.CheckedChanged += new System.EventHandler(this.chkDHCPDNSEnabled_CheckedChanged);
            // 
            // chkDHCPEnabled
            // 
            this.chkDHCPEnabled.Location = new System.Drawing.Point(6, 16);
            this.chkDHCPEnabled.Name = "chkDHCPEnabled";
            this.chkDHCPEnabled.Size = new System.Drawing.Size(160, 16);
            this.chkDHCPEnabled.TabIndex = 6;
            this.chkDHCPEnabled.Text = "Get IP address from DHCP";
            this.chkDHCPEnabled.CheckedChanged += new System.EventHandler(this.chkDHCPEnabled_CheckedChanged);
            // 
            // ucIpAddress1
            // 
            this.ucIpAddress1.IpAddress = "0.0.0.0";
            this.ucIpAddress1.Location = new System.Drawing.Point(120, 40);
            this.ucIpAddress1.Name = "ucIpAddress1";
            this.ucIpAddress1.Size = new System.Drawing.Size(112, 24);
            this.ucIpAddress1.TabIndex = 18;
            this.ucIpAddress1.Leave += new System.EventHandler(this.ucIpAddress1_Leave);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "Discovery port:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 16);
            this.label7.TabIndex = 7;
            this.label7.Text = "TekControl port:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 99);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 16);
            this.label8.TabIndex = 8;
            this.label8.Text = "Pass Code:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ucPassCode);
            this.groupBox3.Controls.Add(this.ucTimeOut);
            this.groupBox3.Controls.Add(this.ucPortControl);
            this.groupBox3.Controls.Add(this.ucPortPatrol);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Location = new System.Drawing.Point(248, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(208, 222);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Communication Settings";
            // 
            // ucPassCode
            // 
            this.ucPassCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ucPassCode.Location = new System.Drawing.Point(120, 99);
            this.ucPassCode.Name = "ucPassCode";
            this.ucPassCode.PasswordCharacter = '\0';
            this.ucPassCode.ReadOnly = false;
            this.ucPassCode.Size = new System.Drawing.Size(84, 20);
            this.ucPassCode.TabIndex = 17;
            this.ucPassCode.Value = 6373;
            // 
            // ucTimeOut
            // 
            this.ucTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ucTimeOut.Location = new System.Drawing.Point(120, 123);
            this.ucTimeOut.Name = "ucTimeOut";
            this.ucTimeOut.PasswordCharacter = '\0';
            this.ucTimeOut.ReadOnly = false;
            this.ucTimeOut.Size = new System.Drawing.Size(84, 20);
            this.ucTimeOut.TabIndex = 16;
            this.ucTimeOut.Value = 2;
            // 
            // ucPortControl
            // 
            this.ucPortControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ucPortControl.Location = new System.Drawing.Point(120, 75);
            this.ucPortControl.Name = "ucPortControl";
            this.ucPortControl.PasswordCharacter = '\0';
            this.ucPortControl.ReadOnly = false;
            this.ucPortControl.Size = new System.Drawing.Size(84, 20);
            this.ucPortControl.TabIndex = 15;
            this.ucPortControl.Value = 5072;
            // 
            // ucPortPatrol
            // 
            this.ucPortPatrol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ucPortPatrol.Location = new System.Drawing.Point(120, 51);
            this.ucPortPatrol.Name = "ucPortPatrol";
            this.ucPortPatrol.PasswordCharacter = '\0';
            this.ucPortPatrol.ReadOnly = false;
            this.ucPortPatrol.Size = new System.Drawing.Size(84, 20);
            this.ucPortPatrol.TabIndex = 14;
            this.ucPortPatrol.Value = 5070;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 123);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 13;
            this.label9.Text = "Time Out: (100ms)";
            // 
            // ucIPDNSAlternate
            // 
            this.ucIPDNSAlternate.IpAddress = "";
            this.ucIPDNSAlternate.Location = new System.Drawing.Point(0, 0);
            this.ucIPDNSAlternate.Name = "ucIPDNSAlternate";
            this.ucIPDNSAlternate.Size = new System.Drawing.Size(120, 20);
            this.ucIPDNSAlternate.TabIndex = 0;
            // 
            // ucIPDNSPreferred
            // 
            this.ucIPDNSPreferred.IpAddress = "";
            this.ucIPDNSPreferred.Location = new System.Drawing.Point(0, 0);
            this.ucIPDNSPreferred.Name = "ucIPDNSPreferred";
            this.ucIPDNSPreferred.Size = new System.Drawing.Size(120, 20);
            this.ucIPDNSPreferred.TabIndex = 0;
            // 
            // ucIPGateway
            // 
            this.ucIPGateway.IpAddress = "";
            this.ucIPGateway.Location = new System.Drawing.Point(0, 0);
            this.ucIPGateway.Name = "ucIPGateway";
            this.ucIPGateway.Size = new System.Drawing.Size(120, 20);
            this.ucIPGateway.TabIndex = 0;
            // 
            // ucIPSubnet
            // 
            this.ucIPSubnet.IpAddress = "";
            this.ucIPSubnet.Location = new System.Drawing.Point(0, 0);
            this.ucIPSubnet.Name = "ucIPSubnet";
            this.ucIPSubnet.Size = new System.Drawing.Size(120, 20);
            this.ucIPSubnet.TabIndex = 0;
            // 
            // ucIPAddress
            // 
            this.ucIPAddress.IpAddress = "";
            this.ucIPAddress.Location = new System.Drawing.Point(0, 0);
            this.ucIPAddress.Name = "ucIPAddress";
            this.ucIPAddress.Size = new System.Drawing.Size(120, 20);
            this.ucIPAddress.TabIndex = 0;
            // 
            // ucIPSettings
            // 
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "ucIPSettings";
            this.Size = new System.Drawing.Size(456, 225);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion //Windows Forms Designer

    }//Class ucIPSettings
}//Namespace mineTix.Common.WinControls
