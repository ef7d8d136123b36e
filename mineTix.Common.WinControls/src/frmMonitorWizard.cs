/*
 * Runs a multi-step wizard that edits two working templates, _monitorSettings and _deviceSettings,
 * and then saves them, loads them onto selected monitors, turns them into a phantom monitor or
 * starts a bus load. MonitorAdd must be called first, because it sets _project and fills the
 * selection pool _monitors and the active list _monitorsActive that later steps read. Every move
 * between steps goes through ShowPanel, which commits the panel being left (named by
 * _previousStep) into the shared templates before it shows the panel named by _currentStep. Loads
 * run on one thread per monitor and report back through WizardMonitorLoadComplete, which hands off
 * to the UI thread. Once no serial is left in _monitorsProcessed, the successful monitors are
 * raised through WizardEvent.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Security.Permissions;

using mineTix.Common.CommunicationService;
using mineTix.Common.DataService;
using mineTix.Common.MonitorConfiguration;
using mineTix.Common;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for frmMonitorWizard.
	/// </summary>
	public class frmMonitorWizard : System.Windows.Forms.Form
	{
		#region Constructor and Dispose

		/// <summary>
		/// Serial numbers of monitors whose load thread has been started and has not yet reported
		/// back. MonitorLoadComplete removes each one as it finishes, and the run counts as
		/// complete when the list is empty.
		/// </summary>
		private ArrayList _monitorsProcessed = new ArrayList();
		/// <summary>
		/// IP addresses of monitors sent for loading. On abort each one is released through
		/// tvCommunicationServiceUDP.RemoveIPInUse, and only the abort handler clears the list.
		/// </summary>
		private ArrayList _monitorProcessingIps = new ArrayList();
		/// <summary>
		/// Serial numbers of monitors whose load reported IsSuccess false.
		/// </summary>
		private ArrayList _monitorsFailed = new ArrayList();
		/// <summary>
		/// Selection pool: active-type monitors taken from the project's hold list. A monitor is
		/// removed while its load runs and is added back if the load fails.
		/// </summary>
		private tvMonitorCollection _monitors;
		/// <summary>
		/// Active-type monitors from the project's active list. IPTest searches them after the
		/// pool, and the template selector receives them.
		/// </summary>
		private tvMonitorCollection _monitorsActive;
		/// <summary>
		/// Monitors whose load succeeded in the current run. This collection is the payload of
		/// WizardEvent when the run completes.
		/// </summary>
		private tvMonitorCollection _processedMonitors; 
		/// <summary>
		/// Working templates shared by reference with every step control. Each panel's
		/// SettingsUpdate or MonitorUpdate writes into these objects.
		/// </summary>
		private tvMonitorSettings _monitorSettings = new tvMonitorSettings();
		private tvDeviceSettings _deviceSettings = new tvDeviceSettings();
		/// <summary>
		/// Monitors chosen on the save panel, captured when a load starts.
		/// </summary>
		private tvMonitorActive[] _selectedMonitors;
		private tekWizardSteps _currentStep;
		private tekWizardSteps _previousStep;
		private bool _returnValue = false;
		/// <summary>
		/// Port number to port name, as captured by GetOriginals and handed to
		/// tvMacroHelper.OriginalPorts.
		/// </summary>
		private Hashtable _originalPorts = new Hashtable();
		/// <summary>
		/// Copy of the device macros taken by GetOriginals and passed to the script composer as its
		/// baseline.
		/// </summary>
		private tvMacroCollection _originalMacros;
		private string _pathTemplates;
		private string _pathDrivers;
		/// <summary>
		/// Per-port driver entries handed to every tvMonitorLoader. They are rebuilt by
		/// cmdFinish_Click for each save and replaced by a single file for a bus load.
		/// </summary>
		private string[] _driverFiles;
		
		private tvProject _project;
		/// <summary>
		/// Set by Update ROM and never reset in this class. While it is true, ShowPanel keeps
		/// Previous and Update disabled and gives the save panel no template path.
		/// </summary>
		private bool ROMUpdate;
		private frmMonitorLoading _monitorLoading;
		/// <summary>
		/// Every load thread started by this form, so that the abort handler can find the ones
		/// still running.
		/// </summary>
		private ArrayList loadThreads;
		/// <summary>
		/// Application settings. The wizard's position and size are read from it at construction
		/// and written back when the form closes.
		/// </summary>
		private tvPrivaLiaSettings _settings;
		/// <summary>
		/// True when the project file name ends in "debug.tvp". In that case each completed load
		/// saves its loader log beside the executable.
		/// </summary>
		private bool _isDebugMode;

		/// <summary>
		/// panel4, panel5 and panel6 host the hardware, script and events controls. The remaining
		/// step controls sit directly on the form and are switched by their own Visible flags.
		/// </summary>
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button cmdUpdate;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdPrevious;
		private System.Windows.Forms.Button cmdNext;
		private System.Windows.Forms.Button cmdFinish;
		private System.Windows.Forms.GroupBox groupBox1;
		private ucWizardHardwareInformation ucWizardHardwareInformation;
		private ucWizardScriptComposer ucWizardScriptComposer;
		private System.Windows.Forms.PictureBox pbStatus;
		private System.Windows.Forms.PictureBox pbHeader;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.Label lblStep1;
		private System.Windows.Forms.Label lblStep2;
		private System.Windows.Forms.Label lblStep3;
		private System.Windows.Forms.Label lblStep4;
		private System.Windows.Forms.Label lblStep5;
		private System.Windows.Forms.Label lblStep6;
		private System.Windows.Forms.Label lblStep7;
		private System.Windows.Forms.Label lblStep8;
		private System.Windows.Forms.Label label1;
		private ucWizardConfigurationSelector uc1Start;
		private ucWizardFacilityServerName uc2Location;
		private ucWizardServerInformation uc3Settings;
		private ucWizardScheduleDefinition uc7Schedule;
		private ucWizardSaveAndStore uc8Save;
		private ucWizardEvents ucWizardEvents1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Builds the form, hooks the step controls' events into this form and restores the saved
		/// window geometry. InitializeComponent must run first because it creates every control
		/// that the later lines subscribe to or position.
		/// </summary>
		public frmMonitorWizard(ref tvPrivaLiaSettings settings)
		{
			_settings = settings;
			_pathDrivers = settings.PathDrivers;
			_pathTemplates = settings.PathTemplates;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Moves the step views onto one shared area, so that ShowPanel only has to toggle
			// visibility.
			PanelsInitialize();
			ROMUpdate = false;
			loadThreads = new ArrayList();
			uc1Start.TemplateSelected += new EventHandler(ucWizardConfigurationSelector_TemplateSelected);
			uc1Start.MonitorTemplateDeleted +=new EventHandler(uc1Start_MonitorTemplateDeleted);
			uc1Start.DeviceTemplateDeleted +=new EventHandler(uc1Start_DeviceTemplateDeleted);
			ucWizardHardwareInformation.PortChanged += new EventHandler(ucWizardHardwareInformation_PortChanged);
			uc8Save.SaveChanged +=new EventHandler(ucWizardSaveAndStore_SaveChanged);
			uc8Save.TekBusLoad +=new EventHandler(uc8Save_TekBusLoad);
			// The settings panel's IP check request runs IPTest, which reports any duplicate
			// address in the project.
			uc3Settings.IPSettingsCheck += new tvEventHandler(IPSettings_Check);

			// Geometry comes from the values that frmMonitorWizard_FormClosing stored on the
			// previous close.
			Left = settings.WizardLeft;
			Top = settings.WizardTop;
			Width = settings.WizardWidth;
			Height = settings.WizardHeight;
			uc1Start.SetSize();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Starts a bus load for every monitor selected on the save panel, using the single driver
		/// file and the load address chosen there. Each monitor is copied, given the column map and
		/// port filter of a blank phantom, and handed to a tvMonitorLoader on its own thread.
		/// Results arrive through WizardMonitorLoadComplete in the same way as a normal load.
		/// </summary>
		private void uc8Save_TekBusLoad(object sender, EventArgs e)
		{
			// Blank phantom used as the pattern for each monitor's temporary device record.
			mineTix.Common.tvMonitorPhantom phantom = new mineTix.Common.tvMonitorPhantom(); 
			// The bus option is counted from LoadTekBusDriver1. Load address 1 selects it and address
			// 3 selects LoadTekBusDriver1 + 2. An address of 0 or below steps before it.
			tvMonitorLoader.LoadOption bus = (tvMonitorLoader.LoadOption)((int)(tvMonitorLoader.LoadOption.LoadTekBusDriver1 + (uc8Save.TekBusDevice.TekBusLoadAddress - 1)));
			string monitorLogFileName = string.Empty;
			string monitorSetupFileName = string.Empty;
			// A bus load sends exactly one driver file, so the array replaces the per-port list
			// that cmdFinish_Click built.
			_driverFiles = new string[1];
			_driverFiles[0] = uc8Save.TekBusDevice.TekBusLoadFile;
			int deviceNumber = (int)(uc8Save.TekBusDevice.TekBusLoadDevice);
			// The bus ID is "T" followed by the device number, the load address and the load type
			// as text. For example, device 2, address 1 and type "X" give "T21X".
			string _TekBusID = "T" + deviceNumber.ToString() + uc8Save.TekBusDevice.TekBusLoadAddress.ToString() + uc8Save.TekBusDevice.TekBusLoadType;

			_selectedMonitors = uc8Save.SelectedMonitors;
			// Returns before any loading window or thread is created, so an empty selection leaves
			// nothing to clean up.
			if (_selectedMonitors == null || _selectedMonitors.Length == 0)
			{
				MessageBox.Show("Select TekMonitor(s) targeted for TekBus Loading");
				return; 
			}
			// The loading window is reused across loads. A new one is created only when none
			// exists or the previous one was closed, and its AbortEvent is wired at that point.
			if (_monitorLoading == null || _monitorLoading.IsDisposed)
			{
				_monitorLoading = new frmMonitorLoading();
				_monitorLoading.AbortEvent += new EventHandler(MonitorLoadingAbortEvent);
				Application.DoEvents();
			}
			// A fresh collection, so that the completion event reports only the monitors of this
			// bus load.
			_processedMonitors = new tvMonitorCollection();

			foreach (tvMonitorActive activeMonitor in _selectedMonitors)
			{
				// Takes the monitor out of the selection pool while it loads. MonitorLoadComplete
				// adds it back on failure.
				RemoveMonitorFromList(activeMonitor.SerialNumber); 
                tvMonitorActive activePhantom = new tvMonitorActive(activeMonitor); // this makes a copy of the current active monitor.
				mineTix.Common.tvMonitorPhantom deviceInfo = new mineTix.Common.tvMonitorPhantom(phantom);
				deviceInfo.SerialNumber = tvMonitorPhantomHelper.Instance.GetSerialNumber();	//Define a temporary SerialNumber.
				// The serial is recorded before the thread starts, so that a fast completion still
				// finds it to remove.
				_monitorsProcessed.Add(activeMonitor.SerialNumber); 
				_monitorProcessingIps.Add(activeMonitor.IPAddress); 
				// Reads the second character of the copy's serial, so the serial must be at least
				// two characters long.
				if (activePhantom.SerialNumber[1] == 'P')
				{
					activePhantom.ModelNumber = 5;
				}
				// A monitor with no columns of its own falls back to the project's default column
				// map.
				if (activePhantom.MonitorColumns.Count == 0)
				{
					deviceInfo.MonitorColumnSet(_project.DefaultMonitorColumnMap);
				}
				else
				{
					deviceInfo.MonitorColumnSet(activePhantom.MonitorColumns);
				}
				// Log and setup file paths sit in the application folder and are named after the
				// monitor's serial number.
				monitorLogFileName = Application.StartupPath + "\\" + activePhantom.SerialNumber + ".log";
				monitorSetupFileName = Application.StartupPath + "\\" + activePhantom.SerialNumber + ".cob";
				// Copies the chosen columns and the phantom's port filter onto the monitor copy
				// that the loader will update.
				activePhantom.MonitorColumnSet(deviceInfo.MonitorColumns);
				activePhantom.SetReportFilter(deviceInfo.Ports);
				tvMonitorLoader monitorLoader = new tvMonitorLoader(); 
				monitorLoader.MonitorLoaded += new tvMonitorLoadEventHandler(WizardMonitorLoadComplete);
				monitorLoader.TekBusID = _TekBusID;
				monitorLoader.LoadProgress += new tvProgressEventHandler(_monitorLoading.LoadingProgressIndicator);
				// The copy and the temporary device record are passed by reference together with
				// the bus option. The false argument is the throttle flag, which the normal load
				// takes from the save panel instead.
				monitorLoader.MonitorLoadSet(ref activePhantom, ref deviceInfo, _pathDrivers, monitorLogFileName, monitorSetupFileName, _driverFiles, bus, false, uc8Save.SwitcherPassThru, uc8Save.SwitcherMVPassThru);
				monitorLoader.MonitorLoadTemplateSet(ref _monitorSettings,ref _deviceSettings);
				// Each monitor loads on its own thread, and loadThreads keeps the thread so that
				// an abort can find it.
				Thread thread = new Thread(new ThreadStart(monitorLoader.MonitorLoadStart));
				loadThreads.Add(thread);
				thread.Start();
				_monitorLoading.ShowAsLoading(this);
			}
			// Clears the selection and serial box, so that the next load needs a new choice.
			uc8Save.SelectedMonitors = null;
			uc8Save.SerialNumberClear();	// reset text box for next use.
		}

		/// <summary>
		/// Entry point: takes the project and location hierarchy, prepares the monitor lists and
		/// template list, and shows the wizard on its first step. If _returnValue is set, the
		/// return value depends on the save action. Action 0 returns the selected monitors, action
		/// 1 returns a new phantom built from the working templates, and actions 2 and 3 return an
		/// empty collection.
		/// </summary>
		public tvMonitorCollection MonitorAdd(ref tvProject project, DataTable heirarchy)
		{
			_project = project; 
			IMonitor newMonitor = null;
			tvMonitorCollection monitorsAdd = new tvMonitorCollection();
			_isDebugMode = project.FileName.EndsWith("debug.tvp");
			_monitors = new tvMonitorCollection(); 
			_monitorsActive = new tvMonitorCollection();
			// Only entries whose MonitorType is tvMonitorActive are kept in either list, so later
			// loops can cast them to tvMonitorActive.
			foreach (IMonitor monitor in project.MonitorsActive)
			{
				if(monitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					_monitorsActive.Add(monitor);
				}
			}
			// Monitors on hold form the pool that the start and save panels offer for selection.
			foreach (IMonitor monitor in project.MonitorsInHold)
			{
				if(monitor.MonitorType == tvMonitorType.tvMonitorActive)
				{
					_monitors.Add(monitor);
				}
			}
			// _previousStep is still nullStep at this point, so the first ShowPanel call commits
			// nothing and only shows the template selector.
			_currentStep = tekWizardSteps.selectTemplate; 
			LoadSettings(_pathTemplates); 
			uc2Location.SetHeirarchy(heirarchy);
			ucWizardHardwareInformation.DriverPathSet(_pathDrivers);
			// Passes the monitor template's normal and security message lists and the device's
			// macro limit into the device settings.
			_deviceSettings.SetNames(_monitorSettings.MessagesNormal,_monitorSettings.MessagesSecurity,_deviceSettings.MaxMacros);
			
			// The empty name is only used by the script composer. It is passed through every
			// ShowPanel call in this class.
			ShowPanel("");

			base.Show();
			if (_returnValue)
			{
				switch(uc8Save.MonitorAction)
				{
					case 0:		// Monitor.
						if (_selectedMonitors != null)
						{
							foreach(tvMonitorActive activeMonitor in _selectedMonitors)
							{
								monitorsAdd.Add(activeMonitor);
							}
						}
						break;

					case 1:		// Phantom Monitor
						newMonitor = new tvMonitorPhantom(ref _monitorSettings,ref _deviceSettings);				
						monitorsAdd.Add(newMonitor);
						break;

					case 2:		// Cancel Only copy templates
						break;

					case 3:		// TekBus Load
						break;
				}
			}
			return monitorsAdd;
		}

		/// <summary>
		/// Reads every monitor and device template from the template folder and hands them,
		/// together with the working copies by reference, to the selector panel.
		/// </summary>
		private void LoadSettings(string pathTemplates)
		{
			tvMonitorSettingsCollection monitorSettings = DataService.tvDataServiceMonitorSettings.GetMonitorSettingsCollection(pathTemplates);
			tvDeviceSettingsCollection deviceSettings = DataService.tvDataServiceDeviceSettings.GetDeviceSettingsCollection(pathTemplates);
			uc1Start.SettingsShow(ref _monitorSettings,ref _deviceSettings,monitorSettings, deviceSettings, ref _monitorsActive);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMonitorWizard));
			this.cmdNext = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.pbStatus = new System.Windows.Forms.PictureBox();
			this.pbHeader = new System.Windows.Forms.PictureBox();
			this.cmdFinish = new System.Windows.Forms.Button();
			this.cmdUpdate = new System.Windows.Forms.Button();
			this.cmdPrevious = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.lblStep1 = new System.Windows.Forms.Label();
			this.lblStep2 = new System.Windows.Forms.Label();
			this.lblStep3 = new System.Windows.Forms.Label();
			this.lblStep4 = new System.Windows.Forms.Label();
			this.lblStep5 = new System.Windows.Forms.Label();
			this.lblStep6 = new System.Windows.Forms.Label();
			this.lblStep7 = new System.Windows.Forms.Label();
			this.lblStep8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ucWizardEvents1 = new ucWizardEvents();
			this.uc8Save = new ucWizardSaveAndStore();
			this.uc7Schedule = new ucWizardScheduleDefinition();
			this.uc3Settings = new ucWizardServerInformation();
			this.ucWizardHardwareInformation = new ucWizardHardwareInformation();
			this.ucWizardScriptComposer = new ucWizardScriptComposer();
			this.uc1Start = new ucWizardConfigurationSelector();
			this.uc2Location = new ucWizardFacilityServerName();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdNext
			// 
			this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdNext.Location = new System.Drawing.Point(464, 436);
			this.cmdNext.Name = "cmdNext";
			this.cmdNext.Size = new System.Drawing.Size(86, 24);
			this.cmdNext.TabIndex = 1;
			this.cmdNext.Text = "Next >>";
			this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCancel.Location = new System.Drawing.Point(288, 436);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(86, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// panel4
			// 
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel4.Controls.Add(this.ucWizardHardwareInformation);
			this.panel4.Location = new System.Drawing.Point(144, 104);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(496, 320);
			this.panel4.TabIndex = 15;
			this.panel4.Visible = false;
			// 
			// panel5
			// 
			this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel5.Controls.Add(this.ucWizardScriptComposer);
			this.panel5.Location = new System.Drawing.Point(232, 136);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(408, 232);
			this.panel5.TabIndex = 16;
			this.panel5.Visible = false;
			// 
			// panel6
			// 
			this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel6.Controls.Add(this.ucWizardEvents1);
			this.panel6.Location = new System.Drawing.Point(248, 128);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(392, 248);
			this.panel6.TabIndex = 17;
			this.panel6.Visible = false;
			// 
			// pbStatus
			// 
			this.pbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.pbStatus.Image = ((System.Drawing.Image)(resources.GetObject("pbStatus.Image")));
			this.pbStatus.Location = new System.Drawing.Point(0, 128);
			this.pbStatus.Name = "pbStatus";
			this.pbStatus.Size = new System.Drawing.Size(32, 256);
			this.pbStatus.TabIndex = 2;
			this.pbStatus.TabStop = false;
			// 
			// pbHeader
			// 
			this.pbHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pbHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
			this.pbHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbHeader.Location = new System.Drawing.Point(0, 0);
			this.pbHeader.Name = "pbHeader";
			this.pbHeader.Size = new System.Drawing.Size(648, 104);
			this.pbHeader.TabIndex = 1;
			this.pbHeader.TabStop = false;
			// 
			// cmdFinish
			// 
			this.cmdFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdFinish.Location = new System.Drawing.Point(552, 436);
			this.cmdFinish.Name = "cmdFinish";
			this.cmdFinish.Size = new System.Drawing.Size(86, 24);
			this.cmdFinish.TabIndex = 2;
			this.cmdFinish.Text = "Finish";
			this.cmdFinish.Click += new System.EventHandler(this.cmdFinish_Click);
			// 
			// cmdUpdate
			// 
			this.cmdUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdUpdate.Location = new System.Drawing.Point(88, 436);
			this.cmdUpdate.Name = "cmdUpdate";
			this.cmdUpdate.Size = new System.Drawing.Size(86, 24);
			this.cmdUpdate.TabIndex = 4;
			this.cmdUpdate.Text = "Update ROM";
			this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
			// 
			// cmdPrevious
			// 
			this.cmdPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdPrevious.Location = new System.Drawing.Point(376, 436);
			this.cmdPrevious.Name = "cmdPrevious";
			this.cmdPrevious.Size = new System.Drawing.Size(86, 24);
			this.cmdPrevious.TabIndex = 0;
			this.cmdPrevious.Text = "<< Previous";
			this.cmdPrevious.Visible = false;
			this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Location = new System.Drawing.Point(0, 423);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(648, 8);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 463);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.statusBarPanel1,
				this.statusBarPanel2,
				this.statusBarPanel3});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(648, 22);
			this.statusBar1.TabIndex = 24;
			this.statusBar1.Text = "statusBar1";
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Name = "statusBarPanel1";
			this.statusBarPanel1.Text = "statusBarPanel1";
			this.statusBarPanel1.Width = 210;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel2.Name = "statusBarPanel2";
			this.statusBarPanel2.Text = "statusBarPanel2";
			this.statusBarPanel2.Width = 210;
			// 
			// statusBarPanel3
			// 
			this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel3.Name = "statusBarPanel3";
			this.statusBarPanel3.Text = "statusBarPanel3";
			this.statusBarPanel3.Width = 210;
			// 
			// lblStep1
			// 
			this.lblStep1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep1.Location = new System.Drawing.Point(40, 122);
			this.lblStep1.Name = "lblStep1";
			this.lblStep1.Size = new System.Drawing.Size(88, 16);
			this.lblStep1.TabIndex = 25;
			this.lblStep1.Text = "START";
			this.lblStep1.Click += new System.EventHandler(this.lblStep1_Click);
			this.lblStep1.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// lblStep2
			// 
			this.lblStep2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep2.Location = new System.Drawing.Point(40, 158);
			this.lblStep2.Name = "lblStep2";
			this.lblStep2.Size = new System.Drawing.Size(88, 16);
			this.lblStep2.TabIndex = 26;
			this.lblStep2.Text = "LOCATION";
			this.lblStep2.Click += new System.EventHandler(this.lblStep2_Click);
			this.lblStep2.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// lblStep3
			// 
			this.lblStep3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep3.Location = new System.Drawing.Point(40, 194);
			this.lblStep3.Name = "lblStep3";
			this.lblStep3.Size = new System.Drawing.Size(88, 16);
			this.lblStep3.TabIndex = 27;
			this.lblStep3.Text = "SETTINGS";
			this.lblStep3.Click += new System.EventHandler(this.lblStep3_Click);
			this.lblStep3.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// lblStep4
			// 
			this.lblStep4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep4.Location = new System.Drawing.Point(40, 230);
			this.lblStep4.Name = "lblStep4";
			this.lblStep4.Size = new System.Drawing.Size(88, 16);
			this.lblStep4.TabIndex = 28;
			this.lblStep4.Text = "DEVICES";
			this.lblStep4.Click += new System.EventHandler(this.lblStep4_Click);
			this.lblStep4.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// lblStep5
			// 
			this.lblStep5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep5.Location = new System.Drawing.Point(40, 266);
			this.lblStep5.Name = "lblStep5";
			this.lblStep5.Size = new System.Drawing.Size(88, 16);
			this.lblStep5.TabIndex = 29;
			this.lblStep5.Text = "MACROS";
			this.lblStep5.Click += new System.EventHandler(this.lblStep5_Click);
			this.lblStep5.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// lblStep6
			// 
			this.lblStep6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep6.Location = new System.Drawing.Point(40, 302);
			this.lblStep6.Name = "lblStep6";
			this.lblStep6.Size = new System.Drawing.Size(88, 16);
			this.lblStep6.TabIndex = 30;
			this.lblStep6.Text = "EVENTS";
			this.lblStep6.Click += new System.EventHandler(this.lblStep6_Click);
			this.lblStep6.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// lblStep7
			// 
			this.lblStep7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep7.Location = new System.Drawing.Point(40, 338);
			this.lblStep7.Name = "lblStep7";
			this.lblStep7.Size = new System.Drawing.Size(96, 16);
			this.lblStep7.TabIndex = 31;
			this.lblStep7.Text = "SCHEDULES";
			this.lblStep7.Click += new System.EventHandler(this.lblStep7_Click);
			this.lblStep7.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep7.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// lblStep8
			// 
			this.lblStep8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep8.Location = new System.Drawing.Point(40, 374);
			this.lblStep8.Name = "lblStep8";
			this.lblStep8.Size = new System.Drawing.Size(88, 16);
			this.lblStep8.TabIndex = 32;
			this.lblStep8.Text = "FINISH";
			this.lblStep8.Click += new System.EventHandler(this.lblStep8_Click);
			this.lblStep8.MouseLeave += new System.EventHandler(this.CursorSetAsDefault);
			this.lblStep8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CursorSetAsHand);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 440);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 33;
			this.label1.Text = "label1";
			this.label1.Visible = false;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// ucWizardEvents1
			// 
			this.ucWizardEvents1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ucWizardEvents1.Location = new System.Drawing.Point(0, 10);
			this.ucWizardEvents1.Name = "ucWizardEvents1";
			this.ucWizardEvents1.Size = new System.Drawing.Size(392, 238);
			this.ucWizardEvents1.TabIndex = 1;
			// 
			// uc8Save
			// 
			this.uc8Save.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uc8Save.AutoScroll = true;
			this.uc8Save.Location = new System.Drawing.Point(120, 120);
			this.uc8Save.Name = "uc8Save";
			this.uc8Save.SelectedMonitors = null;
			this.uc8Save.Size = new System.Drawing.Size(464, 311);
			this.uc8Save.TabIndex = 0;
			this.uc8Save.TekBusDevice = null;
			// 
			// uc7Schedule
			// 
			this.uc7Schedule.Location = new System.Drawing.Point(112, 264);
			this.uc7Schedule.Name = "uc7Schedule";
			this.uc7Schedule.Size = new System.Drawing.Size(416, 278);
			this.uc7Schedule.TabIndex = 35;
			// 
			// uc3Settings
			// 
			this.uc3Settings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uc3Settings.Location = new System.Drawing.Point(128, 136);
			this.uc3Settings.Name = "uc3Settings";
			this.uc3Settings.Size = new System.Drawing.Size(480, 288);
			this.uc3Settings.TabIndex = 34;
			// 
			// ucWizardHardwareInformation
			// 
			this.ucWizardHardwareInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ucWizardHardwareInformation.Location = new System.Drawing.Point(8, 8);
			this.ucWizardHardwareInformation.Name = "ucWizardHardwareInformation";
			this.ucWizardHardwareInformation.Size = new System.Drawing.Size(472, 332);
			this.ucWizardHardwareInformation.TabIndex = 0;
			// 
			// ucWizardScriptComposer
			// 
			this.ucWizardScriptComposer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ucWizardScriptComposer.Location = new System.Drawing.Point(8, 8);
			this.ucWizardScriptComposer.Name = "ucWizardScriptComposer";
			this.ucWizardScriptComposer.Size = new System.Drawing.Size(392, 216);
			this.ucWizardScriptComposer.TabIndex = 0;
			// 
			// uc1Start
			// 
			this.uc1Start.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uc1Start.Location = new System.Drawing.Point(128, 288);
			this.uc1Start.Name = "uc1Start";
			this.uc1Start.Size = new System.Drawing.Size(480, 288);
			this.uc1Start.TabIndex = 0;
			// 
			// uc2Location
			// 
			this.uc2Location.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uc2Location.Location = new System.Drawing.Point(112, 240);
			this.uc2Location.Name = "uc2Location";
			this.uc2Location.Size = new System.Drawing.Size(448, 272);
			this.uc2Location.TabIndex = 0;
			// 
			// frmMonitorWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 485);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.uc8Save);
			this.Controls.Add(this.uc7Schedule);
			this.Controls.Add(this.uc3Settings);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.lblStep8);
			this.Controls.Add(this.lblStep7);
			this.Controls.Add(this.lblStep6);
			this.Controls.Add(this.lblStep5);
			this.Controls.Add(this.lblStep4);
			this.Controls.Add(this.lblStep3);
			this.Controls.Add(this.lblStep2);
			this.Controls.Add(this.lblStep1);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdUpdate);
			this.Controls.Add(this.cmdPrevious);
			this.Controls.Add(this.cmdFinish);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdNext);
			this.Controls.Add(this.pbHeader);
			this.Controls.Add(this.pbStatus);
			this.Controls.Add(this.uc1Start);
			this.Controls.Add(this.uc2Location);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMonitorWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TekWizard";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMonitorWizard_FormClosing);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Skips straight to the save step to push a ROM update. ShowPanel first commits whichever
		/// panel was open.
		/// </summary>
		private void cmdUpdate_Click(object sender, System.EventArgs e)
		{
			// Monitor ROM Update
			_previousStep = _currentStep; 
			_currentStep = tekWizardSteps.finish;
			// Remains set for the life of the form, so Previous and Update stay disabled on every
			// later ShowPanel call.
			ROMUpdate = true;
			// set up device so it will not show in Devices step. (causes some Device data to be overwritten on unit)
			_deviceSettings.ModelNumber = 0;

			ShowPanel("");

			//disable ability to manually navigate
			lblStep1.Enabled = false;
			// Every step label is disabled, so the only way left is the save step.
			lblStep2.Enabled = false;
			lblStep3.Enabled = false;
			lblStep4.Enabled = false;
			lblStep5.Enabled = false;
			lblStep6.Enabled = false;
			lblStep7.Enabled = false;
			lblStep8.Enabled = false;
		}

		/// <summary>
		/// Closing after confirmation raises FormClosing, which stores the window geometry and
		/// closes any loading window.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			if (DialogResult.Yes == MessageBox.Show("Cancelling TekWizard - Continue?","WARNING",MessageBoxButtons.YesNo))
			{
				DialogResult = DialogResult.Cancel;
				_returnValue = false;
				this.Cursor = Cursors.Default;
				Close();

			}
		}

		/// <summary>
		/// Moves one step back by enum arithmetic. ShowPanel disables this button on the first
		/// step, so the step never drops to nullStep this way.
		/// </summary>
		private void cmdPrevious_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep; 
			_currentStep = (tekWizardSteps)(_currentStep - 1);

			ShowPanel("");
		}

		/// <summary>
		/// Only the first step is checked before moving on: both a monitor template and a device
		/// template must be chosen, tested by an empty name. Next is disabled on the save step, so
		/// the step never goes past finish.
		/// </summary>
		private void cmdNext_Click(object sender, System.EventArgs e)
		{
			if (_currentStep == tekWizardSteps.selectTemplate)
			{
				if (_monitorSettings.MonitorName == "")
				{
					MessageBox.Show("A TekMonitor Template has not been selected!");
					return;
				}
				if (_deviceSettings.TemplateName == "")
				{
					MessageBox.Show("A Device Template has not been selected!");
					return; 
				}
			}
			_previousStep = _currentStep; 
			_currentStep = (tekWizardSteps)(_currentStep + 1);

			ShowPanel("");
		}

		/// <summary>
		/// Removes the first pool entry with the given serial number. It returns straight after
		/// Remove, so the enumeration does not continue over the changed collection. It returns
		/// false when no entry matches.
		/// </summary>
		private bool RemoveMonitorFromList(string serialNumber)
		{
			foreach(tvMonitorActive activeMonitor in _monitors)
			{
				if (activeMonitor.SerialNumber == serialNumber)
				{
					_monitors.Remove(activeMonitor);
					return true;
				}
			}
			return false; 
		}

		/// <summary>
		/// Finish has two stages. On any step other than the save step, it commits that step,
		/// checks the macros and jumps to the save step. On the save step, it checks the macros
		/// again, commits the save panel, builds the driver list, saves the ticked templates,
		/// checks that the driver files exist and then runs the chosen action. Several prompts can
		/// stop it partway, leaving earlier saves in place.
		/// </summary>
		private void cmdFinish_Click(object sender, System.EventArgs e)
		{		
			int[] availablePorts = null;
			_returnValue = true;
			// The device model number decides which port numbers are scanned and how many driver
			// slots exist. Model 1 has no ports and no slots, model 2 has port 3 and one slot,
			// models 3 and 4 have five ports, and any other model has eight ports; both of the
			// last two get 13 slots.
			if (_deviceSettings.ModelNumber == 1)
			{
				_driverFiles = new string[0]; 
			}
			else if (_deviceSettings.ModelNumber == 2)
			{
				availablePorts = new int[] { 3 };
				_driverFiles = new string[1]; 
			}
			else if (_deviceSettings.ModelNumber == 3 || _deviceSettings.ModelNumber == 4)
			{
				availablePorts = new int[] { 2, 3, 4, 29, 26 }; 
				_driverFiles = new string[13]; 
			}
			else
			{
				availablePorts = new int[] { 2, 3, 4, 5, 6, 7, 29,26 }; 
				_driverFiles = new string[13];				 
			}

			int monitorAction = uc8Save.MonitorAction;
			bool save1 = uc8Save.SaveMonitorTemplate;
			bool save2 = uc8Save.SaveDeviceTemplate;
			string reportMessage = string.Empty;
			string monitorLogFileName = string.Empty;
			string monitorSetupFileName = string.Empty;
			ArrayList macroErrors = new ArrayList();

			// Pressing Finish early commits the open step directly, because ShowPanel does not run
			// until the end of this block.
			if (_currentStep != tekWizardSteps.finish)
			{
				switch (_currentStep)
				{
					case tekWizardSteps.selectTemplate:
						if (_monitorSettings.MonitorName == "")
						{
							MessageBox.Show("A TekMonitor Template has not been selected!");
							return;
						}
						if (_deviceSettings.TemplateName == "")
						{
							MessageBox.Show("A Device Template has not been selected!");
							return; 
						}
						// Snapshots the chosen device template's macros and port names before they
						// can be edited.
						GetOriginals(ref _deviceSettings);
						break;

					case tekWizardSteps.monitorLocation:
						uc2Location.MonitorUpdate(ref _monitorSettings);
						break;

					case tekWizardSteps.monitorSettings:
						uc3Settings.SettingsUpdate(ref _monitorSettings,ref _deviceSettings);
						break;

					case tekWizardSteps.deviceHardware:
						ucWizardHardwareInformation.MonitorUpdate(ref _monitorSettings,ref _deviceSettings);
						break;

					case tekWizardSteps.deviceScripting:
						ucWizardScriptComposer.SettingsUpdate(ref _deviceSettings);
						break;

					case tekWizardSteps.deviceInputs:
						ucWizardEvents1.MonitorUpdate(ref _deviceSettings);
						break;

					// An invalid schedule is not committed here, and the wizard still moves on to
					// the save step.
					case tekWizardSteps.deviceScheduling:	
						if (uc7Schedule.IsValid())
						{
							uc7Schedule.MonitorUpdate(ref _deviceSettings);
						}
						break;
				}
				//test macros for warnings and errors
				if (tvMacroHelper.TestMacros(_deviceSettings,null,macroErrors,false).Count > 0)
				{
					// Answering No sends the user back to the script step without leaving the save
					// step's flow.
					if (MessageBox.Show("Errors found in macros  Continue?","WARNING",MessageBoxButtons.YesNo)== DialogResult.No)
					{
						_currentStep = tekWizardSteps.deviceScripting;
						_previousStep =  tekWizardSteps.nullStep;	// prevents ShowPanel from wiping out changes in settings
						ShowPanel("");
						return;
					}
				}
				// ShowPanel is given the step just committed as the step being left, so its own
				// commit for that step runs as well.
				_previousStep = _currentStep; 
				_currentStep = tekWizardSteps.finish; 
				ShowPanel("");
				return;
			}
		
			//test macros for warnings and errors
			if (tvMacroHelper.TestMacros(_deviceSettings,null,macroErrors,false).Count > 0)
			{
				if (MessageBox.Show("Errors found in macros  Continue?","WARNING",MessageBoxButtons.YesNo)== DialogResult.No)
				{
					_currentStep = tekWizardSteps.deviceScripting;
					_previousStep =  tekWizardSteps.nullStep;	// prevents ShowPanel from wiping out changes in settings
					ShowPanel("");
					return;
				}
			}
			// Commits the save panel's choices, such as template names and the action, into both
			// templates before anything is saved or loaded.
			uc8Save.MonitorUpdate(ref _monitorSettings,ref _deviceSettings);


			
			// One device record built from the committed templates. It serves as the pattern
			// copied for each loaded monitor, and action 1 adds it to the project as it is.
			mineTix.Common.tvMonitorPhantom deviceInfo = new mineTix.Common.tvMonitorPhantom(ref _monitorSettings,ref _deviceSettings); 
			int port, availPort;
			char portType;
			int driverIndex=0;
			// Only ports that FindPort locates take a slot, so driverIndex counts found ports and
			// not listed ones. Any slot past the last found port stays null.
			if (_deviceSettings.ModelNumber >= 2)
			{
				foreach(int Port in availablePorts)
				{
					port = _deviceSettings.PlatformConfiguration.FindPort(Port,false);
					if (port != -1)
					{
					// Maps the port number to a type letter and a local number. For example, port
					// 3 becomes 's' and 2, port 29 becomes 'i' and 4, and port 26 becomes 'i' and
					// 5.
					if (Port >= 90)
					{
						availPort = Port - 80;
						portType = 't';
					}
					else if (Port >= 80)
					{
						availPort = Port - 74;
						portType = 'n';
					}
					// Apply correct link - relay port separately
					else if(Port >= 26)
					{
						availPort = 4;
						if(Port == 26)
							availPort = 5;
						portType = 'i';
					}
					else
					{
						availPort = Port - 1;
						portType = 's';
					}

					// A slot gets a file only if the port has a driver, a file name and is
					// enabled. Otherwise the slot holds an empty string, so that later slots keep
					// their positions. For model 3 and above the entry is prefixed, so that port 2
					// with file d.drv becomes "s1~d.drv". Model 2 gets the bare file name.
					if (_deviceSettings.PlatformConfiguration.PortConfigurations[port].Driver != null && _deviceSettings.PlatformConfiguration.PortConfigurations[port].DeviceDriverFileName != string.Empty && _deviceSettings.PlatformConfiguration.PortConfigurations[port].IsEnabled == true)
					{
						if(_deviceSettings.ModelNumber >= 3)
							_driverFiles[driverIndex++] = portType + availPort.ToString() + "~" + _deviceSettings.PlatformConfiguration.PortConfigurations[port].DeviceDriverFileName;
						else
							_driverFiles[driverIndex++] = _deviceSettings.PlatformConfiguration.PortConfigurations[port].DeviceDriverFileName;
					}
					else // driver not required.
					{
						_driverFiles[driverIndex++] = string.Empty; 
					}
					}
				}
			}
			if (save1)	//Monitor Template.  // Overwrites files in all cases.  Even when in update monitor mode and now saving templates.
			{
				// The template file is named after the template with a ".mtp" extension and is
				// written in the template folder. Declining to overwrite an existing file ends
				// Finish with nothing loaded.
				_monitorSettings.FileName = Path.Combine(_pathTemplates, _monitorSettings.TemplateName + ".mtp");
				_monitorSettings.FileDate = DateTime.Now.ToString();
				_monitorSettings.DeviceTemplateName = _deviceSettings.TemplateName;
				if (File.Exists(_monitorSettings.FileName))
				{
					if (MessageBox.Show("Overwrite TekMonitor Template", "TekWizard",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						
						// A failed overwrite shows a message and continues, while a failed first
						// save at 970 stops Finish.
						if (! tvDataServiceMonitorSettings.Save(ref _monitorSettings, true ) )
						{
							MessageBox.Show("Monitor Template Not Saved", "TekWizard");							
						}
					}
					else
					{
						return;
					}
				}
				else if (! tvDataServiceMonitorSettings.Save(ref _monitorSettings, false ) )
				{
					MessageBox.Show("Monitor Template Not Saved", "TekWizard");
					return;
				}
				reportMessage += "Host Template Saved\r\n";
			}
			if (save2)	// Device Template. // Overwrites files in all cases.  Even when in update monitor mode and not saving templates.
			{
				// The device template is saved with a ".dtp" extension. After an overwrite,
				// GetOriginals refreshes the macro and port baseline from what was written.
				_deviceSettings.FileName = Path.Combine(_pathTemplates, _deviceSettings.TemplateName + ".dtp");
				_deviceSettings.FileDate = DateTime.Now.ToString();
				if (File.Exists(_deviceSettings.FileName))
				{
					if (MessageBox.Show("Overwrite Device Template?","TekWizard",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						tvDataServiceDeviceSettings.Save(ref _deviceSettings, true); 
						GetOriginals(ref _deviceSettings);
					}
					else
					{
						return; 
					}
				}
				else 
				{
                    // If saving a new device template fails, the user is asked about going online.
                    // Yes ends Finish, and No carries on with the load.
                    if (tvDataServiceDeviceSettings.Save(ref _deviceSettings) == false)
                    {
                        if (MessageBox.Show(this, "The Project is currently Offline.  Do you want to go Online?", "PrivaLia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            return;
                        }
                    }
				}
				reportMessage += "Device Template Saved\r\n";
			}
			string message = "";
			// Index 0 is skipped. Each named driver file that is missing on disk is listed, and
			// one or more missing files cancel Finish after the templates have already been saved.
			for (int pIndex = 1; (pIndex < _deviceSettings.PlatformConfiguration.PortConfigurations.Count); pIndex++)
			{
				string filename = _deviceSettings.PlatformConfiguration.PortConfigurations[pIndex].DeviceDriverFileName;
				if ((filename != "") && (!File.Exists(filename)))
				{
						message += filename + "\r\n";
				}
			}
			if (message.Length > 0)
			{
				MessageBox.Show("Load Canceled Missing Driver File(s):\r\n\r\n" + message, "Loading Error");
				return;
			}
			switch (monitorAction)
			{
				case 0:		// Monitor Load
					// Open up Monitor Loading

					if (!_monitorSettings.DHCPEnabled)
					{
						// With a static address, a successful ping means some host already answers
						// on that IP.
						if (PingNetwork(_monitorSettings.IPAddress) == true)
						{
							if (MessageBox.Show("Duplicate IP Address found on net!  Save Anyway?","TekWizard",MessageBoxButtons.OKCancel) == DialogResult.Cancel)
							{
								return;
							}
						}
					}

					if (!_monitorSettings.DHCPEnabled)
					{
						// Also checks the project's own monitors. IPTest shows where the address
						// is already used before this prompt asks whether to continue.
						if (IPTest(_monitorSettings) == true)
						{
							if (MessageBox.Show("IP Address already defined in project!  Save Anyway?","TekWizard",MessageBoxButtons.OKCancel) == DialogResult.Cancel)
							{
								return;
							}
						}
					}

					uc8Save.LoadingShow("TekMonitor Loading ... Please Wait","");
					reportMessage = "TekMonitor Loaded";
					_selectedMonitors = uc8Save.SelectedMonitors;
					if (_selectedMonitors == null || _selectedMonitors.Length == 0)
					{
						MessageBox.Show("Select a TekMonitor to update", "TekWizard");
						return;
					}
					// Locks Cancel, the close box, Finish and Update while loads run.
					// MonitorLoadComplete or the abort handler turns them back on.
					cmdCancel.Enabled = false;
					ControlBox = false;
					cmdFinish.Enabled = false;
					cmdUpdate.Enabled = false;
					Application.DoEvents();
					if (_monitorLoading == null || _monitorLoading.IsDisposed)
					{
						_monitorLoading = new frmMonitorLoading();
						_monitorLoading.AbortEvent += new EventHandler(MonitorLoadingAbortEvent);
						Application.DoEvents();
					}
					// Resets the per-run tracking, so that completion counts only this run's
					// monitors.
					_monitorsProcessed.Clear();
					if (_processedMonitors == null)
					{
						_processedMonitors = new tvMonitorCollection();
					}
					else
					{
						_processedMonitors.Clear();
					}

					// Every selected unit's IP is checked against the template before any thread
					// starts, so cancelling here leaves no load running.
					foreach(tvMonitorActive activeMonitor in _selectedMonitors)
					{
						if (!_monitorSettings.DHCPEnabled && activeMonitor.IPAddress != _monitorSettings.IPAddress)
						{
							if (MessageBox.Show("Static IPs of Template and Unit Do Not Match:\r\n" +
								                "Template IP: " + _monitorSettings.IPAddress.ToString() + "\r\n" +
												"Unit IP: " + activeMonitor.IPAddress.ToString() + "\r\n" + 
												"Change Unit IP?" ,"WARNING",MessageBoxButtons.OKCancel) == 
								                DialogResult.Cancel)
							{
								cmdCancel.Enabled = true;
								cmdFinish.Enabled= true;
								return;
							}
						}
					}
					

					// Same per-monitor setup as the bus load, but the copy is based on the
					// committed template record. The load option and throttle come from the save
					// panel.
					foreach(tvMonitorActive activeMonitor in _selectedMonitors)
					{
						RemoveMonitorFromList(activeMonitor.SerialNumber); 
                        tvMonitorActive activePhantom = new tvMonitorActive(activeMonitor); // this makes a copy of the current active monitor.
                        mineTix.Common.tvMonitorPhantom phantomDevice = new mineTix.Common.tvMonitorPhantom(deviceInfo);
						phantomDevice.SerialNumber = tvMonitorPhantomHelper.Instance.GetSerialNumber();	//Define a temporary SerialNumber.
						_monitorsProcessed.Add(activeMonitor.SerialNumber); 
						_monitorProcessingIps.Add(activeMonitor.IPAddress); 
						if (activePhantom.MonitorColumns.Count == 0)
						{
							phantomDevice.MonitorColumnSet(_project.DefaultMonitorColumnMap);
						}
						else
						{
							phantomDevice.MonitorColumnSet(activePhantom.MonitorColumns);
						}
						monitorLogFileName = Application.StartupPath + "\\" + activePhantom.SerialNumber + ".log";
						monitorSetupFileName = Application.StartupPath + "\\" + activePhantom.SerialNumber + ".cob";
						activePhantom.MonitorColumnSet(phantomDevice.MonitorColumns);
						activePhantom.SetReportFilter(phantomDevice.Ports);
						tvMonitorLoader monitorLoader = new tvMonitorLoader(); 
						monitorLoader.MonitorLoaded += new tvMonitorLoadEventHandler(WizardMonitorLoadComplete);
						monitorLoader.LoadProgress += new tvProgressEventHandler(_monitorLoading.LoadingProgressIndicator);
						monitorLoader.MonitorLoadSet(ref activePhantom, ref phantomDevice ,  _pathDrivers, monitorLogFileName, monitorSetupFileName, _driverFiles ,(tvMonitorLoader.LoadOption)uc8Save.SaveRomImage, uc8Save.ThrottleEnable, uc8Save.SwitcherPassThru, uc8Save.SwitcherMVPassThru);
						monitorLoader.MonitorLoadTemplateSet(ref _monitorSettings,ref _deviceSettings);
						Thread thread = new Thread(new ThreadStart(monitorLoader.MonitorLoadStart));
						loadThreads.Add(thread);
						thread.Start();
						_monitorLoading.ShowAsLoading(this);
					}
					uc8Save.SelectedMonitors = null;
					uc8Save.SerialNumberClear();    // reset text box for next use.
					break;

				// Adds the template record to the project as a phantom monitor. WizardEvent is
				// raised at once on this thread, and IsRomLoad is true when the save panel's ROM
				// option is 2.
				case 1:		// add to project
					tvMonitorCollection phantoms = new tvMonitorCollection();
					phantoms.Add(deviceInfo);
					tvWizardLoadEventArgs eventArgs = new tvWizardLoadEventArgs(phantoms, uc8Save.MoveMonitorToProject);
					eventArgs.IsRomLoad = uc8Save.SaveRomImage == 2;
					WizardEvent(this, eventArgs);
					cmdFinish.Enabled = true; 
					reportMessage = "Phantom Monitor Created";
					MessageBox.Show(reportMessage);
					break;
				
				// Action 2 only saves templates, so nothing is left to do except offer to close
				// the wizard.
				case 2:
					cmdFinish.Enabled = true; 
					if (MessageBox.Show(this,"Do you want Close TekWizard?","TekWizard",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Close();
					}
					break;
				
				// The bus load is handed to the save panel.
				case 3: 	// Tekbus Load
					uc8Save.tb_Load();
					break;

				default:
					break;

			}
		}

		/// <summary>
		/// Raised by the loading window for a long-running load. Controls are re-enabled whatever
		/// the answer. On Yes, the pending serials are dropped, threads still in the Running state
		/// are aborted, the loader's in-process list is cleared and every IP in use is released.
		/// Only a thread whose state is exactly Running is aborted; a thread blocked in a wait
		/// reports WaitSleepJoin and is left alone.
		/// </summary>
		private void MonitorLoadingAbortEvent(object sender, EventArgs e)
		{
			ControlBox = true; 
			cmdCancel.Enabled = true;
			cmdFinish.Enabled= true;
			cmdUpdate.Enabled= true;
			if (MessageBox.Show(this,"Abnormally long running load, Abort Process?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				_monitorsProcessed.Clear(); 
				foreach(Thread thread in loadThreads)
				{
					if (thread.ThreadState == System.Threading.ThreadState.Running)
					{
						ThreadKill(thread);
					}
				}
				tvMonitorLoader.ClearMonitorsInProcess(); 
				foreach (string ip in _monitorProcessingIps)
				{
					tvCommunicationServiceUDP.RemoveIPInUse(ip);
				}
				_monitorProcessingIps.Clear(); 
			}
		}

		/// <summary>
		/// Demands the ControlThread permission before calling Thread.Abort, which raises
		/// ThreadAbortException inside the target thread.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, ControlThread=true)]
		private void ThreadKill(Thread thread)
		{
			thread.Abort();
		}

		/// <summary>
		/// Runs on the loader's thread. Invoke marshals the result onto the form's UI thread and
		/// waits for MonitorLoadComplete to finish. Any exception is discarded, whether it comes
		/// from Invoke on a closed form or from the handler itself.
		/// </summary>
		private void WizardMonitorLoadComplete(object sender, tvMonitorLoadEventArgs e)
		{
			object[] args = new object[] { sender, e };
			tvMonitorLoadEventHandler d = new tvMonitorLoadEventHandler(MonitorLoadComplete);
			try
			{
				this.Invoke(d, args);
			}
			catch(Exception) 
			{
			}
		}
		
		/// <summary>
		/// Runs on the UI thread for each finished load. A failure puts the monitor back in the
		/// pool, and a success adds it to _processedMonitors. When the last pending serial is gone,
		/// the controls are restored and WizardEvent fires once. For example, with three monitors
		/// selected, the first two completions only shrink the list, and the third raises the event
		/// carrying whichever of the three succeeded.
		/// </summary>
		private void MonitorLoadComplete(object sender, tvMonitorLoadEventArgs e)
		{
			tvMonitorLoader monitorLoader = (tvMonitorLoader)sender; 
			tvMonitorActive loadedActive = (tvMonitorActive)e.Active; 
			if (_monitorsProcessed.Contains(loadedActive.SerialNumber))
			{
				_monitorsProcessed.Remove(loadedActive.SerialNumber); 
			}

			if (_isDebugMode)
			{
				// In debug projects the loader's log replaces the serial-named log file in the
				// application folder.
				DataService.tvDataServiceLogger.LogSave(Path.Combine(Application.StartupPath, loadedActive.SerialNumber + ".log"), monitorLoader.LoadLog);
			}

			if (e.IsSuccess == false)
			{
				_monitorsFailed.Add(loadedActive.SerialNumber); 
				_monitors.Add(loadedActive);	// add load failures back into the monitor list to allow them to be selected again for the load attempt.
			}
			
			if (e.IsSuccess == true)
			{
				// Returns straight after removing, so the enumeration does not continue over the
				// changed collection.
				foreach(tvMonitorActive activeMonitor in _monitors)
				{
					if (activeMonitor.SerialNumber == loadedActive.SerialNumber)
					{
						_monitors.Remove(activeMonitor);
						break;
					}
				}
				_processedMonitors.Add(loadedActive); 
			}
			if (_monitorsProcessed.Count == 0)
			{
				cmdCancel.Enabled = true;
				cmdFinish.Enabled= true;
				cmdUpdate.Enabled= true;
				ControlBox = true; 
				_monitorLoading.ShowAsLoadingComplete();
				tvWizardLoadEventArgs eventArgs = new tvWizardLoadEventArgs(_processedMonitors, uc8Save.MoveMonitorToProject);
				eventArgs.IsRomLoad = uc8Save.SaveRomImage == 2;
				WizardEvent(this, eventArgs);
			}
		}

		/// <summary>
		/// Raised directly, without a null check, both for a finished load run and for the phantom
		/// action, so the caller must subscribe before Finish is used.
		/// </summary>
		public event tvWizardLoadEventHandler WizardEvent;

		#endregion

		#region Methods
		
		/// <summary>
		/// Puts the step controls at one origin and gives the three panels one size, replacing the
		/// designer's positions. All step views therefore overlap in one area and ShowPanel only
		/// switches which one is visible.
		/// </summary>
		private void PanelsInitialize()
		{
			int top = 104;										// PanelsInitialize
			int left = 144 ;
			int width = 496;
			int height = 320;

			uc1Start.Top = 112 ;
			uc1Start.Left = 152;

			uc2Location.Top = 112;
			uc2Location.Left = 152;


			uc3Settings.Top = 112;
			uc3Settings.Left = 152;

			uc7Schedule.Top = 112; 
			uc7Schedule.Left = 152 ; 

			uc8Save.Top = 112 ;
			uc8Save.Left = 152;

			PanelSizeSet(panel4,top,left,width, height);
			PanelSizeSet(panel5,top,left,width, height);
			PanelSizeSet(panel6,top,left,width, height);
		}

		private void PanelSizeSet(Panel panel, int top, int left, int width, int height)
		{
			panel.Top = top;
			panel.Left = left; 
			panel.Width = width; 
			panel.Height = height; 
		}
		
		/// <summary>
		/// Captures the device macros and the names of the port at index 1 and of ports 3 and 4
		/// (when FindPort finds them), keyed by port number. The result is published to
		/// tvMacroHelper along with a flag reset. Every caller passes _deviceSettings, so the
		/// parameter and the field refer to the same object, and index 1 must exist.
		/// </summary>
		private void GetOriginals(ref tvDeviceSettings deviceSettings)
		{
			_originalMacros = new tvMacroCollection(_deviceSettings.Macros);
			mineTix.Common.MonitorConfiguration.tvPortConfiguration pc = deviceSettings.PlatformConfiguration.PortConfigurations[1];
			_originalPorts[pc.PortNumber] = pc.PortName;
			int port = deviceSettings.PlatformConfiguration.FindPort(3,false);	
			if (port != -1)
			{
				pc = _deviceSettings.PlatformConfiguration.PortConfigurations[port];
				_originalPorts[pc.PortNumber] = pc.PortName;
			}
			port = deviceSettings.PlatformConfiguration.FindPort(4,false);	
			if (port != -1)
			{
				pc = _deviceSettings.PlatformConfiguration.PortConfigurations[port];
				_originalPorts[pc.PortNumber] = pc.PortName;
			}
			tvMacroHelper.OriginalPorts = _originalPorts;
			tvMacroHelper.ClearPortFlags();
		}

		/// <summary>
		/// Three phases: commit the step being left, optionally reset to fresh templates when
		/// returning to the first step, then show the current step and set the buttons. A declined
		/// hardware error or an invalid schedule returns before anything on screen changes.
		/// </summary>
		private void ShowPanel(string name)
		{
			Font bold   = new Font("Arial", (float)10, (FontStyle)FontStyle.Bold);
			Font normal = new Font("Arial", (float)10, (FontStyle)FontStyle.Regular);
			ArrayList keys = new ArrayList(); 
			switch (_previousStep)
			{
				case tekWizardSteps.selectTemplate:
					uc1Start.SettingsUpdate(ref _monitorSettings,ref _deviceSettings);
					lblStep1.Font = normal;
					GetOriginals(ref _deviceSettings);
					break;
				case tekWizardSteps.monitorLocation:
					uc2Location.MonitorUpdate(ref _monitorSettings);
					lblStep2.Font = normal;
					break;
				case tekWizardSteps.monitorSettings:
					uc3Settings.SettingsUpdate(ref _monitorSettings,ref _deviceSettings);
					lblStep3.Font = normal;
					break;
				case tekWizardSteps.deviceHardware:
					// Checks the external command list for undefined ports. If the user stops
					// here, the hardware step stays current and nullStep makes the next ShowPanel
					// commit nothing.
					ArrayList errors = _deviceSettings.TestExternalCommands();
					if (errors.Count > 0)
					{
						string error = string.Empty;
						foreach(string message in errors)
						{
							error += message + ",\r\n";
						}
						if (MessageBox.Show("Port undefined error found in ezLink feedback list: \r\n" + error +"\r\nContinue?","WARNING",MessageBoxButtons.YesNo)== DialogResult.No)
						{
							_currentStep = tekWizardSteps.deviceHardware;
							_previousStep =  tekWizardSteps.nullStep;	// prevents ShowPanel from wiping out changes in settings
							return;
						}
					}
					ucWizardHardwareInformation.MonitorUpdate(ref _monitorSettings,ref _deviceSettings);
					lblStep4.Font = normal;
					break;
				case tekWizardSteps.deviceScripting:
					ucWizardScriptComposer.SettingsUpdate(ref _deviceSettings);
					lblStep5.Font = normal;
					break;
				case tekWizardSteps.deviceInputs:
					ucWizardEvents1.MonitorUpdate(ref _deviceSettings);
					lblStep6.Font = normal;
					break;
				case tekWizardSteps.deviceScheduling:	
					if (!uc7Schedule.IsValid())
					{
						return;
					}
					uc7Schedule.MonitorUpdate(ref _deviceSettings);
					lblStep7.Font = normal;
					break;
				case tekWizardSteps.finish:
					uc8Save.MonitorUpdate(ref _monitorSettings,ref _deviceSettings);
					lblStep8.Font = normal;
					break;
				default:
					lblStep1.Font = normal;
					break;
			}
			// Returning to the first step from any step, including itself, asks whether to replace
			// the template. No lands on the location step instead. Yes reloads the template list
			// and starts again from empty working templates.
			if (_currentStep == tekWizardSteps.selectTemplate && _previousStep > tekWizardSteps.nullStep)
			{
				if (MessageBox.Show("Replace Template?","TekWizard",MessageBoxButtons.YesNo,MessageBoxIcon.Question)== DialogResult.No)
				{
					_currentStep = tekWizardSteps.monitorLocation;
				}
				else
				{
					LoadSettings(_pathTemplates);
					_deviceSettings = new tvDeviceSettings(); 
					_monitorSettings = new tvMonitorSettings();
					ucWizardHardwareInformation.SelectTab("tabPageSerialPorts");
					uc1Start.RestoreSelections(true);
				}
			}
			switch (_currentStep)
			{
				case tekWizardSteps.selectTemplate:
					lblStep1.Font = bold;
					// Each step's header image is loaded from the application folder, so the file
					// must exist there.
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar1.jpg"));
					uc1Start.SettingsShow(ref _monitorSettings,ref _deviceSettings, ref _monitors);
					break;
				case tekWizardSteps.monitorLocation:
					lblStep2.Font = bold;
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar2.jpg"));
					uc2Location.MonitorShow(ref _monitorSettings);
					break;
				case tekWizardSteps.monitorSettings:
					lblStep3.Font = bold;
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar3.jpg"));
					uc3Settings.SettingsShow(ref _monitorSettings,ref _deviceSettings);
					break;
				case tekWizardSteps.deviceHardware:
					lblStep4.Font = bold;
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar4.jpg"));
					ucWizardHardwareInformation.MonitorShow(ref _monitorSettings,ref _deviceSettings);
					break;
				case tekWizardSteps.deviceScripting:
					lblStep5.Font = bold;
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar5.jpg"));
					ucWizardScriptComposer.SettingsShow(ref _monitorSettings,ref _deviceSettings, name,_originalMacros);
					break;
				case tekWizardSteps.deviceInputs:
					lblStep6.Font = bold;
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar7.jpg"));
					ucWizardEvents1.MonitorShow(ref _deviceSettings);
					break;
				case tekWizardSteps.deviceScheduling:	
					lblStep7.Font = bold;
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar6.jpg"));
					uc7Schedule.MonitorShow(ref _deviceSettings);
					break;
				case tekWizardSteps.finish:
					lblStep8.Font = bold;
					pbHeader.Image = Image.FromFile(Path.Combine(Application.StartupPath, "TWtopbar8.jpg"));
					if (ROMUpdate)
					{
						// During a ROM update the save panel gets no template path.
						uc8Save.MonitorShow(ref _project, ref _monitorSettings,ref _deviceSettings,ref _monitors, null);
					}
					else
					{
						uc8Save.MonitorShow(ref _project, ref _monitorSettings,ref _deviceSettings,ref _monitors, _pathTemplates);
					}
					cmdFinish.Text = "Save"; 
					break;
			}
			cmdPrevious.Visible = true;
			cmdNext.Visible = true;
			// Exactly one step view is visible: the one matching _currentStep.
			uc1Start.Visible = _currentStep == tekWizardSteps.selectTemplate;
			uc2Location.Visible = _currentStep == tekWizardSteps.monitorLocation;
			uc3Settings.Visible = _currentStep == tekWizardSteps.monitorSettings;
			panel4.Visible = _currentStep == tekWizardSteps.deviceHardware;
			panel5.Visible = _currentStep == tekWizardSteps.deviceScripting;
			panel6.Visible = _currentStep == tekWizardSteps.deviceInputs;
			uc7Schedule.Visible = _currentStep == tekWizardSteps.deviceScheduling;
			uc8Save.Visible = _currentStep == tekWizardSteps.finish;
			AcceptButton = _currentStep == tekWizardSteps.finish ? cmdFinish : cmdNext;
			// Previous is enabled above the first step and Next below the save step.
			cmdPrevious.Enabled = _currentStep > tekWizardSteps.selectTemplate;
			cmdNext.Enabled = _currentStep < tekWizardSteps.finish;
			cmdFinish.Text = _currentStep == tekWizardSteps.finish ? "Save" : "Finish";
			// Finish is disabled only on the save step when the action is 2 and neither template
			// box is ticked, because there would be nothing to do.
			cmdFinish.Enabled = (_currentStep != tekWizardSteps.finish || uc8Save.MonitorAction != 2 || uc8Save.SaveMonitorTemplate || uc8Save.SaveDeviceTemplate);
			// The byte counts in the status bar are refreshed on every step change.
			CalculateFileSizes();
			if (ROMUpdate)
			{
				cmdPrevious.Enabled = false; 
				cmdUpdate.Enabled = false;
			}
		}

		/// <summary>
		/// Builds a temporary device record from the working templates and serializes it three
		/// ways. The status bar shows the byte lengths of the host stream, the INF configuration
		/// and the DCC configuration, in that order.
		/// </summary>
		private void CalculateFileSizes()
		{
			mineTix.Common.tvMonitorPhantom deviceInfo = new mineTix.Common.tvMonitorPhantom(ref _monitorSettings,ref _deviceSettings); 
			byte[] hostBuffer = tvMessageHelper.Instance.GetHostStream(ref deviceInfo);
			byte[] devccBuffer = deviceInfo.PlatformConfiguration.ToDCC(); 
			byte[] devinfBuffer = deviceInfo.PlatformConfiguration.ToINF(); 
			statusBarPanel1.Text = "Host Information: " + hostBuffer.Length.ToString();
			statusBarPanel2.Text = "Device Information: " + devinfBuffer.Length.ToString();
			statusBarPanel3.Text = "Device Configuration: " + devccBuffer.Length.ToString();
		}

		/// <summary>
		/// Commits the hardware panel as soon as a port changes, so that the sizes reflect the edit
		/// without leaving the step.
		/// </summary>
		private void ucWizardHardwareInformation_PortChanged(object sender, EventArgs e)
		{
			ucWizardHardwareInformation.MonitorUpdate(ref _monitorSettings,ref _deviceSettings);
			CalculateFileSizes();
		}

		/// <summary>
		/// Commits the newly picked templates at once, so that the sizes and the later step checks
		/// see them.
		/// </summary>
		private void ucWizardConfigurationSelector_TemplateSelected(object sender, EventArgs e)
		{
			uc1Start.SettingsUpdate(ref _monitorSettings,ref _deviceSettings);
			CalculateFileSizes();
		}

		/// <summary>
		/// Sends one echo with a fixed ASCII payload, DontFragment set and a 120 ms timeout. It
		/// returns true only when the reply status is Success. An exception from Send, such as
		/// PingException, propagates to the caller.
		/// </summary>
		private bool PingNetwork(string IPAddress)
		{
			Ping p = new Ping(); 
			PingOptions po = new PingOptions(); 
			po.DontFragment = true;
			string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa"; 
			byte[] dataArr = System.Text.Encoding.ASCII.GetBytes(data);
			int waitTime = 120;  

			PingReply pr = p.Send(IPAddress, waitTime, dataArr, po);
			if (pr.Status == IPStatus.Success)
			{
				return true;
			}
			else
			{
				return false; 
			}
		}


		/// <summary>
		/// Looks for the template's IP address first in the selection pool and then among the
		/// project's active monitors, stopping at the first match. On a match it shows that
		/// monitor's location, building, group, room, type and name, and it returns whether a match
		/// was found.
		/// </summary>
		private bool IPTest(tvMonitorSettings tm)
		{
			bool ipExists = false;
			IMonitor account = null;
			foreach (tvMonitorActive monitor in _monitors)
			{
				if (monitor.IPAddress == tm.IPAddress)
				{
					account = monitor;
					ipExists = true;
					break; 
				}
			}
			
			if (ipExists == false)
			{
				foreach(IMonitor monitor in _monitorsActive)
				{
					if(monitor.IPAddress == tm.IPAddress)
					{
						account = monitor;
						ipExists = true;
						break;
					}
				}
			}
			
			if (ipExists == true)
			{
				string location = "";
				string building = "";
				string room     = "";
				string group    = "";
				string type     = "";
				string name     = "";
				string sn       = "";

				if(account.MonitorType == tvMonitorType.tvMonitorActive)
				{
					tvMonitorActive active = (tvMonitorActive)account;
					location = active.Location;
					building = active.Building;
					group    = active.Group;
					room     = active.RoomName;
					sn       = active.SerialNumber;
					if(active.IsInHolding)
					{
						type = "In Hold";
					}
					else
					{
						type   = "Active";
					}
					name = active.Name;
				}
				else if (account.MonitorType == tvMonitorType.tvMonitorPhantom)
				{
					mineTix.Common.tvMonitorPhantom phantom = (mineTix.Common.tvMonitorPhantom)account;
					location = phantom.Location;
					building = phantom.Building;
					group    = phantom.Group;
					room     = phantom.RoomName;
					type     = "Phantom";
					name     = phantom.Name;
				}
				MessageBox.Show("IP Address " + account.IPAddress + " S/N " + sn + " already allocated in project at:\nLocation: " + location + "\nBuilding: " + building + "\nGroup: " + group + "\nRoom: " + room + "\nType: " + type + "\nName: " + name, "WARNING", MessageBoxButtons.OK);
			}

			return ipExists; 
		}
					
		/// <summary>
		/// Wraps the checked monitor's address in a temporary settings object, so that IPTest can
		/// show its duplicate warning. The result is not used.
		/// </summary>
		private void IPSettings_Check(object sender, tvEventArgs e)
		{
			tvMonitorActive activeMonitor = (tvMonitorActive)e.tvData;
			tvMonitorSettings settings = new tvMonitorSettings();
			settings.IPAddress = activeMonitor.IPAddress;
			IPTest(settings);
		}

		/// <summary>
		/// Applies the same Finish rule as ShowPanel whenever the save panel's action or save boxes
		/// change.
		/// </summary>
		private void ucWizardSaveAndStore_SaveChanged(object sender, EventArgs e)
		{
			cmdFinish.Enabled = (_currentStep != tekWizardSteps.finish || uc8Save.MonitorAction != 2 || uc8Save.SaveMonitorTemplate || uc8Save.SaveDeviceTemplate);
		}
 
		/// <summary>
		/// Order matters: Next and Previous step by adding or subtracting 1, and ShowPanel compares
		/// steps with &lt; and &gt;. nullStep, valued 0, means there is no step to commit.
		/// </summary>
		private enum tekWizardSteps 
		{
			nullStep = 0,
			selectTemplate, 
			monitorLocation, 
			monitorSettings,
			deviceHardware,
			deviceScripting,
			deviceInputs,
			deviceScheduling,
			finish
		}

		/// <summary>
		/// Each step label jumps straight to its step. ShowPanel still commits the step being left
		/// before showing the new one.
		/// </summary>
		private void lblStep1_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.selectTemplate;
			ShowPanel("");
		}

		private void lblStep2_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.monitorLocation;
			ShowPanel("");
		}

		private void lblStep3_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.monitorSettings;
			ShowPanel("");
		}

		private void lblStep4_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.deviceHardware;
			ShowPanel("");
		}

		private void lblStep5_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.deviceScripting;
			ShowPanel("");
		}

		private void lblStep6_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.deviceInputs;
			ShowPanel("");
		}

		private void lblStep7_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.deviceScheduling;
			ShowPanel("");
		}

		private void lblStep8_Click(object sender, System.EventArgs e)
		{
			_previousStep = _currentStep;
			_currentStep = tekWizardSteps.finish;
			ShowPanel("");
		}

		/// <summary>
		/// Shows the hand cursor over a step label whose name differs from "lblStep" followed by
		/// the current step's enum name.
		/// </summary>
		private void CursorSetAsHand(object sender, MouseEventArgs e)
		{
			string ControlName = ((Control)sender).Name;
			string current = "lblStep" + _currentStep.ToString();
			if (ControlName != current)
			{
			
				Cursor.Current = System.Windows.Forms.Cursors.Hand;
			}
		}

		private void CursorSetAsDefault(object sender, System.EventArgs e)
		{	
			Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Hidden label: it computes the same three sizes as CalculateFileSizes and opens a viewer
		/// on the host stream bytes.
		/// </summary>
		private void label1_Click(object sender, System.EventArgs e)
		{
			mineTix.Common.tvMonitorPhantom deviceInfo = new mineTix.Common.tvMonitorPhantom(ref _monitorSettings,ref _deviceSettings); 
			byte[] hostBuffer = tvMessageHelper.Instance.GetHostStream(ref deviceInfo);
			byte[] devccBuffer = deviceInfo.PlatformConfiguration.ToDCC(); 
			byte[] devinfBuffer = deviceInfo.PlatformConfiguration.ToINF(); 
			statusBarPanel1.Text = "Host Information: " + hostBuffer.Length.ToString();
			statusBarPanel2.Text = "Device Information: " + devinfBuffer.Length.ToString();
			statusBarPanel3.Text = "Device Configuration: " + devccBuffer.Length.ToString();

			frmTVDataStream frm = new frmTVDataStream(); 
			frm.MineTixStreamShow(hostBuffer);
		}

		/// <summary>
		/// Resets the working template to an empty one, so that the name check on Next fails until
		/// another template is picked.
		/// </summary>
		private void uc1Start_MonitorTemplateDeleted(object sender, EventArgs e)
		{
			_monitorSettings = new tvMonitorSettings(); 
		}

		private void uc1Start_DeviceTemplateDeleted(object sender, EventArgs e)
		{
			_deviceSettings = new tvDeviceSettings();
		}

		private void uc8Save_LoadProgressHandler(object sender, tvProgressEventArgs e)
		{
			uc8Save.LoadingShow(e.Header,e.Trailer);
			uc8Save.Update();
		}

		#endregion

		/// <summary>
		/// Stores the geometry only when the window is not minimized, so the values restored at the
		/// next construction come from a normal or maximized window. Any open loading window is
		/// closed with the wizard.
		/// </summary>
		private void frmMonitorWizard_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (WindowState != FormWindowState.Minimized)
			{
				_settings.WizardLeft = Left;
				_settings.WizardTop  = Top;
				_settings.WizardWidth = Width;
				_settings.WizardHeight = Height;
			}
			if (_monitorLoading != null && !_monitorLoading.IsDisposed)
				_monitorLoading.Close(); 
		}

		#region WindowsSDK
#region UnusedGarbage
		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern int FindWindow(
			string lpClassName, // class name
			string lpWindowName // window name
			);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern int GetClassName(
			IntPtr hWnd, // handle to window
			[System.Runtime.InteropServices.Out]System.Text.StringBuilder lpClassName,
			int nMaxCount
			);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern IntPtr FindWindowEx(IntPtr hwndParent,
			IntPtr hwndChildAfter,
			string lpszClass,
			string lpszWindow

			);
#endregion
		#endregion
		
		
	}
}
