/*
 * Edits a millisecond count in one spin box that steps by 100 and runs from the default minimum of
 * 0 up to 65500. Value clamps what it is given into that range before storing it, so setting it
 * does not throw. Reading Value truncates the box's decimal to an int.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Entry of a time in milliseconds, in steps of 100 ms.
    /// </summary>
    public class ucMSecTimer : System.Windows.Forms.UserControl
    {
        #region Private Members

        private System.Windows.Forms.NumericUpDown nudTime;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public ucMSecTimer()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        public int Value
        {
            get { return (int)nudTime.Value; }
            // For example, setting 70000 stores 65500 and setting -5 stores 0. Values that are not
            // on a 100 step, such as 250, are kept as given.
            set { nudTime.Value = Math.Max(nudTime.Minimum, Math.Min(nudTime.Maximum, value)); }
        }

        /// <summary>
        /// A read-only timer shows its value but takes no entry.
        /// </summary>
        public bool ReadOnly
        {
            get { return !nudTime.Enabled; }
            // Read-only is the inverse of Enabled, so a read-only timer is also drawn greyed.
            set { nudTime.Enabled = !value; }
        }

        #endregion Public Properties

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nudTime = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).BeginInit();
            this.SuspendLayout();
            // 
            // nudTime
            // 
            this.nudTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudTime.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudTime.Location = new System.Drawing.Point(0, 0);
            this.nudTime.Maximum = new decimal(new int[] { 65500, 0, 0, 0 });
            this.nudTime.Name = "nudTime";
            this.nudTime.Size = new System.Drawing.Size(64, 20);
            this.nudTime.TabIndex = 0;
            this.nudTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ucMSecTimer
            // 
            this.Controls.Add(this.nudTime);
            this.Name = "ucMSecTimer";
            this.Size = new System.Drawing.Size(64, 20);
            ((System.ComponentModel.ISupportInitialize)(this.nudTime)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
