/*
 * Shows one monitor as a tab page per port, each holding a control panel, plus an error tab.
 * MonitorShow reads the monitor's port list and model number to label tabs and build panels, drops
 * the tabs the model lacks, fills every panel and the status bar, then shows the form.
 * MonitorUpdate later refreshes only the panel or error list on the selected tab. Commands from
 * any panel and the error-clear button go through one UDP service object, using the monitor stored
 * by the last MonitorShow or MonitorUpdate. Assign UpdateEvent before MonitorShow, because
 * MonitorShow reads it then.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using mineTix.Common.CommunicationService;

namespace mineTix.Common.WinControls
{
    public class frmMonitorControl : System.Windows.Forms.Form
    {

        #region Defined Class Variables
        
        /// <summary>
        /// Values follow the order pages are added to tabControl1 in InitializeComponent (tabPage6,
        /// holding ucControlPanel5, comes before tabPage4). Each tab page carries its value in Tag,
        /// which MonitorUpdate casts to this enum.
        /// </summary>
        private enum tabItems : int
        {
            controlTab = 0,
            controlTab2 = 1,
            controlTab3 = 2,
            controlTab5 = 3,
            controlTab4 = 4,
            errorTab = 5,
            controlTab6 = 6,
            controlTab7 = 7,
            controlTab8 = 8
        }

        /// <summary>
        /// Null until MonitorShow receives a non-phantom monitor, and reset to null at the start of
        /// each MonitorShow. btnErrorsClear checks for null; the command handler passes it on as it
        /// is.
        /// </summary>
        private tvMonitorActive _monitor;
        private tvEventHandler _localDirtyEvent;
        private tvEventHandler _localCommandSet;
        private tvEventHandler _colorChangeEvent;
        /// <summary>
        /// Created with the form; the constructor calls QueueShutDown(true) on it right after
        /// InitializeComponent.
        /// </summary>
        private tvCommunicationServiceUDP _udpService = new tvCommunicationServiceUDP();
        /// <summary>
        /// Set only when MonitorShow gets an online monitor, so SerialNumber returns null before
        /// that.
        /// </summary>
        private string _serialNumber;
        #endregion

        #region Form controlss

        /// <summary>
        /// Written by the UpdateEvent setter and read only in MonitorShow, where it is added to
        /// every panel.
        /// </summary>
        public tvEventHandler _updateEvent;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.StatusBar statusBar1;
        private ucControlPanel ucControlPanel1;
        private mineTix.Common.WinControls.ucControlPanel ucControlPanel2;
        private ucControlPanel ucControlPanel3;
        private ucControlPanel ucControlPanel4;
        private System.Windows.Forms.Button btnClose;

        #endregion

        #region Form Designer Code

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button btnErrorsClear;
        private ucErrorList ucErrorList1;
        private System.Windows.Forms.TabPage tabPage6;
        private ucControlPanel ucControlPanel5;
        private System.Windows.Forms.TabPage tabPage7;
        private ucControlPanel ucControlPanel6;
        private System.Windows.Forms.TabPage tabPage8;
        private ucControlPanel ucControlPanel7;
        private System.Windows.Forms.TabPage tabPage9;
        private ucControlPanel ucControlPanel8;


        #endregion

        #region methods
        
        public frmMonitorControl()
		{
			InitializeComponent();
			// attach a local handler to the panels controls (command requested event)
			ucControlPanel1.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);
			// All eight panels share this one handler, so a command from any panel is sent for
			// _monitor; the handler does not look at the sender.
			ucControlPanel2.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);
			ucControlPanel3.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);
			ucControlPanel4.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);
            ucControlPanel5.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);
            ucControlPanel6.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);
            ucControlPanel7.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);
            ucControlPanel8.CommandRequested += new tvControlEventHandler(ucControlPanel1_CommandRequested);

            // make sure the heard beat background thread is stopped
            _udpService.QueueShutDown(true);
		}

		public tvEventHandler UpdateEvent
		{

			set
			{
				_updateEvent = value;
			}
		}
		/// <summary>
		/// Each set adds the handler to all eight panels' ColorChanged and removes nothing, so
		/// setting it twice subscribes twice.
		/// </summary>
		public tvEventHandler ColorChangeEvent
		{
			set
			{
				_colorChangeEvent = value;
				ucControlPanel1.ColorChanged += _colorChangeEvent;
				ucControlPanel2.ColorChanged += _colorChangeEvent;
				ucControlPanel3.ColorChanged += _colorChangeEvent;
				ucControlPanel4.ColorChanged += _colorChangeEvent;
                ucControlPanel5.ColorChanged += _colorChangeEvent;
                ucControlPanel6.ColorChanged += _colorChangeEvent;
                ucControlPanel7.ColorChanged += _colorChangeEvent;
                ucControlPanel8.ColorChanged += _colorChangeEvent;
			}

		}


		public tvEventHandler LocalDirtyEvent
		{

			set
			{
				_localDirtyEvent = value;
			}
		}

		public tvEventHandler LocalCommandSet
		{

			set
			{
				_localCommandSet = value;
			}
		}

		
		public void MonitorShow(ref IMonitor monitor, tvProjectAccessLevel level)
		{
			// grab a reference to the active monitor object, if valid
			// just show the form if it is not valid

			_monitor = null;
			// Runs before the phantom check, so phantom monitors also get the subscription. Each
			// call adds the handler again, and panels whose tabs are removed later are subscribed
			// too.
			ucControlPanel1._updateEvent += _updateEvent;
			ucControlPanel2._updateEvent += _updateEvent;
			ucControlPanel3._updateEvent += _updateEvent;
			ucControlPanel4._updateEvent += _updateEvent;
            ucControlPanel5._updateEvent += _updateEvent;
            ucControlPanel6._updateEvent += _updateEvent;
            ucControlPanel7._updateEvent += _updateEvent;
            ucControlPanel8._updateEvent += _updateEvent;
			// A phantom monitor shows the form with designer defaults and leaves _monitor null, so
			// the error-clear button does nothing.
			if (monitor.MonitorType == tvMonitorType.tvMonitorPhantom)
			{
				Show();
				Activate();
				return;
			}

			// Any monitor that is not a phantom is cast to tvMonitorActive.
			_monitor = (tvMonitorActive)monitor;

			// An offline monitor skips all setup: no tabs are relabeled or removed, no panel is
			// built, and the form is shown as designed.
			if (_monitor.IsOnline)
			{
				// local accumulators
				ArrayList ports = new ArrayList();

				// start loading objects
				this.Text = "TekMonitor: " + _monitor.Name;
				_serialNumber = _monitor.SerialNumber;

                // setup the host port name;
                int index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSystem);
				tabPage1.Text = _monitor.Ports[index].PortName;

                // setup the serial port name;
                index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSerial1);
				tabPage2.Text = _monitor.Ports[index].PortName;
                // The ids of the serial and hardware ports found go into one list, and every
                // PanelBuild call gets that list. The system port is never added. Example: a
                // mtModelSerial3 monitor with serial2 and hardware ports gives {portSerial1,
                // portSerial2, portSystemHardware}.
                ports.Add((int)tvMonitorSerialPorts.portSerial1);

                // add tab strutures and enable the control tabs
                // depending on the monitor model number

                if (_monitor.ModelNumber >= (int)tvMonitorModelNumbers.mtModelSerial3)
                {
                    // A missing port leaves its tab labeled "Undefined". The tab stays, and its
                    // panel is still built for that port id below.
                    tabPage3.Text = "Undefined";
                    index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSerial2);
                    if (index >= 0)
                    {
                        tabPage3.Text = _monitor.Ports[index].PortName;
                        ports.Add((int)tvMonitorSerialPorts.portSerial2);
                    }

                    tabPage4.Text = "Undefined";
                    index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSystemHardware);
                    if (index >= 0)
                    {
                        tabPage4.Text = "Control System";
                        ports.Add((int)tvMonitorSerialPorts.portSystemHardware);
                    }

                    // The model checks compare the enum values as numbers, so each higher model
                    // also gets the ports of the lower ones. Serial3 needs mtModelSerial4; serial4
                    // to serial6 need mtModelSerial6.
                    if (_monitor.ModelNumber >= (int)tvMonitorModelNumbers.mtModelSerial4)
                    {
                        tabPage6.Text = "Undefined";
                        index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSerial3);
                        if (index >= 0)
                        {
                            tabPage6.Text = _monitor.Ports[index].PortName;
                            ports.Add((int)tvMonitorSerialPorts.portSerial3);
                        }

                    }

                    if (_monitor.ModelNumber >= (int)tvMonitorModelNumbers.mtModelSerial6)
                    {
                        tabPage7.Text = "Undefined";
                        index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSerial4);
                        if (index >= 0)
                        {
                            tabPage7.Text = _monitor.Ports[index].PortName;
                            ports.Add((int)tvMonitorSerialPorts.portSerial4);
                        }


                        tabPage8.Text = "Undefined";
                        index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSerial5);
                        if (index >= 0)
                        {
                            tabPage8.Text = _monitor.Ports[index].PortName;
                            ports.Add((int)tvMonitorSerialPorts.portSerial5);
                        }

                        tabPage9.Text = "Undefined";
                        index = _monitor.Ports.IndexOfPort((int)tvMonitorSerialPorts.portSerial6);
                        if (index >= 0)
                        {
                            tabPage9.Text = _monitor.Ports[index].PortName;
                            ports.Add((int)tvMonitorSerialPorts.portSerial6);
                        }
                    }
                }
                
                // setup each control panel
				ucControlPanel1.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSystem,ports);
				ucControlPanel2.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSerial1, ports);

                // Mirrors the labeling checks above, so each built panel matches a tab that was
                // labeled.
                if (_monitor.ModelNumber >= (int)tvMonitorModelNumbers.mtModelSerial3)
                {
                    ucControlPanel3.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSerial2, ports);
                    ucControlPanel4.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSystemHardware, ports);

                    if (_monitor.ModelNumber >= (int)tvMonitorModelNumbers.mtModelSerial4)
                    {
                        ucControlPanel5.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSerial3, ports);
                    }

                    if (_monitor.ModelNumber >= (int)tvMonitorModelNumbers.mtModelSerial6)
                    {
                        ucControlPanel6.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSerial4, ports);
                        ucControlPanel7.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSerial5, ports);
                        ucControlPanel8.PanelBuild(ref _monitor, level, (int)tvMonitorSerialPorts.portSerial6, ports);
                    }
                    else
                    {
                        // Removing a page from Controls only takes it off the tab strip. The page
                        // and its panel stay alive and still get ProcessStatus below.
                        tabControl1.Controls.Remove(tabPage7);
                        tabControl1.Controls.Remove(tabPage8);
                        tabControl1.Controls.Remove(tabPage9);
                    }
                }
                else
                {
                    // yikes,this is getting confusing.there needs to be a better way
                    // to manage this!!!!!!!!!!!!!!!!
                    tabControl1.Controls.Remove(tabPage3);
                    tabControl1.Controls.Remove(tabPage4);
                    tabControl1.Controls.Remove(tabPage6);
                    tabControl1.Controls.Remove(tabPage7);
                    tabControl1.Controls.Remove(tabPage8);
                    tabControl1.Controls.Remove(tabPage9);
                }

                // fill in the display data
				ucControlPanel1.ProcessStatus(ref _monitor);
				// Runs on all eight panels, including ones never built or whose tabs were removed.
				ucControlPanel2.ProcessStatus(ref _monitor);
                ucControlPanel3.ProcessStatus(ref _monitor);
                ucControlPanel4.ProcessStatus(ref _monitor);
                ucControlPanel5.ProcessStatus(ref _monitor);
                ucControlPanel6.ProcessStatus(ref _monitor);
                ucControlPanel7.ProcessStatus(ref _monitor);
				ucControlPanel8.ProcessStatus(ref _monitor);


				//update the form's status bar - is there an error????!?!?
				if(monitor.HasError)
				{
                    // Chooses singular or plural wording, for example 3 errors give "3 Errors".
                    // With no error, the status bar keeps its earlier text, which is "statusBar1"
                    // from the designer.
                    if (_monitor.Errors.Count == 1)
                    {
                        statusBar1.Text = "1 Error";
                    }
					else
					{
                        statusBar1.Text = _monitor.Errors.Count + " Errors";
					}
				}
			}

			Show();
			Activate();
		}


		/// <summary>
		/// Refreshes only what the selected tab shows. Other panels update only through MonitorShow
		/// or when their tab is selected during a later update.
		/// </summary>
		public void MonitorUpdate(ref IMonitor monitor)
		{
			// grab a reference to the active monitor object, if valid
			// break out and exit if it is not valid
			if (monitor.MonitorType == tvMonitorType.tvMonitorPhantom)
				return;

			_monitor = (tvMonitorActive)monitor;
			// Every tab page gets a tabItems Tag in InitializeComponent, so this cast picks which
			// panel to refresh.
			switch ((tabItems)tabControl1.SelectedTab.Tag)
			{
				case tabItems.controlTab:
					ucControlPanel1.ProcessStatus(ref _monitor);
					break;

				case tabItems.controlTab2:
					ucControlPanel2.ProcessStatus(ref _monitor);
					break;

				case tabItems.controlTab3:
					ucControlPanel3.ProcessStatus(ref _monitor);
					break;

				case tabItems.controlTab5:
					ucControlPanel5.ProcessStatus(ref _monitor);
					break;

				case tabItems.controlTab4: 
					ucControlPanel4.ProcessStatus(ref _monitor);
					break;

				case tabItems.errorTab:
					// The error tab shows the monitor's current error collection.
					ucErrorList1.ErrorsShow(_monitor.Errors);
					break;
                case tabItems.controlTab6:
                    ucControlPanel6.ProcessStatus(ref _monitor);
                    break;
                case tabItems.controlTab7:
                    ucControlPanel7.ProcessStatus(ref _monitor);
                    break;
                case tabItems.controlTab8:
                    ucControlPanel8.ProcessStatus(ref _monitor);
                    break;

			}
		}

		/// <summary>
		/// The getter reports panel 1's colors. The setter gives the same object to all eight
		/// panels, replacing the separate instances set in InitializeComponent.
		/// </summary>
		public tvButtonColor ButtonColors
		{
			get
			{
				return ucControlPanel1.ButtonColors;
			}
			set
			{
				ucControlPanel1.ButtonColors = value;
				ucControlPanel2.ButtonColors = value;
				ucControlPanel3.ButtonColors = value;
				ucControlPanel4.ButtonColors = value;
                ucControlPanel5.ButtonColors = value;
                ucControlPanel6.ButtonColors = value;
                ucControlPanel7.ButtonColors = value;
                ucControlPanel8.ButtonColors = value;
			}
		}
		public string SerialNumber
		{
			get
			{
				return _serialNumber;
			}

		}
		#endregion

		#region events and handlers

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Does nothing when no active monitor was received.
		/// </summary>
		private void btnErrorsClear_Click(System.Object sender, System.EventArgs e)
		{
			if (_monitor == null)
				return;
			// Sends the clear request through the UDP service first, then empties the local error
			// collection and the error list display.
			_udpService.MonitorErrorsClear(ref _monitor);
			_monitor.Errors.Clear();
			ucErrorList1.ErrorsClear();
		}

		private void ucControlPanel1_CommandRequested(object sender, tvControlEventArgs e)
		{
			// The panel's ControlStream is forwarded unchanged with the stored monitor.
			_udpService.MonitorCommandSet(ref _monitor, e.ControlStream);
		}
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// The shown InitializeComponent never assigns components, so on disposal only
					// base.Dispose runs.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #endregion
        /// <summary>
        /// The order of tabControl1.Controls.Add calls (tabPage6 before tabPage4) matches the
        /// tabItems values. Each panel gets its own tvButtonColor instance with the same colors.
        /// </summary>
        private void InitializeComponent()
        {
            mineTix.Common.tvButtonColor tvButtonColor1 = new mineTix.Common.tvButtonColor();
            mineTix.Common.tvButtonColor tvButtonColor2 = new mineTix.Common.tvButtonColor();
            mineTix.Common.tvButtonColor tvButtonColor3 = new mineTix.Common.tvButtonColor();
            mineTix.Common.tvButtonColor tvButtonColor4 = new mineTix.Common.tvButtonColor();
            mineTix.Common.tvButtonColor tvButtonColor5 = new mineTix.Common.tvButtonColor();
            mineTix.Common.tvButtonColor tvButtonColor6 = new mineTix.Common.tvButtonColor();
            mineTix.Common.tvButtonColor tvButtonColor7 = new mineTix.Common.tvButtonColor();
            mineTix.Common.tvButtonColor tvButtonColor8 = new mineTix.Common.tvButtonColor();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMonitorControl));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ucControlPanel1 = new mineTix.Common.WinControls.ucControlPanel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucControlPanel2 = new mineTix.Common.WinControls.ucControlPanel();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ucControlPanel3 = new mineTix.Common.WinControls.ucControlPanel();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.ucControlPanel5 = new mineTix.Common.WinControls.ucControlPanel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.ucControlPanel4 = new mineTix.Common.WinControls.ucControlPanel();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.ucErrorList1 = new mineTix.Common.WinControls.ucErrorList();
            this.btnErrorsClear = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.ucControlPanel6 = new mineTix.Common.WinControls.ucControlPanel();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.ucControlPanel7 = new mineTix.Common.WinControls.ucControlPanel();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.ucControlPanel8 = new mineTix.Common.WinControls.ucControlPanel();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.btnClose = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Location = new System.Drawing.Point(0, 32);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(460, 321);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPage1.Controls.Add(this.ucControlPanel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(452, 295);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Tag = tabItems.controlTab;
            this.tabPage1.Text = "Host";
            // 
            // ucControlPanel1
            // 
            this.ucControlPanel1.AutoScroll = true;
            tvButtonColor1.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor1.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor1.GlowColor = System.Drawing.Color.White;
            tvButtonColor1.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel1.ButtonColors = tvButtonColor1;
            this.ucControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.ucControlPanel1.Name = "ucControlPanel1";
            this.ucControlPanel1.Size = new System.Drawing.Size(452, 295);
            this.ucControlPanel1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPage2.Controls.Add(this.ucControlPanel2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(192, 74);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Tag = tabItems.controlTab2;
            this.tabPage2.Text = "Serial 1";
            // 
            // ucControlPanel2
            // 
            this.ucControlPanel2.AutoScroll = true;
            tvButtonColor2.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor2.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor2.GlowColor = System.Drawing.Color.White;
            tvButtonColor2.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel2.ButtonColors = tvButtonColor2;
            this.ucControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.ucControlPanel2.Name = "ucControlPanel2";
            this.ucControlPanel2.Size = new System.Drawing.Size(192, 74);
            this.ucControlPanel2.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPage3.Controls.Add(this.ucControlPanel3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(192, 74);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Tag = tabItems.controlTab3;
            this.tabPage3.Text = "Serial 2";
            // 
            // ucControlPanel3
            // 
            this.ucControlPanel3.AutoScroll = true;
            tvButtonColor3.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor3.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor3.GlowColor = System.Drawing.Color.White;
            tvButtonColor3.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel3.ButtonColors = tvButtonColor3;
            this.ucControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel3.Location = new System.Drawing.Point(0, 0);
            this.ucControlPanel3.Name = "ucControlPanel3";
            this.ucControlPanel3.Size = new System.Drawing.Size(192, 74);
            this.ucControlPanel3.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.ucControlPanel5);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(192, 74);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Tag = tabItems.controlTab5;
            this.tabPage6.Text = "Serial 3";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // ucControlPanel5
            // 
            this.ucControlPanel5.AutoScroll = true;
            tvButtonColor4.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor4.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor4.GlowColor = System.Drawing.Color.White;
            tvButtonColor4.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel5.ButtonColors = tvButtonColor4;
            this.ucControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel5.Location = new System.Drawing.Point(3, 3);
            this.ucControlPanel5.Name = "ucControlPanel5";
            this.ucControlPanel5.Size = new System.Drawing.Size(186, 68);
            this.ucControlPanel5.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPage4.Controls.Add(this.ucControlPanel4);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(192, 74);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Tag = tabItems.controlTab4;
            this.tabPage4.Text = "Status";
            // 
            // ucControlPanel4
            // 
            this.ucControlPanel4.AutoScroll = true;
            tvButtonColor5.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor5.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor5.GlowColor = System.Drawing.Color.White;
            tvButtonColor5.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel4.ButtonColors = tvButtonColor5;
            this.ucControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel4.Location = new System.Drawing.Point(0, 0);
            this.ucControlPanel4.Name = "ucControlPanel4";
            this.ucControlPanel4.Size = new System.Drawing.Size(192, 74);
            this.ucControlPanel4.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPage5.Controls.Add(this.ucErrorList1);
            this.tabPage5.Controls.Add(this.btnErrorsClear);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(192, 74);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Tag = tabItems.errorTab;
            this.tabPage5.Text = "Errors";
            // 
            // ucErrorList1
            // 
            this.ucErrorList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucErrorList1.Location = new System.Drawing.Point(0, 8);
            this.ucErrorList1.Name = "ucErrorList1";
            this.ucErrorList1.Size = new System.Drawing.Size(196, 17);
            this.ucErrorList1.TabIndex = 4;
            // 
            // btnErrorsClear
            // 
            this.btnErrorsClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnErrorsClear.Location = new System.Drawing.Point(8, 25);
            this.btnErrorsClear.Name = "btnErrorsClear";
            this.btnErrorsClear.Size = new System.Drawing.Size(168, 18);
            this.btnErrorsClear.TabIndex = 3;
            this.btnErrorsClear.Text = "Clear Error Message(s)";
            this.btnErrorsClear.Click += new System.EventHandler(this.btnErrorsClear_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.ucControlPanel6);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(192, 74);
            this.tabPage7.TabIndex = 3;
            this.tabPage7.Tag = tabItems.controlTab6;
            this.tabPage7.Text = "Serial 4";
            // 
            // ucControlPanel6
            // 
            this.ucControlPanel6.AutoScroll = true;
            tvButtonColor6.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor6.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor6.GlowColor = System.Drawing.Color.White;
            tvButtonColor6.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel6.ButtonColors = tvButtonColor6;
            this.ucControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel6.Location = new System.Drawing.Point(3, 3);
            this.ucControlPanel6.Name = "ucControlPanel6";
            this.ucControlPanel6.Size = new System.Drawing.Size(186, 68);
            this.ucControlPanel6.TabIndex = 1;
            // 
            // tabPage8
            // 
            this.tabPage8.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage8.Controls.Add(this.ucControlPanel7);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage8.Size = new System.Drawing.Size(192, 74);
            this.tabPage8.TabIndex = 4;
            this.tabPage8.Tag = tabItems.controlTab7;
            this.tabPage8.Text = "Serial 5";
            // 
            // ucControlPanel7
            // 
            this.ucControlPanel7.AutoScroll = true;
            tvButtonColor7.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor7.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor7.GlowColor = System.Drawing.Color.White;
            tvButtonColor7.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel7.ButtonColors = tvButtonColor7;
            this.ucControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel7.Location = new System.Drawing.Point(3, 3);
            this.ucControlPanel7.Name = "ucControlPanel7";
            this.ucControlPanel7.Size = new System.Drawing.Size(186, 68);
            this.ucControlPanel7.TabIndex = 2;
            // 
            // tabPage9
            // 
            this.tabPage9.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage9.Controls.Add(this.ucControlPanel8);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(192, 74);
            this.tabPage9.TabIndex = 5;
            this.tabPage9.Tag = tabItems.controlTab8;
            this.tabPage9.Text = "Serial 6";
            // 
            // ucControlPanel8
            // 
            this.ucControlPanel8.AutoScroll = true;
            tvButtonColor8.BackGroundColor = System.Drawing.Color.FromArgb(0, 125, 255);
            tvButtonColor8.ForeGroundColor = System.Drawing.Color.White;
            tvButtonColor8.GlowColor = System.Drawing.Color.White;
            tvButtonColor8.ShineColor = System.Drawing.Color.White;
            this.ucControlPanel8.ButtonColors = tvButtonColor8;
            this.ucControlPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucControlPanel8.Location = new System.Drawing.Point(3, 3);
            this.ucControlPanel8.Name = "ucControlPanel8";
            this.ucControlPanel8.Size = new System.Drawing.Size(186, 68);
            this.ucControlPanel8.TabIndex = 2;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 382);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.ShowPanels = false;
            this.statusBar1.Size = new System.Drawing.Size(472, 24);
            this.statusBar1.TabIndex = 1;
            this.statusBar1.Text = "statusBar1";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(392, 358);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmMonitorControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(472, 406);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMonitorControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TekMonitor Control";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage8.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
