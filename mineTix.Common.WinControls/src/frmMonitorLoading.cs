/*
 * Tracks a load across several monitors in one window. ShowAsLoading is called as each load starts
 * and restarts a two-minute timer; LoadingProgressIndicator moves loader progress onto the
 * window's thread, writes it into the row for that serial number and restarts the timer;
 * ShowAsLoadingComplete stops it. The timer tick and the Abort button both raise AbortEvent
 * through OnAbortEvent, and the window itself neither stops a load nor closes.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Modeless window with the load progress of each monitor, one line per serial number.
    /// Progress comes from the loader threads and is passed to the window's own thread. When no
    /// progress arrives for two minutes, or Abort is pressed, AbortEvent is raised.
    /// </summary>
    public class frmMonitorLoading : System.Windows.Forms.Form
    {
        #region Private Members

        private System.Windows.Forms.ListView lvProgress;
        private System.Windows.Forms.ColumnHeader colSerialNumber;
        private System.Windows.Forms.ColumnHeader colProgress;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Timer tmrLongLoad;
        private System.ComponentModel.IContainer components = null;

        #endregion Private Members

        #region Public Events

        public event EventHandler AbortEvent;

        #endregion Public Events

        #region Constructor

        public frmMonitorLoading()
        {
            InitializeComponent();
            // The handle is made here, on the creating thread, so progress raised by a loader
            // before the window is shown can already be passed to this thread.
            IntPtr handle = Handle;
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Shows the window beside the owner; later calls, one per monitor, leave it as it is.
        /// </summary>
        public void ShowAsLoading(IWin32Window owner)
        {
            lblStatus.Text = "Loading...";
            // Stop then Start makes the two minutes count from this call rather than from the
            // first.
            tmrLongLoad.Stop();
            tmrLongLoad.Start();

            if (!Visible)
                Show(owner);
        }

        public void ShowAsLoadingComplete()
        {
            // Stopping here keeps a finished load from raising AbortEvent two minutes later.
            tmrLongLoad.Stop();
            lblStatus.Text = "Loading Complete";
        }

        /// <summary>
        /// Handler of tvMonitorLoader.LoadProgress; it may be called on any thread.
        /// </summary>
        public void LoadingProgressIndicator(object sender, tvProgressEventArgs e)
        {
            // Controls may only be touched on the thread that made the handle, so a call from a
            // loader thread is posted there with BeginInvoke and returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new tvProgressEventHandler(LoadingProgressIndicator), new object[] { sender, e });
                return;
            }

            // Progress with a null serial number is keyed by the empty string, so all of it shares
            // one row.
            string serialNumber = (e.SerialNumber == null) ? string.Empty : e.SerialNumber;
            ListViewItem item = null;

            foreach (ListViewItem line in lvProgress.Items)
            {
                if (line.Text == serialNumber)
                {
                    item = line;
                    break;
                }
            }
            if (item == null)
            {
                // Items.Add makes the first cell from the text; the empty second cell makes
                // SubItems[1] exist for the line below.
                item = lvProgress.Items.Add(serialNumber);
                item.SubItems.Add(string.Empty);
            }
            item.SubItems[1].Text = e.Header + " " + e.Trailer;

            // Progress from any monitor restarts the wait, so a tick means no monitor reported for
            // 120000 ms.
            tmrLongLoad.Stop();
            tmrLongLoad.Start();
        }

        #endregion Public Methods

        #region Event Handlers

        private void OnAbortEvent()
        {
            if (AbortEvent != null)
                AbortEvent(this, EventArgs.Empty);
        }

        private void tmrLongLoad_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per silence instead of every two minutes.
            tmrLongLoad.Stop();
            OnAbortEvent();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            OnAbortEvent();
        }

        #endregion Event Handlers

        /// <summary>
        /// components holds tmrLongLoad, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvProgress = new System.Windows.Forms.ListView();
            this.colSerialNumber = new System.Windows.Forms.ColumnHeader();
            this.colProgress = new System.Windows.Forms.ColumnHeader();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.tmrLongLoad = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lvProgress
            // 
            this.lvProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvProgress.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSerialNumber,
            this.colProgress});
            this.lvProgress.FullRowSelect = true;
            this.lvProgress.Location = new System.Drawing.Point(8, 8);
            this.lvProgress.Name = "lvProgress";
            this.lvProgress.Size = new System.Drawing.Size(424, 184);
            this.lvProgress.TabIndex = 0;
            this.lvProgress.View = System.Windows.Forms.View.Details;
            // 
            // colSerialNumber
            // 
            this.colSerialNumber.Text = "Serial Number";
            this.colSerialNumber.Width = 100;
            // 
            // colProgress
            // 
            this.colProgress.Text = "Progress";
            this.colProgress.Width = 300;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Location = new System.Drawing.Point(8, 204);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(336, 16);
            this.lblStatus.TabIndex = 1;
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbort.Location = new System.Drawing.Point(356, 200);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 2;
            this.btnAbort.Text = "Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // tmrLongLoad
            // 
            this.tmrLongLoad.Interval = 120000;
            this.tmrLongLoad.Tick += new System.EventHandler(this.tmrLongLoad_Tick);
            // 
            // frmMonitorLoading
            // 
            this.ClientSize = new System.Drawing.Size(440, 232);
            this.Controls.Add(this.lvProgress);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnAbort);
            this.Name = "frmMonitorLoading";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Loading TekMonitor(s)";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
