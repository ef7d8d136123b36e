/*
 * Runs a link macro by sending each of its steps as a UDP command, as a Windows Forms program.
 * Main loads the saved settings from a per-user application-data folder and takes the macro path
 * from the command line or from the last file opened. It opens the macro through the data service
 * and hands it to MacroExecute. The form is shown only when neither source gives a path, and its
 * Open Macro item takes the same open-and-execute route.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Common.CommunicationService;


namespace tekLink
{
	/// <summary>
	/// Main form that opens and runs link macros.
	/// </summary>
	public class frmTekLink : System.Windows.Forms.Form
    {
        /// <summary>
        /// Open takes this name and the folder as separate arguments, while Save is given the path
        /// already joined to the folder.
        /// </summary>
        private const string TEKLINK_APPLICATION_SETTINGS = "teklink.dat";
		private System.Windows.Forms.MainMenu mnuTekLink;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileOpenMacro;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnuFileExit;
        private OpenFileDialog fileOpen;

		private System.ComponentModel.Container components = null;

		public frmTekLink()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.mnuTekLink = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuFileOpenMacro = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.mnuFileExit = new System.Windows.Forms.MenuItem();
            this.fileOpen = new System.Windows.Forms.OpenFileDialog();
            // 
            // mnuTekLink
            // 
            this.mnuTekLink.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFile});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuFileOpenMacro,
            this.menuItem7,
            this.mnuFileExit});
            this.mnuFile.Text = "File";
            // 
            // mnuFileOpenMacro
            // 
            this.mnuFileOpenMacro.Index = 0;
            this.mnuFileOpenMacro.Text = "Open Macro";
            this.mnuFileOpenMacro.Click += new System.EventHandler(this.mnuFileOpenMacro_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 1;
            this.menuItem7.Text = "-";
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Index = 2;
            this.mnuFileExit.Text = "Exit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // frmTekLink
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(536, 382);
            this.Menu = this.mnuTekLink;
            this.Name = "frmTekLink";
            this.Text = "MineTix TekLink";

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
        {
            // With a macro file to run, Main runs it and returns, ending the process. Element 0 is the program's own path, so a macro file named on the command
            // line arrives at index 1.
            string[] aargs = Environment.GetCommandLineArgs();

            tvTekLinkSettings settings = null;
            string linkName = string.Empty;
            string appSettingsFile = string.Empty;

            tvShell32Access shell32 = new tvShell32Access();
            // Per-user folder under the application-data path, for example
            // <appdata>\MineTix\TekLink, where the settings file is read and written.
            string appPath = System.IO.Path.Combine(shell32.GetAppDataPath(), "MineTix", "TekLink");

            settings = tvDataServiceTekLinkSettings.Open( TEKLINK_APPLICATION_SETTINGS, appPath);

            // With no argument, fall back to the remembered file; if none is remembered, open
            // the main form, where a macro is opened and run.
            if (aargs == null || aargs.Length < 2)
            {
                if ( settings.LastFileOpened == string.Empty )
                {
                    // Application.Run blocks until the form closes, and the return keeps Main from
                    // then opening a macro.
                    Application.Run(new frmTekLink());
                    return;
                }
                else
                    linkName = settings.LastFileOpened;
            }
            else
                linkName = aargs[1];

            tvDataServiceTekLink datasvc = new tvDataServiceTekLink();
            // A null result means the file could not be read, and the else branch reports this.
            tvTekLinkMacro tlMacro = datasvc.FileOpen(linkName);
            if ( tlMacro != null )
            {
                MacroExecute( tlMacro);
                // The settings file is rewritten only when the path differs from the one stored.
                // The path is saved even when some steps failed, since MacroExecute returns no
                // result.
                if ( linkName != settings.LastFileOpened )
                {
                    settings.LastFileOpened = linkName;
                    appSettingsFile = System.IO.Path.Combine(appPath, TEKLINK_APPLICATION_SETTINGS);
                    tvDataServiceTekLinkSettings.Save(appSettingsFile, ref settings);
                }
            }
            else
                MessageBox.Show("Unable to read file: " + linkName, "TekLink", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }


        /// <summary>
        /// Sends the steps in order through a single UDP service and stops at the first result with
        /// HasError. For example, with three steps where the second fails, the third is never sent
        /// and "Not All Commands Executed" is shown.
        /// </summary>
        public static void MacroExecute( tvTekLinkMacro link )
        {
            tvCommunicationServiceUDP comm = new tvCommunicationServiceUDP();
            bool LinkSuccess = true;

            foreach (tvTekLinkMacroElement cmd in link.Steps)
            {
                if ( comm.MonitorCommandSet(cmd.IPAddress, cmd.PortPatrol, cmd.TimeOut, cmd.PassCode, cmd.CommandHeader).HasError )
                {
                    LinkSuccess = false;
                    break;
                }
            }

            // This runs after the loop whether or not a step failed.
            comm.QueueShutDown(true);

            if ( LinkSuccess )
            {
                // Success is announced only if the macro asks for it, while failure is always
                // reported.
                if (link.NotifyOnSuccessfulCompletion)
                {
                    MessageBox.Show(link.MacroName + " execution complete.");
                }
            }
            else
                MessageBox.Show("Not All Commands Executed", "TekLink", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        
		private void mnuFileOpenProject_Click(object sender, System.EventArgs e)
		{
		}


        private void mnuFileOpenMacro_Click(object sender, System.EventArgs e)
        {
            // The filter limits the dialog to .tlk files.
            fileOpen.Filter = "TekLink files (*.tlk)|*.tlk";

            if (fileOpen.ShowDialog() == DialogResult.OK)
            {
                // Guards against an empty name even after the dialog returns OK.
                if (fileOpen.FileName.Length < 1)
                {
                    MessageBox.Show("Unable to open " + fileOpen.FileName, "TekLink");
                    return;
                }
                tvDataServiceTekLink datasvc = new tvDataServiceTekLink();
                tvTekLinkMacro tlMacro = datasvc.FileOpen( fileOpen.FileName);
                if ( tlMacro == null )
                {
                    MessageBox.Show("Unable to read file: " + fileOpen.FileName, "TekLink", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // Unlike Main, this route does not record the file as the last one opened.
                MacroExecute( tlMacro );
            }
        }


		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();   
		}
	}
}
