namespace mineTix.Common.WinControls
{
    partial class ucWizardHardwareInformation
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWizardHardwareInformation));
            this.tabcontrol = new System.Windows.Forms.TabControl();
            this.tabPageSerialPorts = new System.Windows.Forms.TabPage();
            this.buttonSerialSelect6 = new System.Windows.Forms.Button();
            this.txtSerial6 = new System.Windows.Forms.TextBox();
            this.chkSerial6 = new System.Windows.Forms.CheckBox();
            this.btnSerial6Notes = new System.Windows.Forms.Button();
            this.buttonSerialSelect5 = new System.Windows.Forms.Button();
            this.txtSerial5 = new System.Windows.Forms.TextBox();
            this.chkSerial5 = new System.Windows.Forms.CheckBox();
            this.btnSerial5Notes = new System.Windows.Forms.Button();
            this.txtSerial2 = new System.Windows.Forms.TextBox();
            this.buttonSerialSelect4 = new System.Windows.Forms.Button();
            this.txtSerial4 = new System.Windows.Forms.TextBox();
            this.chkSerial4 = new System.Windows.Forms.CheckBox();
            this.btnSerial4Notes = new System.Windows.Forms.Button();
            this.chkSerial1 = new System.Windows.Forms.CheckBox();
            this.btnSerialNotes = new System.Windows.Forms.Button();
            this.btnSerialSelect = new System.Windows.Forms.Button();
            this.txtSerial1 = new System.Windows.Forms.TextBox();
            this.buttonSerialSelect2 = new System.Windows.Forms.Button();
            this.chkSerial2 = new System.Windows.Forms.CheckBox();
            this.btnSerial2Notes = new System.Windows.Forms.Button();
            this.buttonSerialSelect3 = new System.Windows.Forms.Button();
            this.txtSerial3 = new System.Windows.Forms.TextBox();
            this.chkSerial3 = new System.Windows.Forms.CheckBox();
            this.btnSerial3Notes = new System.Windows.Forms.Button();
            this.tabPageIOPorts = new System.Windows.Forms.TabPage();
            this.chkInvOut6 = new System.Windows.Forms.CheckBox();
            this.txtDigitalOut4 = new System.Windows.Forms.TextBox();
            this.chkDigitalOut4 = new System.Windows.Forms.CheckBox();
            this.chk6Pulse = new System.Windows.Forms.CheckBox();
            this.chkInvOut5 = new System.Windows.Forms.CheckBox();
            this.txtDigitalOut3 = new System.Windows.Forms.TextBox();
            this.chkDigitalOut3 = new System.Windows.Forms.CheckBox();
            this.chk5Pulse = new System.Windows.Forms.CheckBox();
            this.chkPD5 = new System.Windows.Forms.CheckBox();
            this.chkInv5 = new System.Windows.Forms.CheckBox();
            this.txtDigitalIn5 = new System.Windows.Forms.TextBox();
            this.chkIn5 = new System.Windows.Forms.CheckBox();
            this.chkInvOut3 = new System.Windows.Forms.CheckBox();
            this.chkInv3 = new System.Windows.Forms.CheckBox();
            this.labelIR = new System.Windows.Forms.Label();
            this.labelEn = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.chk12 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkIR1 = new System.Windows.Forms.CheckBox();
            this.chkIR2 = new System.Windows.Forms.CheckBox();
            this.chkInvOut4 = new System.Windows.Forms.CheckBox();
            this.chkInvOut2 = new System.Windows.Forms.CheckBox();
            this.chkInvOut1 = new System.Windows.Forms.CheckBox();
            this.chkPD2 = new System.Windows.Forms.CheckBox();
            this.chkPD3 = new System.Windows.Forms.CheckBox();
            this.chkPD4 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkInv4 = new System.Windows.Forms.CheckBox();
            this.chkInv2 = new System.Windows.Forms.CheckBox();
            this.chkInv1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDigitalIn4 = new System.Windows.Forms.TextBox();
            this.txtDigitalIn3 = new System.Windows.Forms.TextBox();
            this.txtDigitalIn2 = new System.Windows.Forms.TextBox();
            this.txtDigitalIn1 = new System.Windows.Forms.TextBox();
            this.chkIn4 = new System.Windows.Forms.CheckBox();
            this.chkIn3 = new System.Windows.Forms.CheckBox();
            this.chkIn2 = new System.Windows.Forms.CheckBox();
            this.chkIn1 = new System.Windows.Forms.CheckBox();
            this.txtRelay2 = new System.Windows.Forms.TextBox();
            this.txtRelay1 = new System.Windows.Forms.TextBox();
            this.txtDigitalOut2 = new System.Windows.Forms.TextBox();
            this.txtDigitalOut1 = new System.Windows.Forms.TextBox();
            this.chkRelay2 = new System.Windows.Forms.CheckBox();
            this.chkRelay1 = new System.Windows.Forms.CheckBox();
            this.chkDigitalOut2 = new System.Windows.Forms.CheckBox();
            this.chkDigitalOut1 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chk1Pulse = new System.Windows.Forms.CheckBox();
            this.chk2Pulse = new System.Windows.Forms.CheckBox();
            this.chk3Pulse = new System.Windows.Forms.CheckBox();
            this.chk4Pulse = new System.Windows.Forms.CheckBox();
            this.btnIO1Select = new System.Windows.Forms.Button();
            this.btnIO2Select = new System.Windows.Forms.Button();
            this.ucDO4Pulse = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucDO3Pulse = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucRelay2Pulse = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucRelay1Pulse = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucDO2Pulse = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucDO1Pulse = new mineTix.Common.WinControls.ucMSecTimer();
            this.tabPageStatusCtrl = new System.Windows.Forms.TabPage();
            this.btnOptionDn = new System.Windows.Forms.Button();
            this.btnOptionUp = new System.Windows.Forms.Button();
            this.btnCommandDown = new System.Windows.Forms.Button();
            this.btnCommandUp = new System.Windows.Forms.Button();
            this.btnOptionDelete = new System.Windows.Forms.Button();
            this.btnOptionEdit = new System.Windows.Forms.Button();
            this.btnOptionAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.listViewContainer = new System.Windows.Forms.SplitContainer();
            this.listViewCommand = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenu();
            this.copyToolStripMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.MenuItem();
            this.setToolStripMenuItem = new System.Windows.Forms.MenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.MenuItem();
            this.listViewOption = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btnCommandDelete = new System.Windows.Forms.Button();
            this.btnCommandEdit = new System.Windows.Forms.Button();
            this.btnCommadAdd = new System.Windows.Forms.Button();
            this.tabPageTekEzLink = new System.Windows.Forms.TabPage();
            this.btnDelete = new System.Windows.Forms.Button();
            this.ilButtonIcons = new System.Windows.Forms.ImageList(this.components);
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.labelEz2 = new System.Windows.Forms.Label();
            this.labelEz1 = new System.Windows.Forms.Label();
            this.ucCommands = new mineTix.Common.WinControls.ucDeviceCommandTree();
            this.lstCommands = new System.Windows.Forms.ListBox();
            this.tabPageNetworkPorts = new System.Windows.Forms.TabPage();
            this.labelNet1 = new System.Windows.Forms.Label();
            this.labelNet2 = new System.Windows.Forms.Label();
            this.labelNet3 = new System.Windows.Forms.Label();
            this.chkNet1 = new System.Windows.Forms.CheckBox();
            this.btnNet1Select = new System.Windows.Forms.Button();
            this.txtNet1Driver = new System.Windows.Forms.TextBox();
            this.txtNet1Port = new System.Windows.Forms.TextBox();
            this.chkNet2 = new System.Windows.Forms.CheckBox();
            this.btnNet2Select = new System.Windows.Forms.Button();
            this.txtNet2Driver = new System.Windows.Forms.TextBox();
            this.txtNet2Port = new System.Windows.Forms.TextBox();
            this.chkNet3 = new System.Windows.Forms.CheckBox();
            this.btnNet3Select = new System.Windows.Forms.Button();
            this.txtNet3Driver = new System.Windows.Forms.TextBox();
            this.txtNet3Port = new System.Windows.Forms.TextBox();
            this.chkNet4 = new System.Windows.Forms.CheckBox();
            this.btnNet4Select = new System.Windows.Forms.Button();
            this.txtNet4Driver = new System.Windows.Forms.TextBox();
            this.txtNet4Port = new System.Windows.Forms.TextBox();
            this.chkNet5 = new System.Windows.Forms.CheckBox();
            this.btnNet5Select = new System.Windows.Forms.Button();
            this.txtNet5Driver = new System.Windows.Forms.TextBox();
            this.txtNet5Port = new System.Windows.Forms.TextBox();
            this.chkNet6 = new System.Windows.Forms.CheckBox();
            this.btnNet6Select = new System.Windows.Forms.Button();
            this.txtNet6Driver = new System.Windows.Forms.TextBox();
            this.txtNet6Port = new System.Windows.Forms.TextBox();
            this.chkNet7 = new System.Windows.Forms.CheckBox();
            this.btnNet7Select = new System.Windows.Forms.Button();
            this.txtNet7Driver = new System.Windows.Forms.TextBox();
            this.txtNet7Port = new System.Windows.Forms.TextBox();
            this.chkNet8 = new System.Windows.Forms.CheckBox();
            this.btnNet8Select = new System.Windows.Forms.Button();
            this.txtNet8Driver = new System.Windows.Forms.TextBox();
            this.txtNet8Port = new System.Windows.Forms.TextBox();
            this.tabPageTekBus = new System.Windows.Forms.TabPage();
            this.lblTekBus1 = new System.Windows.Forms.Label();
            this.cboTekBus = new System.Windows.Forms.ComboBox();
            this.btnTekBusLoad = new System.Windows.Forms.Button();
            this.tabIpDrivers = new System.Windows.Forms.TabPage();
            this.btnIPNotes1 = new System.Windows.Forms.Button();
            this.btnIPNotes2 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chkIPDev1 = new System.Windows.Forms.CheckBox();
            this.btnIPSelect1 = new System.Windows.Forms.Button();
            this.txtIPDriverName1 = new System.Windows.Forms.TextBox();
            this.txtDriverIP1 = new System.Windows.Forms.TextBox();
            this.chkIPDev2 = new System.Windows.Forms.CheckBox();
            this.btnIPSelect2 = new System.Windows.Forms.Button();
            this.txtIPDriverName2 = new System.Windows.Forms.TextBox();
            this.txtDriverIP2 = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.cboModel = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkTekBus = new System.Windows.Forms.CheckBox();
            this.errorControl = new System.Windows.Forms.ErrorProvider(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.spnHysteresis = new System.Windows.Forms.NumericUpDown();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnEzCancel = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ucMonitorPanel1 = new mineTix.Common.WinControls.ucMonitorPanel();
            this.ucRelay2Oscillate = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucRelay1Oscillate = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucDO2Oscillate = new mineTix.Common.WinControls.ucMSecTimer();
            this.ucDO1Oscillate = new mineTix.Common.WinControls.ucMSecTimer();
            this.btnIPNotes3 = new System.Windows.Forms.Button();
            this.chkIPDev3 = new System.Windows.Forms.CheckBox();
            this.btnIPSelect3 = new System.Windows.Forms.Button();
            this.txtIPDriverName3 = new System.Windows.Forms.TextBox();
            this.txtDriverIP3 = new System.Windows.Forms.TextBox();
            this.tabcontrol.SuspendLayout();
            this.tabPageSerialPorts.SuspendLayout();
            this.tabPageIOPorts.SuspendLayout();
            this.tabPageStatusCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewContainer)).BeginInit();
            this.listViewContainer.Panel1.SuspendLayout();
            this.listViewContainer.Panel2.SuspendLayout();
            this.listViewContainer.SuspendLayout();
            this.tabPageTekEzLink.SuspendLayout();
            this.tabPageNetworkPorts.SuspendLayout();
            this.tabPageTekBus.SuspendLayout();
            this.tabIpDrivers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnHysteresis)).BeginInit();
            this.SuspendLayout();
            // 
            // tabcontrol
            // 
            this.tabcontrol.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabcontrol.Controls.Add(this.tabPageSerialPorts);
            this.tabcontrol.Controls.Add(this.tabPageIOPorts);
            this.tabcontrol.Controls.Add(this.tabPageStatusCtrl);
            this.tabcontrol.Controls.Add(this.tabPageTekEzLink);
            this.tabcontrol.Controls.Add(this.tabPageNetworkPorts);
            this.tabcontrol.Controls.Add(this.tabPageTekBus);
            this.tabcontrol.Controls.Add(this.tabIpDrivers);
            this.tabcontrol.Location = new System.Drawing.Point(67, 61);
            this.tabcontrol.Name = "tabcontrol";
            this.tabcontrol.SelectedIndex = 0;
            this.tabcontrol.Size = new System.Drawing.Size(687, 377);
            this.tabcontrol.TabIndex = 0;
            this.tabcontrol.SelectedIndexChanged += new System.EventHandler(this.tabcontrol_SelectedIndexChanged);
            // 
            // tabPageSerialPorts
            // 
            this.tabPageSerialPorts.Controls.Add(this.buttonSerialSelect6);
            this.tabPageSerialPorts.Controls.Add(this.txtSerial6);
            this.tabPageSerialPorts.Controls.Add(this.chkSerial6);
            this.tabPageSerialPorts.Controls.Add(this.btnSerial6Notes);
            this.tabPageSerialPorts.Controls.Add(this.buttonSerialSelect5);
            this.tabPageSerialPorts.Controls.Add(this.txtSerial5);
            this.tabPageSerialPorts.Controls.Add(this.chkSerial5);
            this.tabPageSerialPorts.Controls.Add(this.btnSerial5Notes);
            this.tabPageSerialPorts.Controls.Add(this.txtSerial2);
            this.tabPageSerialPorts.Controls.Add(this.buttonSerialSelect4);
            this.tabPageSerialPorts.Controls.Add(this.txtSerial4);
            this.tabPageSerialPorts.Controls.Add(this.chkSerial4);
            this.tabPageSerialPorts.Controls.Add(this.btnSerial4Notes);
            this.tabPageSerialPorts.Controls.Add(this.chkSerial1);
            this.tabPageSerialPorts.Controls.Add(this.btnSerialNotes);
            this.tabPageSerialPorts.Controls.Add(this.btnSerialSelect);
            this.tabPageSerialPorts.Controls.Add(this.txtSerial1);
            this.tabPageSerialPorts.Controls.Add(this.buttonSerialSelect2);
            this.tabPageSerialPorts.Controls.Add(this.chkSerial2);
            this.tabPageSerialPorts.Controls.Add(this.btnSerial2Notes);
            this.tabPageSerialPorts.Controls.Add(this.buttonSerialSelect3);
            this.tabPageSerialPorts.Controls.Add(this.txtSerial3);
            this.tabPageSerialPorts.Controls.Add(this.chkSerial3);
            this.tabPageSerialPorts.Controls.Add(this.btnSerial3Notes);
            this.tabPageSerialPorts.Location = new System.Drawing.Point(4, 22);
            this.tabPageSerialPorts.Name = "tabPageSerialPorts";
            this.tabPageSerialPorts.Size = new System.Drawing.Size(679, 351);
            this.tabPageSerialPorts.TabIndex = 0;
            this.tabPageSerialPorts.Text = "Serial Ports";
            // 
            // buttonSerialSelect6
            // 
            this.buttonSerialSelect6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSerialSelect6.Location = new System.Drawing.Point(393, 147);
            this.buttonSerialSelect6.Name = "buttonSerialSelect6";
            this.buttonSerialSelect6.Size = new System.Drawing.Size(64, 23);
            this.buttonSerialSelect6.TabIndex = 78;
            this.buttonSerialSelect6.Text = "Driver 6";
            this.buttonSerialSelect6.UseVisualStyleBackColor = true;
            this.buttonSerialSelect6.Click += new System.EventHandler(this.buttonSerialSelect6_Click);
            // 
            // txtSerial6
            // 
            this.txtSerial6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerial6.Location = new System.Drawing.Point(80, 147);
            this.txtSerial6.MaxLength = 40;
            this.txtSerial6.Name = "txtSerial6";
            this.txtSerial6.ReadOnly = true;
            this.txtSerial6.Size = new System.Drawing.Size(307, 20);
            this.txtSerial6.TabIndex = 77;
            // 
            // chkSerial6
            // 
            this.chkSerial6.AutoSize = true;
            this.chkSerial6.Enabled = false;
            this.chkSerial6.Location = new System.Drawing.Point(10, 147);
            this.chkSerial6.Name = "chkSerial6";
            this.chkSerial6.Size = new System.Drawing.Size(61, 17);
            this.chkSerial6.TabIndex = 76;
            this.chkSerial6.Text = "Serial 6";
            this.chkSerial6.UseVisualStyleBackColor = true;
            this.chkSerial6.CheckedChanged += new System.EventHandler(this.chkSerial6_CheckedChanged);
            // 
            // btnSerial6Notes
            // 
            this.btnSerial6Notes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSerial6Notes.Location = new System.Drawing.Point(463, 147);
            this.btnSerial6Notes.Name = "btnSerial6Notes";
            this.btnSerial6Notes.Size = new System.Drawing.Size(55, 23);
            this.btnSerial6Notes.TabIndex = 79;
            this.btnSerial6Notes.Text = "Notes...";
            this.btnSerial6Notes.UseVisualStyleBackColor = true;
            this.btnSerial6Notes.Click += new System.EventHandler(this.btnSerial6Notes_Click);
            // 
            // buttonSerialSelect5
            // 
            this.buttonSerialSelect5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSerialSelect5.Location = new System.Drawing.Point(394, 121);
            this.buttonSerialSelect5.Name = "buttonSerialSelect5";
            this.buttonSerialSelect5.Size = new System.Drawing.Size(64, 23);
            this.buttonSerialSelect5.TabIndex = 74;
            this.buttonSerialSelect5.Text = "Driver 5";
            this.buttonSerialSelect5.UseVisualStyleBackColor = true;
            this.buttonSerialSelect5.Click += new System.EventHandler(this.buttonSerialSelect5_Click);
            // 
            // txtSerial5
            // 
            this.txtSerial5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerial5.Location = new System.Drawing.Point(81, 121);
            this.txtSerial5.MaxLength = 40;
            this.txtSerial5.Name = "txtSerial5";
            this.txtSerial5.ReadOnly = true;
            this.txtSerial5.Size = new System.Drawing.Size(307, 20);
            this.txtSerial5.TabIndex = 73;
            // 
            // chkSerial5
            // 
            this.chkSerial5.AutoSize = true;
            this.chkSerial5.Enabled = false;
            this.chkSerial5.Location = new System.Drawing.Point(11, 121);
            this.chkSerial5.Name = "chkSerial5";
            this.chkSerial5.Size = new System.Drawing.Size(61, 17);
            this.chkSerial5.TabIndex = 72;
            this.chkSerial5.Text = "Serial 5";
            this.chkSerial5.UseVisualStyleBackColor = true;
            this.chkSerial5.CheckedChanged += new System.EventHandler(this.chkSerial5_CheckedChanged);
            // 
            // btnSerial5Notes
            // 
            this.btnSerial5Notes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSerial5Notes.Location = new System.Drawing.Point(464, 121);
            this.btnSerial5Notes.Name = "btnSerial5Notes";
            this.btnSerial5Notes.Size = new System.Drawing.Size(55, 23);
            this.btnSerial5Notes.TabIndex = 75;
            this.btnSerial5Notes.Text = "Notes...";
            this.btnSerial5Notes.UseVisualStyleBackColor = true;
            this.btnSerial5Notes.Click += new System.EventHandler(this.btnSerial5Notes_Click);
            // 
            // txtSerial2
            // 
            this.txtSerial2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerial2.Location = new System.Drawing.Point(81, 45);
            this.txtSerial2.MaxLength = 40;
            this.txtSerial2.Name = "txtSerial2";
            this.txtSerial2.ReadOnly = true;
            this.txtSerial2.Size = new System.Drawing.Size(307, 20);
            this.txtSerial2.TabIndex = 71;
            // 
            // buttonSerialSelect4
            // 
            this.buttonSerialSelect4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSerialSelect4.Location = new System.Drawing.Point(394, 95);
            this.buttonSerialSelect4.Name = "buttonSerialSelect4";
            this.buttonSerialSelect4.Size = new System.Drawing.Size(64, 23);
            this.buttonSerialSelect4.TabIndex = 69;
            this.buttonSerialSelect4.Text = "Driver 4";
            this.buttonSerialSelect4.UseVisualStyleBackColor = true;
            this.buttonSerialSelect4.Click += new System.EventHandler(this.buttonSerialSelect4_Click);
            // 
            // txtSerial4
            // 
            this.txtSerial4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerial4.Location = new System.Drawing.Point(81, 95);
            this.txtSerial4.MaxLength = 40;
            this.txtSerial4.Name = "txtSerial4";
            this.txtSerial4.ReadOnly = true;
            this.txtSerial4.Size = new System.Drawing.Size(307, 20);
            this.txtSerial4.TabIndex = 68;
            // 
            // chkSerial4
            // 
            this.chkSerial4.AutoSize = true;
            this.chkSerial4.Enabled = false;
            this.chkSerial4.Location = new System.Drawing.Point(11, 95);
            this.chkSerial4.Name = "chkSerial4";
            this.chkSerial4.Size = new System.Drawing.Size(61, 17);
            this.chkSerial4.TabIndex = 67;
            this.chkSerial4.Text = "Serial 4";
            this.chkSerial4.UseVisualStyleBackColor = true;
            this.chkSerial4.CheckedChanged += new System.EventHandler(this.chkSerial4_CheckedChanged);
            // 
            // btnSerial4Notes
            // 
            this.btnSerial4Notes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSerial4Notes.Location = new System.Drawing.Point(464, 95);
            this.btnSerial4Notes.Name = "btnSerial4Notes";
            this.btnSerial4Notes.Size = new System.Drawing.Size(55, 23);
            this.btnSerial4Notes.TabIndex = 70;
            this.btnSerial4Notes.Text = "Notes...";
            this.btnSerial4Notes.UseVisualStyleBackColor = true;
            this.btnSerial4Notes.Click += new System.EventHandler(this.btnSerial4Notes_Click);
            // 
            // chkSerial1
            // 
            this.chkSerial1.Location = new System.Drawing.Point(10, 20);
            this.chkSerial1.Name = "chkSerial1";
            this.chkSerial1.Size = new System.Drawing.Size(62, 16);
            this.chkSerial1.TabIndex = 1;
            this.chkSerial1.Text = "Serial 1";
            this.chkSerial1.CheckedChanged += new System.EventHandler(this.chkSerial1_CheckedChanged);
            // 
            // btnSerialNotes
            // 
            this.btnSerialNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSerialNotes.Enabled = false;
            this.btnSerialNotes.Location = new System.Drawing.Point(463, 20);
            this.btnSerialNotes.Name = "btnSerialNotes";
            this.btnSerialNotes.Size = new System.Drawing.Size(55, 23);
            this.btnSerialNotes.TabIndex = 4;
            this.btnSerialNotes.Text = "Notes...";
            this.btnSerialNotes.Click += new System.EventHandler(this.btnSerialNotes_Click);
            // 
            // btnSerialSelect
            // 
            this.btnSerialSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSerialSelect.Location = new System.Drawing.Point(393, 20);
            this.btnSerialSelect.Name = "btnSerialSelect";
            this.btnSerialSelect.Size = new System.Drawing.Size(64, 23);
            this.btnSerialSelect.TabIndex = 3;
            this.btnSerialSelect.Text = "Driver 1";
            this.btnSerialSelect.Click += new System.EventHandler(this.btnSerialSelect_Click);
            // 
            // txtSerial1
            // 
            this.txtSerial1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerial1.Location = new System.Drawing.Point(80, 20);
            this.txtSerial1.MaxLength = 40;
            this.txtSerial1.Name = "txtSerial1";
            this.txtSerial1.ReadOnly = true;
            this.txtSerial1.Size = new System.Drawing.Size(307, 20);
            this.txtSerial1.TabIndex = 2;
            // 
            // buttonSerialSelect2
            // 
            this.buttonSerialSelect2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSerialSelect2.Location = new System.Drawing.Point(393, 45);
            this.buttonSerialSelect2.Name = "buttonSerialSelect2";
            this.buttonSerialSelect2.Size = new System.Drawing.Size(64, 23);
            this.buttonSerialSelect2.TabIndex = 61;
            this.buttonSerialSelect2.Text = "Driver 2";
            this.buttonSerialSelect2.UseVisualStyleBackColor = true;
            this.buttonSerialSelect2.Click += new System.EventHandler(this.buttonSerialSelect2_Click);
            // 
            // chkSerial2
            // 
            this.chkSerial2.AutoSize = true;
            this.chkSerial2.Enabled = false;
            this.chkSerial2.Location = new System.Drawing.Point(10, 45);
            this.chkSerial2.Name = "chkSerial2";
            this.chkSerial2.Size = new System.Drawing.Size(61, 17);
            this.chkSerial2.TabIndex = 59;
            this.chkSerial2.Text = "Serial 2";
            this.chkSerial2.UseVisualStyleBackColor = true;
            this.chkSerial2.CheckedChanged += new System.EventHandler(this.chkSerial2_CheckedChanged);
            // 
            // btnSerial2Notes
            // 
            this.btnSerial2Notes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSerial2Notes.Location = new System.Drawing.Point(463, 45);
            this.btnSerial2Notes.Name = "btnSerial2Notes";
            this.btnSerial2Notes.Size = new System.Drawing.Size(55, 23);
            this.btnSerial2Notes.TabIndex = 66;
            this.btnSerial2Notes.Text = "Notes...";
            this.btnSerial2Notes.UseVisualStyleBackColor = true;
            this.btnSerial2Notes.Click += new System.EventHandler(this.btnSerial2Notes_Click);
            // 
            // buttonSerialSelect3
            // 
            this.buttonSerialSelect3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSerialSelect3.Location = new System.Drawing.Point(393, 70);
            this.buttonSerialSelect3.Name = "buttonSerialSelect3";
            this.buttonSerialSelect3.Size = new System.Drawing.Size(64, 23);
            this.buttonSerialSelect3.TabIndex = 61;
            this.buttonSerialSelect3.Text = "Driver 3";
            this.buttonSerialSelect3.UseVisualStyleBackColor = true;
            this.buttonSerialSelect3.Click += new System.EventHandler(this.buttonSerialSelect3_Click);
            // 
            // txtSerial3
            // 
            this.txtSerial3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSerial3.Location = new System.Drawing.Point(80, 70);
            this.txtSerial3.MaxLength = 40;
            this.txtSerial3.Name = "txtSerial3";
            this.txtSerial3.ReadOnly = true;
            this.txtSerial3.Size = new System.Drawing.Size(307, 20);
            this.txtSerial3.TabIndex = 60;
            // 
            // chkSerial3
            // 
            this.chkSerial3.AutoSize = true;
            this.chkSerial3.Enabled = false;
            this.chkSerial3.Location = new System.Drawing.Point(10, 70);
            this.chkSerial3.Name = "chkSerial3";
            this.chkSerial3.Size = new System.Drawing.Size(61, 17);
            this.chkSerial3.TabIndex = 59;
            this.chkSerial3.Text = "Serial 3";
            this.chkSerial3.UseVisualStyleBackColor = true;
            this.chkSerial3.CheckedChanged += new System.EventHandler(this.chkSerial3_CheckedChanged);
            // 
            // btnSerial3Notes
            // 
            this.btnSerial3Notes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSerial3Notes.Location = new System.Drawing.Point(463, 70);
            this.btnSerial3Notes.Name = "btnSerial3Notes";
            this.btnSerial3Notes.Size = new System.Drawing.Size(55, 23);
            this.btnSerial3Notes.TabIndex = 66;
            this.btnSerial3Notes.Text = "Notes...";
            this.btnSerial3Notes.UseVisualStyleBackColor = true;
            this.btnSerial3Notes.Click += new System.EventHandler(this.btnSerial3Notes_Click);
            // 
            // tabPageIOPorts
            // 
            this.tabPageIOPorts.Controls.Add(this.chkInvOut6);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalOut4);
            this.tabPageIOPorts.Controls.Add(this.chkDigitalOut4);
            this.tabPageIOPorts.Controls.Add(this.chk6Pulse);
            this.tabPageIOPorts.Controls.Add(this.chkInvOut5);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalOut3);
            this.tabPageIOPorts.Controls.Add(this.chkDigitalOut3);
            this.tabPageIOPorts.Controls.Add(this.chk5Pulse);
            this.tabPageIOPorts.Controls.Add(this.chkPD5);
            this.tabPageIOPorts.Controls.Add(this.chkInv5);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalIn5);
            this.tabPageIOPorts.Controls.Add(this.chkIn5);
            this.tabPageIOPorts.Controls.Add(this.chkInvOut3);
            this.tabPageIOPorts.Controls.Add(this.chkInv3);
            this.tabPageIOPorts.Controls.Add(this.labelIR);
            this.tabPageIOPorts.Controls.Add(this.labelEn);
            this.tabPageIOPorts.Controls.Add(this.label9);
            this.tabPageIOPorts.Controls.Add(this.chk12);
            this.tabPageIOPorts.Controls.Add(this.label8);
            this.tabPageIOPorts.Controls.Add(this.chkIR1);
            this.tabPageIOPorts.Controls.Add(this.chkIR2);
            this.tabPageIOPorts.Controls.Add(this.chkInvOut4);
            this.tabPageIOPorts.Controls.Add(this.chkInvOut2);
            this.tabPageIOPorts.Controls.Add(this.chkInvOut1);
            this.tabPageIOPorts.Controls.Add(this.chkPD2);
            this.tabPageIOPorts.Controls.Add(this.chkPD3);
            this.tabPageIOPorts.Controls.Add(this.chkPD4);
            this.tabPageIOPorts.Controls.Add(this.label7);
            this.tabPageIOPorts.Controls.Add(this.label6);
            this.tabPageIOPorts.Controls.Add(this.chkInv4);
            this.tabPageIOPorts.Controls.Add(this.chkInv2);
            this.tabPageIOPorts.Controls.Add(this.chkInv1);
            this.tabPageIOPorts.Controls.Add(this.label1);
            this.tabPageIOPorts.Controls.Add(this.label2);
            this.tabPageIOPorts.Controls.Add(this.label4);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalIn4);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalIn3);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalIn2);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalIn1);
            this.tabPageIOPorts.Controls.Add(this.chkIn4);
            this.tabPageIOPorts.Controls.Add(this.chkIn3);
            this.tabPageIOPorts.Controls.Add(this.chkIn2);
            this.tabPageIOPorts.Controls.Add(this.chkIn1);
            this.tabPageIOPorts.Controls.Add(this.txtRelay2);
            this.tabPageIOPorts.Controls.Add(this.txtRelay1);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalOut2);
            this.tabPageIOPorts.Controls.Add(this.txtDigitalOut1);
            this.tabPageIOPorts.Controls.Add(this.chkRelay2);
            this.tabPageIOPorts.Controls.Add(this.chkRelay1);
            this.tabPageIOPorts.Controls.Add(this.chkDigitalOut2);
            this.tabPageIOPorts.Controls.Add(this.chkDigitalOut1);
            this.tabPageIOPorts.Controls.Add(this.label3);
            this.tabPageIOPorts.Controls.Add(this.chk1Pulse);
            this.tabPageIOPorts.Controls.Add(this.chk2Pulse);
            this.tabPageIOPorts.Controls.Add(this.chk3Pulse);
            this.tabPageIOPorts.Controls.Add(this.chk4Pulse);
            this.tabPageIOPorts.Controls.Add(this.btnIO1Select);
            this.tabPageIOPorts.Controls.Add(this.btnIO2Select);
            this.tabPageIOPorts.Controls.Add(this.ucDO4Pulse);
            this.tabPageIOPorts.Controls.Add(this.ucDO3Pulse);
            this.tabPageIOPorts.Controls.Add(this.ucRelay2Pulse);
            this.tabPageIOPorts.Controls.Add(this.ucRelay1Pulse);
            this.tabPageIOPorts.Controls.Add(this.ucDO2Pulse);
            this.tabPageIOPorts.Controls.Add(this.ucDO1Pulse);
            this.tabPageIOPorts.Location = new System.Drawing.Point(4, 22);
            this.tabPageIOPorts.Name = "tabPageIOPorts";
            this.tabPageIOPorts.Size = new System.Drawing.Size(679, 351);
            this.tabPageIOPorts.TabIndex = 0;
            this.tabPageIOPorts.Text = "IO Ports";
            // 
            // chkInvOut6
            // 
            this.chkInvOut6.AutoSize = true;
            this.chkInvOut6.Location = new System.Drawing.Point(44, 307);
            this.chkInvOut6.Name = "chkInvOut6";
            this.chkInvOut6.Size = new System.Drawing.Size(15, 14);
            this.chkInvOut6.TabIndex = 84;
            this.chkInvOut6.UseVisualStyleBackColor = true;
            // 
            // txtDigitalOut4
            // 
            this.txtDigitalOut4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalOut4.Location = new System.Drawing.Point(125, 307);
            this.txtDigitalOut4.MaxLength = 40;
            this.txtDigitalOut4.Name = "txtDigitalOut4";
            this.txtDigitalOut4.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalOut4.TabIndex = 81;
            // 
            // chkDigitalOut4
            // 
            this.chkDigitalOut4.Location = new System.Drawing.Point(67, 307);
            this.chkDigitalOut4.Name = "chkDigitalOut4";
            this.chkDigitalOut4.Size = new System.Drawing.Size(67, 16);
            this.chkDigitalOut4.TabIndex = 80;
            this.chkDigitalOut4.Text = "Out 4";
            this.chkDigitalOut4.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chk6Pulse
            // 
            this.chk6Pulse.AutoSize = true;
            this.chk6Pulse.Location = new System.Drawing.Point(6, 307);
            this.chk6Pulse.Name = "chk6Pulse";
            this.chk6Pulse.Size = new System.Drawing.Size(15, 14);
            this.chk6Pulse.TabIndex = 83;
            this.chk6Pulse.UseVisualStyleBackColor = true;
            // 
            // chkInvOut5
            // 
            this.chkInvOut5.AutoSize = true;
            this.chkInvOut5.Location = new System.Drawing.Point(44, 285);
            this.chkInvOut5.Name = "chkInvOut5";
            this.chkInvOut5.Size = new System.Drawing.Size(15, 14);
            this.chkInvOut5.TabIndex = 79;
            this.chkInvOut5.UseVisualStyleBackColor = true;
            // 
            // txtDigitalOut3
            // 
            this.txtDigitalOut3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalOut3.Location = new System.Drawing.Point(125, 285);
            this.txtDigitalOut3.MaxLength = 40;
            this.txtDigitalOut3.Name = "txtDigitalOut3";
            this.txtDigitalOut3.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalOut3.TabIndex = 76;
            // 
            // chkDigitalOut3
            // 
            this.chkDigitalOut3.Location = new System.Drawing.Point(67, 285);
            this.chkDigitalOut3.Name = "chkDigitalOut3";
            this.chkDigitalOut3.Size = new System.Drawing.Size(67, 16);
            this.chkDigitalOut3.TabIndex = 75;
            this.chkDigitalOut3.Text = "Out 3";
            this.chkDigitalOut3.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chk5Pulse
            // 
            this.chk5Pulse.AutoSize = true;
            this.chk5Pulse.Location = new System.Drawing.Point(6, 285);
            this.chk5Pulse.Name = "chk5Pulse";
            this.chk5Pulse.Size = new System.Drawing.Size(15, 14);
            this.chk5Pulse.TabIndex = 78;
            this.chk5Pulse.UseVisualStyleBackColor = true;
            // 
            // chkPD5
            // 
            this.chkPD5.AutoSize = true;
            this.chkPD5.Enabled = false;
            this.chkPD5.Location = new System.Drawing.Point(26, 121);
            this.chkPD5.Name = "chkPD5";
            this.chkPD5.Size = new System.Drawing.Size(15, 14);
            this.chkPD5.TabIndex = 74;
            this.chkPD5.UseVisualStyleBackColor = true;
            // 
            // chkInv5
            // 
            this.chkInv5.AutoSize = true;
            this.chkInv5.Location = new System.Drawing.Point(44, 121);
            this.chkInv5.Name = "chkInv5";
            this.chkInv5.Size = new System.Drawing.Size(15, 14);
            this.chkInv5.TabIndex = 73;
            this.chkInv5.UseVisualStyleBackColor = true;
            // 
            // txtDigitalIn5
            // 
            this.txtDigitalIn5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalIn5.Location = new System.Drawing.Point(125, 121);
            this.txtDigitalIn5.MaxLength = 40;
            this.txtDigitalIn5.Name = "txtDigitalIn5";
            this.txtDigitalIn5.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalIn5.TabIndex = 72;
            // 
            // chkIn5
            // 
            this.chkIn5.Location = new System.Drawing.Point(67, 121);
            this.chkIn5.Name = "chkIn5";
            this.chkIn5.Size = new System.Drawing.Size(60, 16);
            this.chkIn5.TabIndex = 71;
            this.chkIn5.Text = "Input 5";
            // 
            // chkInvOut3
            // 
            this.chkInvOut3.AutoSize = true;
            this.chkInvOut3.Location = new System.Drawing.Point(44, 234);
            this.chkInvOut3.Name = "chkInvOut3";
            this.chkInvOut3.Size = new System.Drawing.Size(15, 14);
            this.chkInvOut3.TabIndex = 70;
            this.chkInvOut3.UseVisualStyleBackColor = true;
            // 
            // chkInv3
            // 
            this.chkInv3.AutoSize = true;
            this.chkInv3.Location = new System.Drawing.Point(44, 71);
            this.chkInv3.Name = "chkInv3";
            this.chkInv3.Size = new System.Drawing.Size(15, 14);
            this.chkInv3.TabIndex = 69;
            this.chkInv3.UseVisualStyleBackColor = true;
            // 
            // labelIR
            // 
            this.labelIR.Location = new System.Drawing.Point(26, 169);
            this.labelIR.Name = "labelIR";
            this.labelIR.Size = new System.Drawing.Size(80, 16);
            this.labelIR.TabIndex = 40;
            this.labelIR.Text = "IR";
            // 
            // labelEn
            // 
            this.labelEn.AutoSize = true;
            this.labelEn.Location = new System.Drawing.Point(67, 2);
            this.labelEn.Name = "labelEn";
            this.labelEn.Size = new System.Drawing.Size(22, 13);
            this.labelEn.TabIndex = 68;
            this.labelEn.Text = "EN";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(-1, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(25, 13);
            this.label9.TabIndex = 68;
            this.label9.Text = "12v";
            // 
            // chk12
            // 
            this.chk12.AutoSize = true;
            this.chk12.Location = new System.Drawing.Point(6, 45);
            this.chk12.Name = "chk12";
            this.chk12.Size = new System.Drawing.Size(15, 14);
            this.chk12.TabIndex = 67;
            this.chk12.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label8.Location = new System.Drawing.Point(396, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(122, 13);
            this.label8.TabIndex = 58;
            this.label8.Text = "PU-Pulldown, INV-Invert";
            // 
            // chkIR1
            // 
            this.chkIR1.AutoSize = true;
            this.chkIR1.Location = new System.Drawing.Point(26, 209);
            this.chkIR1.Name = "chkIR1";
            this.chkIR1.Size = new System.Drawing.Size(15, 14);
            this.chkIR1.TabIndex = 57;
            this.chkIR1.UseVisualStyleBackColor = true;
            this.chkIR1.CheckedChanged += new System.EventHandler(this.chkIR1_CheckedChanged);
            // 
            // chkIR2
            // 
            this.chkIR2.AutoSize = true;
            this.chkIR2.Location = new System.Drawing.Point(26, 234);
            this.chkIR2.Name = "chkIR2";
            this.chkIR2.Size = new System.Drawing.Size(15, 14);
            this.chkIR2.TabIndex = 56;
            this.chkIR2.UseVisualStyleBackColor = true;
            this.chkIR2.CheckedChanged += new System.EventHandler(this.chkIR2_CheckedChanged);
            // 
            // chkInvOut4
            // 
            this.chkInvOut4.AutoSize = true;
            this.chkInvOut4.Location = new System.Drawing.Point(44, 259);
            this.chkInvOut4.Name = "chkInvOut4";
            this.chkInvOut4.Size = new System.Drawing.Size(15, 14);
            this.chkInvOut4.TabIndex = 57;
            this.chkInvOut4.UseVisualStyleBackColor = true;
            // 
            // chkInvOut2
            // 
            this.chkInvOut2.AutoSize = true;
            this.chkInvOut2.Location = new System.Drawing.Point(44, 209);
            this.chkInvOut2.Name = "chkInvOut2";
            this.chkInvOut2.Size = new System.Drawing.Size(15, 14);
            this.chkInvOut2.TabIndex = 55;
            this.chkInvOut2.UseVisualStyleBackColor = true;
            // 
            // chkInvOut1
            // 
            this.chkInvOut1.AutoSize = true;
            this.chkInvOut1.Location = new System.Drawing.Point(44, 184);
            this.chkInvOut1.Name = "chkInvOut1";
            this.chkInvOut1.Size = new System.Drawing.Size(15, 14);
            this.chkInvOut1.TabIndex = 54;
            this.chkInvOut1.UseVisualStyleBackColor = true;
            // 
            // chkPD2
            // 
            this.chkPD2.AutoSize = true;
            this.chkPD2.Enabled = false;
            this.chkPD2.Location = new System.Drawing.Point(26, 45);
            this.chkPD2.Name = "chkPD2";
            this.chkPD2.Size = new System.Drawing.Size(15, 14);
            this.chkPD2.TabIndex = 51;
            this.chkPD2.UseVisualStyleBackColor = true;
            // 
            // chkPD3
            // 
            this.chkPD3.AutoSize = true;
            this.chkPD3.Enabled = false;
            this.chkPD3.Location = new System.Drawing.Point(26, 70);
            this.chkPD3.Name = "chkPD3";
            this.chkPD3.Size = new System.Drawing.Size(15, 14);
            this.chkPD3.TabIndex = 51;
            this.chkPD3.UseVisualStyleBackColor = true;
            // 
            // chkPD4
            // 
            this.chkPD4.AutoSize = true;
            this.chkPD4.Enabled = false;
            this.chkPD4.Location = new System.Drawing.Point(26, 95);
            this.chkPD4.Name = "chkPD4";
            this.chkPD4.Size = new System.Drawing.Size(15, 14);
            this.chkPD4.TabIndex = 51;
            this.chkPD4.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(39, 2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 13);
            this.label7.TabIndex = 50;
            this.label7.Text = "INV";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 49;
            this.label6.Text = "PU";
            // 
            // chkInv4
            // 
            this.chkInv4.AutoSize = true;
            this.chkInv4.Location = new System.Drawing.Point(44, 95);
            this.chkInv4.Name = "chkInv4";
            this.chkInv4.Size = new System.Drawing.Size(15, 14);
            this.chkInv4.TabIndex = 47;
            this.chkInv4.UseVisualStyleBackColor = true;
            // 
            // chkInv2
            // 
            this.chkInv2.AutoSize = true;
            this.chkInv2.Location = new System.Drawing.Point(44, 45);
            this.chkInv2.Name = "chkInv2";
            this.chkInv2.Size = new System.Drawing.Size(15, 14);
            this.chkInv2.TabIndex = 45;
            this.chkInv2.UseVisualStyleBackColor = true;
            // 
            // chkInv1
            // 
            this.chkInv1.AutoSize = true;
            this.chkInv1.Location = new System.Drawing.Point(44, 20);
            this.chkInv1.Name = "chkInv1";
            this.chkInv1.Size = new System.Drawing.Size(15, 14);
            this.chkInv1.TabIndex = 44;
            this.chkInv1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(387, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 41;
            this.label1.Text = "mm:ss:100msec";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 169);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 40;
            this.label2.Text = "Pls";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(387, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 29;
            this.label4.Text = "Interval";
            // 
            // txtDigitalIn4
            // 
            this.txtDigitalIn4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalIn4.Location = new System.Drawing.Point(125, 95);
            this.txtDigitalIn4.MaxLength = 40;
            this.txtDigitalIn4.Name = "txtDigitalIn4";
            this.txtDigitalIn4.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalIn4.TabIndex = 12;
            // 
            // txtDigitalIn3
            // 
            this.txtDigitalIn3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalIn3.Location = new System.Drawing.Point(125, 70);
            this.txtDigitalIn3.MaxLength = 40;
            this.txtDigitalIn3.Name = "txtDigitalIn3";
            this.txtDigitalIn3.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalIn3.TabIndex = 10;
            // 
            // txtDigitalIn2
            // 
            this.txtDigitalIn2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalIn2.Location = new System.Drawing.Point(125, 45);
            this.txtDigitalIn2.MaxLength = 40;
            this.txtDigitalIn2.Name = "txtDigitalIn2";
            this.txtDigitalIn2.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalIn2.TabIndex = 8;
            // 
            // txtDigitalIn1
            // 
            this.txtDigitalIn1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalIn1.Location = new System.Drawing.Point(125, 20);
            this.txtDigitalIn1.MaxLength = 40;
            this.txtDigitalIn1.Name = "txtDigitalIn1";
            this.txtDigitalIn1.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalIn1.TabIndex = 6;
            // 
            // chkIn4
            // 
            this.chkIn4.Location = new System.Drawing.Point(67, 95);
            this.chkIn4.Name = "chkIn4";
            this.chkIn4.Size = new System.Drawing.Size(60, 16);
            this.chkIn4.TabIndex = 11;
            this.chkIn4.Text = "Input 4";
            this.chkIn4.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkIn3
            // 
            this.chkIn3.Location = new System.Drawing.Point(67, 70);
            this.chkIn3.Name = "chkIn3";
            this.chkIn3.Size = new System.Drawing.Size(60, 16);
            this.chkIn3.TabIndex = 9;
            this.chkIn3.Text = "Input 3";
            this.chkIn3.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkIn2
            // 
            this.chkIn2.Location = new System.Drawing.Point(67, 45);
            this.chkIn2.Name = "chkIn2";
            this.chkIn2.Size = new System.Drawing.Size(60, 16);
            this.chkIn2.TabIndex = 7;
            this.chkIn2.Text = "Input 2";
            this.chkIn2.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkIn1
            // 
            this.chkIn1.Location = new System.Drawing.Point(67, 20);
            this.chkIn1.Name = "chkIn1";
            this.chkIn1.Size = new System.Drawing.Size(60, 16);
            this.chkIn1.TabIndex = 5;
            this.chkIn1.Text = "Input 1";
            this.chkIn1.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtRelay2
            // 
            this.txtRelay2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRelay2.Location = new System.Drawing.Point(125, 259);
            this.txtRelay2.MaxLength = 40;
            this.txtRelay2.Name = "txtRelay2";
            this.txtRelay2.Size = new System.Drawing.Size(251, 20);
            this.txtRelay2.TabIndex = 26;
            // 
            // txtRelay1
            // 
            this.txtRelay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRelay1.Location = new System.Drawing.Point(125, 234);
            this.txtRelay1.MaxLength = 40;
            this.txtRelay1.Name = "txtRelay1";
            this.txtRelay1.Size = new System.Drawing.Size(251, 20);
            this.txtRelay1.TabIndex = 22;
            // 
            // txtDigitalOut2
            // 
            this.txtDigitalOut2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalOut2.Location = new System.Drawing.Point(125, 209);
            this.txtDigitalOut2.MaxLength = 40;
            this.txtDigitalOut2.Name = "txtDigitalOut2";
            this.txtDigitalOut2.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalOut2.TabIndex = 18;
            // 
            // txtDigitalOut1
            // 
            this.txtDigitalOut1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDigitalOut1.Location = new System.Drawing.Point(125, 184);
            this.txtDigitalOut1.MaxLength = 40;
            this.txtDigitalOut1.Name = "txtDigitalOut1";
            this.txtDigitalOut1.Size = new System.Drawing.Size(251, 20);
            this.txtDigitalOut1.TabIndex = 14;
            // 
            // chkRelay2
            // 
            this.chkRelay2.Location = new System.Drawing.Point(67, 259);
            this.chkRelay2.Name = "chkRelay2";
            this.chkRelay2.Size = new System.Drawing.Size(67, 16);
            this.chkRelay2.TabIndex = 25;
            this.chkRelay2.Text = "Relay 2";
            this.chkRelay2.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkRelay1
            // 
            this.chkRelay1.Location = new System.Drawing.Point(67, 234);
            this.chkRelay1.Name = "chkRelay1";
            this.chkRelay1.Size = new System.Drawing.Size(62, 16);
            this.chkRelay1.TabIndex = 21;
            this.chkRelay1.Text = "Relay 1";
            this.chkRelay1.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkDigitalOut2
            // 
            this.chkDigitalOut2.Location = new System.Drawing.Point(67, 209);
            this.chkDigitalOut2.Name = "chkDigitalOut2";
            this.chkDigitalOut2.Size = new System.Drawing.Size(60, 16);
            this.chkDigitalOut2.TabIndex = 17;
            this.chkDigitalOut2.Text = "Out 2";
            this.chkDigitalOut2.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkDigitalOut1
            // 
            this.chkDigitalOut1.Location = new System.Drawing.Point(67, 184);
            this.chkDigitalOut1.Name = "chkDigitalOut1";
            this.chkDigitalOut1.Size = new System.Drawing.Size(60, 16);
            this.chkDigitalOut1.TabIndex = 13;
            this.chkDigitalOut1.Text = "Out 1";
            this.chkDigitalOut1.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(125, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Name";
            // 
            // chk1Pulse
            // 
            this.chk1Pulse.AutoSize = true;
            this.chk1Pulse.Location = new System.Drawing.Point(6, 184);
            this.chk1Pulse.Name = "chk1Pulse";
            this.chk1Pulse.Size = new System.Drawing.Size(15, 14);
            this.chk1Pulse.TabIndex = 54;
            this.chk1Pulse.UseVisualStyleBackColor = true;
            // 
            // chk2Pulse
            // 
            this.chk2Pulse.AutoSize = true;
            this.chk2Pulse.Location = new System.Drawing.Point(6, 209);
            this.chk2Pulse.Name = "chk2Pulse";
            this.chk2Pulse.Size = new System.Drawing.Size(15, 14);
            this.chk2Pulse.TabIndex = 54;
            this.chk2Pulse.UseVisualStyleBackColor = true;
            // 
            // chk3Pulse
            // 
            this.chk3Pulse.AutoSize = true;
            this.chk3Pulse.Location = new System.Drawing.Point(6, 234);
            this.chk3Pulse.Name = "chk3Pulse";
            this.chk3Pulse.Size = new System.Drawing.Size(15, 14);
            this.chk3Pulse.TabIndex = 54;
            this.chk3Pulse.UseVisualStyleBackColor = true;
            // 
            // chk4Pulse
            // 
            this.chk4Pulse.AutoSize = true;
            this.chk4Pulse.Location = new System.Drawing.Point(6, 259);
            this.chk4Pulse.Name = "chk4Pulse";
            this.chk4Pulse.Size = new System.Drawing.Size(15, 14);
            this.chk4Pulse.TabIndex = 54;
            this.chk4Pulse.UseVisualStyleBackColor = true;
            // 
            // btnIO1Select
            // 
            this.btnIO1Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIO1Select.Location = new System.Drawing.Point(451, 209);
            this.btnIO1Select.Name = "btnIO1Select";
            this.btnIO1Select.Size = new System.Drawing.Size(64, 23);
            this.btnIO1Select.TabIndex = 3;
            this.btnIO1Select.Text = "Driver";
            this.btnIO1Select.Click += new System.EventHandler(this.btnIO1Select_Click);
            // 
            // btnIO2Select
            // 
            this.btnIO2Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIO2Select.Location = new System.Drawing.Point(451, 234);
            this.btnIO2Select.Name = "btnIO2Select";
            this.btnIO2Select.Size = new System.Drawing.Size(64, 23);
            this.btnIO2Select.TabIndex = 3;
            this.btnIO2Select.Text = "Driver";
            this.btnIO2Select.Click += new System.EventHandler(this.btnIO2Select_Click);
            // 
            // ucDO4Pulse
            // 
            this.ucDO4Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucDO4Pulse.Location = new System.Drawing.Point(387, 307);
            this.ucDO4Pulse.Name = "ucDO4Pulse";
            this.ucDO4Pulse.ReadOnly = false;
            this.ucDO4Pulse.Size = new System.Drawing.Size(64, 20);
            this.ucDO4Pulse.TabIndex = 82;
            this.ucDO4Pulse.Value = 0;
            // 
            // ucDO3Pulse
            // 
            this.ucDO3Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucDO3Pulse.Location = new System.Drawing.Point(387, 285);
            this.ucDO3Pulse.Name = "ucDO3Pulse";
            this.ucDO3Pulse.ReadOnly = false;
            this.ucDO3Pulse.Size = new System.Drawing.Size(64, 20);
            this.ucDO3Pulse.TabIndex = 77;
            this.ucDO3Pulse.Value = 0;
            // 
            // ucRelay2Pulse
            // 
            this.ucRelay2Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucRelay2Pulse.Location = new System.Drawing.Point(387, 259);
            this.ucRelay2Pulse.Name = "ucRelay2Pulse";
            this.ucRelay2Pulse.ReadOnly = false;
            this.ucRelay2Pulse.Size = new System.Drawing.Size(64, 20);
            this.ucRelay2Pulse.TabIndex = 35;
            this.ucRelay2Pulse.Value = 0;
            // 
            // ucRelay1Pulse
            // 
            this.ucRelay1Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucRelay1Pulse.Location = new System.Drawing.Point(387, 234);
            this.ucRelay1Pulse.Name = "ucRelay1Pulse";
            this.ucRelay1Pulse.ReadOnly = false;
            this.ucRelay1Pulse.Size = new System.Drawing.Size(64, 20);
            this.ucRelay1Pulse.TabIndex = 34;
            this.ucRelay1Pulse.Value = 0;
            // 
            // ucDO2Pulse
            // 
            this.ucDO2Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucDO2Pulse.Location = new System.Drawing.Point(387, 209);
            this.ucDO2Pulse.Name = "ucDO2Pulse";
            this.ucDO2Pulse.ReadOnly = false;
            this.ucDO2Pulse.Size = new System.Drawing.Size(64, 20);
            this.ucDO2Pulse.TabIndex = 33;
            this.ucDO2Pulse.Value = 0;
            // 
            // ucDO1Pulse
            // 
            this.ucDO1Pulse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucDO1Pulse.Location = new System.Drawing.Point(387, 184);
            this.ucDO1Pulse.Name = "ucDO1Pulse";
            this.ucDO1Pulse.ReadOnly = false;
            this.ucDO1Pulse.Size = new System.Drawing.Size(64, 20);
            this.ucDO1Pulse.TabIndex = 32;
            this.ucDO1Pulse.Value = 0;
            // 
            // tabPageStatusCtrl
            // 
            this.tabPageStatusCtrl.Controls.Add(this.btnOptionDn);
            this.tabPageStatusCtrl.Controls.Add(this.btnOptionUp);
            this.tabPageStatusCtrl.Controls.Add(this.btnCommandDown);
            this.tabPageStatusCtrl.Controls.Add(this.btnCommandUp);
            this.tabPageStatusCtrl.Controls.Add(this.btnOptionDelete);
            this.tabPageStatusCtrl.Controls.Add(this.btnOptionEdit);
            this.tabPageStatusCtrl.Controls.Add(this.btnOptionAdd);
            this.tabPageStatusCtrl.Controls.Add(this.btnCancel);
            this.tabPageStatusCtrl.Controls.Add(this.listViewContainer);
            this.tabPageStatusCtrl.Controls.Add(this.btnCommandDelete);
            this.tabPageStatusCtrl.Controls.Add(this.btnCommandEdit);
            this.tabPageStatusCtrl.Controls.Add(this.btnCommadAdd);
            this.tabPageStatusCtrl.Location = new System.Drawing.Point(4, 22);
            this.tabPageStatusCtrl.Name = "tabPageStatusCtrl";
            this.tabPageStatusCtrl.Size = new System.Drawing.Size(679, 351);
            this.tabPageStatusCtrl.TabIndex = 0;
            this.tabPageStatusCtrl.Text = "Status/Control";
            this.tabPageStatusCtrl.Enter += new System.EventHandler(this.tabPageStatusCtrl_Enter);
            this.tabPageStatusCtrl.Leave += new System.EventHandler(this.tabPageStatusCtrl_Leave);
            // 
            // btnOptionDn
            // 
            this.btnOptionDn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptionDn.Enabled = false;
            this.btnOptionDn.Location = new System.Drawing.Point(407, 297);
            this.btnOptionDn.Name = "btnOptionDn";
            this.btnOptionDn.Size = new System.Drawing.Size(55, 20);
            this.btnOptionDn.TabIndex = 20;
            this.btnOptionDn.Text = "Down";
            this.btnOptionDn.Click += new System.EventHandler(this.btnOptionDn_Click);
            // 
            // btnOptionUp
            // 
            this.btnOptionUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptionUp.Enabled = false;
            this.btnOptionUp.Location = new System.Drawing.Point(407, 272);
            this.btnOptionUp.Name = "btnOptionUp";
            this.btnOptionUp.Size = new System.Drawing.Size(55, 20);
            this.btnOptionUp.TabIndex = 19;
            this.btnOptionUp.Text = "Up";
            this.btnOptionUp.Click += new System.EventHandler(this.btnOptionUp_Click);
            // 
            // btnCommandDown
            // 
            this.btnCommandDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommandDown.Location = new System.Drawing.Point(407, 100);
            this.btnCommandDown.Name = "btnCommandDown";
            this.btnCommandDown.Size = new System.Drawing.Size(55, 20);
            this.btnCommandDown.TabIndex = 18;
            this.btnCommandDown.Text = "Down";
            this.btnCommandDown.Click += new System.EventHandler(this.btnCommandDown_Click);
            // 
            // btnCommandUp
            // 
            this.btnCommandUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommandUp.Location = new System.Drawing.Point(407, 75);
            this.btnCommandUp.Name = "btnCommandUp";
            this.btnCommandUp.Size = new System.Drawing.Size(55, 20);
            this.btnCommandUp.TabIndex = 17;
            this.btnCommandUp.Text = "Up";
            this.btnCommandUp.Click += new System.EventHandler(this.btnCommandUp_Click);
            // 
            // btnOptionDelete
            // 
            this.btnOptionDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptionDelete.Enabled = false;
            this.btnOptionDelete.Location = new System.Drawing.Point(407, 247);
            this.btnOptionDelete.Name = "btnOptionDelete";
            this.btnOptionDelete.Size = new System.Drawing.Size(55, 20);
            this.btnOptionDelete.TabIndex = 16;
            this.btnOptionDelete.Text = "Delete";
            this.btnOptionDelete.Click += new System.EventHandler(this.btnOptionDelete_Click);
            // 
            // btnOptionEdit
            // 
            this.btnOptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptionEdit.Enabled = false;
            this.btnOptionEdit.Location = new System.Drawing.Point(407, 222);
            this.btnOptionEdit.Name = "btnOptionEdit";
            this.btnOptionEdit.Size = new System.Drawing.Size(55, 20);
            this.btnOptionEdit.TabIndex = 15;
            this.btnOptionEdit.Text = "Edit";
            this.btnOptionEdit.Click += new System.EventHandler(this.btnOptionEdit_Click);
            // 
            // btnOptionAdd
            // 
            this.btnOptionAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptionAdd.Enabled = false;
            this.btnOptionAdd.Location = new System.Drawing.Point(407, 197);
            this.btnOptionAdd.Name = "btnOptionAdd";
            this.btnOptionAdd.Size = new System.Drawing.Size(55, 20);
            this.btnOptionAdd.TabIndex = 14;
            this.btnOptionAdd.Text = "Add";
            this.btnOptionAdd.Click += new System.EventHandler(this.btnOptionAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(467, 247);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 20);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Clear";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // listViewContainer
            // 
            this.listViewContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewContainer.Location = new System.Drawing.Point(1, 1);
            this.listViewContainer.Name = "listViewContainer";
            this.listViewContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // listViewContainer.Panel1
            // 
            this.listViewContainer.Panel1.Controls.Add(this.listViewCommand);
            this.listViewContainer.Panel1MinSize = 20;
            // 
            // listViewContainer.Panel2
            // 
            this.listViewContainer.Panel2.Controls.Add(this.listViewOption);
            this.listViewContainer.Panel2MinSize = 20;
            this.listViewContainer.Size = new System.Drawing.Size(392, 342);
            this.listViewContainer.SplitterDistance = 169;
            this.listViewContainer.SplitterWidth = 6;
            this.listViewContainer.TabIndex = 21;
            // 
            // listViewCommand
            // 
            this.listViewCommand.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewCommand.ContextMenu = this.contextMenuStrip1;
            this.listViewCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCommand.FullRowSelect = true;
            this.listViewCommand.HideSelection = false;
            this.listViewCommand.Location = new System.Drawing.Point(0, 0);
            this.listViewCommand.MultiSelect = false;
            this.listViewCommand.Name = "listViewCommand";
            this.listViewCommand.Size = new System.Drawing.Size(392, 169);
            this.listViewCommand.TabIndex = 4;
            this.listViewCommand.UseCompatibleStateImageBehavior = false;
            this.listViewCommand.View = System.Windows.Forms.View.Details;
            this.listViewCommand.SelectedIndexChanged += new System.EventHandler(this.listViewCommand_SelectedIndexChanged);
            this.listViewCommand.DoubleClick += new System.EventHandler(this.ListViewCommand_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Command Name";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Type";
            this.columnHeader2.Width = 131;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.setToolStripMenuItem,
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Popup += new System.EventHandler(this.commandContextMenu_Popup);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Index = 0;
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Index = 1;
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // setToolStripMenuItem
            // 
            this.setToolStripMenuItem.Index = 2;
            this.setToolStripMenuItem.Text = "Set No Broadcast";
            this.setToolStripMenuItem.Click += new System.EventHandler(this.setMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Index = 3;
            this.clearToolStripMenuItem.Text = "Clear No Broadcast";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearMenuItem_Click);
            // 
            // listViewOption
            // 
            this.listViewOption.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.listViewOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOption.Enabled = false;
            this.listViewOption.FullRowSelect = true;
            this.listViewOption.HideSelection = false;
            this.listViewOption.Location = new System.Drawing.Point(0, 0);
            this.listViewOption.Name = "listViewOption";
            this.listViewOption.Size = new System.Drawing.Size(392, 167);
            this.listViewOption.TabIndex = 5;
            this.listViewOption.UseCompatibleStateImageBehavior = false;
            this.listViewOption.View = System.Windows.Forms.View.Details;
            this.listViewOption.DoubleClick += new System.EventHandler(this.ListViewOption_DoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Option Name";
            this.columnHeader3.Width = 293;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "No Broadcast";
            this.columnHeader4.Width = 100;
            // 
            // btnCommandDelete
            // 
            this.btnCommandDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommandDelete.Location = new System.Drawing.Point(407, 50);
            this.btnCommandDelete.Name = "btnCommandDelete";
            this.btnCommandDelete.Size = new System.Drawing.Size(55, 20);
            this.btnCommandDelete.TabIndex = 3;
            this.btnCommandDelete.Text = "Delete";
            this.btnCommandDelete.Click += new System.EventHandler(this.btnCommandDelete_Click);
            // 
            // btnCommandEdit
            // 
            this.btnCommandEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommandEdit.Location = new System.Drawing.Point(407, 25);
            this.btnCommandEdit.Name = "btnCommandEdit";
            this.btnCommandEdit.Size = new System.Drawing.Size(55, 20);
            this.btnCommandEdit.TabIndex = 2;
            this.btnCommandEdit.Text = "Edit";
            this.btnCommandEdit.Click += new System.EventHandler(this.btnCommandEdit_Click);
            // 
            // btnCommadAdd
            // 
            this.btnCommadAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCommadAdd.Location = new System.Drawing.Point(407, 1);
            this.btnCommadAdd.Name = "btnCommadAdd";
            this.btnCommadAdd.Size = new System.Drawing.Size(55, 20);
            this.btnCommadAdd.TabIndex = 1;
            this.btnCommadAdd.Text = "Add";
            this.btnCommadAdd.Click += new System.EventHandler(this.btnCommandAdd_Click);
            // 
            // tabPageTekEzLink
            // 
            this.tabPageTekEzLink.Controls.Add(this.btnDelete);
            this.tabPageTekEzLink.Controls.Add(this.btnDown);
            this.tabPageTekEzLink.Controls.Add(this.btnUp);
            this.tabPageTekEzLink.Controls.Add(this.labelEz2);
            this.tabPageTekEzLink.Controls.Add(this.labelEz1);
            this.tabPageTekEzLink.Controls.Add(this.ucCommands);
            this.tabPageTekEzLink.Controls.Add(this.lstCommands);
            this.tabPageTekEzLink.Location = new System.Drawing.Point(4, 22);
            this.tabPageTekEzLink.Name = "tabPageTekEzLink";
            this.tabPageTekEzLink.Size = new System.Drawing.Size(679, 351);
            this.tabPageTekEzLink.TabIndex = 0;
            this.tabPageTekEzLink.Text = "TekEzLink";
            this.tabPageTekEzLink.Leave += new System.EventHandler(this.tabPageTekEzLink_Leave);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.ImageIndex = 2;
            this.btnDelete.ImageList = this.ilButtonIcons;
            this.btnDelete.Location = new System.Drawing.Point(387, 276);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(36, 36);
            this.btnDelete.TabIndex = 18;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // ilButtonIcons
            // 
            this.ilButtonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilButtonIcons.ImageStream")));
            this.ilButtonIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilButtonIcons.Images.SetKeyName(0, "");
            this.ilButtonIcons.Images.SetKeyName(1, "");
            this.ilButtonIcons.Images.SetKeyName(2, "");
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.ImageIndex = 1;
            this.btnDown.ImageList = this.ilButtonIcons;
            this.btnDown.Location = new System.Drawing.Point(307, 276);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(36, 36);
            this.btnDown.TabIndex = 17;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.ImageIndex = 0;
            this.btnUp.ImageList = this.ilButtonIcons;
            this.btnUp.Location = new System.Drawing.Point(347, 276);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(36, 36);
            this.btnUp.TabIndex = 16;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // labelEz2
            // 
            this.labelEz2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.labelEz2.AutoSize = true;
            this.labelEz2.Location = new System.Drawing.Point(175, 1);
            this.labelEz2.Name = "labelEz2";
            this.labelEz2.Size = new System.Drawing.Size(74, 13);
            this.labelEz2.TabIndex = 13;
            this.labelEz2.Text = "Feedback List";
            this.labelEz2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEz1
            // 
            this.labelEz1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEz1.AutoSize = true;
            this.labelEz1.Location = new System.Drawing.Point(1, 1);
            this.labelEz1.Name = "labelEz1";
            this.labelEz1.Size = new System.Drawing.Size(59, 13);
            this.labelEz1.TabIndex = 12;
            this.labelEz1.Text = "Commands";
            this.labelEz1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ucCommands
            // 
            this.ucCommands.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ucCommands.IsTEK2 = false;
            this.ucCommands.Location = new System.Drawing.Point(0, 25);
            this.ucCommands.Name = "ucCommands";
            this.ucCommands.Size = new System.Drawing.Size(175, 251);
            this.ucCommands.TabIndex = 11;
            this.toolTip.SetToolTip(this.ucCommands, "Drag Command To Macro Window To Add Step");
            // 
            // lstCommands
            // 
            this.lstCommands.AllowDrop = true;
            this.lstCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCommands.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstCommands.FormattingEnabled = true;
            this.lstCommands.HorizontalScrollbar = true;
            this.lstCommands.Location = new System.Drawing.Point(175, 25);
            this.lstCommands.Name = "lstCommands";
            this.lstCommands.Size = new System.Drawing.Size(807, 212);
            this.lstCommands.TabIndex = 0;
            this.lstCommands.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstCommands_DrawItem);
            this.lstCommands.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstCommands_DragDrop);
            this.lstCommands.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstCommands_DragEnter);
            this.lstCommands.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstCommands_MouseDown);
            // 
            // tabPageNetworkPorts
            // 
            this.tabPageNetworkPorts.Controls.Add(this.labelNet1);
            this.tabPageNetworkPorts.Controls.Add(this.labelNet2);
            this.tabPageNetworkPorts.Controls.Add(this.labelNet3);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet1);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet1Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet1Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet1Port);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet2);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet2Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet2Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet2Port);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet3);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet3Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet3Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet3Port);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet4);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet4Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet4Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet4Port);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet5);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet5Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet5Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet5Port);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet6);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet6Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet6Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet6Port);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet7);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet7Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet7Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet7Port);
            this.tabPageNetworkPorts.Controls.Add(this.chkNet8);
            this.tabPageNetworkPorts.Controls.Add(this.btnNet8Select);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet8Driver);
            this.tabPageNetworkPorts.Controls.Add(this.txtNet8Port);
            this.tabPageNetworkPorts.Location = new System.Drawing.Point(4, 22);
            this.tabPageNetworkPorts.Name = "tabPageNetworkPorts";
            this.tabPageNetworkPorts.Size = new System.Drawing.Size(679, 351);
            this.tabPageNetworkPorts.TabIndex = 0;
            this.tabPageNetworkPorts.Text = "Network Ports";
            // 
            // labelNet1
            // 
            this.labelNet1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNet1.AutoSize = true;
            this.labelNet1.Location = new System.Drawing.Point(10, 1);
            this.labelNet1.Name = "labelNet1";
            this.labelNet1.Size = new System.Drawing.Size(40, 13);
            this.labelNet1.TabIndex = 12;
            this.labelNet1.Text = "Enable";
            this.labelNet1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNet2
            // 
            this.labelNet2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNet2.AutoSize = true;
            this.labelNet2.Location = new System.Drawing.Point(80, 1);
            this.labelNet2.Name = "labelNet2";
            this.labelNet2.Size = new System.Drawing.Size(26, 13);
            this.labelNet2.TabIndex = 12;
            this.labelNet2.Text = "Port";
            this.labelNet2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNet3
            // 
            this.labelNet3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelNet3.AutoSize = true;
            this.labelNet3.Location = new System.Drawing.Point(125, 1);
            this.labelNet3.Name = "labelNet3";
            this.labelNet3.Size = new System.Drawing.Size(35, 13);
            this.labelNet3.TabIndex = 12;
            this.labelNet3.Text = "Driver";
            this.labelNet3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkNet1
            // 
            this.chkNet1.AutoSize = true;
            this.chkNet1.Location = new System.Drawing.Point(10, 20);
            this.chkNet1.Name = "chkNet1";
            this.chkNet1.Size = new System.Drawing.Size(52, 17);
            this.chkNet1.TabIndex = 59;
            this.chkNet1.Text = "Net 1";
            this.chkNet1.UseVisualStyleBackColor = true;
            this.chkNet1.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet1Select
            // 
            this.btnNet1Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet1Select.Enabled = false;
            this.btnNet1Select.Location = new System.Drawing.Point(437, 20);
            this.btnNet1Select.Name = "btnNet1Select";
            this.btnNet1Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet1Select.TabIndex = 61;
            this.btnNet1Select.Text = "Driver 1";
            this.btnNet1Select.UseVisualStyleBackColor = true;
            this.btnNet1Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet1Driver
            // 
            this.txtNet1Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet1Driver.Location = new System.Drawing.Point(125, 20);
            this.txtNet1Driver.MaxLength = 40;
            this.txtNet1Driver.Name = "txtNet1Driver";
            this.txtNet1Driver.ReadOnly = true;
            this.txtNet1Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet1Driver.TabIndex = 60;
            // 
            // txtNet1Port
            // 
            this.txtNet1Port.Location = new System.Drawing.Point(80, 20);
            this.txtNet1Port.MaxLength = 40;
            this.txtNet1Port.Name = "txtNet1Port";
            this.txtNet1Port.ReadOnly = true;
            this.txtNet1Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet1Port.TabIndex = 60;
            // 
            // chkNet2
            // 
            this.chkNet2.AutoSize = true;
            this.chkNet2.Location = new System.Drawing.Point(10, 45);
            this.chkNet2.Name = "chkNet2";
            this.chkNet2.Size = new System.Drawing.Size(52, 17);
            this.chkNet2.TabIndex = 59;
            this.chkNet2.Text = "Net 2";
            this.chkNet2.UseVisualStyleBackColor = true;
            this.chkNet2.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet2Select
            // 
            this.btnNet2Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet2Select.Enabled = false;
            this.btnNet2Select.Location = new System.Drawing.Point(437, 45);
            this.btnNet2Select.Name = "btnNet2Select";
            this.btnNet2Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet2Select.TabIndex = 61;
            this.btnNet2Select.Text = "Driver 2";
            this.btnNet2Select.UseVisualStyleBackColor = true;
            this.btnNet2Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet2Driver
            // 
            this.txtNet2Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet2Driver.Location = new System.Drawing.Point(125, 45);
            this.txtNet2Driver.MaxLength = 40;
            this.txtNet2Driver.Name = "txtNet2Driver";
            this.txtNet2Driver.ReadOnly = true;
            this.txtNet2Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet2Driver.TabIndex = 60;
            // 
            // txtNet2Port
            // 
            this.txtNet2Port.Location = new System.Drawing.Point(80, 45);
            this.txtNet2Port.MaxLength = 40;
            this.txtNet2Port.Name = "txtNet2Port";
            this.txtNet2Port.ReadOnly = true;
            this.txtNet2Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet2Port.TabIndex = 60;
            // 
            // chkNet3
            // 
            this.chkNet3.AutoSize = true;
            this.chkNet3.Location = new System.Drawing.Point(10, 70);
            this.chkNet3.Name = "chkNet3";
            this.chkNet3.Size = new System.Drawing.Size(52, 17);
            this.chkNet3.TabIndex = 59;
            this.chkNet3.Text = "Net 3";
            this.chkNet3.UseVisualStyleBackColor = true;
            this.chkNet3.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet3Select
            // 
            this.btnNet3Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet3Select.Enabled = false;
            this.btnNet3Select.Location = new System.Drawing.Point(437, 70);
            this.btnNet3Select.Name = "btnNet3Select";
            this.btnNet3Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet3Select.TabIndex = 61;
            this.btnNet3Select.Text = "Driver 3";
            this.btnNet3Select.UseVisualStyleBackColor = true;
            this.btnNet3Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet3Driver
            // 
            this.txtNet3Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet3Driver.Location = new System.Drawing.Point(125, 70);
            this.txtNet3Driver.MaxLength = 40;
            this.txtNet3Driver.Name = "txtNet3Driver";
            this.txtNet3Driver.ReadOnly = true;
            this.txtNet3Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet3Driver.TabIndex = 60;
            // 
            // txtNet3Port
            // 
            this.txtNet3Port.Location = new System.Drawing.Point(80, 70);
            this.txtNet3Port.MaxLength = 40;
            this.txtNet3Port.Name = "txtNet3Port";
            this.txtNet3Port.ReadOnly = true;
            this.txtNet3Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet3Port.TabIndex = 60;
            // 
            // chkNet4
            // 
            this.chkNet4.AutoSize = true;
            this.chkNet4.Location = new System.Drawing.Point(10, 95);
            this.chkNet4.Name = "chkNet4";
            this.chkNet4.Size = new System.Drawing.Size(52, 17);
            this.chkNet4.TabIndex = 59;
            this.chkNet4.Text = "Net 4";
            this.chkNet4.UseVisualStyleBackColor = true;
            this.chkNet4.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet4Select
            // 
            this.btnNet4Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet4Select.Enabled = false;
            this.btnNet4Select.Location = new System.Drawing.Point(437, 95);
            this.btnNet4Select.Name = "btnNet4Select";
            this.btnNet4Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet4Select.TabIndex = 61;
            this.btnNet4Select.Text = "Driver 4";
            this.btnNet4Select.UseVisualStyleBackColor = true;
            this.btnNet4Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet4Driver
            // 
            this.txtNet4Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet4Driver.Location = new System.Drawing.Point(125, 95);
            this.txtNet4Driver.MaxLength = 40;
            this.txtNet4Driver.Name = "txtNet4Driver";
            this.txtNet4Driver.ReadOnly = true;
            this.txtNet4Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet4Driver.TabIndex = 60;
            // 
            // txtNet4Port
            // 
            this.txtNet4Port.Location = new System.Drawing.Point(80, 95);
            this.txtNet4Port.MaxLength = 40;
            this.txtNet4Port.Name = "txtNet4Port";
            this.txtNet4Port.ReadOnly = true;
            this.txtNet4Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet4Port.TabIndex = 60;
            // 
            // chkNet5
            // 
            this.chkNet5.AutoSize = true;
            this.chkNet5.Location = new System.Drawing.Point(10, 120);
            this.chkNet5.Name = "chkNet5";
            this.chkNet5.Size = new System.Drawing.Size(52, 17);
            this.chkNet5.TabIndex = 59;
            this.chkNet5.Text = "Net 5";
            this.chkNet5.UseVisualStyleBackColor = true;
            this.chkNet5.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet5Select
            // 
            this.btnNet5Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet5Select.Enabled = false;
            this.btnNet5Select.Location = new System.Drawing.Point(437, 120);
            this.btnNet5Select.Name = "btnNet5Select";
            this.btnNet5Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet5Select.TabIndex = 61;
            this.btnNet5Select.Text = "Driver 5";
            this.btnNet5Select.UseVisualStyleBackColor = true;
            this.btnNet5Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet5Driver
            // 
            this.txtNet5Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet5Driver.Location = new System.Drawing.Point(125, 120);
            this.txtNet5Driver.MaxLength = 40;
            this.txtNet5Driver.Name = "txtNet5Driver";
            this.txtNet5Driver.ReadOnly = true;
            this.txtNet5Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet5Driver.TabIndex = 60;
            // 
            // txtNet5Port
            // 
            this.txtNet5Port.Location = new System.Drawing.Point(80, 120);
            this.txtNet5Port.MaxLength = 40;
            this.txtNet5Port.Name = "txtNet5Port";
            this.txtNet5Port.ReadOnly = true;
            this.txtNet5Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet5Port.TabIndex = 60;
            // 
            // chkNet6
            // 
            this.chkNet6.AutoSize = true;
            this.chkNet6.Location = new System.Drawing.Point(10, 145);
            this.chkNet6.Name = "chkNet6";
            this.chkNet6.Size = new System.Drawing.Size(52, 17);
            this.chkNet6.TabIndex = 59;
            this.chkNet6.Text = "Net 6";
            this.chkNet6.UseVisualStyleBackColor = true;
            this.chkNet6.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet6Select
            // 
            this.btnNet6Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet6Select.Enabled = false;
            this.btnNet6Select.Location = new System.Drawing.Point(437, 145);
            this.btnNet6Select.Name = "btnNet6Select";
            this.btnNet6Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet6Select.TabIndex = 61;
            this.btnNet6Select.Text = "Driver 6";
            this.btnNet6Select.UseVisualStyleBackColor = true;
            this.btnNet6Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet6Driver
            // 
            this.txtNet6Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet6Driver.Location = new System.Drawing.Point(125, 145);
            this.txtNet6Driver.MaxLength = 40;
            this.txtNet6Driver.Name = "txtNet6Driver";
            this.txtNet6Driver.ReadOnly = true;
            this.txtNet6Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet6Driver.TabIndex = 60;
            // 
            // txtNet6Port
            // 
            this.txtNet6Port.Location = new System.Drawing.Point(80, 145);
            this.txtNet6Port.MaxLength = 40;
            this.txtNet6Port.Name = "txtNet6Port";
            this.txtNet6Port.ReadOnly = true;
            this.txtNet6Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet6Port.TabIndex = 60;
            // 
            // chkNet7
            // 
            this.chkNet7.AutoSize = true;
            this.chkNet7.Location = new System.Drawing.Point(10, 170);
            this.chkNet7.Name = "chkNet7";
            this.chkNet7.Size = new System.Drawing.Size(52, 17);
            this.chkNet7.TabIndex = 59;
            this.chkNet7.Text = "Net 7";
            this.chkNet7.UseVisualStyleBackColor = true;
            this.chkNet7.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet7Select
            // 
            this.btnNet7Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet7Select.Enabled = false;
            this.btnNet7Select.Location = new System.Drawing.Point(437, 170);
            this.btnNet7Select.Name = "btnNet7Select";
            this.btnNet7Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet7Select.TabIndex = 61;
            this.btnNet7Select.Text = "Driver 7";
            this.btnNet7Select.UseVisualStyleBackColor = true;
            this.btnNet7Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet7Driver
            // 
            this.txtNet7Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet7Driver.Location = new System.Drawing.Point(125, 170);
            this.txtNet7Driver.MaxLength = 40;
            this.txtNet7Driver.Name = "txtNet7Driver";
            this.txtNet7Driver.ReadOnly = true;
            this.txtNet7Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet7Driver.TabIndex = 60;
            // 
            // txtNet7Port
            // 
            this.txtNet7Port.Location = new System.Drawing.Point(80, 170);
            this.txtNet7Port.MaxLength = 40;
            this.txtNet7Port.Name = "txtNet7Port";
            this.txtNet7Port.ReadOnly = true;
            this.txtNet7Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet7Port.TabIndex = 60;
            // 
            // chkNet8
            // 
            this.chkNet8.AutoSize = true;
            this.chkNet8.Location = new System.Drawing.Point(10, 195);
            this.chkNet8.Name = "chkNet8";
            this.chkNet8.Size = new System.Drawing.Size(52, 17);
            this.chkNet8.TabIndex = 59;
            this.chkNet8.Text = "Net 8";
            this.chkNet8.UseVisualStyleBackColor = true;
            this.chkNet8.CheckedChanged += new System.EventHandler(this.chkNet_CheckedChanged);
            // 
            // btnNet8Select
            // 
            this.btnNet8Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNet8Select.Enabled = false;
            this.btnNet8Select.Location = new System.Drawing.Point(437, 195);
            this.btnNet8Select.Name = "btnNet8Select";
            this.btnNet8Select.Size = new System.Drawing.Size(64, 23);
            this.btnNet8Select.TabIndex = 61;
            this.btnNet8Select.Text = "Driver 8";
            this.btnNet8Select.UseVisualStyleBackColor = true;
            this.btnNet8Select.Click += new System.EventHandler(this.btnNetSelect_Click);
            // 
            // txtNet8Driver
            // 
            this.txtNet8Driver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNet8Driver.Location = new System.Drawing.Point(125, 195);
            this.txtNet8Driver.MaxLength = 40;
            this.txtNet8Driver.Name = "txtNet8Driver";
            this.txtNet8Driver.ReadOnly = true;
            this.txtNet8Driver.Size = new System.Drawing.Size(307, 20);
            this.txtNet8Driver.TabIndex = 60;
            // 
            // txtNet8Port
            // 
            this.txtNet8Port.Location = new System.Drawing.Point(80, 195);
            this.txtNet8Port.MaxLength = 40;
            this.txtNet8Port.Name = "txtNet8Port";
            this.txtNet8Port.ReadOnly = true;
            this.txtNet8Port.Size = new System.Drawing.Size(40, 20);
            this.txtNet8Port.TabIndex = 60;
            // 
            // tabPageTekBus
            // 
            this.tabPageTekBus.Controls.Add(this.lblTekBus1);
            this.tabPageTekBus.Controls.Add(this.cboTekBus);
            this.tabPageTekBus.Controls.Add(this.btnTekBusLoad);
            this.tabPageTekBus.Location = new System.Drawing.Point(4, 22);
            this.tabPageTekBus.Name = "tabPageTekBus";
            this.tabPageTekBus.Size = new System.Drawing.Size(679, 351);
            this.tabPageTekBus.TabIndex = 0;
            this.tabPageTekBus.Text = "TekBus";
            // 
            // lblTekBus1
            // 
            this.lblTekBus1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTekBus1.AutoSize = true;
            this.lblTekBus1.Location = new System.Drawing.Point(10, 1);
            this.lblTekBus1.Name = "lblTekBus1";
            this.lblTekBus1.Size = new System.Drawing.Size(133, 13);
            this.lblTekBus1.TabIndex = 12;
            this.lblTekBus1.Text = "Detected TekBus Devices";
            this.lblTekBus1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cboTekBus
            // 
            this.cboTekBus.FormattingEnabled = true;
            this.cboTekBus.Location = new System.Drawing.Point(10, 20);
            this.cboTekBus.Name = "cboTekBus";
            this.cboTekBus.Size = new System.Drawing.Size(150, 21);
            this.cboTekBus.TabIndex = 74;
            this.cboTekBus.SelectedIndexChanged += new System.EventHandler(this.cboTekBus_SelectedIndexChanged);
            // 
            // btnTekBusLoad
            // 
            this.btnTekBusLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTekBusLoad.Location = new System.Drawing.Point(382, 20);
            this.btnTekBusLoad.Name = "btnTekBusLoad";
            this.btnTekBusLoad.Size = new System.Drawing.Size(64, 23);
            this.btnTekBusLoad.TabIndex = 61;
            this.btnTekBusLoad.Text = "Load";
            this.btnTekBusLoad.UseVisualStyleBackColor = true;
            this.btnTekBusLoad.Click += new System.EventHandler(this.btnTekBusLoad_Click);
            // 
            // tabIpDrivers
            // 
            this.tabIpDrivers.BackColor = System.Drawing.SystemColors.Control;
            this.tabIpDrivers.Controls.Add(this.btnIPNotes3);
            this.tabIpDrivers.Controls.Add(this.chkIPDev3);
            this.tabIpDrivers.Controls.Add(this.btnIPSelect3);
            this.tabIpDrivers.Controls.Add(this.txtIPDriverName3);
            this.tabIpDrivers.Controls.Add(this.txtDriverIP3);
            this.tabIpDrivers.Controls.Add(this.btnIPNotes1);
            this.tabIpDrivers.Controls.Add(this.btnIPNotes2);
            this.tabIpDrivers.Controls.Add(this.label12);
            this.tabIpDrivers.Controls.Add(this.label13);
            this.tabIpDrivers.Controls.Add(this.label14);
            this.tabIpDrivers.Controls.Add(this.chkIPDev1);
            this.tabIpDrivers.Controls.Add(this.btnIPSelect1);
            this.tabIpDrivers.Controls.Add(this.txtIPDriverName1);
            this.tabIpDrivers.Controls.Add(this.txtDriverIP1);
            this.tabIpDrivers.Controls.Add(this.chkIPDev2);
            this.tabIpDrivers.Controls.Add(this.btnIPSelect2);
            this.tabIpDrivers.Controls.Add(this.txtIPDriverName2);
            this.tabIpDrivers.Controls.Add(this.txtDriverIP2);
            this.tabIpDrivers.Location = new System.Drawing.Point(4, 22);
            this.tabIpDrivers.Name = "tabIpDrivers";
            this.tabIpDrivers.Padding = new System.Windows.Forms.Padding(3);
            this.tabIpDrivers.Size = new System.Drawing.Size(679, 351);
            this.tabIpDrivers.TabIndex = 1;
            this.tabIpDrivers.Text = "IP Drivers";
            // 
            // btnIPNotes1
            // 
            this.btnIPNotes1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIPNotes1.Enabled = false;
            this.btnIPNotes1.Location = new System.Drawing.Point(466, 44);
            this.btnIPNotes1.Name = "btnIPNotes1";
            this.btnIPNotes1.Size = new System.Drawing.Size(55, 23);
            this.btnIPNotes1.TabIndex = 73;
            this.btnIPNotes1.Text = "Notes";
            this.btnIPNotes1.Click += new System.EventHandler(this.btnIPNotes1_Click);
            // 
            // btnIPNotes2
            // 
            this.btnIPNotes2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIPNotes2.Location = new System.Drawing.Point(466, 69);
            this.btnIPNotes2.Name = "btnIPNotes2";
            this.btnIPNotes2.Size = new System.Drawing.Size(55, 23);
            this.btnIPNotes2.TabIndex = 74;
            this.btnIPNotes2.Text = "Notes";
            this.btnIPNotes2.UseVisualStyleBackColor = true;
            this.btnIPNotes2.Click += new System.EventHandler(this.btnIPNotes2_Click);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(9, 18);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 13);
            this.label12.TabIndex = 70;
            this.label12.Text = "Enable";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(79, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 13);
            this.label13.TabIndex = 71;
            this.label13.Text = "IP Address";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(187, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 13);
            this.label14.TabIndex = 72;
            this.label14.Text = "Driver";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkIPDev1
            // 
            this.chkIPDev1.AutoSize = true;
            this.chkIPDev1.Location = new System.Drawing.Point(12, 46);
            this.chkIPDev1.Name = "chkIPDev1";
            this.chkIPDev1.Size = new System.Drawing.Size(69, 17);
            this.chkIPDev1.TabIndex = 62;
            this.chkIPDev1.Text = "Device 1";
            this.chkIPDev1.UseVisualStyleBackColor = true;
            this.chkIPDev1.CheckedChanged += new System.EventHandler(this.chkIPDev1_CheckedChanged);
            // 
            // btnIPSelect1
            // 
            this.btnIPSelect1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIPSelect1.Location = new System.Drawing.Point(398, 43);
            this.btnIPSelect1.Name = "btnIPSelect1";
            this.btnIPSelect1.Size = new System.Drawing.Size(64, 23);
            this.btnIPSelect1.TabIndex = 68;
            this.btnIPSelect1.Text = "Driver 1";
            this.btnIPSelect1.UseVisualStyleBackColor = true;
            this.btnIPSelect1.Click += new System.EventHandler(this.btnIPSelect1_Click);
            // 
            // txtIPDriverName1
            // 
            this.txtIPDriverName1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIPDriverName1.Location = new System.Drawing.Point(190, 46);
            this.txtIPDriverName1.MaxLength = 40;
            this.txtIPDriverName1.Name = "txtIPDriverName1";
            this.txtIPDriverName1.ReadOnly = true;
            this.txtIPDriverName1.Size = new System.Drawing.Size(202, 20);
            this.txtIPDriverName1.TabIndex = 64;
            // 
            // txtDriverIP1
            // 
            this.txtDriverIP1.Location = new System.Drawing.Point(82, 46);
            this.txtDriverIP1.MaxLength = 40;
            this.txtDriverIP1.Name = "txtDriverIP1";
            this.txtDriverIP1.ReadOnly = true;
            this.txtDriverIP1.Size = new System.Drawing.Size(102, 20);
            this.txtDriverIP1.TabIndex = 65;
            this.txtDriverIP1.Text = "127.0.0.1";
            // 
            // chkIPDev2
            // 
            this.chkIPDev2.AutoSize = true;
            this.chkIPDev2.Enabled = false;
            this.chkIPDev2.Location = new System.Drawing.Point(12, 71);
            this.chkIPDev2.Name = "chkIPDev2";
            this.chkIPDev2.Size = new System.Drawing.Size(69, 17);
            this.chkIPDev2.TabIndex = 63;
            this.chkIPDev2.Text = "Device 2";
            this.chkIPDev2.UseVisualStyleBackColor = true;
            this.chkIPDev2.CheckedChanged += new System.EventHandler(this.chkIPDev2_CheckedChanged);
            // 
            // btnIPSelect2
            // 
            this.btnIPSelect2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIPSelect2.Enabled = false;
            this.btnIPSelect2.Location = new System.Drawing.Point(398, 69);
            this.btnIPSelect2.Name = "btnIPSelect2";
            this.btnIPSelect2.Size = new System.Drawing.Size(64, 23);
            this.btnIPSelect2.TabIndex = 69;
            this.btnIPSelect2.Text = "Driver 2";
            this.btnIPSelect2.UseVisualStyleBackColor = true;
            this.btnIPSelect2.Click += new System.EventHandler(this.btnIPSelect2_Click);
            // 
            // txtIPDriverName2
            // 
            this.txtIPDriverName2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIPDriverName2.Enabled = false;
            this.txtIPDriverName2.Location = new System.Drawing.Point(190, 71);
            this.txtIPDriverName2.MaxLength = 40;
            this.txtIPDriverName2.Name = "txtIPDriverName2";
            this.txtIPDriverName2.ReadOnly = true;
            this.txtIPDriverName2.Size = new System.Drawing.Size(202, 20);
            this.txtIPDriverName2.TabIndex = 66;
            // 
            // txtDriverIP2
            // 
            this.txtDriverIP2.Enabled = false;
            this.txtDriverIP2.Location = new System.Drawing.Point(82, 71);
            this.txtDriverIP2.MaxLength = 40;
            this.txtDriverIP2.Name = "txtDriverIP2";
            this.txtDriverIP2.ReadOnly = true;
            this.txtDriverIP2.Size = new System.Drawing.Size(102, 20);
            this.txtDriverIP2.TabIndex = 67;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(260, 205);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(55, 20);
            this.btnOk.TabIndex = 12;
            this.btnOk.Text = "Save";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(220, 330);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(50, 36);
            this.btnApply.TabIndex = 15;
            this.btnApply.Text = "Save";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cboModel
            // 
            this.cboModel.FormattingEnabled = true;
            this.cboModel.Items.AddRange(new object[] {
            "TEK1",
            "TEK2",
            "TEK3",
            "TEKPC",
            "TEK4",
            "TEK4Pro"});
            this.cboModel.Location = new System.Drawing.Point(6, 82);
            this.cboModel.Name = "cboModel";
            this.cboModel.Size = new System.Drawing.Size(55, 21);
            this.cboModel.TabIndex = 74;
            this.cboModel.SelectedIndexChanged += new System.EventHandler(this.cboModel_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(36, 13);
            this.label10.TabIndex = 75;
            this.label10.Text = "Model";
            // 
            // chkTekBus
            // 
            this.chkTekBus.AutoSize = true;
            this.chkTekBus.Location = new System.Drawing.Point(7, 125);
            this.chkTekBus.Name = "chkTekBus";
            this.chkTekBus.Size = new System.Drawing.Size(63, 17);
            this.chkTekBus.TabIndex = 76;
            this.chkTekBus.Text = "TekBus";
            this.chkTekBus.UseVisualStyleBackColor = true;
            this.chkTekBus.CheckedChanged += new System.EventHandler(this.chk_TekBusCheckedChanged);
            // 
            // errorControl
            // 
            this.errorControl.ContainerControl = this;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.Location = new System.Drawing.Point(266, 145);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(152, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "OCC Hysteresis";
            // 
            // spnHysteresis
            // 
            this.spnHysteresis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spnHysteresis.Location = new System.Drawing.Point(226, 145);
            this.spnHysteresis.Name = "spnHysteresis";
            this.spnHysteresis.Size = new System.Drawing.Size(40, 20);
            this.spnHysteresis.TabIndex = 61;
            // 
            // btnEzCancel
            // 
            this.btnEzCancel.Location = new System.Drawing.Point(0, 0);
            this.btnEzCancel.Name = "btnEzCancel";
            this.btnEzCancel.Size = new System.Drawing.Size(75, 23);
            this.btnEzCancel.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            // 
            // ucMonitorPanel1
            // 
            this.ucMonitorPanel1.Location = new System.Drawing.Point(0, 3);
            this.ucMonitorPanel1.Name = "ucMonitorPanel1";
            this.ucMonitorPanel1.Size = new System.Drawing.Size(388, 54);
            this.ucMonitorPanel1.TabIndex = 62;
            // 
            // ucRelay2Oscillate
            // 
            this.ucRelay2Oscillate.Location = new System.Drawing.Point(0, 0);
            this.ucRelay2Oscillate.Name = "ucRelay2Oscillate";
            this.ucRelay2Oscillate.ReadOnly = false;
            this.ucRelay2Oscillate.Size = new System.Drawing.Size(50, 20);
            this.ucRelay2Oscillate.TabIndex = 0;
            this.ucRelay2Oscillate.Value = 0;
            // 
            // ucRelay1Oscillate
            // 
            this.ucRelay1Oscillate.Location = new System.Drawing.Point(0, 0);
            this.ucRelay1Oscillate.Name = "ucRelay1Oscillate";
            this.ucRelay1Oscillate.ReadOnly = false;
            this.ucRelay1Oscillate.Size = new System.Drawing.Size(50, 20);
            this.ucRelay1Oscillate.TabIndex = 0;
            this.ucRelay1Oscillate.Value = 0;
            // 
            // ucDO2Oscillate
            // 
            this.ucDO2Oscillate.Location = new System.Drawing.Point(0, 0);
            this.ucDO2Oscillate.Name = "ucDO2Oscillate";
            this.ucDO2Oscillate.ReadOnly = false;
            this.ucDO2Oscillate.Size = new System.Drawing.Size(50, 20);
            this.ucDO2Oscillate.TabIndex = 0;
            this.ucDO2Oscillate.Value = 0;
            // 
            // ucDO1Oscillate
            // 
            this.ucDO1Oscillate.Location = new System.Drawing.Point(0, 0);
            this.ucDO1Oscillate.Name = "ucDO1Oscillate";
            this.ucDO1Oscillate.ReadOnly = false;
            this.ucDO1Oscillate.Size = new System.Drawing.Size(50, 20);
            this.ucDO1Oscillate.TabIndex = 0;
            this.ucDO1Oscillate.Value = 0;
            // 
            // btnIPNotes3
            // 
            this.btnIPNotes3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIPNotes3.Location = new System.Drawing.Point(466, 95);
            this.btnIPNotes3.Name = "btnIPNotes3";
            this.btnIPNotes3.Size = new System.Drawing.Size(55, 23);
            this.btnIPNotes3.TabIndex = 79;
            this.btnIPNotes3.Text = "Notes";
            this.btnIPNotes3.UseVisualStyleBackColor = true;
            this.btnIPNotes3.Click += new System.EventHandler(this.btnIPNotes3_Click);
            // 
            // chkIPDev3
            // 
            this.chkIPDev3.AutoSize = true;
            this.chkIPDev3.Enabled = false;
            this.chkIPDev3.Location = new System.Drawing.Point(12, 97);
            this.chkIPDev3.Name = "chkIPDev3";
            this.chkIPDev3.Size = new System.Drawing.Size(69, 17);
            this.chkIPDev3.TabIndex = 75;
            this.chkIPDev3.Text = "Device 3";
            this.chkIPDev3.UseVisualStyleBackColor = true;
            this.chkIPDev3.CheckedChanged += new System.EventHandler(this.chkIPDev3_CheckedChanged);
            // 
            // btnIPSelect3
            // 
            this.btnIPSelect3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIPSelect3.Enabled = false;
            this.btnIPSelect3.Location = new System.Drawing.Point(398, 95);
            this.btnIPSelect3.Name = "btnIPSelect3";
            this.btnIPSelect3.Size = new System.Drawing.Size(64, 23);
            this.btnIPSelect3.TabIndex = 78;
            this.btnIPSelect3.Text = "Driver 3";
            this.btnIPSelect3.UseVisualStyleBackColor = true;
            this.btnIPSelect3.Click += new System.EventHandler(this.btnIPSelect3_Click);
            // 
            // txtIPDriverName3
            // 
            this.txtIPDriverName3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIPDriverName3.Enabled = false;
            this.txtIPDriverName3.Location = new System.Drawing.Point(190, 97);
            this.txtIPDriverName3.MaxLength = 40;
            this.txtIPDriverName3.Name = "txtIPDriverName3";
            this.txtIPDriverName3.ReadOnly = true;
            this.txtIPDriverName3.Size = new System.Drawing.Size(202, 20);
            this.txtIPDriverName3.TabIndex = 76;
            // 
            // txtDriverIP3
            // 
            this.txtDriverIP3.Enabled = false;
            this.txtDriverIP3.Location = new System.Drawing.Point(82, 97);
            this.txtDriverIP3.MaxLength = 40;
            this.txtDriverIP3.Name = "txtDriverIP3";
            this.txtDriverIP3.ReadOnly = true;
            this.txtDriverIP3.Size = new System.Drawing.Size(102, 20);
            this.txtDriverIP3.TabIndex = 77;
            // 
            // ucWizardHardwareInformation
            // 
            this.Controls.Add(this.ucMonitorPanel1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.cboModel);
            this.Controls.Add(this.chkTekBus);
            this.Controls.Add(this.tabcontrol);
            this.Name = "ucWizardHardwareInformation";
            this.Size = new System.Drawing.Size(595, 424);
            this.tabcontrol.ResumeLayout(false);
            this.tabPageSerialPorts.ResumeLayout(false);
            this.tabPageSerialPorts.PerformLayout();
            this.tabPageIOPorts.ResumeLayout(false);
            this.tabPageIOPorts.PerformLayout();
            this.tabPageStatusCtrl.ResumeLayout(false);
            this.listViewContainer.Panel1.ResumeLayout(false);
            this.listViewContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewContainer)).EndInit();
            this.listViewContainer.ResumeLayout(false);
            this.tabPageTekEzLink.ResumeLayout(false);
            this.tabPageTekEzLink.PerformLayout();
            this.tabPageNetworkPorts.ResumeLayout(false);
            this.tabPageNetworkPorts.PerformLayout();
            this.tabPageTekBus.ResumeLayout(false);
            this.tabPageTekBus.PerformLayout();
            this.tabIpDrivers.ResumeLayout(false);
            this.tabIpDrivers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnHysteresis)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
