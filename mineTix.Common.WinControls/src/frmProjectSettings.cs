/*
 * Shows a modal dialog that loads project and filtering settings into its controls, waits for the
 * user, and writes the edited values back only when the dialog was closed with OK. ProjectUpdate
 * is the single entry point: it fills the controls, blocks on ShowDialog, and then reads
 * _returnValue, which the OK and Cancel handlers set just before closing the form. The time-sync
 * box is tied to the polling box, so it can only be changed while polling is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Project settings dialog
    /// </summary>
    public class frmProjectSettings : System.Windows.Forms.Form
    {
        #region field declarations

        // boolean value returned
        	private bool _returnValue;
        private Button btnOk;
        private Button btnCancel;
        private StatusBar statusBar1;
        private ucProject ucProj;
        private CheckBox chkTimeSync;
        private CheckBox chkEnablePolling;
        private Label label1;
        private ucNumberBox nbrPassCode;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip ttProjectSettings;
        private CheckBox chkAutoSave;
        private CheckBox chkEnableFiltering;
        private System.Windows.Forms.CheckBox chk_lstMonSrch;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public frmProjectSettings()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
         }

        #endregion 

        /// <summary>
        /// Fills the controls from project and settings, blocks until the dialog closes, and copies
        /// the control values back into both objects only on OK; returns true when they were
        /// updated.
        /// </summary>
        public bool  ProjectUpdate(ref tvProject project, ref tvPrivaLiaSettings settings)
        {
            // load
            chkEnableFiltering.Checked = settings.EnableFiltering;
            chk_lstMonSrch.Checked = settings.DisableLostMonitorSearch;
            ucProj.ProjectShow(ref project);
            nbrPassCode.Value = project.PassCode;
            chkEnablePolling.Checked = project.EnablePolling;
            chkTimeSync.Checked = project.SynchronizeTime;
            // Set here as well because CheckedChanged fires only when the value actually changes,
            // so the handler may not run if the polling box was already in the loaded state.
            chkTimeSync.Enabled = chkEnablePolling.Checked;
            chkAutoSave.Checked = project.AutoSave;


            // show dialog window
            this.ShowDialog();
            
            // Only the OK handler sets this true; on Cancel or Escape nothing in project or
            // settings is touched.
            if (_returnValue)
            {
                // Clicked the 'OK' button on the dialog, so update to values
                settings.EnableFiltering = chkEnableFiltering.Checked;
                settings.DisableLostMonitorSearch = chk_lstMonSrch.Checked;
                // ucProj writes the fields it edits back into the same project it was shown with.
                ucProj.ProjectUpdate(ref project);
                project.PassCode = nbrPassCode.Value;
                project.EnablePolling = chkEnablePolling.Checked;
                project.SynchronizeTime = chkTimeSync.Checked;
                project.AutoSave = chkAutoSave.Checked;
            }
            // return boolean value returned
            return _returnValue;
        }

        #region event handlers

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            _returnValue = true; 
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            _returnValue = false;
            this.Close();
        }
        
        /// <summary>
        /// Keeps time sync dependent on polling: turning polling on re-enables the box, turning it
        /// off clears and locks it.
        /// </summary>
        private void chkEnablePolling_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnablePolling.Checked )
            {
                chkTimeSync.Enabled = true;
            }
            else
            {
                // Cleared before disabling so a locked box cannot carry a checked value that would
                // be saved as true on OK.
                chkTimeSync.Checked = false;
                chkTimeSync.Enabled = false;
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

        /// <summary>
        /// AcceptButton and CancelButton map Enter and Escape to the OK and Cancel click handlers,
        /// so both keys still set _returnValue.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjectSettings));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.chkTimeSync = new System.Windows.Forms.CheckBox();
            this.chkEnablePolling = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkAutoSave = new System.Windows.Forms.CheckBox();
            this.chkEnableFiltering = new System.Windows.Forms.CheckBox();
            this.chk_lstMonSrch = new System.Windows.Forms.CheckBox();
            this.ttProjectSettings = new System.Windows.Forms.ToolTip(this.components);
            this.nbrPassCode = new mineTix.Common.WinControls.ucNumberBox();
            this.ucProj = new mineTix.Common.WinControls.ucProject();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(446, 341);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(526, 341);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 364);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(614, 23);
            this.statusBar1.TabIndex = 3;
            this.statusBar1.Text = "statusBar1";
            // 
            // chkTimeSync
            // 
            this.chkTimeSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkTimeSync.Location = new System.Drawing.Point(264, 293);
            this.chkTimeSync.Name = "chkTimeSync";
            this.chkTimeSync.Size = new System.Drawing.Size(134, 43);
            this.chkTimeSync.TabIndex = 4;
            this.chkTimeSync.Text = "Synchronize TekMonitor Clock";
            // 
            // chkEnablePolling
            // 
            this.chkEnablePolling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEnablePolling.Location = new System.Drawing.Point(264, 245);
            this.chkEnablePolling.Name = "chkEnablePolling";
            this.chkEnablePolling.Size = new System.Drawing.Size(103, 24);
            this.chkEnablePolling.TabIndex = 5;
            this.chkEnablePolling.Text = "Enable Polling";
            this.ttProjectSettings.SetToolTip(this.chkEnablePolling, "When enabled, will periodically poll TekMonitors and update their statuses");
            this.chkEnablePolling.CheckedChanged += new System.EventHandler(this.chkEnablePolling_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(8, 229);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 40);
            this.label1.TabIndex = 6;
            this.label1.Text = "Administrator Password: Default 6373";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkAutoSave
            // 
            this.chkAutoSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAutoSave.Location = new System.Drawing.Point(264, 221);
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.Size = new System.Drawing.Size(96, 24);
            this.chkAutoSave.TabIndex = 9;
            this.chkAutoSave.Text = "Auto Save";
            this.ttProjectSettings.SetToolTip(this.chkAutoSave, "If enabled project will save automatically every 10 minutes");
            // 
            // chkEnableFiltering
            // 
            this.chkEnableFiltering.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEnableFiltering.AutoSize = true;
            this.chkEnableFiltering.Location = new System.Drawing.Point(264, 274);
            this.chkEnableFiltering.Name = "chkEnableFiltering";
            this.chkEnableFiltering.Size = new System.Drawing.Size(124, 17);
            this.chkEnableFiltering.TabIndex = 10;
            this.chkEnableFiltering.Text = "Enable View Filtering";
            this.ttProjectSettings.SetToolTip(this.chkEnableFiltering, "If checked, only the monitors within the selected level of the project tree view " +
        "hierarchy are presented in TekMonitor View");
            this.chkEnableFiltering.UseVisualStyleBackColor = true;
            // 
            // chk_lstMonSrch
            // 
            this.chk_lstMonSrch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chk_lstMonSrch.AutoSize = true;
            this.chk_lstMonSrch.Location = new System.Drawing.Point(13, 274);
            this.chk_lstMonSrch.Name = "chk_lstMonSrch";
            this.chk_lstMonSrch.Size = new System.Drawing.Size(159, 17);
            this.chk_lstMonSrch.TabIndex = 11;
            this.chk_lstMonSrch.Text = "Disable Lost Monitor Search";
            this.ttProjectSettings.SetToolTip(this.chk_lstMonSrch, "This will disable the periodic attempts to find known but unavailable tekmonitors" +
        "");
            this.chk_lstMonSrch.UseVisualStyleBackColor = true;
            // 
            // nbrPassCode
            // 
            this.nbrPassCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nbrPassCode.Location = new System.Drawing.Point(150, 240);
            this.nbrPassCode.Name = "nbrPassCode";
            this.nbrPassCode.PasswordCharacter = '*';
            this.nbrPassCode.ReadOnly = false;
            this.nbrPassCode.Size = new System.Drawing.Size(64, 20);
            this.nbrPassCode.TabIndex = 7;
            this.ttProjectSettings.SetToolTip(this.nbrPassCode, "Sets Admin password and default password used in searching");
            this.nbrPassCode.Value = 6373;
            // 
            // ucProj
            // 
            this.ucProj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucProj.Location = new System.Drawing.Point(0, 0);
            this.ucProj.Name = "ucProj";
            this.ucProj.Size = new System.Drawing.Size(614, 213);
            this.ucProj.TabIndex = 0;
            // 
            // frmProjectSettings
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(614, 387);
            this.Controls.Add(this.chk_lstMonSrch);
            this.Controls.Add(this.chkEnableFiltering);
            this.Controls.Add(this.chkAutoSave);
            this.Controls.Add(this.nbrPassCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkEnablePolling);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ucProj);
            this.Controls.Add(this.chkTimeSync);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmProjectSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TekPatrol Project";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
