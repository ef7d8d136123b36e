/*
 * Fills a hardware wizard page from a device's port configuration and adjusts which controls are
 * active for the selected hardware model. MonitorShow is the entry point. It stores the monitor
 * and device settings and calls ModelShow. It then reads cboModel.SelectedIndex to set the model
 * number, the macro limit and which input, output, relay and serial controls are enabled. It walks
 * PlatformConfiguration.PortConfigurations, passing each port to its Show helper and keeping
 * references to the serial, status and IP entries in fields. For model 6 it adds any missing extra
 * I/O ports, and it ends with FormControlsShow before marking the page as loaded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Windows.Forms;

using mineTix.Common.Driver;
using mineTix.Common.MonitorConfiguration;


namespace mineTix.Common.WinControls {
    public partial class ucWizardHardwareInformation : UserControl {
        public mineTix.Common.Driver.tvDeviceSerial secondarySerialDevice;
        private System.Windows.Forms.TabControl tabcontrol;
        private System.Windows.Forms.TabPage tabPageSerialPorts;
        private System.Windows.Forms.TabPage tabPageIOPorts;
        private System.Windows.Forms.TabPage tabPageStatusCtrl;
        private System.Windows.Forms.TabPage tabPageTekEzLink;
        private System.Windows.Forms.TabPage tabPageNetworkPorts;
        private System.Windows.Forms.TabPage tabPageTekBus;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboModel;
        private System.Windows.Forms.CheckBox chkTekBus;
        private System.Windows.Forms.CheckBox chkSerial1;
        private System.Windows.Forms.TextBox txtSerial1;
        private System.Windows.Forms.Button btnSerialSelect;
        private System.Windows.Forms.Button btnSerialNotes;
        private System.Windows.Forms.CheckBox chkSerial3;
        private System.Windows.Forms.Button buttonSerialSelect3;
        private System.Windows.Forms.Button btnSerial3Notes;
        private System.Windows.Forms.TextBox txtSerial3;
        private System.Windows.Forms.Label labelIR;
        private System.Windows.Forms.Label labelEn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ErrorProvider errorControl;
        private System.Windows.Forms.CheckBox chkRelay1;
        private System.Windows.Forms.TextBox txtRelay1;
        private System.Windows.Forms.CheckBox chkRelay2;
        private System.Windows.Forms.TextBox txtRelay2;
        private System.Windows.Forms.CheckBox chkDigitalOut1;
        private System.Windows.Forms.TextBox txtDigitalOut1;
        private System.Windows.Forms.CheckBox chkDigitalOut2;
        private System.Windows.Forms.TextBox txtDigitalOut2;
        private System.Windows.Forms.TextBox txtDigitalIn4;
        private System.Windows.Forms.TextBox txtDigitalIn3;
        private System.Windows.Forms.TextBox txtDigitalIn2;
        private System.Windows.Forms.TextBox txtDigitalIn1;
        private System.Windows.Forms.CheckBox chkIn4;
        private System.Windows.Forms.CheckBox chkIn3;
        private System.Windows.Forms.CheckBox chkIn2;
        private System.Windows.Forms.CheckBox chkIn1;
        private System.Windows.Forms.CheckBox chkIR1;
        private System.Windows.Forms.CheckBox chkIR2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkInv1;
        private System.Windows.Forms.CheckBox chkInv2;
        private System.Windows.Forms.CheckBox chkInv4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkPD2;
        private System.Windows.Forms.CheckBox chkPD3;
        private System.Windows.Forms.CheckBox chkPD4;
        private System.Windows.Forms.CheckBox chkInvOut1;
        private System.Windows.Forms.CheckBox chkInvOut2;
        private System.Windows.Forms.CheckBox chkInvOut4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chk12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown spnHysteresis;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chk1Pulse;
        private System.Windows.Forms.CheckBox chk2Pulse;
        private System.Windows.Forms.CheckBox chk3Pulse;
        private System.Windows.Forms.CheckBox chk4Pulse;
        private System.Windows.Forms.Button btnIO1Select;
        private System.Windows.Forms.Button btnIO2Select;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnOptionDelete;
        private System.Windows.Forms.Button btnOptionEdit;
        private System.Windows.Forms.Button btnOptionAdd;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btnCommandUp;
        private System.Windows.Forms.Button btnCommandDown;
        private System.Windows.Forms.Button btnOptionDn;
        private System.Windows.Forms.Button btnOptionUp;
        private System.Windows.Forms.Button btnCommadAdd;
        private System.Windows.Forms.Button btnCommandEdit;
        private System.Windows.Forms.Button btnCommandDelete;
        private System.Windows.Forms.ListView listViewCommand;
        private System.Windows.Forms.ListView listViewOption;
        private System.Windows.Forms.SplitContainer listViewContainer;
        private System.Windows.Forms.ContextMenu contextMenuStrip1;
        private System.Windows.Forms.MenuItem copyToolStripMenuItem;
        private System.Windows.Forms.MenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.MenuItem setToolStripMenuItem;
        private System.Windows.Forms.MenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList1;
        private IContainer components;
        private ucDeviceCommandTree ucCommands;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ListBox lstCommands;
        private System.Windows.Forms.Label labelEz1;
        private System.Windows.Forms.Label labelEz2;
        private System.Windows.Forms.Button btnEzCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ImageList ilButtonIcons;
        private Button btnUp;
        private Button btnDown;
        private Button btnDelete;
        private Label labelNet1;
        private Label labelNet2;
        private Label labelNet3;
        private CheckBox chkNet1;
        private TextBox txtNet1Port;
        private TextBox txtNet1Driver;
        private Button btnNet1Select;
        private CheckBox chkNet2;
        private TextBox txtNet2Port;
        private TextBox txtNet2Driver;
        private Button btnNet2Select;
        private CheckBox chkNet3;
        private TextBox txtNet3Port;
        private TextBox txtNet3Driver;
        private Button btnNet3Select;
        private CheckBox chkNet4;
        private TextBox txtNet4Port;
        private TextBox txtNet4Driver;
        private Button btnNet4Select;
        private CheckBox chkNet5;
        private TextBox txtNet5Port;
        private TextBox txtNet5Driver;
        private Button btnNet5Select;
        private CheckBox chkNet6;
        private TextBox txtNet6Port;
        private TextBox txtNet6Driver;
        private Button btnNet6Select;
        private CheckBox chkNet7;
        private TextBox txtNet7Port;
        private TextBox txtNet7Driver;
        private Button btnNet7Select;
        private CheckBox chkNet8;
        private TextBox txtNet8Port;
        private TextBox txtNet8Driver;
        private Button btnNet8Select;
        private Label lblTekBus1;
        private ComboBox cboTekBus;
        private Button btnTekBusLoad;
        private ucMonitorPanel ucMonitorPanel1;
        private Button buttonSerialSelect4;
        private TextBox txtSerial4;
        private CheckBox chkSerial4;
        private Button btnSerial4Notes;
        private TextBox txtSerial2;
        private Button buttonSerialSelect2;
        private CheckBox chkSerial2;
        private Button btnSerial2Notes;
        private CheckBox chkInv3;
        private CheckBox chkInvOut3;
        private Button buttonSerialSelect6;
        private TextBox txtSerial6;
        private CheckBox chkSerial6;
        private Button btnSerial6Notes;
        private Button buttonSerialSelect5;
        private TextBox txtSerial5;
        private CheckBox chkSerial5;
        private Button btnSerial5Notes;
        private CheckBox chkPD5;
        private CheckBox chkInv5;
        private TextBox txtDigitalIn5;
        private CheckBox chkIn5;
        private CheckBox chkInvOut6;
        private TextBox txtDigitalOut4;
        private CheckBox chkDigitalOut4;
        private CheckBox chk6Pulse;
        private CheckBox chkInvOut5;
        private TextBox txtDigitalOut3;
        private CheckBox chkDigitalOut3;
        private CheckBox chk5Pulse;
        private TabPage tabIpDrivers;
        private CheckBox chkIPDev1;
        private Button btnIPSelect1;
        private TextBox txtIPDriverName1;
        private TextBox txtDriverIP1;
        private CheckBox chkIPDev2;
        private Button btnIPSelect2;
        private TextBox txtIPDriverName2;
        private TextBox txtDriverIP2;
        private Label label12;
        private Label label13;
        private Label label14;
        private Button btnIPNotes1;
        private Button btnIPNotes2;
        private Button btnIPNotes3;
        private CheckBox chkIPDev3;
        private Button btnIPSelect3;
        private TextBox txtIPDriverName3;
        private TextBox txtDriverIP3;
        private ucMSecTimer ucDO1Pulse;
        private ucMSecTimer ucDO2Pulse;
        private ucMSecTimer ucDO4Pulse;
        private ucMSecTimer ucDO3Pulse;
        private ucMSecTimer ucRelay1Pulse;
        private ucMSecTimer ucRelay2Pulse;
        private ucMSecTimer ucDO1Oscillate;
        private ucMSecTimer ucDO2Oscillate;
        private ucMSecTimer ucRelay1Oscillate;
        private ucMSecTimer ucRelay2Oscillate;

        private string _pathDrivers = string.Empty;
        /// <summary>
        /// Name given to the serial port 3 configuration that MonitorShow creates when the device
        /// settings contain no port 3.
        /// </summary>
        private string _defaultDriver = "MINETIX Default";
        /// <summary>
        /// Cleared at the start of MonitorShow and set again only after FormControlsShow returns,
        /// so it is true only once every control has been filled for the current settings.
        /// </summary>
        private bool _infoLoaded = false;
        /// <summary>
        /// References handed in by MonitorShow; the macro limits for the chosen model are written
        /// through _settings.
        /// </summary>
        private tvDeviceSettings _settings;
        private tvMonitorSettings _monitorSettings;

        /// <summary>
        /// Serial slots 1 to 6. When a port is found in PortConfigurations, its slot holds that
        /// list entry. Slots for ports the model does not offer stay null, apart from slot 2, which
        /// can get a new default entry.
        /// </summary>
        private tvPortConfiguration serialConfiguration1 = null;
        private tvPortConfiguration serialConfiguration2 = null;
        private tvPortConfiguration serialConfiguration3 = null;
        private tvPortConfiguration serialConfiguration4 = null;
        private tvPortConfiguration serialConfiguration5 = null;
        private tvPortConfiguration serialConfiguration6 = null;
        /// <summary>
        /// Status port (number 74). It is either the existing list entry or a fresh entry with a
        /// tvDeviceStatus driver that is not added to the list.
        /// </summary>
        private tvPortConfiguration _statusConfiguration = null;
        private tvDeviceIP ipDevice1 = null;
        /// <summary>
        /// IP slots 1 to 3 are filled from ports 79, 80 and 81 when the stored model number is 4 or
        /// higher.
        /// </summary>
        private tvPortConfiguration ipConfiguration1 = null;
        private tvDeviceIP ipDevice2 = null;
        private tvPortConfiguration ipConfiguration2 = null;
        private tvDeviceIP ipDevice3 = null;
        private tvPortConfiguration ipConfiguration3 = null;
        private tvDeviceIP ipDevice4 = null;
        private tvPortConfiguration ipConfiguration4 = null;
        private tvPortConfiguration _status = null;

        public event EventHandler PortChanged;
        /// <summary>
        /// Model number derived from the combo position in MonitorShow, not from the index itself.
        /// Tek1 gives 1, Tek2 2, Tek3 3, TekPC 5, Tek4 4 and Tek4Pro 6. It is passed to the
        /// tvDeviceOutput created for port 31.
        /// </summary>
        private int _modelNumber;
        private bool _ezLinkDirty = false;
        private bool _statusDirty = false;
        /// <summary>
        /// Records that tabPageIOPorts was removed for the PC model, so a later MonitorShow call
        /// for another model inserts it back at tab position 1 instead of inserting it a second
        /// time.
        /// </summary>
        private bool _hiddenIOTab = false;
        /// <summary>
        /// Positions of the models in cboModel. TekPC sits at 3, between Tek3 and Tek4, so the
        /// position does not match the model number for the last three entries.
        /// </summary>
        private int tek1Index = 0;
        private int tek2Index = 1;
        private int tek3Index = 2;
        private int tekPCIndex = 3;
        private int tek4Index = 4;
        private int tek4ProIndex = 5;

        private tvDeviceCommandCollection _deviceCommands;
        /// <summary>
        /// Command lookup table, created empty in the constructor before ClearIndices runs.
        /// </summary>
        private Hashtable _commandIndices;

        /// <summary>
        /// Designer controls are built first, then an empty index table and an empty command
        /// collection, so the control starts with no commands.
        /// </summary>
        public ucWizardHardwareInformation() {
            InitializeComponent();
            this._commandIndices = new Hashtable();
            ClearIndices();
            this._deviceCommands = new tvDeviceCommandCollection();
        }

        /// <summary>
        /// Fills the whole page from the given settings. It may add port entries to
        /// settings.PlatformConfiguration.PortConfigurations and sets MaxMacros for the selected
        /// model. Serial port 1, the first four inputs and the first four outputs are read at fixed
        /// list positions 1 to 9. The list is therefore expected to hold at least ten entries in
        /// that order; other ports are located by number through FindPort, which yields -1 when
        /// absent.
        /// </summary>
        public void MonitorShow(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings settings) {
            // Marks the page as not loaded while controls are being changed below.
            this._infoLoaded = false;
            this._settings = settings;
            this._monitorSettings = monitorSettings;
            tvPortConfiguration configuration = null;
            int i;
            // Must run before any of the branches below, which all read cboModel.SelectedIndex.
            this.ModelShow(ref settings);
            this.chkTekBus.Checked = monitorSettings.EnableTekBus;
            // Serial port 1 is taken from fixed position 1 rather than found by number, so it is
            // shown for every model.
            configuration = settings.PlatformConfiguration.PortConfigurations[1];
            this.serialConfiguration1 = configuration;
            this.SerialPortShow(ref configuration);
            // Serial slots 2 to 6 map to ports 3 to 7 and need stored model numbers of at least 2,
            // 3, 5, 5 and 5. For example, a model 4 device with ports 3 to 7 present shows only
            // serial slots 2 and 3, because 4 is below 5.
            i = settings.PlatformConfiguration.FindPort(3, false);
            if (settings.ModelNumber >= 2 && i != -1) {
                configuration = settings.PlatformConfiguration.PortConfigurations[i];
                this.serialConfiguration2 = configuration;
                this.SerialPortShow(ref configuration);
            }
            i = settings.PlatformConfiguration.FindPort(4, false);
            if (settings.ModelNumber >= 3 && i != -1) {
                configuration = settings.PlatformConfiguration.PortConfigurations[i];
                this.serialConfiguration3 = configuration;
                this.SerialPortShow(ref configuration);
            }
            i = settings.PlatformConfiguration.FindPort(5, false);
            if (settings.ModelNumber >= 5 && i != -1) {
                configuration = settings.PlatformConfiguration.PortConfigurations[i];
                this.serialConfiguration4 = configuration;
                this.SerialPortShow(ref configuration);
            }
            i = settings.PlatformConfiguration.FindPort(6, false);
            if (settings.ModelNumber >= 5 && i != -1) {
                configuration = settings.PlatformConfiguration.PortConfigurations[i];
                this.serialConfiguration5 = configuration;
                this.SerialPortShow(ref configuration);
            }
            i = settings.PlatformConfiguration.FindPort(7, false);
            if (settings.ModelNumber >= 5 && i != -1) {
                configuration = settings.PlatformConfiguration.PortConfigurations[i];
                this.serialConfiguration6 = configuration;
                this.SerialPortShow(ref configuration);
            }

            // Default captions. The Tek4 and Tek4Pro branches replace the In 5, Out 3 and Out 4
            // captions; every other model keeps these.
            this.txtDigitalIn1.Text = "TekSecurity";
            this.txtDigitalIn2.Text = "OCC";
            this.txtDigitalOut1.Text = "TekSecurity";
            this.txtDigitalIn5.Text = "Not Used";
            this.txtDigitalOut3.Text = "Not Used";
            this.txtDigitalOut4.Text = "Not Used";

            // True for every model except the first combo entry (Tek1), which takes the else
            // branch.
            if (this.cboModel.SelectedIndex > tek1Index) {
                // Restores the I/O tab if a previous call removed it for the PC model.
                if (this._hiddenIOTab) {
                    this.tabcontrol.TabPages.Insert(1, this.tabPageIOPorts);
                    this._hiddenIOTab = false;
                }

                if (this.cboModel.SelectedIndex == tek2Index) {
                    this._modelNumber = 2;
                    // The limit is written to both the device settings and its platform
                    // configuration so the two values agree. Tek2 allows 30 macros, Tek3 50, and
                    // Tek4, Tek4Pro and TekPC 80.
                    this._settings.MaxMacros = 30;
                    this._settings.PlatformConfiguration.MaxMacros = 30;
                }

                if (this.cboModel.SelectedIndex == tek3Index) {
                    this._modelNumber = 3;
                    this._settings.MaxMacros = 50;
                    this._settings.PlatformConfiguration.MaxMacros = 50;
                    // Tek3 uses inputs 3 and 4 but not input 5. It also locks relay 2 off together
                    // with its pulse and oscillate timers.
                    this.chkIn3.Checked = true;
                    this.chkIn4.Checked = true;
                    this.chkIn5.Checked = false;
                    this.txtDigitalIn3.Enabled = true;
                    this.txtDigitalIn4.Enabled = true;
                    this.txtDigitalIn5.Enabled = false;

                    this.chkInvOut4.Enabled = false;

                    this.chkRelay2.Checked = false;
                    this.chkRelay2.Enabled = false;
                    this.txtRelay2.Enabled = false;
                    this.ucRelay2Pulse.Enabled = false;
                    this.ucRelay2Oscillate.Enabled = false;
                }

                // Tek4 turns on the same inputs as Tek3 and enables output 4. Relay 2 stays off,
                // but its captions are relabelled as an output.
                if (this.cboModel.SelectedIndex == tek4Index) {
                    this._modelNumber = 4;
                    this._settings.MaxMacros = 80;
                    this._settings.PlatformConfiguration.MaxMacros = 80;

                    this.chkIn3.Checked = true;
                    this.chkIn4.Checked = true;
                    this.chkIn5.Checked = false;
                    this.txtDigitalIn3.Enabled = true;
                    this.txtDigitalIn4.Enabled = true;
                    this.txtDigitalIn5.Enabled = false;

                    this.chkDigitalOut4.Enabled = true;
                    this.chkInvOut4.Enabled = false;

                    this.chkRelay2.Checked = false;
                    this.chkRelay2.Enabled = false;
                    this.chkRelay2.Text = "Out 2";
                    this.txtRelay2.Enabled = false;
                    this.txtRelay2.Text = "Sec. 2";
                    this.ucRelay2Pulse.Enabled = false;
                    this.ucRelay2Oscillate.Enabled = false;

                    this.txtDigitalIn5.Text = "In 5";
                    this.txtDigitalOut3.Text = "Out 3";
                    this.txtDigitalOut4.Text = "Out 4";
                }

                // Tek4Pro (model 6) turns on all five inputs and enables relay 2 with its timers.
                // This is the only branch that checks chkRelay2.
                if (this.cboModel.SelectedIndex == tek4ProIndex) {
                    this._modelNumber = 6;
                    this._settings.MaxMacros = 80;
                    this._settings.PlatformConfiguration.MaxMacros = 80;

                    this.chkIn3.Checked = true;
                    this.chkIn4.Checked = true;
                    this.chkIn5.Checked = true;
                    this.txtDigitalIn3.Enabled = true;
                    this.txtDigitalIn4.Enabled = true;
                    this.txtDigitalIn5.Enabled = true;

                    this.chkDigitalOut4.Enabled = true;
                    this.chkInvOut4.Enabled = true;

                    this.chkRelay2.Checked = true;
                    this.chkRelay2.Enabled = true;
                    this.chkRelay2.Text = "Out 2";
                    this.txtRelay2.Enabled = true;
                    this.txtRelay2.Text = "Sec. 2";
                    this.ucRelay2Pulse.Enabled = true;
                    this.ucRelay2Oscillate.Enabled = true;

                    this.txtDigitalIn5.Text = "In 5";
                    this.txtDigitalOut3.Text = "Out 3";
                    this.txtDigitalOut4.Text = "Out 4";
                }

                // TekPC (model 5) hides the I/O tab and sets the flag so the next call for another
                // model puts it back. Input 5 is left as the defaults made it.
                if (this.cboModel.SelectedIndex == tekPCIndex) {
                    this._modelNumber = 5;
                    this._settings.MaxMacros = 80;
                    this._settings.PlatformConfiguration.MaxMacros = 80;
                    this.tabcontrol.TabPages.Remove(this.tabPageIOPorts);
                    this._hiddenIOTab = true;

                    this.chkIn3.Checked = true;
                    this.chkIn4.Checked = true;
                    this.txtDigitalIn3.Enabled = true;
                    this.txtDigitalIn4.Enabled = true;


                    this.chkInvOut4.Enabled = false;

                    this.chkRelay2.Checked = false;
                    this.chkRelay2.Enabled = false;
                    this.txtRelay2.Enabled = false;
                    this.ucRelay2Pulse.Enabled = false;
                    this.ucRelay2Oscillate.Enabled = false;
                }

                // Shared by every model except Tek1.
                this.chkSerial2.Enabled = true;
                this.txtSerial2.Enabled = true;
                
                this.chkPD2.Enabled = true;
                this.chkPD3.Enabled = true;
                this.chkPD4.Enabled = true;
            } else {
                // Tek1 is model 1 and turns off serial 2, the PD and Inv checkboxes and the
                // hysteresis spinner. The other branch re-enables chkSerial2 and chkPD2 to chkPD4
                // but none of these Inv controls or the spinner.
                this._modelNumber = 1;
                
                this.chkSerial2.Enabled = false;

                this.chkPD2.Enabled = false;
                this.chkPD3.Enabled = false;
                this.chkPD4.Enabled = false;

                this.chkInv1.Enabled = false;
                this.chkInv2.Enabled = false;
                this.chkInv3.Enabled = false;
                this.chkInv4.Enabled = false;
                this.chkInv5.Enabled = false;
                this.chkInvOut1.Enabled = false;
                this.chkInvOut2.Enabled = false;
                this.chkInvOut3.Enabled = false;
                this.chkInvOut4.Enabled = false;
                this.chkInvOut5.Enabled = false;
                this.chkInvOut6.Enabled = false;
                this.spnHysteresis.Enabled = false;


            }
            // Digital inputs 1 to 4 come from list positions 2 to 5. Input 5 is found by port
            // number 54.
            configuration = settings.PlatformConfiguration.PortConfigurations[2];
            this.DigitalInputShow(ref configuration, 1);
            configuration = settings.PlatformConfiguration.PortConfigurations[3];
            this.DigitalInputShow(ref configuration, 2);
            configuration = settings.PlatformConfiguration.PortConfigurations[4];
            this.DigitalInputShow(ref configuration, 3);
            configuration = settings.PlatformConfiguration.PortConfigurations[5];
            this.DigitalInputShow(ref configuration, 4);
            i = settings.PlatformConfiguration.FindPort(54, false);
            if (i > -1) {
                configuration = settings.PlatformConfiguration.PortConfigurations[i];
                this.DigitalInputShow(ref configuration, 5);
            } else {
                // With a stored model number of 6 and no port 54, a default input entry is
                // appended. It is not passed to DigitalInputShow during this call.
                if (settings.ModelNumber == 6) {
                    //add IPORT 5
                    settings.PlatformConfiguration.PortConfigurations.Add(
                        new tvPortConfiguration(tvPortType.DigitalInput, 54));
                }

            }
            // Outputs 1 to 3 come from list positions 6 to 8. The entry at position 9 is output 4,
            // shown through the relay 2 caption.
            configuration = settings.PlatformConfiguration.PortConfigurations[6];
            this.DigitalOutputShow(ref configuration, 1);
            configuration = settings.PlatformConfiguration.PortConfigurations[7];
            this.DigitalOutputShow(ref configuration, 2);
            configuration = settings.PlatformConfiguration.PortConfigurations[8];
            this.DigitalOutputShow(ref configuration, 3);
            configuration = settings.PlatformConfiguration.PortConfigurations[9];
            // On Tek2, output 4 is switched off in the configuration itself and labelled as unused
            // instead of being shown.
            if (this.cboModel.SelectedIndex == tek2Index) {
                configuration.IsEnabled = false;
                this.txtRelay2.Text = "Not Used";
            } else {
                this.DigitalOutputShow(ref configuration, 4);
                // Outputs 5 and 6 are ports 30 and 31. For a stored model number of 6, missing
                // entries are appended. Port 30 is added without a driver here, while port 31 gets
                // a tvDeviceOutput built with the current model number.
                i = settings.PlatformConfiguration.FindPort(30, false);
                if (i > -1) {
                    configuration = settings.PlatformConfiguration.PortConfigurations[i];
                    this.DigitalOutputShow(ref configuration, 5);
                } else {
                    if (settings.ModelNumber == 6) {
                        //add OPORT 30
                        settings.PlatformConfiguration.PortConfigurations.Add(
                            new tvPortConfiguration(tvPortType.DigitalOutput, 30));
                    }

                }
                i = settings.PlatformConfiguration.FindPort(31, false);
                if (i > -1) {
                    configuration = settings.PlatformConfiguration.PortConfigurations[i];
                    this.DigitalOutputShow(ref configuration, 6);
                } else {
                    if (settings.ModelNumber == 6) {
                        //add OPORT 31
                        int p = settings.PlatformConfiguration.PortConfigurations.Add(
                            new tvPortConfiguration(tvPortType.DigitalOutput, 31));
                        // Add returns the position of the new entry, which is used to attach the
                        // driver and its "Output 6" name.
                        settings.PlatformConfiguration.PortConfigurations[p].SetDriver(new tvDeviceOutput(31, this._modelNumber), "Output 6");
                    }

                }
            }
            // Port 30 is looked up again after the branch above. On Tek2 it is disabled and the
            // relay 2 caption is set. On other models it is shown as output 5, so an existing port
            // 30 is shown twice. An entry just appended for model 6 is found here and shown for
            // the first time.
            i = settings.PlatformConfiguration.FindPort(30, false);
            if (i > -1) {
                configuration = settings.PlatformConfiguration.PortConfigurations[i];
                if (this.cboModel.SelectedIndex == tek2Index) {
                    configuration.IsEnabled = false;
                    this.txtRelay2.Text = "Not Used";
                } else {
                    this.DigitalOutputShow(ref configuration, 5);
                }
            }

            // When the settings hold no status port, a standalone status entry is built for the
            // field only and is not added to the list.
            i = settings.PlatformConfiguration.FindPort(74, false);
            if (i != -1) {
                this._statusConfiguration = settings.PlatformConfiguration.PortConfigurations[i];
            } else {
                this._statusConfiguration = new tvPortConfiguration(tvPortType.Status, 74, "Status");
                this._statusConfiguration.Driver = new tvDeviceStatus();
            }
            // Resets serial slot 2 for any stored model number of 2 or more. The slot gets the
            // existing port 3 entry, or a new default-named serial entry that is not added to the
            // list. For example, a model 2 device without port 3 skips the earlier serial 2 block
            // but still gets a default slot here.
            if (settings.ModelNumber >= 2) {
                i = settings.PlatformConfiguration.FindPort(3, false);
                if (i != -1) {
                    this.serialConfiguration2 = settings.PlatformConfiguration.PortConfigurations[i];
                } else {
                    this.serialConfiguration2 = new tvPortConfiguration(tvPortType.Serial, 3, this._defaultDriver);
                    this.serialConfiguration2.Driver = new tvDeviceSerial();
                }
            }
            // added for the ip configuration
            if (settings.ModelNumber >= 4) {
                // IP slots 1 to 3 are ports 79 to 81. The checkbox and address box of each slot
                // are enabled for these models even when the port entry is missing.
                i = settings.PlatformConfiguration.FindPort(79, false);
                if (i > -1) {
                    configuration = settings.PlatformConfiguration.PortConfigurations[i];
                    this.ipConfiguration1 = configuration;
                    this.IpPortShow(ref configuration);
                }
                this.txtDriverIP1.Enabled = true;
                this.chkIPDev1.Enabled = true;

                i = settings.PlatformConfiguration.FindPort(80, false);
                if (i > -1) {
                    configuration = settings.PlatformConfiguration.PortConfigurations[i];
                    this.ipConfiguration2 = configuration;
                    this.IpPortShow(ref configuration);
                }
                this.txtDriverIP2.Enabled = true;
                this.chkIPDev2.Enabled = true;

                i = settings.PlatformConfiguration.FindPort(81, false);
                if (i > -1) {
                    configuration = settings.PlatformConfiguration.PortConfigurations[i];
                    this.ipConfiguration3 = configuration;
                    this.IpPortShow(ref configuration);
                }
                this.txtDriverIP3.Enabled = true;
                this.chkIPDev3.Enabled = true;

            } else {
                // Models below 4 get the IP checkboxes unchecked and disabled, and the address
                // boxes disabled; the IP configuration fields are not touched.
                this.chkIPDev1.Enabled = false;
                this.chkIPDev1.Checked = false;
                this.txtDriverIP1.Enabled = false;

                this.chkIPDev2.Enabled = false;
                this.chkIPDev2.Checked = false;
                this.txtDriverIP2.Enabled = false;

                this.chkIPDev3.Enabled = false;
                this.chkIPDev3.Checked = false;
                this.txtDriverIP3.Enabled = false;

            }
            // Runs after every configuration field above has been assigned. The loaded flag is set
            // only after it returns.
            this.FormControlsShow();
            this._infoLoaded = true;
        }
    }

}
