/*
 * A WinForms user control for the last wizard step, where the user picks how edited monitor and
 * device settings are stored: applied to chosen monitors, saved to a phantom, kept as templates
 * only, or sent over TekBus. It also picks the firmware image kind and the template names. The
 * host calls a MonitorShow overload first, which keeps references to the project and settings
 * objects. It then reads the public properties after the user acts. Checkbox and radio handlers
 * keep _saveType and the enabled state of linked controls in step, and raise SaveChanged. The
 * report builders read _monitorSettings and _settings, so they depend on MonitorShow having run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using mineTix.Common;

namespace mineTix.Common.WinControls
{
	public class ucWizardSaveAndStore : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Same object as the collection passed to the long MonitorShow overload;
		/// cmdSelectMonitor_Click clears and refills it, so the caller's collection changes too.
		/// </summary>
		private tvMonitorCollection _monitors;
		/// <summary>
		/// Set straight from the monitor list dialog's result, so a selection that returns null
		/// also discards any earlier selection.
		/// </summary>
		private tvMonitorActive[] _selectedMonitors;
		private bool _dhcpEnabled;
		/// <summary>
		/// Image kind read through SaveRomImage: 1 for drivers only or the default, 2 for ROM, and
		/// 3 to 8 for a single driver picked at combo index 1 to 6.
		/// </summary>
		private int _saveType;
		/// <summary>
		/// Taken from the device in the long MonitorShow overload; 0 lets monitors of every model
		/// pass the filter in cmdSelectMonitor_Click.
		/// </summary>
		private int _modelNumber;
		private tvDeviceSettings _settings;
		private tvMonitorSettings _monitorSettings;
		private tvProject _project;
		private tvTekBusDevice _tekBusDevice;
		/// <summary>
		/// Maps each TekBus device name to its own table from file extension to load-type
		/// character, which tb_Load uses.
		/// </summary>
		private System.Collections.Hashtable tekBusDeviceIndex;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdSelectMonitor;
		private System.Windows.Forms.TextBox txtMonitorSerialNumber;
		private System.Windows.Forms.TextBox txtDeviceTemplateName;
		private System.Windows.Forms.TextBox txtMonitorTemplateName;
		private System.Windows.Forms.RadioButton rbTemplatesOnly;
		private System.Windows.Forms.RadioButton rbSaveToPhantomMonitor;
		private System.Windows.Forms.RadioButton rbApplyToSelectedMonitor;
		private System.Windows.Forms.CheckBox chkSaveMonitorTemplate;
		private System.Windows.Forms.CheckBox chkSaveDeviceTemplate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtTemplatePath;
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.CheckBox chkRomImage;
		private System.Windows.Forms.CheckBox chkDriverImage;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label txtTekMonitorName;
		private System.Windows.Forms.CheckBox chkAdvanced;
		private System.Windows.Forms.ComboBox cboDriverSelect;
		private System.Windows.Forms.Label lblDrivers;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.CheckBox chkMoveEnable;
		private System.Windows.Forms.CheckBox chk_throttle;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox tb_cboAddress;
		private System.Windows.Forms.ComboBox tb_cboDevice;
		private System.Windows.Forms.TextBox tb_txtLoad;
		private System.Windows.Forms.CheckBox tb_chkEnable;
		private System.Windows.Forms.CheckBox chkPassThru;
		private System.Windows.Forms.Button btnPortSave;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public event EventHandler SaveChanged;
		public event EventHandler TekBusLoad;
		private System.Windows.Forms.ToolTip ttPassThru;
		private System.Windows.Forms.CheckBox chkPassThruMV;


		/// <summary>
		/// InitializeComponent must run first, because it fills tb_cboDevice's items that the index
		/// is built from and creates the controls used below.
		/// </summary>
		public ucWizardSaveAndStore()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			_saveType = 1;
			tekBusDeviceIndex = new Hashtable();
			// Each device name gets a separate table with the same four extensions; the designer
			// list holds only one device name.
			foreach(String s in tb_cboDevice.Items)
			{
				Hashtable fileType = new Hashtable();
				fileType.Add(".cry",'R');
				fileType.Add(".tkp",'C');
				fileType.Add(".spl",'S');
				fileType.Add(".tkb",'B');
				tekBusDeviceIndex[s] = fileType;
			}
			// Pass-through choices stay disabled until tb_chkEnable is checked.
			chkPassThru.Enabled = false;
			chkPassThruMV.Enabled = false;
		}

		public String TekMonitorName
		{
			set
			{
				txtTekMonitorName.Text = value;
			}
		}

		public tvTekBusDevice TekBusDevice
		{
			get
			{
				return (_tekBusDevice);
			}
			set
			{
				_tekBusDevice = value;

			}
		}

		public bool ThrottleEnable
		{
			get
			{
				return chk_throttle.Checked;
			}
		}

		public bool SwitcherPassThru
		{
			get
			{
				return chkPassThru.Checked;
			}
		}
		public bool SwitcherMVPassThru
		{
			get
			{
				return chkPassThruMV.Checked;
			}
		}
		/// <summary>
		/// Later checks override earlier ones, so a checked TekBus box returns 3 whatever radio is
		/// selected. For example, Save To Phantom plus TekBus gives 3, not 1; otherwise the radio
		/// gives 0, 1 or 2.
		/// </summary>
		public int MonitorAction
		{
			get
			{
				int retVal = 0;

				if (rbApplyToSelectedMonitor.Checked)
				{
					retVal = 0;
				}
				if (rbSaveToPhantomMonitor.Checked)
				{
					retVal = 1;
				}
				if (rbTemplatesOnly.Checked)
				{
					retVal = 2;
				}

				if (tb_chkEnable.Checked)
				{
					retVal = 3;
				}

				return(retVal);
			}
		}

		public bool SaveMonitorTemplate
		{
			get
			{
				return(chkSaveMonitorTemplate.Checked);
			}
		}

		public bool SaveDeviceTemplate
		{
			get
			{
				return(chkSaveDeviceTemplate.Checked);
			}
		}


		public bool MoveMonitorToProject
		{
			get
			{
				return chkMoveEnable.Checked;
			}
		}

		public tvMonitorActive[] SelectedMonitors
		{
			get {return (_selectedMonitors);}
			set {_selectedMonitors = value;}
		}

		/// <summary>
		/// Despite the name this returns the _saveType number (1, 2 or 3 to 8), not a flag.
		/// </summary>
		public int SaveRomImage
		{
			get
			{
				return (_saveType);
			}
		}


		/// <summary>
		/// Short form: stores the objects for the reports and fills the names, but leaves
		/// _monitors, _modelNumber, the driver list and the template-path state as they were.
		/// </summary>
		public void MonitorShow(ref tvProject project, ref tvMonitorSettings monitor, ref tvDeviceSettings device)
		{
			_project = project;
			_monitorSettings = monitor;
			_settings = device;
			txtMonitorTemplateName.Text = monitor.TemplateName;
			txtDeviceTemplateName.Text = device.TemplateName;
			txtTekMonitorName.Text = monitor.MonitorName;
			chkMoveEnable.Checked = true;

		}

		public void SerialNumberClear()
		{
			txtMonitorSerialNumber.Text = "";
		}

		/// <summary>
		/// Full setup before the control is shown; the objects kept here are what the reports,
		/// MonitorUpdate and the monitor selection work on.
		/// </summary>
		public void MonitorShow(ref tvProject project, ref tvMonitorSettings monitor, ref tvDeviceSettings device, ref tvMonitorCollection monitors, string templatePath)
		{
			_project = project;
			_monitors = monitors;
			_monitorSettings = monitor;
			_settings = device;
			_modelNumber = device.ModelNumber;

			// Model 1 gets no driver choice; model 3 swaps in the seven-entry driver list, whose
			// indexes 1 to 6 map to save types 3 to 8.
			if (_modelNumber == 1)
			{
				chkAdvanced.Enabled = false;
				cboDriverSelect.Enabled = false;
			}
			else if (_modelNumber == 3)
			{
				cboDriverSelect.Items.Clear();
				cboDriverSelect.Items.AddRange(new object[] { "Drivers Only", "Primary Driver",
																"S1 Driver", "S2 Driver", "S3 Driver", "I4 Driver", "I5 Driver"});
				tb_cboAddress.SelectedIndex = 0;
				tb_cboDevice.SelectedIndex = 0;
				
			}

			// Selecting the first entry raises cboDriverSelect_SelectedIndexChanged when the index
			// changes, resetting _saveType to 1.
			cboDriverSelect.SelectedIndex = 0;
			if (chkAdvanced.Checked)
			{
				cboDriverSelect.Show();
			}
			else
			{
				cboDriverSelect.Hide();
			}
			// Passed later to the monitor list dialog.
			_dhcpEnabled = monitor.DHCPEnabled;
			txtMonitorTemplateName.Text = monitor.TemplateName;
			txtDeviceTemplateName.Text = device.TemplateName;
			// Checking the driver box runs its handler, which unchecks ROM and sets _saveType; in
			// the null-path case below, checking ROM then runs after this and wins with _saveType
			// 2.
			chkDriverImage.Checked = true;

			// With no template path, template saving and phantom output are switched off and the
			// step is forced to apply to selected monitors with a ROM image.
			if (templatePath == null)
			{
				rbSaveToPhantomMonitor.Enabled = false;
				rbApplyToSelectedMonitor.Checked = true;
				chkSaveDeviceTemplate.Enabled = false;
				chkSaveMonitorTemplate.Enabled = false;
				rbTemplatesOnly.Enabled = false;
				chkRomImage.Checked = true;
				chkDriverImage.Enabled = false;
			}
			// Move to Project is re-checked every time the step is shown.
			chkMoveEnable.Checked = true;
			txtTemplatePath.Text = templatePath;
			txtTekMonitorName.Text = monitor.MonitorName;


		}

		/// <summary>
		/// Copies the edited template names back into the caller's objects; it always returns true.
		/// </summary>
		public bool MonitorUpdate(ref tvMonitorSettings monitor, ref tvDeviceSettings device)
		{
			monitor.TemplateName = txtMonitorTemplateName.Text;
			device.TemplateName = txtDeviceTemplateName.Text;
			txtTekMonitorName.Text = monitor.MonitorName;
			return(true);

		}

		/// <summary>
		/// Shows the label as "header : trailer", e.g. "Loading : 3 of 5".
		/// </summary>
		public void LoadingShow(string headerText, string trailerText)
		{
			lblLoading.Visible = true;
			lblLoading.Text = headerText + " : " + trailerText;
		}

		public void LoadingClose()
		{
			lblLoading.Visible = false;
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Syncs enabled states with the designer defaults; Templates Only starts checked, so the
		/// serial number box and Select button start disabled.
		/// </summary>
		private void ucWizardSaveAndStore_Load(object sender, System.EventArgs e)
		{
			MonitorControlsEnableDisable();
			TemplateControlsEnableDisable();
		}

		/// <summary>
		/// Rebuilds the candidate list from the project's held monitors, keeps active ones, then
		/// filters by model and online state before showing the picker.
		/// </summary>
		private void cmdSelectMonitor_Click(object sender, System.EventArgs e)
		{
			tvMonitorCollection filteredMonitorCollection = new tvMonitorCollection();
			int modelNumber = _modelNumber;

			// Clean out the existing monitor collection
			_monitors.Clear();

			// get a list of existing monitors and load into a monitor collection
			foreach (IMonitor monitor in _project.MonitorsInHold)
			{
				if (monitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					_monitors.Add(monitor);
				}
			}

			foreach (tvMonitorActive monitor in _monitors)
			{
				modelNumber = monitor.ModelNumber;
				// A model 2 monitor whose HardwareVersion bits 6 and 7 give 2 or more counts as
				// model 3. For example, 0x80 & 0xC0 = 0x80, shifted right 6 gives 2. The rule does
				// not apply when _modelNumber is 0, though then every model passes anyway.
				if(monitor.ModelNumber == 2)
				{
					if(((monitor.HardwareVersion & 0xC0) >> 6) >= 2 && _modelNumber != 0)
					{
						modelNumber = 3;
					}
				}
				if ((modelNumber == _modelNumber)||(_modelNumber == 0))
				{
					if (monitor.IsOnline)
					{
						filteredMonitorCollection.Add(monitor);
					}
				}
			}

			frmMonitorList frmML1 = new frmMonitorList(_dhcpEnabled);
			_selectedMonitors = frmML1.MonitorSelect(ref filteredMonitorCollection);
			// A null result returns before the serial number text is touched, so the old text
			// stays even though the selection is gone.
			if (_selectedMonitors == null)
			{
				return;
			}

			txtMonitorSerialNumber.Text = "";

			// Only the first selected monitor is described; " ..." marks that more were chosen.
			if (_selectedMonitors.Length >= 1)
			{

				tvMonitorActive tm1 = (tvMonitorActive)_selectedMonitors[0];
				txtMonitorSerialNumber.Text += tm1.Name + " (" + tm1.SerialNumber + ") v." + tm1.SoftwareVersion;
				if (_selectedMonitors.Length > 1)
				{
					txtMonitorSerialNumber.Text += " ...";
				}

				// The first selection alone decides TekBus availability. Below model 3, unchecking
				// tb_chkEnable also runs its handler, and the rest of the TekBus group is then
				// disabled outright.
				if(tm1.ModelNumber >= 3)
				{
					tb_chkEnable.Enabled = true;
					cboDriverSelect.Items.Clear();
					cboDriverSelect.Items.AddRange(new object[] { "Drivers Only", "Primary Driver",
																"S1 Driver", "S2 Driver", "S3 Driver", "I4 Driver", "I5 Driver"});

				}
				else
				{
					tb_chkEnable.Checked = false;
					tb_chkEnable.Enabled = false;
					tb_cboAddress.Enabled = false;
					tb_cboDevice.Enabled = false;
					tb_txtLoad.Enabled = false;
					chkPassThru.Enabled = false;
					chkPassThruMV.Enabled = false;
				}
			}

		}

		/// <summary>
		/// Each option change re-syncs dependent controls and raises SaveChanged so the host can
		/// react; a radio switch raises it for both the old and the new radio.
		/// </summary>
		private void rbApplyToSelectedMonitor_CheckedChanged(object sender, System.EventArgs e)
		{
			MonitorControlsEnableDisable();
			OnSaveChanged();
		}

		private void rbSaveToPhantomMonitor_CheckedChanged(object sender, System.EventArgs e)
		{
			MonitorControlsEnableDisable();
			OnSaveChanged();
		}

		private void rbTemplatesOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			MonitorControlsEnableDisable();
			OnSaveChanged();
		}

		private void chkSaveMonitorTemplate_CheckedChanged(object sender, System.EventArgs e)
		{
			TemplateControlsEnableDisable();
			OnSaveChanged();
		}

		private void chkSaveDeviceTemplate_CheckedChanged(object sender, System.EventArgs e)
		{
			TemplateControlsEnableDisable();
			OnSaveChanged();
		}

		/// <summary>
		/// Raised only when a handler is attached.
		/// </summary>
		private void OnSaveChanged()
		{
			if (SaveChanged != null)
			{
				SaveChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// The serial number box and Select button are usable only while Apply To TekMonitor(s) is
		/// chosen.
		/// </summary>
		private void MonitorControlsEnableDisable()
		{
			txtMonitorSerialNumber.Enabled = (bool)rbApplyToSelectedMonitor.Checked;
			cmdSelectMonitor.Enabled = (bool)rbApplyToSelectedMonitor.Checked;
		}

		private void TemplateControlsEnableDisable()
		{
			txtMonitorTemplateName.Enabled = chkSaveMonitorTemplate.Checked;
			txtDeviceTemplateName.Enabled = chkSaveDeviceTemplate.Checked;
		}

		/// <summary>
		/// ROM and driver image are kept mutually exclusive. Checking ROM clears driver and
		/// Advanced and selects type 2. Unchecking it re-checks driver, whose handler runs before
		/// the 1 set here.
		/// </summary>
		private void chkRomImage_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkRomImage.Checked)
			{
				chkDriverImage.Checked = false;
				chkAdvanced.Checked = false;
				_saveType = 2;
			}
			else
			{
				chkDriverImage.Checked = true;
				_saveType = 1;
			}
		}

		/// <summary>
		/// When driver is checked, ROM is cleared and the type comes from the combo only if
		/// Advanced is on. For example, index 3 gives 3 + 2 = 5. With both boxes unchecked the type
		/// falls back to 1.
		/// </summary>
		private void chkDriverImage_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkDriverImage.Checked)
			{
				chkRomImage.Checked = false;
				if (chkAdvanced.Checked)
				{
					switch (cboDriverSelect.SelectedIndex)
					{
						case 0:		// "Drivers Only"
							_saveType = 1;
							break;
						case 1:		// Primary Driver
						case 2:		// S1 Driver
						case 3:	// S2 Driver
						case 4:	// S3 Driver
						case 5:	// I4 Driver
						case 6:	// I5 Driver
							_saveType = cboDriverSelect.SelectedIndex + 2;
							break;
						default:
							_saveType = 1;
							break;
					}
				}
				else
				{
					_saveType = 1;
				}	
			}
			else if (chkRomImage.Checked)
			{
				chkDriverImage.Checked = false;
				chkAdvanced.Checked = false;
				_saveType = 2;
			}
			else
			{
				_saveType = 1;
			}
		}

		/// <summary>
		/// Index 0, or -1 with nothing selected, gives 1. Indexes 1 to 6 give index + 2, so
		/// "Primary Driver" at 1 gives 3. The designer's three-entry list reaches only 4; the
		/// seven-entry list reaches 8.
		/// </summary>
		private void cboDriverSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cboDriverSelect.SelectedIndex)
			{
				case 0:		// "Drivers Only"
					_saveType = 1;
					break;
				case 1:		// Primary Driver
				case 2:		// S1 Driver
				case 3:	// S2 Driver
				case 4:	// S3 Driver
				case 5:	// I4 Driver
				case 6:	// I5 Driver
					_saveType = cboDriverSelect.SelectedIndex + 2;
					break;
				default:
					_saveType = 1;
					break;
			}
		}

		/// <summary>
		/// Checking Advanced shows the combo in place of the "Driver(s) Only" label and forces the
		/// driver image on, so its handler picks up the combo choice. Unchecking leaves _saveType
		/// as it was.
		/// </summary>
		private void chkAdvanced_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkAdvanced.Checked)
			{
				cboDriverSelect.Enabled = chkAdvanced.Checked;
				lblDrivers.Hide();
				cboDriverSelect.Show();
				chkDriverImage.Checked = true;
			}
			else
			{
				cboDriverSelect.Enabled = chkAdvanced.Checked;
				lblDrivers.Show();
				cboDriverSelect.Hide();
			}
		}

		/// <summary>
		/// Builds a CRLF-separated text report from the settings kept by MonitorShow; Report Save
		/// and Report Print both use it.
		/// </summary>
		private string GetTemplateData()	
		{
			int portCount = 1;

			string report =
				"Monitor Template Name:  " + _monitorSettings.TemplateName + "\r\n" +
				"Device Template Name:  " + _settings.TemplateName + "\r\n";

				report += "\r\n";

				report +=
				"Location:  " + _monitorSettings.Location + "\r\n" +
				"Building:  " + _monitorSettings.Building + "\r\n" +
				"Group:  " + _monitorSettings.Group + "\r\n" +
				"Room:  " + _monitorSettings.RoomName + "\r\n";

				report += "\r\n--Network Settings--\r\n";

				report +=
					"DHCP Enabled:  " + _monitorSettings.DHCPEnabled.ToString() + "\r\n";
				// Static addressing lines are written only when DHCP is off.
				if (!_monitorSettings.DHCPEnabled) 
					report += 
						"IP Address:  " + _monitorSettings.IPAddress + "\r\n" +
						"Gateway Address:  " + _monitorSettings.IPGateway + "\r\n" +
						"Subnet Mask:  " + _monitorSettings.IPSubnet + "\r\n";

				report += "\r\nPass Code:  " + _monitorSettings.PassCode + "\r\n";

				report += "\r\n--Email Settings--\r\n";

				portCount = 1;			
				foreach (String miscMessage in _monitorSettings.MessagesNormal)
				{
					report += "Normal Email Message " + portCount + ":  " + miscMessage + "\r\n";
					portCount += 1;
				}
			
				portCount = 1;			
				foreach (String miscMessage in _monitorSettings.MessagesSecurity)
				{
					report += "Security Email Message " + portCount + ":  " + miscMessage + "\r\n";
					portCount += 1;
				}


				report += "\r\n--Drivers--\r\n\n";
				// FindPort returns a negative index when no match exists, so a missing primary or
				// secondary driver just omits its line.
				int portIndex = _settings.PlatformConfiguration.FindPort(2, true);
				if (portIndex >= 0)
				{
					report += "Primary Driver:  " + _settings.PlatformConfiguration.Ports[portIndex].PortName + "\r\n";
				}
				portIndex = _settings.PlatformConfiguration.FindPort(3, true);
				if (portIndex >= 0)
				{
					report += "Secondary Driver:  " + _settings.PlatformConfiguration.Ports[portIndex].PortName + "\r\n";
				}

				report += "\r\n--Input/Output Ports--\r\n";
				for (int portCounter = 0; portCounter < _settings.PlatformConfiguration.Ports.Count; portCounter++)
				{
					// Port numbers 26 to 49 are listed as outputs 1 to 24, and 50 to 73 as inputs
					// 1 to 24. For example, 27 prints "Output Port 2" and 52 prints "Input Port
					// 3".
					if (_settings.PlatformConfiguration.Ports[portCounter].PortNumber > 25 && _settings.PlatformConfiguration.Ports[portCounter].PortNumber < 50)
					{
						report += "Output Port " + (_settings.PlatformConfiguration.Ports[portCounter].PortNumber - 25) + ":  " +
							_settings.PlatformConfiguration.Ports[portCounter].PortName + "\r\n";
					}
					if (_settings.PlatformConfiguration.Ports[portCounter].PortNumber > 49 && _settings.PlatformConfiguration.Ports[portCounter].PortNumber < 74)
					{
						report += "Input Port " + (_settings.PlatformConfiguration.Ports[portCounter].PortNumber - 49) + ":  " +
							_settings.PlatformConfiguration.Ports[portCounter].PortName + "\r\n";
					}
				}

				for (int portCounter = 0; portCounter < _settings.PlatformConfiguration.Ports.Count; portCounter++)
				{
					// Each port named exactly "Status" gets its own section with fresh counters.
					if (_settings.PlatformConfiguration.Ports[portCounter].PortName == "Status")
					{

						// helper hash tables for printing hcc
						Hashtable BIXSMCounters = new Hashtable();
						Hashtable BIXSMTands = new Hashtable();


						// Commands are numbered separately for each kind letter found at
						// Header[2]. Only the five letters B, I, S, X and M have entries in both
						// tables.
						BIXSMCounters.Add('B',0);
						BIXSMCounters.Add('I',0);
						BIXSMCounters.Add('S',0);
						BIXSMCounters.Add('X',0);
						BIXSMCounters.Add('M',0);

						BIXSMTands.Add('B',"Byte");
						BIXSMTands.Add('I',"Integer");
						BIXSMTands.Add('S',"String");
						BIXSMTands.Add('X',"X-Status");
						BIXSMTands.Add('M',"M-Status");



						report += "\r\n--Status/Command Port--\r\n";

						for (int statusCounter = 0; statusCounter < _settings.PlatformConfiguration.Ports[portCounter].Commands.Count; statusCounter++)
						{
							// Reads the current count for this letter before printing and stores
							// it plus one after. Commands with letters B, I, B print "Byte: 0",
							// "Integer: 0", "Byte: 1".
							int temp1 = (int)BIXSMCounters[(char)_settings.PlatformConfiguration.Ports[portCounter].Commands[statusCounter].Header[2]];

							report += "\r\n" + ((string)BIXSMTands[(char)_settings.PlatformConfiguration.Ports[portCounter].Commands[statusCounter].Header[2]]) + ":  " +
								BIXSMCounters[(char)_settings.PlatformConfiguration.Ports[portCounter].Commands[statusCounter].Header[2]].ToString() + "-" +
								_settings.PlatformConfiguration.Ports[portCounter].Commands[statusCounter].Name + "\r\n";

							BIXSMCounters[(char)_settings.PlatformConfiguration.Ports[portCounter].Commands[statusCounter].Header[2]] = ++temp1 ;

							for (int statusOptionCounter = 0; statusOptionCounter < _settings.PlatformConfiguration.Ports[portCounter].Commands[statusCounter].Options.Count; statusOptionCounter++)
							{
								report += "    " + statusOptionCounter + "-" + 
									_settings.PlatformConfiguration.Ports[portCounter].Commands[statusCounter].Options[statusOptionCounter].Name + "\r\n";
							}
						}
					}

				}



				// The schedule, feedback and macro sections each number their entries from 1.
				portCount = 1;			

				report += "\r\n--Schedule Settings--\r\n";
				foreach (tvSchedule scheduleTemp in _settings.Schedules)
				{
					report += "Schedule " + portCount + ":  " + scheduleTemp.ScheduleName + "\r\n";
					portCount += 1;
				}	

				portCount = 1;			
				report += "\r\n--Feedback List--\r\n";
				foreach (tvCommandMonitor comMon in _settings.CommandMonitors)
				{
					report += portCount + "-" + comMon.CommandOption + "\r\n";
					portCount += 1;
				}

				portCount = 1;			
				report += "\r\n--Macros--\r\n";
				foreach (tvMacro aMacro in _settings.Macros)
				{
					report += portCount + "-" + aMacro.MacroName + "\r\n";
					portCount += 1;
				}

				return(report);

			
		}

		/// <summary>
		/// Builds the EzLink port report: every port with its number and name, then its commands
		/// and their options.
		/// </summary>
		private string GetPortData()
		{
			tvPortCollection ports = _settings.PlatformConfiguration.Ports;
			string report = "";

					report += 
								"Device Template Name:  " + _settings.TemplateName + "\r\n";


					Dictionary<tvDeviceCommandType, int> commandCounters = new Dictionary<tvDeviceCommandType, int>();


					foreach (tvPort port in ports)
					{
						report += port.PortNumber + " - " + port.PortName + "\r\n";
						int commandCounter = 0;
						// Clearing per port restarts command numbering for each port. Commands of
						// types A, B, A on one port are numbered 0, 0, 1.
						commandCounters.Clear();
						foreach (IDeviceCommand deviceCommand in port.Commands)
						{
							if (commandCounters.ContainsKey(deviceCommand.CommandType))
							{
								commandCounter = commandCounters[deviceCommand.CommandType];
							}
							else
							{
								commandCounter = 0;
								commandCounters.Add(deviceCommand.CommandType, 0);
							}

							report += "\t" + commandCounter + " - " + deviceCommand.Name + " - " + deviceCommand.CommandType.ToString() + "\r\n";

							commandCounters[deviceCommand.CommandType] = commandCounter +1;

							int optionCounter = 0;
							foreach (IDeviceCommandOption deviceCommandOption in deviceCommand.Options)
							{
								report += "\t\t" + optionCounter + " - " + deviceCommandOption.Name + "\r\n";
								optionCounter += 1;
							}
						}
					}
					return(report);

		}


        /// <summary>
        /// The dialog result is not checked; a cancelled dialog leaves FileName empty, so nothing
        /// is written. AddExtension with the first filter appends ".txt" when the name has none.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string report = GetTemplateData();

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.RestoreDirectory = true;

            saveFileDialog1.ShowDialog();
            String Location_File = saveFileDialog1.FileName;

            if (Location_File != string.Empty)
                File.WriteAllText(Location_File, report);
        }

        /// <summary>
        /// Prints to the default printer with no dialog. All text is drawn into one page's
        /// printable area, and HasMorePages is never set, so text past that area does not print.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string data = GetTemplateData();
            PrintDocument p = new PrintDocument();

            p.PrintPage += delegate(object sender1,PrintPageEventArgs e1)
            {
                e1.Graphics.DrawString(data, new Font("Times New Roman", 12), new SolidBrush(Color.Black), new RectangleF(0,0,p.DefaultPageSettings.PrintableArea.Width,p.DefaultPageSettings.PrintableArea.Height));
            };
            
            // Print errors are shown in a message box and not passed on.
            try
            {
                p.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Occurred While Printing" + ex.Message);

            }
        }

		private void chk_throttle_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Double-clicking the TekBus file box opens a picker at a fixed folder; FilterIndex 2
		/// preselects "All files", not ".cry".
		/// </summary>
		private void tb_txtLoad_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.InitialDirectory = "c:\\ProgramData\\MineTix\\TekTouchPad\\";
			openFileDialog1.Filter = "cry files (*.cry)|*.cry|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 2;
			openFileDialog1.RestoreDirectory = true;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				tb_txtLoad.Text = openFileDialog1.FileName;
			}
		}


		/// <summary>
		/// Public; the host calls it to build the TekBus device from the selected device name
		/// (parsed as tvTekBusDeviceType), the address "1" to "8" parsed as a byte, and the file
		/// path. Both combos need a selection, and these parses run outside the try.
		/// </summary>
		public void tb_Load()
		{
			_tekBusDevice = new tvTekBusDevice(tb_txtLoad.Text,
				(tvTekBusDeviceType)Enum.Parse(typeof(tvTekBusDeviceType), tb_cboDevice.SelectedItem.ToString()),
				byte.Parse(tb_cboAddress.SelectedItem.ToString())	);
			string extension = Path.GetExtension(tb_txtLoad.Text);
			// The load type is looked up by the file's extension with a case-sensitive key, so
			// "pad.tkp" gives 'C'. An extension missing from the table makes the char cast throw;
			// the message is shown and TekBusLoad is not raised. _tekBusDevice has already been
			// replaced by then.
			try
			{
				Hashtable fileType = (Hashtable)tekBusDeviceIndex[tb_cboDevice.SelectedItem.ToString()];
				_tekBusDevice.TekBusLoadType = (char)fileType[extension];
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			if(TekBusLoad != null)
			{
				TekBusLoad(this, new EventArgs());
			}
		}

		/// <summary>
		/// Enabling resets device and address to their first entries and allows a pass-through
		/// choice. Disabling greys them out but keeps their checked state, which the Switcher
		/// properties still report.
		/// </summary>
		private void tb_chkEnable_CheckedChanged(object sender, EventArgs e)
		{
			if(tb_chkEnable.Checked)
			{

				tb_cboAddress.Enabled = true;
				tb_cboDevice.Enabled = true;
				tb_txtLoad.Enabled = true;

				tb_cboAddress.SelectedIndex = 0;
				tb_cboDevice.SelectedIndex = 0;
				chkPassThru.Enabled = true;
				chkPassThruMV.Enabled = true;
			}
			else
			{
				tb_cboAddress.Enabled = false;
				tb_cboDevice.Enabled = false;
				tb_txtLoad.Enabled = false;
				chkPassThru.Enabled = false;
				chkPassThruMV.Enabled = false;
			}
		}

        private void btnPortSave_Click(object sender, EventArgs e)
        {
            string report = GetPortData();

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.RestoreDirectory = true;

            saveFileDialog1.ShowDialog();
            String Location_File = saveFileDialog1.FileName;

            if (Location_File != string.Empty)
                File.WriteAllText(Location_File, report);
           
        }

        /// <summary>
        /// The two pass-through options exclude each other: checking one unchecks the other, and
        /// both may be off.
        /// </summary>
        private void chkPassThru_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPassThru.Checked)
            {
                chkPassThruMV.Checked = false;
            }
        }

        private void chkPassThruMV_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPassThruMV.Checked)
            {
                chkPassThru.Checked = false;
            }
         }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdSelectMonitor = new System.Windows.Forms.Button();
			this.chkSaveMonitorTemplate = new System.Windows.Forms.CheckBox();
			this.chkSaveDeviceTemplate = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.chkPassThruMV = new System.Windows.Forms.CheckBox();
			this.chkPassThru = new System.Windows.Forms.CheckBox();
			this.tb_txtLoad = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tb_cboAddress = new System.Windows.Forms.ComboBox();
			this.tb_cboDevice = new System.Windows.Forms.ComboBox();
			this.txtTekMonitorName = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.rbTemplatesOnly = new System.Windows.Forms.RadioButton();
			this.rbSaveToPhantomMonitor = new System.Windows.Forms.RadioButton();
			this.rbApplyToSelectedMonitor = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMonitorSerialNumber = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tb_chkEnable = new System.Windows.Forms.CheckBox();
			this.chkMoveEnable = new System.Windows.Forms.CheckBox();
			this.lblDrivers = new System.Windows.Forms.Label();
			this.cboDriverSelect = new System.Windows.Forms.ComboBox();
			this.chkAdvanced = new System.Windows.Forms.CheckBox();
			this.chkRomImage = new System.Windows.Forms.CheckBox();
			this.chkDriverImage = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtTemplatePath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDeviceTemplateName = new System.Windows.Forms.TextBox();
			this.txtMonitorTemplateName = new System.Windows.Forms.TextBox();
			this.lblLoading = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.chk_throttle = new System.Windows.Forms.CheckBox();
			this.btnPortSave = new System.Windows.Forms.Button();
			this.ttPassThru = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdSelectMonitor
			// 
			this.cmdSelectMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSelectMonitor.Location = new System.Drawing.Point(785, 21);
			this.cmdSelectMonitor.Name = "cmdSelectMonitor";
			this.cmdSelectMonitor.Size = new System.Drawing.Size(56, 23);
			this.cmdSelectMonitor.TabIndex = 3;
			this.cmdSelectMonitor.Text = "Select";
			this.cmdSelectMonitor.Click += new System.EventHandler(this.cmdSelectMonitor_Click);
			// 
			// chkSaveMonitorTemplate
			// 
			this.chkSaveMonitorTemplate.Location = new System.Drawing.Point(8, 32);
			this.chkSaveMonitorTemplate.Name = "chkSaveMonitorTemplate";
			this.chkSaveMonitorTemplate.Size = new System.Drawing.Size(216, 24);
			this.chkSaveMonitorTemplate.TabIndex = 5;
			this.chkSaveMonitorTemplate.Text = "Save to TekMonitor Settings Template";
			this.chkSaveMonitorTemplate.CheckedChanged += new System.EventHandler(this.chkSaveMonitorTemplate_CheckedChanged);
			// 
			// chkSaveDeviceTemplate
			// 
			this.chkSaveDeviceTemplate.Location = new System.Drawing.Point(8, 56);
			this.chkSaveDeviceTemplate.Name = "chkSaveDeviceTemplate";
			this.chkSaveDeviceTemplate.Size = new System.Drawing.Size(216, 24);
			this.chkSaveDeviceTemplate.TabIndex = 6;
			this.chkSaveDeviceTemplate.Text = "Save to TekMonitor Device Template";
			this.chkSaveDeviceTemplate.CheckedChanged += new System.EventHandler(this.chkSaveDeviceTemplate_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.groupBox4);
			this.groupBox1.Controls.Add(this.txtTekMonitorName);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.rbTemplatesOnly);
			this.groupBox1.Controls.Add(this.rbSaveToPhantomMonitor);
			this.groupBox1.Controls.Add(this.rbApplyToSelectedMonitor);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtMonitorSerialNumber);
			this.groupBox1.Controls.Add(this.cmdSelectMonitor);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(865, 168);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "TekMonitor";
			// 
			// groupBox4
			// 
			this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox4.Controls.Add(this.chkPassThruMV);
			this.groupBox4.Controls.Add(this.chkPassThru);
			this.groupBox4.Controls.Add(this.tb_txtLoad);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.tb_cboAddress);
			this.groupBox4.Controls.Add(this.tb_cboDevice);
			this.groupBox4.Location = new System.Drawing.Point(366, 57);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(499, 105);
			this.groupBox4.TabIndex = 20;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "TekBus Load Options";
			// 
			// chkPassThruMV
			// 
			this.chkPassThruMV.AutoSize = true;
			this.chkPassThruMV.Location = new System.Drawing.Point(219, 77);
			this.chkPassThruMV.Name = "chkPassThruMV";
			this.chkPassThruMV.Size = new System.Drawing.Size(156, 21);
			this.chkPassThruMV.TabIndex = 14;
			this.chkPassThruMV.Text = "1201-MV Pass Thru";
			this.ttPassThru.SetToolTip(this.chkPassThruMV, "Send touchpad config through a 1201 on the COM Port");
			this.chkPassThruMV.UseVisualStyleBackColor = true;
			this.chkPassThruMV.CheckedChanged += new System.EventHandler(this.chkPassThruMV_CheckedChanged);
			// 
			// chkPassThru
			// 
			this.chkPassThru.AutoSize = true;
			this.chkPassThru.Location = new System.Drawing.Point(31, 77);
			this.chkPassThru.Name = "chkPassThru";
			this.chkPassThru.Size = new System.Drawing.Size(146, 21);
			this.chkPassThru.TabIndex = 13;
			this.chkPassThru.Text = "1201-N Pass Thru";
			this.ttPassThru.SetToolTip(this.chkPassThru, "Send touchpad config through a 1201 on the COM Port");
			this.chkPassThru.UseVisualStyleBackColor = true;
			this.chkPassThru.CheckedChanged += new System.EventHandler(this.chkPassThru_CheckedChanged);
			// 
			// tb_txtLoad
			// 
			this.tb_txtLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tb_txtLoad.Enabled = false;
			this.tb_txtLoad.Location = new System.Drawing.Point(31, 45);
			this.tb_txtLoad.Name = "tb_txtLoad";
			this.tb_txtLoad.Size = new System.Drawing.Size(464, 22);
			this.tb_txtLoad.TabIndex = 7;
			this.tb_txtLoad.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tb_txtLoad_MouseDoubleClick);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(152, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(42, 17);
			this.label7.TabIndex = 6;
			this.label7.Text = "Addr:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(1, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(34, 17);
			this.label5.TabIndex = 5;
			this.label5.Text = "File:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(1, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(37, 17);
			this.label4.TabIndex = 4;
			this.label4.Text = "Dev:";
			// 
			// tb_cboAddress
			// 
			this.tb_cboAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tb_cboAddress.Enabled = false;
			this.tb_cboAddress.FormattingEnabled = true;
			this.tb_cboAddress.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
			this.tb_cboAddress.Location = new System.Drawing.Point(187, 17);
			this.tb_cboAddress.Name = "tb_cboAddress";
			this.tb_cboAddress.Size = new System.Drawing.Size(308, 24);
			this.tb_cboAddress.TabIndex = 1;
			// 
			// tb_cboDevice
			// 
			this.tb_cboDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.tb_cboDevice.Enabled = false;
			this.tb_cboDevice.FormattingEnabled = true;
			this.tb_cboDevice.Items.AddRange(new object[] {
            "TekTouchPad"});
			this.tb_cboDevice.Location = new System.Drawing.Point(31, 17);
			this.tb_cboDevice.Name = "tb_cboDevice";
			this.tb_cboDevice.Size = new System.Drawing.Size(109, 24);
			this.tb_cboDevice.TabIndex = 0;
			// 
			// txtTekMonitorName
			// 
			this.txtTekMonitorName.AutoSize = true;
			this.txtTekMonitorName.Location = new System.Drawing.Point(45, 144);
			this.txtTekMonitorName.Name = "txtTekMonitorName";
			this.txtTekMonitorName.Size = new System.Drawing.Size(0, 17);
			this.txtTekMonitorName.TabIndex = 19;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(5, 144);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 17);
			this.label6.TabIndex = 17;
			this.label6.Text = "Name: ";
			// 
			// rbTemplatesOnly
			// 
			this.rbTemplatesOnly.Checked = true;
			this.rbTemplatesOnly.Location = new System.Drawing.Point(8, 72);
			this.rbTemplatesOnly.Name = "rbTemplatesOnly";
			this.rbTemplatesOnly.Size = new System.Drawing.Size(104, 16);
			this.rbTemplatesOnly.TabIndex = 10;
			this.rbTemplatesOnly.TabStop = true;
			this.rbTemplatesOnly.Text = "None";
			this.rbTemplatesOnly.CheckedChanged += new System.EventHandler(this.rbTemplatesOnly_CheckedChanged);
			// 
			// rbSaveToPhantomMonitor
			// 
			this.rbSaveToPhantomMonitor.Location = new System.Drawing.Point(8, 48);
			this.rbSaveToPhantomMonitor.Name = "rbSaveToPhantomMonitor";
			this.rbSaveToPhantomMonitor.Size = new System.Drawing.Size(116, 16);
			this.rbSaveToPhantomMonitor.TabIndex = 9;
			this.rbSaveToPhantomMonitor.Text = "Save To Phantom";
			this.rbSaveToPhantomMonitor.CheckedChanged += new System.EventHandler(this.rbSaveToPhantomMonitor_CheckedChanged);
			// 
			// rbApplyToSelectedMonitor
			// 
			this.rbApplyToSelectedMonitor.Location = new System.Drawing.Point(8, 24);
			this.rbApplyToSelectedMonitor.Name = "rbApplyToSelectedMonitor";
			this.rbApplyToSelectedMonitor.Size = new System.Drawing.Size(142, 16);
			this.rbApplyToSelectedMonitor.TabIndex = 8;
			this.rbApplyToSelectedMonitor.Text = "Apply To TekMonitor(s)";
			this.rbApplyToSelectedMonitor.CheckedChanged += new System.EventHandler(this.rbApplyToSelectedMonitor_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(225, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Serial Number";
			// 
			// txtMonitorSerialNumber
			// 
			this.txtMonitorSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtMonitorSerialNumber.Location = new System.Drawing.Point(156, 24);
			this.txtMonitorSerialNumber.MaxLength = 7;
			this.txtMonitorSerialNumber.Name = "txtMonitorSerialNumber";
			this.txtMonitorSerialNumber.Size = new System.Drawing.Size(594, 22);
			this.txtMonitorSerialNumber.TabIndex = 5;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tb_chkEnable);
			this.groupBox3.Controls.Add(this.chkMoveEnable);
			this.groupBox3.Controls.Add(this.lblDrivers);
			this.groupBox3.Controls.Add(this.cboDriverSelect);
			this.groupBox3.Controls.Add(this.chkAdvanced);
			this.groupBox3.Controls.Add(this.chkRomImage);
			this.groupBox3.Controls.Add(this.chkDriverImage);
			this.groupBox3.Location = new System.Drawing.Point(156, 57);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(207, 79);
			this.groupBox3.TabIndex = 15;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Advanced Firmware Load Options";
			// 
			// tb_chkEnable
			// 
			this.tb_chkEnable.AutoSize = true;
			this.tb_chkEnable.Enabled = false;
			this.tb_chkEnable.Location = new System.Drawing.Point(87, 39);
			this.tb_chkEnable.Name = "tb_chkEnable";
			this.tb_chkEnable.Size = new System.Drawing.Size(78, 21);
			this.tb_chkEnable.TabIndex = 13;
			this.tb_chkEnable.Text = "TekBus";
			this.tb_chkEnable.UseVisualStyleBackColor = true;
			this.tb_chkEnable.CheckedChanged += new System.EventHandler(this.tb_chkEnable_CheckedChanged);
			// 
			// chkMoveEnable
			// 
			this.chkMoveEnable.AutoSize = true;
			this.chkMoveEnable.Location = new System.Drawing.Point(87, 58);
			this.chkMoveEnable.Name = "chkMoveEnable";
			this.chkMoveEnable.Size = new System.Drawing.Size(128, 21);
			this.chkMoveEnable.TabIndex = 12;
			this.chkMoveEnable.Text = "Move to Project";
			this.chkMoveEnable.UseVisualStyleBackColor = true;
			// 
			// lblDrivers
			// 
			this.lblDrivers.AutoSize = true;
			this.lblDrivers.Location = new System.Drawing.Point(103, 20);
			this.lblDrivers.Name = "lblDrivers";
			this.lblDrivers.Size = new System.Drawing.Size(96, 17);
			this.lblDrivers.TabIndex = 3;
			this.lblDrivers.Text = "Driver(s) Only";
			// 
			// cboDriverSelect
			// 
			this.cboDriverSelect.Enabled = false;
			this.cboDriverSelect.FormattingEnabled = true;
			this.cboDriverSelect.Items.AddRange(new object[] {
            "Drivers Only",
            "Primary Driver",
            "Secondary Driver"});
			this.cboDriverSelect.Location = new System.Drawing.Point(106, 14);
			this.cboDriverSelect.Name = "cboDriverSelect";
			this.cboDriverSelect.Size = new System.Drawing.Size(98, 24);
			this.cboDriverSelect.TabIndex = 2;
			this.cboDriverSelect.SelectedIndexChanged += new System.EventHandler(this.cboDriverSelect_SelectedIndexChanged);
			// 
			// chkAdvanced
			// 
			this.chkAdvanced.AutoSize = true;
			this.chkAdvanced.Location = new System.Drawing.Point(6, 38);
			this.chkAdvanced.Name = "chkAdvanced";
			this.chkAdvanced.Size = new System.Drawing.Size(93, 21);
			this.chkAdvanced.TabIndex = 1;
			this.chkAdvanced.Text = "Advanced";
			this.chkAdvanced.UseVisualStyleBackColor = true;
			this.chkAdvanced.CheckedChanged += new System.EventHandler(this.chkAdvanced_CheckedChanged);
			// 
			// chkRomImage
			// 
			this.chkRomImage.Location = new System.Drawing.Point(6, 19);
			this.chkRomImage.Name = "chkRomImage";
			this.chkRomImage.Size = new System.Drawing.Size(75, 17);
			this.chkRomImage.TabIndex = 11;
			this.chkRomImage.Text = "ROM";
			this.chkRomImage.CheckedChanged += new System.EventHandler(this.chkRomImage_CheckedChanged);
			// 
			// chkDriverImage
			// 
			this.chkDriverImage.Location = new System.Drawing.Point(87, 15);
			this.chkDriverImage.Name = "chkDriverImage";
			this.chkDriverImage.Size = new System.Drawing.Size(20, 24);
			this.chkDriverImage.TabIndex = 12;
			this.chkDriverImage.CheckedChanged += new System.EventHandler(this.chkDriverImage_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.txtTemplatePath);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.txtDeviceTemplateName);
			this.groupBox2.Controls.Add(this.txtMonitorTemplateName);
			this.groupBox2.Controls.Add(this.chkSaveDeviceTemplate);
			this.groupBox2.Controls.Add(this.chkSaveMonitorTemplate);
			this.groupBox2.Location = new System.Drawing.Point(0, 172);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(870, 112);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Templates";
			// 
			// txtTemplatePath
			// 
			this.txtTemplatePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTemplatePath.Location = new System.Drawing.Point(232, 80);
			this.txtTemplatePath.Name = "txtTemplatePath";
			this.txtTemplatePath.ReadOnly = true;
			this.txtTemplatePath.Size = new System.Drawing.Size(542, 22);
			this.txtTemplatePath.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "Template Path:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(232, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Template Name";
			// 
			// txtDeviceTemplateName
			// 
			this.txtDeviceTemplateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDeviceTemplateName.Location = new System.Drawing.Point(232, 56);
			this.txtDeviceTemplateName.MaxLength = 40;
			this.txtDeviceTemplateName.Name = "txtDeviceTemplateName";
			this.txtDeviceTemplateName.Size = new System.Drawing.Size(542, 22);
			this.txtDeviceTemplateName.TabIndex = 8;
			// 
			// txtMonitorTemplateName
			// 
			this.txtMonitorTemplateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtMonitorTemplateName.Location = new System.Drawing.Point(232, 32);
			this.txtMonitorTemplateName.MaxLength = 40;
			this.txtMonitorTemplateName.Name = "txtMonitorTemplateName";
			this.txtMonitorTemplateName.Size = new System.Drawing.Size(542, 22);
			this.txtMonitorTemplateName.TabIndex = 7;
			// 
			// lblLoading
			// 
			this.lblLoading.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblLoading.Location = new System.Drawing.Point(388, 431);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(311, 16);
			this.lblLoading.TabIndex = 9;
			this.lblLoading.Text = "TekMonitor Loading ... Please Wait";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblLoading.Visible = false;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSave.Location = new System.Drawing.Point(100, 426);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 10;
			this.btnSave.Text = "Report Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnPrint.Location = new System.Drawing.Point(187, 426);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 23);
			this.btnPrint.TabIndex = 11;
			this.btnPrint.Text = "Report Print";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// chk_throttle
			// 
			this.chk_throttle.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chk_throttle.AutoSize = true;
			this.chk_throttle.Location = new System.Drawing.Point(279, 429);
			this.chk_throttle.Name = "chk_throttle";
			this.chk_throttle.Size = new System.Drawing.Size(115, 21);
			this.chk_throttle.TabIndex = 12;
			this.chk_throttle.Text = "Throttle Load";
			this.chk_throttle.UseVisualStyleBackColor = true;
			this.chk_throttle.CheckedChanged += new System.EventHandler(this.chk_throttle_CheckedChanged);
			// 
			// btnPortSave
			// 
			this.btnPortSave.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnPortSave.Location = new System.Drawing.Point(8, 426);
			this.btnPortSave.Name = "btnPortSave";
			this.btnPortSave.Size = new System.Drawing.Size(82, 23);
			this.btnPortSave.TabIndex = 13;
			this.btnPortSave.Text = "EzLink Ports";
			this.btnPortSave.UseVisualStyleBackColor = true;
			this.btnPortSave.Click += new System.EventHandler(this.btnPortSave_Click);
			// 
			// ucWizardSaveAndStore
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.chk_throttle);
			this.Controls.Add(this.lblLoading);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnPortSave);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "ucWizardSaveAndStore";
			this.Size = new System.Drawing.Size(865, 589);
			this.Load += new System.EventHandler(this.ucWizardSaveAndStore_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
