/*
 * Shows, in a modeless window, a tree of the given ports, each with its commands and each command
 * with its options' names. ExtControlShow rebuilds the whole tree from the port collection it is
 * handed and then shows the form, so calling it again refreshes the same window. The device
 * settings from the constructor give the window title.
 */
using System;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    /// <summary>
    /// Modeless view of the commands that the configured ports offer for external control:
    /// each port with its commands and their options.
    /// </summary>
    public class frmExternalControl : System.Windows.Forms.Form
    {
        #region Private Members

        private tvMonitorSettings _monitorSettings;
        private tvDeviceSettings _deviceSettings;
        private System.Windows.Forms.TreeView tvCommands;
        private System.ComponentModel.Container components = null;

        #endregion Private Members

        #region Constructor

        public frmExternalControl(ref tvMonitorSettings monitorSettings, ref tvDeviceSettings deviceSettings)
        {
            _monitorSettings = monitorSettings;
            _deviceSettings = deviceSettings;
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        public void ExtControlShow(tvPortCollection ports)
        {
            // BeginUpdate and EndUpdate hold back repainting while all nodes are added, and Clear
            // drops the nodes of an earlier call.
            tvCommands.BeginUpdate();
            tvCommands.Nodes.Clear();
            foreach (tvPort port in ports)
            {
                // The port node reads as number, colon and name, such as "3: Projector" for port 3
                // named Projector.
                TreeNode portNode = tvCommands.Nodes.Add(port.PortNumber.ToString() + ": " + port.PortName);
                // A port without a command list, or a command without options, keeps a node with
                // no children instead of failing.
                if (port.Commands == null)
                    continue;
                foreach (IDeviceCommand command in port.Commands)
                {
                    TreeNode commandNode = portNode.Nodes.Add(command.Name);
                    if (command.Options == null)
                        continue;
                    foreach (IDeviceCommandOption option in command.Options)
                    {
                        commandNode.Nodes.Add(option.Name);
                    }
                }
            }
            tvCommands.EndUpdate();

            Text = "External Control - " + _deviceSettings.TemplateName;
            Show();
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
            this.tvCommands = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tvCommands
            // 
            this.tvCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCommands.Location = new System.Drawing.Point(0, 0);
            this.tvCommands.Name = "tvCommands";
            this.tvCommands.Size = new System.Drawing.Size(360, 400);
            this.tvCommands.TabIndex = 0;
            // 
            // frmExternalControl
            // 
            this.ClientSize = new System.Drawing.Size(360, 400);
            this.Controls.Add(this.tvCommands);
            this.Name = "frmExternalControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "External Control";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
