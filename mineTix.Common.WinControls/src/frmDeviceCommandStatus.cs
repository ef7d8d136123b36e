using System;
using System.Windows.Forms;

using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Dialog for the name and data type of one status command; the options are edited by the
    /// caller's own lists.
    /// </summary>
    public class frmDeviceCommandStatus : frmDeviceCommand
    {
        #region Private Members

        private ucDeviceCommandStatus ucCommand;
        private System.ComponentModel.IContainer components;

        #endregion Private Members

        #region Constructor

        public frmDeviceCommandStatus()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Returns a new status command holding the entered name and type, or null on cancel.
        /// </summary>
        public override IDeviceCommand CommandAdd()
        {
            ShowDialog();

            if (_returnValue)
                return (IDeviceCommand)ucCommand.GetCommand();

            return null;
        }

        /// <summary>
        /// Writes the name and type into the given command only when the user confirmed; its
        /// options and indices are kept.
        /// </summary>
        public bool CommandEdit(ref tvDeviceCommandStatus command)
        {
            ucCommand.SetCommand(command);

            ShowDialog();

            if (_returnValue)
                command = ucCommand.GetCommand(command);

            return _returnValue;
        }

        #endregion Public Methods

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
            this.ucCommand = new mineTix.Common.WinControls.ucDeviceCommandStatus();
            this.SuspendLayout();
            // 
            // ucCommand
            // 
            this.ucCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucCommand.Location = new System.Drawing.Point(8, 8);
            this.ucCommand.Name = "ucCommand";
            this.ucCommand.Size = new System.Drawing.Size(344, 56);
            this.ucCommand.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(192, 72);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(272, 72);
            // 
            // frmDeviceCommandStatus
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 102);
            this.Controls.Add(this.ucCommand);
            this.Name = "frmDeviceCommandStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Status Device Command";
            this.Controls.SetChildIndex(this.ucCommand, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
