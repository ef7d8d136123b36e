/*
 * An empty user control: its constructor runs the designer setup, which only names the control and
 * sets its size to 280 by 150. It has no child controls, events or behaviour of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    public class ucMonitorCommandSet : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public ucMonitorCommandSet()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // ucMonitorCommandSet
            // 
            this.Name = "ucMonitorCommandSet";
            this.Size = new System.Drawing.Size(280, 150);

        }
        #endregion
    }
}
