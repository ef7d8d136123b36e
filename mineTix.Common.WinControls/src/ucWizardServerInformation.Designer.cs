using System;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;

using System.Net.Sockets;
using System.Net.NetworkInformation;

using mineTix.Common;

namespace mineTix.Common.WinControls {
    // Bootwizard control to communicate information about the TekMonitor server.
    public class ucWizardServerInformation : UserControl {
        // Has set up events yet.
        private Boolean eventSet = false;

        // Pages on the Tab Control.
        private System.Windows.Forms.TabPage tabpageNetworkSettings;
        private System.Windows.Forms.TabPage tabpageNamesAndDates;
        // What the TekMon server shall be called.
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        // TekMon server's asset number.
        private System.Windows.Forms.TextBox txtServerAssetNumber;
        // Device's manufacturer.
        private System.Windows.Forms.TextBox txtDeviceManufacturer;
        // Device's model number.
        private System.Windows.Forms.TextBox txtDeviceModelNumber;
        private System.Windows.Forms.Label label23;
        // Device's serial number.
        private System.Windows.Forms.TextBox txtDeviceSerialNumber;
        private System.Windows.Forms.Label label24;
        // Device's asset number.
        private System.Windows.Forms.TextBox txtDeviceAssetNumber;
        // Tab control.
        private System.Windows.Forms.TabControl tabcontrol;
        // Network settings.
        private ucIPSettings ucIPSettings1;
        // Host settings.
        private System.Windows.Forms.TabPage tabPage1;
        private ucEMailSettings ucEMailSettings1;
        private ucHostSettings ucHostSettings1;
        // Email messages.
        private System.Windows.Forms.TabPage tabPage2;
        // Email settings.
        private System.Windows.Forms.TabPage tabPage3;
        private ucEMailMessages ucEMailMessages1;
        // Dates and names.
        private Label label2;
        private Label label3;
        private Label label4;
        private ucScheduleDate usdWarrantyDate;
        private ucScheduleDate usdInstallationDate;
        private ucScheduleDate usdPurchaseDate;
        private Label labelPing;
        private TextBox txtDeviceInstaller;
        private Label label8;
        private TextBox txtDevice2Asset;
        private TextBox txtDevice2Serial;
        private TextBox txtDevice2Model;
        private TextBox txtDevice2Manf;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private TabPage tabPageAsset2;
        private TextBox txtDevice4Asset;
        private TextBox txtDevice4Serial;
        private TextBox txtDevice4Model;
        private TextBox txtDevice4Manf;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label25;
        private TextBox txtDevice3Asset;
        private TextBox txtDevice3Serial;
        private TextBox txtDevice3Model;
        private TextBox txtDevice3Manf;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private TextBox txtDevice6Asset;
        private TextBox txtDevice6Serial;
        private TextBox txtDevice6Model;
        private TextBox txtDevice6Manf;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label29;
        private TextBox txtDevice5Asset;
        private TextBox txtDevice5Serial;
        private TextBox txtDevice5Model;
        private TextBox txtDevice5Manf;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label33;

        // An Event for pinging an IP address.
        public event tvEventHandler IPSettingsCheck;

        public ucWizardServerInformation() {
            InitializeComponent();
        
        }

        // Show the server and device settings. 
        public void SettingsShow(ref tvMonitorSettings settings, ref tvDeviceSettings device) {
            // Set the ping IP settings event - only once.
            if(!eventSet) {
                this.ucIPSettings1.IPCheckEvent += IPSettingsCheck;
                eventSet = true;
            }

            // Set up server name.
            this.txtServerName.Text = settings.MonitorName;

            // Set up IP settings.
            ucIPSettings1.MonitorSettingsShow(ref settings);

            // Set up eMail settings.
            ucEMailSettings1.SettingsShow(ref settings, ref device);

            // Set up host settings.
            ucHostSettings1.SettingsShow(ref settings, ref device);

            // Set up eMail messages.
            ucEMailMessages1.SettingsShow(ref settings);

            // Show server asset number.
            txtServerAssetNumber.Text = settings.ServerAssetNumber;

            // Show device ID settings.
            txtDeviceManufacturer.Text = settings.DeviceManufacturer;
            txtDeviceModelNumber.Text = settings.DeviceModelNumber;
            txtDeviceSerialNumber.Text = settings.DeviceSerialNumber;
            txtDeviceAssetNumber.Text = settings.DeviceAssetNumber;

            txtDevice2Manf.Text = settings.Device2Manufacturer;
            txtDevice2Model.Text = settings.Device2ModelNumber;
            txtDevice2Serial.Text = settings.Device2SerialNumber;
            txtDevice2Asset.Text = settings.Device2AssetNumber;

            txtDevice3Manf.Text = settings.Device3Manufacturer;
            txtDevice3Model.Text = settings.Device3ModelNumber;
            txtDevice3Serial.Text = settings.Device3SerialNumber;
            txtDevice3Asset.Text = settings.Device3AssetNumber;

            txtDevice4Manf.Text = settings.Device4Manufacturer;
            txtDevice4Model.Text = settings.Device4ModelNumber;
            txtDevice4Serial.Text = settings.Device4SerialNumber;
            txtDevice4Asset.Text = settings.Device4AssetNumber;

            txtDevice5Manf.Text = settings.Device5Manufacturer;
            txtDevice5Model.Text = settings.Device5ModelNumber;
            txtDevice5Serial.Text = settings.Device5SerialNumber;
            txtDevice5Asset.Text = settings.Device5AssetNumber;

            txtDevice6Manf.Text = settings.Device6Manufacturer;
            txtDevice6Model.Text = settings.Device6ModelNumber;
            txtDevice6Serial.Text = settings.Device6SerialNumber;
            txtDevice6Asset.Text = settings.Device6AssetNumber;

            usdPurchaseDate.SetText(settings.PurchaseDate);
            txtDeviceInstaller.Text = settings.Installer;
            usdInstallationDate.SetText(settings.InstallationDate);
            usdWarrantyDate.SetText(settings.WarrantyDate);
        }

        // Populate the settings object from the fields.
        public Boolean SettingsUpdate(ref tvMonitorSettings settings, ref tvDeviceSettings device) {
            // Server name.
            settings.MonitorName = txtServerName.Text;

            // Set up IP settings.
            ucIPSettings1.MonitorSettingsUpdate(ref settings);

            // Set up eMail settings.
            ucEMailSettings1.SettingsUpdate(ref settings, ref device);

            // Set up host settings.
            ucHostSettings1.SettingsUpdate(ref settings, ref device);

            // Set up eMail messages.
            ucEMailMessages1.SettingsUpdate(ref settings);

            // Set up server asset number.
            settings.ServerAssetNumber = txtServerAssetNumber.Text;


            // Set up device ID settings.
            settings.DeviceManufacturer = txtDeviceManufacturer.Text;
            settings.DeviceModelNumber = txtDeviceModelNumber.Text;
            settings.DeviceSerialNumber = txtDeviceSerialNumber.Text;
            settings.DeviceAssetNumber = txtDeviceAssetNumber.Text;

            settings.Device2Manufacturer = txtDevice2Manf.Text;
            settings.Device2ModelNumber = txtDevice2Model.Text;
            settings.Device2SerialNumber = txtDevice2Serial.Text;
            settings.Device2AssetNumber = txtDevice2Asset.Text;

            settings.Device3Manufacturer = txtDevice3Manf.Text;
            settings.Device3ModelNumber = txtDevice3Model.Text;
            settings.Device3SerialNumber = txtDevice3Serial.Text;
            settings.Device3AssetNumber = txtDevice3Asset.Text;

            settings.Device4Manufacturer = txtDevice4Manf.Text;
            settings.Device4ModelNumber = txtDevice4Model.Text;
            settings.Device4SerialNumber = txtDevice4Serial.Text;
            settings.Device4AssetNumber = txtDevice4Asset.Text;

            settings.Device5Manufacturer = txtDevice5Manf.Text;
            settings.Device5ModelNumber = txtDevice5Model.Text;
            settings.Device5SerialNumber = txtDevice5Serial.Text;
            settings.Device5AssetNumber = txtDevice5Asset.Text;

            settings.Device6Manufacturer = txtDevice6Manf.Text;
            settings.Device6ModelNumber = txtDevice6Model.Text;
            settings.Device6SerialNumber = txtDevice6Serial.Text;
            settings.Device6AssetNumber = txtDevice6Asset.Text;

            settings.PurchaseDate = usdPurchaseDate.GetText();
            settings.Installer = txtDeviceInstaller.Text;
            settings.InstallationDate = usdInstallationDate.GetText();
            settings.WarrantyDate = usdWarrantyDate.GetText();

            return true;
        }

        private void txtDomain_Validating(object sender, CancelEventArgs e) {

        }

        private void txtServerAssetNumber_Validating(object sender, CancelEventArgs e) {

        }

        private void txtDeviceManufacturer_Validating(object sender, System.ComponentModel.CancelEventArgs e) {

        }

        private void txtDeviceModelNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e) {

        }

        private void txtDeviceSerialNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e) {

        }

        private void txtDeviceAssetNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
        }

        private void InitializeComponent() {
            this.tabcontrol = new System.Windows.Forms.TabControl();
            this.tabpageNetworkSettings = new System.Windows.Forms.TabPage();
            this.labelPing = new System.Windows.Forms.Label();
            this.ucIPSettings1 = new mineTix.Common.WinControls.ucIPSettings();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ucHostSettings1 = new mineTix.Common.WinControls.ucHostSettings();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ucEMailSettings1 = new mineTix.Common.WinControls.ucEMailSettings();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucEMailMessages1 = new mineTix.Common.WinControls.ucEMailMessages();
            this.tabpageNamesAndDates = new System.Windows.Forms.TabPage();
            this.txtDevice2Asset = new System.Windows.Forms.TextBox();
            this.txtDevice2Serial = new System.Windows.Forms.TextBox();
            this.txtDevice2Model = new System.Windows.Forms.TextBox();
            this.txtDevice2Manf = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDeviceInstaller = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.usdWarrantyDate = new mineTix.Common.WinControls.ucScheduleDate();
            this.usdInstallationDate = new mineTix.Common.WinControls.ucScheduleDate();
            this.usdPurchaseDate = new mineTix.Common.WinControls.ucScheduleDate();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtDeviceAssetNumber = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtDeviceSerialNumber = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtDeviceModelNumber = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDeviceManufacturer = new System.Windows.Forms.TextBox();
            this.txtServerAssetNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPageAsset2 = new System.Windows.Forms.TabPage();
            this.txtDevice6Asset = new System.Windows.Forms.TextBox();
            this.txtDevice6Serial = new System.Windows.Forms.TextBox();
            this.txtDevice6Model = new System.Windows.Forms.TextBox();
            this.txtDevice6Manf = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtDevice5Asset = new System.Windows.Forms.TextBox();
            this.txtDevice5Serial = new System.Windows.Forms.TextBox();
            this.txtDevice5Model = new System.Windows.Forms.TextBox();
            this.txtDevice5Manf = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtDevice4Asset = new System.Windows.Forms.TextBox();
            this.txtDevice4Serial = new System.Windows.Forms.TextBox();
            this.txtDevice4Model = new System.Windows.Forms.TextBox();
            this.txtDevice4Manf = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtDevice3Asset = new System.Windows.Forms.TextBox();
            this.txtDevice3Serial = new System.Windows.Forms.TextBox();
            this.txtDevice3Model = new System.Windows.Forms.TextBox();
            this.txtDevice3Manf = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabcontrol.SuspendLayout();
            this.tabpageNetworkSettings.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabpageNamesAndDates.SuspendLayout();
            this.tabPageAsset2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabcontrol
            // 
            this.tabcontrol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabcontrol.Controls.Add(this.tabpageNetworkSettings);
            this.tabcontrol.Controls.Add(this.tabPage1);
            this.tabcontrol.Controls.Add(this.tabPage3);
            this.tabcontrol.Controls.Add(this.tabPage2);
            this.tabcontrol.Controls.Add(this.tabpageNamesAndDates);
            this.tabcontrol.Controls.Add(this.tabPageAsset2);
            this.tabcontrol.Location = new System.Drawing.Point(0, 24);
            this.tabcontrol.Name = "tabcontrol";
            this.tabcontrol.SelectedIndex = 0;
            this.tabcontrol.Size = new System.Drawing.Size(513, 285);
            this.tabcontrol.TabIndex = 0;
            // 
            // tabpageNetworkSettings
            // 
            this.tabpageNetworkSettings.Controls.Add(this.labelPing);
            this.tabpageNetworkSettings.Controls.Add(this.ucIPSettings1);
            this.tabpageNetworkSettings.Location = new System.Drawing.Point(4, 22);
            this.tabpageNetworkSettings.Name = "tabpageNetworkSettings";
            this.tabpageNetworkSettings.Size = new System.Drawing.Size(472, 259);
            this.tabpageNetworkSettings.TabIndex = 0;
            this.tabpageNetworkSettings.Text = "Network Settings";
            // 
            // labelPing
            // 
            this.labelPing.Location = new System.Drawing.Point(0, 0);
            this.labelPing.Name = "labelPing";
            this.labelPing.Size = new System.Drawing.Size(100, 23);
            this.labelPing.TabIndex = 0;
            // 
            // ucIPSettings1
            // 
            this.ucIPSettings1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucIPSettings1.Location = new System.Drawing.Point(8, 8);
            this.ucIPSettings1.Name = "ucIPSettings1";
            this.ucIPSettings1.Size = new System.Drawing.Size(456, 234);
            this.ucIPSettings1.TabIndex = 25;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ucHostSettings1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(472, 259);
            this.tabPage1.TabIndex = 4;
            this.tabPage1.Text = "Host Settings";
            // 
            // ucHostSettings1
            // 
            this.ucHostSettings1.Location = new System.Drawing.Point(8, 8);
            this.ucHostSettings1.Name = "ucHostSettings1";
            this.ucHostSettings1.Size = new System.Drawing.Size(496, 248);
            this.ucHostSettings1.TabIndex = 7;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.ucEMailSettings1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(472, 259);
            this.tabPage3.TabIndex = 6;
            this.tabPage3.Text = "Email Settings";
            // 
            // ucEMailSettings1
            // 
            this.ucEMailSettings1.Location = new System.Drawing.Point(8, 8);
            this.ucEMailSettings1.Name = "ucEMailSettings1";
            this.ucEMailSettings1.Size = new System.Drawing.Size(496, 248);
            this.ucEMailSettings1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ucEMailMessages1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(472, 259);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Text = "Messages";
            // 
            // ucEMailMessages1
            // 
            this.ucEMailMessages1.Location = new System.Drawing.Point(8, 8);
            this.ucEMailMessages1.Name = "ucEMailMessages1";
            this.ucEMailMessages1.Size = new System.Drawing.Size(472, 200);
            this.ucEMailMessages1.TabIndex = 0;
            // 
            // tabpageNamesAndDates
            // 
            this.tabpageNamesAndDates.Controls.Add(this.txtDevice2Asset);
            this.tabpageNamesAndDates.Controls.Add(this.txtDevice2Serial);
            this.tabpageNamesAndDates.Controls.Add(this.txtDevice2Model);
            this.tabpageNamesAndDates.Controls.Add(this.txtDevice2Manf);
            this.tabpageNamesAndDates.Controls.Add(this.label12);
            this.tabpageNamesAndDates.Controls.Add(this.label11);
            this.tabpageNamesAndDates.Controls.Add(this.label10);
            this.tabpageNamesAndDates.Controls.Add(this.label9);
            this.tabpageNamesAndDates.Controls.Add(this.txtDeviceInstaller);
            this.tabpageNamesAndDates.Controls.Add(this.label8);
            this.tabpageNamesAndDates.Controls.Add(this.usdWarrantyDate);
            this.tabpageNamesAndDates.Controls.Add(this.usdInstallationDate);
            this.tabpageNamesAndDates.Controls.Add(this.usdPurchaseDate);
            this.tabpageNamesAndDates.Controls.Add(this.label4);
            this.tabpageNamesAndDates.Controls.Add(this.label3);
            this.tabpageNamesAndDates.Controls.Add(this.label2);
            this.tabpageNamesAndDates.Controls.Add(this.label24);
            this.tabpageNamesAndDates.Controls.Add(this.txtDeviceAssetNumber);
            this.tabpageNamesAndDates.Controls.Add(this.label23);
            this.tabpageNamesAndDates.Controls.Add(this.txtDeviceSerialNumber);
            this.tabpageNamesAndDates.Controls.Add(this.label22);
            this.tabpageNamesAndDates.Controls.Add(this.txtDeviceModelNumber);
            this.tabpageNamesAndDates.Controls.Add(this.label21);
            this.tabpageNamesAndDates.Controls.Add(this.txtDeviceManufacturer);
            this.tabpageNamesAndDates.Controls.Add(this.txtServerAssetNumber);
            this.tabpageNamesAndDates.Controls.Add(this.label5);
            this.tabpageNamesAndDates.Controls.Add(this.label6);
            this.tabpageNamesAndDates.Controls.Add(this.label7);
            this.tabpageNamesAndDates.Controls.Add(this.label20);
            this.tabpageNamesAndDates.Location = new System.Drawing.Point(4, 22);
            this.tabpageNamesAndDates.Name = "tabpageNamesAndDates";
            this.tabpageNamesAndDates.Size = new System.Drawing.Size(472, 259);
            this.tabpageNamesAndDates.TabIndex = 1;
            this.tabpageNamesAndDates.Text = "Asset Information";
            // 
            // txtDevice2Asset
            // 
            this.txtDevice2Asset.Location = new System.Drawing.Point(304, 103);
            this.txtDevice2Asset.Name = "txtDevice2Asset";
            this.txtDevice2Asset.Size = new System.Drawing.Size(127, 20);
            this.txtDevice2Asset.TabIndex = 38;
            // 
            // txtDevice2Serial
            // 
            this.txtDevice2Serial.Location = new System.Drawing.Point(304, 79);
            this.txtDevice2Serial.Name = "txtDevice2Serial";
            this.txtDevice2Serial.Size = new System.Drawing.Size(127, 20);
            this.txtDevice2Serial.TabIndex = 37;
            // 
            // txtDevice2Model
            // 
            this.txtDevice2Model.Location = new System.Drawing.Point(304, 56);
            this.txtDevice2Model.Name = "txtDevice2Model";
            this.txtDevice2Model.Size = new System.Drawing.Size(127, 20);
            this.txtDevice2Model.TabIndex = 36;
            // 
            // txtDevice2Manf
            // 
            this.txtDevice2Manf.Location = new System.Drawing.Point(304, 32);
            this.txtDevice2Manf.Name = "txtDevice2Manf";
            this.txtDevice2Manf.Size = new System.Drawing.Size(127, 20);
            this.txtDevice2Manf.TabIndex = 35;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(215, 104);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 16);
            this.label12.TabIndex = 34;
            this.label12.Text = "Device 2 Asset:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(215, 80);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 16);
            this.label11.TabIndex = 33;
            this.label11.Text = "Device 2 Serial:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(215, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(94, 16);
            this.label10.TabIndex = 32;
            this.label10.Text = "Device 2 Model:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(215, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 16);
            this.label9.TabIndex = 31;
            this.label9.Text = "Device 2 Manf:";
            // 
            // txtDeviceInstaller
            // 
            this.txtDeviceInstaller.Location = new System.Drawing.Point(144, 152);
            this.txtDeviceInstaller.Name = "txtDeviceInstaller";
            this.txtDeviceInstaller.Size = new System.Drawing.Size(144, 20);
            this.txtDeviceInstaller.TabIndex = 30;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 152);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 29;
            this.label8.Text = "Installer:";
            // 
            // usdWarrantyDate
            // 
            this.usdWarrantyDate.Location = new System.Drawing.Point(144, 200);
            this.usdWarrantyDate.Name = "usdWarrantyDate";
            this.usdWarrantyDate.Size = new System.Drawing.Size(96, 20);
            this.usdWarrantyDate.TabIndex = 28;
            // 
            // usdInstallationDate
            // 
            this.usdInstallationDate.Location = new System.Drawing.Point(144, 176);
            this.usdInstallationDate.Name = "usdInstallationDate";
            this.usdInstallationDate.Size = new System.Drawing.Size(96, 20);
            this.usdInstallationDate.TabIndex = 27;
            // 
            // usdPurchaseDate
            // 
            this.usdPurchaseDate.Location = new System.Drawing.Point(144, 128);
            this.usdPurchaseDate.Name = "usdPurchaseDate";
            this.usdPurchaseDate.Size = new System.Drawing.Size(96, 20);
            this.usdPurchaseDate.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(248, 205);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 25;
            this.label4.Text = "(mm/dd/yyyy)";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(246, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "(mm/dd/yyyy)";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(248, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 23;
            this.label2.Text = "(mm/dd/yyyy)";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 104);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(76, 16);
            this.label24.TabIndex = 22;
            this.label24.Text = "Device Asset:";
            // 
            // txtDeviceAssetNumber
            // 
            this.txtDeviceAssetNumber.Location = new System.Drawing.Point(82, 103);
            this.txtDeviceAssetNumber.MaxLength = 20;
            this.txtDeviceAssetNumber.Name = "txtDeviceAssetNumber";
            this.txtDeviceAssetNumber.Size = new System.Drawing.Size(127, 20);
            this.txtDeviceAssetNumber.TabIndex = 21;
            this.txtDeviceAssetNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtDeviceAssetNumber_Validating);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(8, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(76, 16);
            this.label23.TabIndex = 20;
            this.label23.Text = "Device Serial:";
            // 
            // txtDeviceSerialNumber
            // 
            this.txtDeviceSerialNumber.Location = new System.Drawing.Point(82, 79);
            this.txtDeviceSerialNumber.MaxLength = 20;
            this.txtDeviceSerialNumber.Name = "txtDeviceSerialNumber";
            this.txtDeviceSerialNumber.Size = new System.Drawing.Size(127, 20);
            this.txtDeviceSerialNumber.TabIndex = 19;
            this.txtDeviceSerialNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtDeviceSerialNumber_Validating);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 56);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(76, 16);
            this.label22.TabIndex = 18;
            this.label22.Text = "Device Model:";
            // 
            // txtDeviceModelNumber
            // 
            this.txtDeviceModelNumber.Location = new System.Drawing.Point(82, 56);
            this.txtDeviceModelNumber.MaxLength = 20;
            this.txtDeviceModelNumber.Name = "txtDeviceModelNumber";
            this.txtDeviceModelNumber.Size = new System.Drawing.Size(127, 20);
            this.txtDeviceModelNumber.TabIndex = 17;
            this.txtDeviceModelNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtDeviceModelNumber_Validating);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(8, 32);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(76, 16);
            this.label21.TabIndex = 16;
            this.label21.Text = "Device Manf:";
            // 
            // txtDeviceManufacturer
            // 
            this.txtDeviceManufacturer.Location = new System.Drawing.Point(82, 32);
            this.txtDeviceManufacturer.MaxLength = 20;
            this.txtDeviceManufacturer.Name = "txtDeviceManufacturer";
            this.txtDeviceManufacturer.Size = new System.Drawing.Size(127, 20);
            this.txtDeviceManufacturer.TabIndex = 15;
            this.txtDeviceManufacturer.Validating += new System.ComponentModel.CancelEventHandler(this.txtDeviceManufacturer_Validating);
            // 
            // txtServerAssetNumber
            // 
            this.txtServerAssetNumber.Location = new System.Drawing.Point(119, 8);
            this.txtServerAssetNumber.MaxLength = 20;
            this.txtServerAssetNumber.Name = "txtServerAssetNumber";
            this.txtServerAssetNumber.Size = new System.Drawing.Size(124, 20);
            this.txtServerAssetNumber.TabIndex = 13;
            this.txtServerAssetNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtServerAssetNumber_Validating);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 205);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Warranty Date:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 178);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "Installation Date:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 128);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 16);
            this.label7.TabIndex = 8;
            this.label7.Text = "Purchase Date:";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(144, 16);
            this.label20.TabIndex = 14;
            this.label20.Text = "TekMonitor Asset No:";
            // 
            // tabPageAsset2
            // 
            this.tabPageAsset2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAsset2.Controls.Add(this.txtDevice6Asset);
            this.tabPageAsset2.Controls.Add(this.txtDevice6Serial);
            this.tabPageAsset2.Controls.Add(this.txtDevice6Model);
            this.tabPageAsset2.Controls.Add(this.txtDevice6Manf);
            this.tabPageAsset2.Controls.Add(this.label26);
            this.tabPageAsset2.Controls.Add(this.label27);
            this.tabPageAsset2.Controls.Add(this.label28);
            this.tabPageAsset2.Controls.Add(this.label29);
            this.tabPageAsset2.Controls.Add(this.txtDevice5Asset);
            this.tabPageAsset2.Controls.Add(this.txtDevice5Serial);
            this.tabPageAsset2.Controls.Add(this.txtDevice5Model);
            this.tabPageAsset2.Controls.Add(this.txtDevice5Manf);
            this.tabPageAsset2.Controls.Add(this.label30);
            this.tabPageAsset2.Controls.Add(this.label31);
            this.tabPageAsset2.Controls.Add(this.label32);
            this.tabPageAsset2.Controls.Add(this.label33);
            this.tabPageAsset2.Controls.Add(this.txtDevice4Asset);
            this.tabPageAsset2.Controls.Add(this.txtDevice4Serial);
            this.tabPageAsset2.Controls.Add(this.txtDevice4Model);
            this.tabPageAsset2.Controls.Add(this.txtDevice4Manf);
            this.tabPageAsset2.Controls.Add(this.label17);
            this.tabPageAsset2.Controls.Add(this.label18);
            this.tabPageAsset2.Controls.Add(this.label19);
            this.tabPageAsset2.Controls.Add(this.label25);
            this.tabPageAsset2.Controls.Add(this.txtDevice3Asset);
            this.tabPageAsset2.Controls.Add(this.txtDevice3Serial);
            this.tabPageAsset2.Controls.Add(this.txtDevice3Model);
            this.tabPageAsset2.Controls.Add(this.txtDevice3Manf);
            this.tabPageAsset2.Controls.Add(this.label13);
            this.tabPageAsset2.Controls.Add(this.label14);
            this.tabPageAsset2.Controls.Add(this.label15);
            this.tabPageAsset2.Controls.Add(this.label16);
            this.tabPageAsset2.Location = new System.Drawing.Point(4, 22);
            this.tabPageAsset2.Name = "tabPageAsset2";
            this.tabPageAsset2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAsset2.Size = new System.Drawing.Size(505, 259);
            this.tabPageAsset2.TabIndex = 7;
            this.tabPageAsset2.Text = "Additional Assets";
            // 
            // txtDevice6Asset
            // 
            this.txtDevice6Asset.Location = new System.Drawing.Point(328, 180);
            this.txtDevice6Asset.Name = "txtDevice6Asset";
            this.txtDevice6Asset.Size = new System.Drawing.Size(127, 20);
            this.txtDevice6Asset.TabIndex = 70;
            // 
            // txtDevice6Serial
            // 
            this.txtDevice6Serial.Location = new System.Drawing.Point(328, 156);
            this.txtDevice6Serial.Name = "txtDevice6Serial";
            this.txtDevice6Serial.Size = new System.Drawing.Size(127, 20);
            this.txtDevice6Serial.TabIndex = 69;
            // 
            // txtDevice6Model
            // 
            this.txtDevice6Model.Location = new System.Drawing.Point(328, 133);
            this.txtDevice6Model.Name = "txtDevice6Model";
            this.txtDevice6Model.Size = new System.Drawing.Size(127, 20);
            this.txtDevice6Model.TabIndex = 68;
            // 
            // txtDevice6Manf
            // 
            this.txtDevice6Manf.Location = new System.Drawing.Point(328, 109);
            this.txtDevice6Manf.Name = "txtDevice6Manf";
            this.txtDevice6Manf.Size = new System.Drawing.Size(127, 20);
            this.txtDevice6Manf.TabIndex = 67;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(239, 181);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(83, 16);
            this.label26.TabIndex = 66;
            this.label26.Text = "Device 6 Asset:";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(239, 157);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(83, 16);
            this.label27.TabIndex = 65;
            this.label27.Text = "Device 6 Serial:";
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(239, 133);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(94, 16);
            this.label28.TabIndex = 64;
            this.label28.Text = "Device 6 Model:";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(239, 109);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(83, 16);
            this.label29.TabIndex = 63;
            this.label29.Text = "Device 6 Manf:";
            // 
            // txtDevice5Asset
            // 
            this.txtDevice5Asset.Location = new System.Drawing.Point(106, 180);
            this.txtDevice5Asset.Name = "txtDevice5Asset";
            this.txtDevice5Asset.Size = new System.Drawing.Size(127, 20);
            this.txtDevice5Asset.TabIndex = 62;
            // 
            // txtDevice5Serial
            // 
            this.txtDevice5Serial.Location = new System.Drawing.Point(106, 156);
            this.txtDevice5Serial.Name = "txtDevice5Serial";
            this.txtDevice5Serial.Size = new System.Drawing.Size(127, 20);
            this.txtDevice5Serial.TabIndex = 61;
            // 
            // txtDevice5Model
            // 
            this.txtDevice5Model.Location = new System.Drawing.Point(106, 133);
            this.txtDevice5Model.Name = "txtDevice5Model";
            this.txtDevice5Model.Size = new System.Drawing.Size(127, 20);
            this.txtDevice5Model.TabIndex = 60;
            // 
            // txtDevice5Manf
            // 
            this.txtDevice5Manf.Location = new System.Drawing.Point(106, 109);
            this.txtDevice5Manf.Name = "txtDevice5Manf";
            this.txtDevice5Manf.Size = new System.Drawing.Size(127, 20);
            this.txtDevice5Manf.TabIndex = 59;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(17, 181);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(83, 16);
            this.label30.TabIndex = 58;
            this.label30.Text = "Device 5 Asset:";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(17, 157);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(83, 16);
            this.label31.TabIndex = 57;
            this.label31.Text = "Device 5 Serial:";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(17, 133);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(94, 16);
            this.label32.TabIndex = 56;
            this.label32.Text = "Device 5 Model:";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(17, 109);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(83, 16);
            this.label33.TabIndex = 55;
            this.label33.Text = "Device 5 Manf:";
            // 
            // txtDevice4Asset
            // 
            this.txtDevice4Asset.Location = new System.Drawing.Point(328, 83);
            this.txtDevice4Asset.Name = "txtDevice4Asset";
            this.txtDevice4Asset.Size = new System.Drawing.Size(127, 20);
            this.txtDevice4Asset.TabIndex = 54;
            // 
            // txtDevice4Serial
            // 
            this.txtDevice4Serial.Location = new System.Drawing.Point(328, 59);
            this.txtDevice4Serial.Name = "txtDevice4Serial";
            this.txtDevice4Serial.Size = new System.Drawing.Size(127, 20);
            this.txtDevice4Serial.TabIndex = 53;
            // 
            // txtDevice4Model
            // 
            this.txtDevice4Model.Location = new System.Drawing.Point(328, 36);
            this.txtDevice4Model.Name = "txtDevice4Model";
            this.txtDevice4Model.Size = new System.Drawing.Size(127, 20);
            this.txtDevice4Model.TabIndex = 52;
            // 
            // txtDevice4Manf
            // 
            this.txtDevice4Manf.Location = new System.Drawing.Point(328, 12);
            this.txtDevice4Manf.Name = "txtDevice4Manf";
            this.txtDevice4Manf.Size = new System.Drawing.Size(127, 20);
            this.txtDevice4Manf.TabIndex = 51;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(239, 84);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(83, 16);
            this.label17.TabIndex = 50;
            this.label17.Text = "Device 4 Asset:";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(239, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(83, 16);
            this.label18.TabIndex = 49;
            this.label18.Text = "Device 4 Serial:";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(239, 36);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(94, 16);
            this.label19.TabIndex = 48;
            this.label19.Text = "Device 4 Model:";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(239, 12);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(83, 16);
            this.label25.TabIndex = 47;
            this.label25.Text = "Device 4 Manf:";
            // 
            // txtDevice3Asset
            // 
            this.txtDevice3Asset.Location = new System.Drawing.Point(106, 83);
            this.txtDevice3Asset.Name = "txtDevice3Asset";
            this.txtDevice3Asset.Size = new System.Drawing.Size(127, 20);
            this.txtDevice3Asset.TabIndex = 46;
            // 
            // txtDevice3Serial
            // 
            this.txtDevice3Serial.Location = new System.Drawing.Point(106, 59);
            this.txtDevice3Serial.Name = "txtDevice3Serial";
            this.txtDevice3Serial.Size = new System.Drawing.Size(127, 20);
            this.txtDevice3Serial.TabIndex = 45;
            // 
            // txtDevice3Model
            // 
            this.txtDevice3Model.Location = new System.Drawing.Point(106, 36);
            this.txtDevice3Model.Name = "txtDevice3Model";
            this.txtDevice3Model.Size = new System.Drawing.Size(127, 20);
            this.txtDevice3Model.TabIndex = 44;
            // 
            // txtDevice3Manf
            // 
            this.txtDevice3Manf.Location = new System.Drawing.Point(106, 12);
            this.txtDevice3Manf.Name = "txtDevice3Manf";
            this.txtDevice3Manf.Size = new System.Drawing.Size(127, 20);
            this.txtDevice3Manf.TabIndex = 43;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(17, 84);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(83, 16);
            this.label13.TabIndex = 42;
            this.label13.Text = "Device 3 Asset:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(17, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(83, 16);
            this.label14.TabIndex = 41;
            this.label14.Text = "Device 3 Serial:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(17, 36);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(94, 16);
            this.label15.TabIndex = 40;
            this.label15.Text = "Device 3 Model:";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(17, 12);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(83, 16);
            this.label16.TabIndex = 39;
            this.label16.Text = "Device 3 Manf:";
            // 
            // txtServerName
            // 
            this.txtServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServerName.Location = new System.Drawing.Point(120, 0);
            this.txtServerName.MaxLength = 40;
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(393, 20);
            this.txtServerName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "TekMonitor Name:";
            // 
            // ucWizardServerInformation
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.tabcontrol);
            this.Name = "ucWizardServerInformation";
            this.Size = new System.Drawing.Size(513, 288);
            this.tabcontrol.ResumeLayout(false);
            this.tabpageNetworkSettings.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabpageNamesAndDates.ResumeLayout(false);
            this.tabpageNamesAndDates.PerformLayout();
            this.tabPageAsset2.ResumeLayout(false);
            this.tabPageAsset2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
