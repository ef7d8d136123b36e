/*
 * Copies chosen categories of settings from one source monitor onto online monitors picked by the
 * user, then sends each changed monitor out on its own worker thread. The constructor keeps only
 * online monitors and shows them in a multi-select list. Apply To checks the input, locks the
 * buttons, shows a progress form, writes the source values straight onto each selected monitor and
 * starts a LocalLoader thread for it. Loader callbacks arrive on worker threads and are passed to
 * the UI thread with Invoke before they remove the finished monitor from the list or re-enable the
 * buttons. IsDirty tells the caller whether any apply was started.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mineTix.Common.WinControls;
namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Property clone dialog
    /// </summary>
    public class frmPropertyClone : System.Windows.Forms.Form
    {
        #region field declarations

        /// <summary>
        /// Monitor whose values are copied to every selected monitor; it is only read.
        /// </summary>
        private tvMonitorActive _sourceMonitor;
        /// <summary>
        /// Object built from the selected monitor before any category is applied; replaced on each
        /// loop pass, while each loader keeps its own reference.
        /// </summary>
        private tvMonitorActive _targetMonitor;
        private tvMonitorActive _loadMonitor;
        /// <summary>
        /// Progress form created on each Apply To click and closed when this dialog closes; null
        /// until the first apply.
        /// </summary>
        private frmMonitorLoading _monitorLoading;
        /// <summary>
        /// Only monitors reporting IsOnline, so offline ones can never be selected as targets.
        /// </summary>
        private tvMonitorCollection _currentOnlineMonitors; 
        /// <summary>
        /// Set once an apply passes validation, whether or not the loads later finish.
        /// </summary>
        private bool _isDirty;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public frmPropertyClone(tvMonitorCollection monitors, tvMonitorActive source)
        {
            // Built before InitializeComponent, so the list can be filled as soon as the controls
            // exist.
            _currentOnlineMonitors = new tvMonitorCollection();
            foreach (tvMonitorActive monitor in monitors )
            {
                if (monitor.IsOnline)
                {
                    _currentOnlineMonitors.Add(monitor);
                }
            }
                
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _sourceMonitor = source;
            // Lets one source be applied to several monitors in a single click.
            ucMonitorList1.MultipleSelectionEnabled = true;
            ucMonitorList1.MonitorsShow(_currentOnlineMonitors);
            _isDirty = false;
        }

        #region properties

        /// <summary>
        /// True after at least one Apply To got past its checks, telling the caller that monitors
        /// were changed in place.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
        }

        #endregion

        #endregion 
        #region event handlers
        /// <summary>
        /// Raised on a loader thread; Invoke runs the handler on the UI thread, because WinForms
        /// controls may only be touched from the thread that created them.
        /// </summary>
        private void LoadComplete(object sender, tvMonitorLoadEventArgs e)
        {
            System.Object[] args = { sender, e };
            tvMonitorLoadEventHandler oEvent = new tvMonitorLoadEventHandler 
            (this.localLoadComplete);
            this.Invoke(oEvent, args);
        }
        /// <summary>
        /// Drops the finished monitor from the list so it cannot be selected and loaded again.
        /// </summary>
        private void localLoadComplete(object sender, tvMonitorLoadEventArgs e)
        {
            //------------------------------------------------
            // Remove monitors count
            ucMonitorList1.MonitorRemove(e.Active);
        }

        /// <summary>
        /// Same thread marshalling as LoadComplete, for the loaded notification.
        /// </summary>
        private void MonitorLoaded(object sender, tvProgressEventArgs e)
        {
            System.Object[] args = { sender, e };
            tvProgressEventHandler oEvent = new tvProgressEventHandler
            (this.localMonitorLoaded);
            this.Invoke(oEvent, args);
        }


        /// <summary>
        /// Marks the progress form complete and re-enables both buttons, which also lets
        /// FormClosing allow a user close again.
        /// </summary>
        private void localMonitorLoaded(object sender, tvProgressEventArgs e)
        {
            //------------------------------------------------
            // Show loading complete
            _monitorLoading.ShowAsLoadingComplete();
            btnCancel.Enabled = true;
            btnApplyTo.Enabled = true;
        }

        /// <summary>
        /// Validates that at least one category and one monitor are chosen, then applies each
        /// checked category to every selected monitor and starts one loader thread per monitor.
        /// </summary>
        private void btnApplyTo_Click(object sender, System.EventArgs e)
        {
            //----------------------------------------------------
            // If nothing to update

            if (chkHostSettings.Checked == false
                && chkEmailSettings.Checked == false
                && chkMessages.Checked == false 
                && chkMacroSettings.Checked == false
                && chkScheduleSettings.Checked ==false
                && chkEventSettings.Checked  ==false
                && chkPasscode.Checked == false
                )
            {
                MessageBox.Show("No properties selected.");
                return;
            }

            //-----------------------------------------------------------
            // No monitors selected
            if ( ucMonitorList1.SelectedMonitors().Count == 0)
            {
                MessageBox.Show("Please select a tekmonitor.");
                return;
            }

            // Buttons are locked before any thread starts so a second apply cannot overlap and
            // FormClosing refuses user closes while loads run.
            btnApplyTo.Enabled = false;
            btnCancel.Enabled = false;
            _isDirty = true;

            //-----------------------------------------------------------
            // Create progress and show loading
            
            _monitorLoading = new frmMonitorLoading();
            // Shown with this dialog as owner so it stays above it during loading.
            _monitorLoading.ShowAsLoading(this);

            //-----------------------------------------------------------
            // Get a hold of the maximum number of macros

            int macroMax;

            //-----------------------------------------------------------
            // Update inforamtion
            foreach (tvMonitorActive monitor in ucMonitorList1.SelectedMonitors())
            {
                // Overwritten in the macro branch; otherwise not used for this monitor.
                macroMax = monitor.MaxMacros;

                _loadMonitor = monitor;
                // Built before the category edits below, so it holds the monitor's values as they
                // were before this apply.
                _targetMonitor = new tvMonitorActive(monitor);

                //-------------------------------------------------------------
                // Host Settings
                if (chkHostSettings.Checked == true)
                {
                    // Values are written straight onto the selected monitor object; the loader
                    // then works from this edited object.
                    monitor.EnableSecurity = _sourceMonitor.EnableSecurity;
                    monitor.EnableSystemOffTimer = _sourceMonitor.EnableSystemOffTimer;
                    monitor.EnableMotionOffTimer = _sourceMonitor.EnableMotionOffTimer;
                    monitor.EnableErrorMessages = _sourceMonitor.EnableErrorMessages;
                    monitor.EnableUsageReport = _sourceMonitor.EnableUsageReport;
                    monitor.UTCOffset = _sourceMonitor.UTCOffset;
                    monitor.AdjustForDaylightSavings = _sourceMonitor.AdjustForDaylightSavings;

                    monitor.DeviceLockOut = _sourceMonitor.DeviceLockOut; 
                }
                //-------------------------------------------------------------
                // Email Settings
                if (chkEmailSettings.Checked == true)
                {
                    monitor.SMTPServer = _sourceMonitor.SMTPServer;
                    monitor.SMTPOutgoingPort = _sourceMonitor.SMTPOutgoingPort;
                    monitor.EMailFrom = _sourceMonitor.EMailFrom;
                    monitor.EMailPassword = _sourceMonitor.EMailPassword;
                    monitor.EMailToSecurity = _sourceMonitor.EMailToSecurity;
                    monitor.EMailToNormal = _sourceMonitor.EMailToNormal;
                    monitor.EMailUserName = _sourceMonitor.EMailUserName;

                }

                //-------------------------------------------------------------
                // Messages

                if (chkMessages.Checked == true)
                {
                    // Ten normal messages are copied, and only the first five indexes also copy
                    // security messages.
                    for (int i = 0; i < 10; ++i )
                    {
                        // update the normal messages
                        monitor.MessagesNormal[i] = _sourceMonitor.MessagesNormal[i];
                        if (i < 5)
                        {
                            // update security messages
                            monitor.MessagesSecurity[i] = _sourceMonitor.MessagesSecurity[i];
                 
                        }
                    }

                }
                //--------------------------------------------------------------
                // Replace the macros

                if (chkMacroSettings.Checked == true)
                {
                    monitor.Macros.Clear();
                    // decrease the variable

                    macroMax = System.Math.Min((_sourceMonitor as tvMonitorStandard).MaxMacros, monitor.MaxMacros);

                    // macroMax is the smaller of the two limits; e.g. source 8 and target 12
                    // copies macros 0 to 7, source 12 and target 8 copies 0 to 7 and drops the
                    // rest.
                    for (int i = 0; i < macroMax; ++i)
                    {
                        monitor.Macros.Add(new tvMacro(_sourceMonitor.Macros[i]));
                    }

                    // Pads a larger target with "Undefined" macros up to its own limit; with
                    // source 8 and target 12 this adds indexes 8 to 11.
                    if (_sourceMonitor.MaxMacros < monitor.MaxMacros)
                    {
                        for (int i = macroMax; i < monitor.MaxMacros; ++i)
                        {
                            monitor.Macros.Add(new tvMacro("Undefined"));
                        }
                    }
                }
                //---------------------------------------------------------------
                // Schedules

                if (chkScheduleSettings.Checked == true)
                {
                    (monitor as tvMonitorStandard).Schedules.Clear();
                    // Copies exactly four schedules, indexes 0 to 3, after clearing the target's
                    // list.
                    for (int i = 0; i <= 3; ++i)
                    {
                        monitor.Schedules.Add(new tvSchedule(_sourceMonitor.Schedules[i]));
                    }
                }

                //--------------------------------------------------------------
                // Events

                if ( chkEventSettings.Checked == true)
                {
                    // Every macro-on-event assignment copies the source's value for the same
                    // event.
                    monitor.MacroOnStart = _sourceMonitor.MacroOnStart;
                    monitor.MacroOnSystemOffTimer = _sourceMonitor.MacroOnSystemOffTimer;
                    monitor.MacroOnMotionOff = _sourceMonitor.MacroOnMotionOff;
                    monitor.MacroOnTekControlConnect = _sourceMonitor.MacroOnTekControlConnect;
                    monitor.MacroOnTekControlDisconnect = _sourceMonitor.MacroOnTekControlDisconnect;
                    monitor.MacroOnDeviceOn = _sourceMonitor.MacroOnDeviceOn;
                    monitor.MacroOnDeviceOff = _sourceMonitor.MacroOnDeviceOff;
                    monitor.MacroOnDevice2On = _sourceMonitor.MacroOnDevice2On;
                    monitor.MacroOnDevice2Off = _sourceMonitor.MacroOnDevice2Off;
                    monitor.MacroOnMotionOff = _sourceMonitor.MacroOnMotionOff;
                    monitor.MacroOnDevice3On = _sourceMonitor.MacroOnDevice3On;
                    monitor.MacroOnDevice3Off = _sourceMonitor.MacroOnDevice3Off;
                    monitor.MacroOnDevice4On = _sourceMonitor.MacroOnDevice4On;
                    monitor.MacroOnDevice4Off = _sourceMonitor.MacroOnDevice4Off;
                    monitor.MacroOnDevice5On = _sourceMonitor.MacroOnDevice5On;
                    monitor.MacroOnDevice5Off = _sourceMonitor.MacroOnDevice5Off;
                    monitor.MacroOnDevice6On = _sourceMonitor.MacroOnDevice6On;
                    monitor.MacroOnDevice6Off = _sourceMonitor.MacroOnDevice6Off;

                }
                //-------------------------------------------------------------
                // Passcode
                if ( chkPasscode.Checked == true)
                {
                    monitor.PassCode = _sourceMonitor.PassCode;
             
                }

                // update the standard monitor
                LocalLoader loaderClass = new LocalLoader();
                // The edited monitor is passed as SourceMonitor and the object built before
                // editing as TargetMonitor.
                loaderClass.SourceMonitor = monitor;
                loaderClass.TargetMonitor = _targetMonitor;
                loaderClass.LoadProgress +=
                    new tvProgressEventHandler(_monitorLoading.LoadingProgressIndicator);

                // Handlers are attached before the thread starts so no notification can be raised
                // unheard.
                loaderClass.monitorLoaded += new tvProgressEventHandler(MonitorLoaded);
      
                loaderClass.LoadComplete += new tvMonitorLoadEventHandler(LoadComplete);
         
                // One thread per selected monitor; all start without waiting for each other, and
                // their callbacks come back through Invoke.
                System.Threading.Thread loader =
                    new System.Threading.Thread(new System.Threading.ThreadStart(loaderClass.LoadMonitor));
                
                loader.Start();

 
            }
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Blocks user closes while Cancel is disabled; closes for other reasons, such as
        /// application exit, still go through.
        /// </summary>
        private void frmPropertyClone_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stay open while loaders still report back to this dialog; Cancel is disabled
            // until the last of them has.
            if (!btnCancel.Enabled && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                return;
            }
            // The progress form is closed with this dialog; it is null if Apply To never ran.
            if (_monitorLoading != null)
            {
                _monitorLoading.Close();
            }

        }

        #endregion


        #region dispose
        /// <summary>
        /// Dispose of resources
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
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.chkEmailSettings = new System.Windows.Forms.CheckBox();
            this.chkMacroSettings = new System.Windows.Forms.CheckBox();
            this.chkEventSettings = new System.Windows.Forms.CheckBox();
            this.chkScheduleSettings = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApplyTo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkMessages = new System.Windows.Forms.CheckBox();
            this.chkHostSettings = new System.Windows.Forms.CheckBox();
            this.chkPasscode = new System.Windows.Forms.CheckBox();
            this.ucMonitorList1 = new mineTix.Common.WinControls.ucMonitorList();
            this.SuspendLayout();
            // 
            // chkEmailSettings
            // 
            this.chkEmailSettings.AutoSize = true;
            this.chkEmailSettings.Location = new System.Drawing.Point(17, 66);
            this.chkEmailSettings.Margin = new System.Windows.Forms.Padding(4);
            this.chkEmailSettings.Name = "chkEmailSettings";
            this.chkEmailSettings.Size = new System.Drawing.Size(119, 21);
            this.chkEmailSettings.TabIndex = 1;
            this.chkEmailSettings.Text = "Email Settings";
            this.chkEmailSettings.UseVisualStyleBackColor = true;
            // 
            // chkMacroSettings
            // 
            this.chkMacroSettings.AutoSize = true;
            this.chkMacroSettings.Location = new System.Drawing.Point(17, 123);
            this.chkMacroSettings.Margin = new System.Windows.Forms.Padding(4);
            this.chkMacroSettings.Name = "chkMacroSettings";
            this.chkMacroSettings.Size = new System.Drawing.Size(76, 21);
            this.chkMacroSettings.TabIndex = 2;
            this.chkMacroSettings.Text = "Macros";
            this.chkMacroSettings.UseVisualStyleBackColor = true;
            // 
            // chkEventSettings
            // 
            this.chkEventSettings.AutoSize = true;
            this.chkEventSettings.Location = new System.Drawing.Point(17, 151);
            this.chkEventSettings.Margin = new System.Windows.Forms.Padding(4);
            this.chkEventSettings.Name = "chkEventSettings";
            this.chkEventSettings.Size = new System.Drawing.Size(73, 21);
            this.chkEventSettings.TabIndex = 3;
            this.chkEventSettings.Text = "Events";
            this.chkEventSettings.UseVisualStyleBackColor = true;
            // 
            // chkScheduleSettings
            // 
            this.chkScheduleSettings.AutoSize = true;
            this.chkScheduleSettings.Location = new System.Drawing.Point(17, 180);
            this.chkScheduleSettings.Margin = new System.Windows.Forms.Padding(4);
            this.chkScheduleSettings.Name = "chkScheduleSettings";
            this.chkScheduleSettings.Size = new System.Drawing.Size(96, 21);
            this.chkScheduleSettings.TabIndex = 4;
            this.chkScheduleSettings.Text = "Schedules";
            this.chkScheduleSettings.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(163, 180);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApplyTo
            // 
            this.btnApplyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyTo.Location = new System.Drawing.Point(320, 180);
            this.btnApplyTo.Margin = new System.Windows.Forms.Padding(4);
            this.btnApplyTo.Name = "btnApplyTo";
            this.btnApplyTo.Size = new System.Drawing.Size(100, 28);
            this.btnApplyTo.TabIndex = 7;
            this.btnApplyTo.Text = "Apply To";
            this.btnApplyTo.UseVisualStyleBackColor = true;
            this.btnApplyTo.Click += new System.EventHandler(this.btnApplyTo_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "Property Categories:";
            // 
            // chkMessages
            // 
            this.chkMessages.AutoSize = true;
            this.chkMessages.Location = new System.Drawing.Point(17, 95);
            this.chkMessages.Margin = new System.Windows.Forms.Padding(4);
            this.chkMessages.Name = "chkMessages";
            this.chkMessages.Size = new System.Drawing.Size(94, 21);
            this.chkMessages.TabIndex = 10;
            this.chkMessages.Text = "Messages";
            this.chkMessages.UseVisualStyleBackColor = true;
            // 
            // chkHostSettings
            // 
            this.chkHostSettings.AutoSize = true;
            this.chkHostSettings.Location = new System.Drawing.Point(17, 38);
            this.chkHostSettings.Margin = new System.Windows.Forms.Padding(4);
            this.chkHostSettings.Name = "chkHostSettings";
            this.chkHostSettings.Size = new System.Drawing.Size(130, 21);
            this.chkHostSettings.TabIndex = 11;
            this.chkHostSettings.Text = "Control Settings";
            this.chkHostSettings.UseVisualStyleBackColor = true;
            // 
            // chkPasscode
            // 
            this.chkPasscode.AutoSize = true;
            this.chkPasscode.Location = new System.Drawing.Point(17, 207);
            this.chkPasscode.Margin = new System.Windows.Forms.Padding(4);
            this.chkPasscode.Name = "chkPasscode";
            this.chkPasscode.Size = new System.Drawing.Size(92, 21);
            this.chkPasscode.TabIndex = 12;
            this.chkPasscode.Text = "Passcode";
            this.chkPasscode.UseVisualStyleBackColor = true;
            // 
            // ucMonitorList1
            // 
            this.ucMonitorList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMonitorList1.Location = new System.Drawing.Point(163, 27);
            this.ucMonitorList1.Margin = new System.Windows.Forms.Padding(4);
            this.ucMonitorList1.Name = "ucMonitorList1";
            this.ucMonitorList1.Size = new System.Drawing.Size(257, 145);
            this.ucMonitorList1.TabIndex = 8;
            // 
            // frmPropertyClone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 241);
            this.Controls.Add(this.chkPasscode);
            this.Controls.Add(this.chkHostSettings);
            this.Controls.Add(this.chkMessages);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucMonitorList1);
            this.Controls.Add(this.btnApplyTo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkScheduleSettings);
            this.Controls.Add(this.chkEventSettings);
            this.Controls.Add(this.chkMacroSettings);
            this.Controls.Add(this.chkEmailSettings);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmPropertyClone";
            this.Text = "Clone Properties";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPropertyClone_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private CheckBox chkEmailSettings;
        private CheckBox chkMacroSettings;
        private CheckBox chkEventSettings;
        private CheckBox chkScheduleSettings;
        private System.ComponentModel.IContainer components;

        private Button btnCancel;
        public Button btnApplyTo;
        private Label label1;
        private ucMonitorList ucMonitorList1;
        private CheckBox chkMessages;
        private CheckBox chkHostSettings;
        private CheckBox chkPasscode;
}
}
