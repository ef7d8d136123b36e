/*
 * Lets the user pick one of a monitor's ports from a drop-down and see that port's commands with
 * their current values. Double-clicking a command raises MonitorCommandSet with it. MonitorShow
 * fills both lists from scratch, while MonitorUpdate refreshes them in place by position and keeps
 * the chosen port. MonitorUpdate does nothing while the drop-down is open. Both cast the monitor
 * to tvMonitorStandard to reach its Ports. On port number 0, server commands are left out by both
 * CommandsShow and CommandsUpdate, which keeps row positions the same between the two.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    public class ucMonitorCommandList : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Win32 combo box message; SendMessage returns nonzero while the drop-down list is shown.
        /// </summary>
        public const int CB_GETDROPPEDSTATE = 0x0157;

        /// <summary>
        /// Index of the port the user last committed; only cboPorts_SelectionChangeCommitted sets
        /// it, so selections made in MonitorShow or MonitorUpdate leave SelectedPort unchanged.
        /// </summary>
        private int _selectedPort;
        private System.Windows.Forms.ListView lvCommands;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ComboBox cboPorts;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg,
            IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public event tvDeviceCommandEventHandler MonitorCommandSet;

        public ucMonitorCommandList()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        public int SelectedPort
        {
            get { return _selectedPort; }
        }


		#region Member Functions
		public void MonitorShow(ref tvMonitorActive monitor)
		{
			cboPorts.Items.Clear();
			foreach (tvPort port in ((tvMonitorStandard)monitor).Ports)
			{
				cboPorts.Items.Add(port);
			}
			// With no ports the combo box stays empty and the command list keeps what it showed
			// before.
			if (((tvMonitorStandard)monitor).Ports.Count > 0)
			{
				cboPorts.SelectedIndex = 0;
				CommandsShow(((tvMonitorStandard)monitor).Ports[0]);
			}
		}

        public void MonitorUpdate(ref tvMonitorActive monitor)
        {
            // Replacing combo items while the list is dropped down would change what the user is
            // choosing from, so the whole update, commands included, waits for a later call.
            if (SendMessage(cboPorts.Handle, CB_GETDROPPEDSTATE, IntPtr.Zero, IntPtr.Zero) == 1) return;

            // Read before the items are replaced, so the chosen port is kept by position.
            int portIndex = cboPorts.SelectedIndex;

            // Items are matched to ports by position: for example, 3 items and 2 ports replace
            // items 0 and 1, and the loop below then removes item 2.
            for (int index = 0; index < ((tvMonitorStandard)monitor).Ports.Count; index++)
            {
                if (cboPorts.Items.Count < (index + 1))
                {
                    cboPorts.Items.Add(((tvMonitorStandard)monitor).Ports[index]);
                }
                else
                {
                    cboPorts.Items[index] = ((tvMonitorStandard)monitor).Ports[index];
                }
            }
            while (cboPorts.Items.Count > ((tvMonitorStandard)monitor).Ports.Count)
            {
                cboPorts.Items.RemoveAt(cboPorts.Items.Count - 1);
            }
            if (((tvMonitorStandard)monitor).Ports.Count > 0)
            {
                // If the kept index no longer names a port, the first port is selected and its
                // commands are rebuilt; otherwise the existing rows are updated in place.
                if (portIndex < 0 || portIndex >= ((tvMonitorStandard)monitor).Ports.Count)
                {
                    cboPorts.SelectedIndex = 0;
                    CommandsShow(((tvMonitorStandard)monitor).Ports[0]);
                }
                else
                {
                    CommandsUpdate(((tvMonitorStandard)monitor).Ports[portIndex]);
                }
            }
        }
		#endregion

		#region Event Handlers
		private void cboPorts_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			if (cboPorts.SelectedItem != null)
			{
				// SelectionChangeCommitted is raised for user choices only, not when SelectedIndex
				// is set in code.
				_selectedPort = cboPorts.SelectedIndex;
				tvPort port = (tvPort)cboPorts.SelectedItem;
				CommandsShow(port);
			}
		}

		private void lvCommands_DoubleClick(object sender, System.EventArgs e)
		{
			if (lvCommands.SelectedItems.Count > 0)
			{
				tvDeviceCommand command = (tvDeviceCommand)lvCommands.SelectedItems[0].Tag;
				// Temporary commands are listed but never raise MonitorCommandSet.
				if (command.CommandType != tvDeviceCommandType.Temporary)
				{
					OnMonitorCommandSet(command);
				}
			}
		}
		#endregion

		#region Private Functions
		#region Events
		private void OnMonitorCommandSet(tvDeviceCommand command)
		{
			if (MonitorCommandSet != null)
			{
				MonitorCommandSet(this, new tvDeviceCommandEventArgs("mineTix.Common.tvDeviceCommand", command));
			}
		}
		#endregion

		private void CommandsShow(tvPort port)
		{
			lvCommands.Items.Clear();

			foreach (IDeviceCommand command in port.Commands)
			{
				// Server commands are not listed for the server port (port 0)
				if (port.PortNumber != 0 || !((tvDeviceCommand)command).IsServerCommand)
				{
					lvCommands.Items.Add(GetListViewItem(command));
				}
			}
		}

        private void CommandsUpdate(tvPort port)
        {
            int count = port.Commands.Count;
            // row counts only listed commands, so it can lag behind index: on port 0 with commands
            // [server, A, B], A goes to row 0 and B to row 1.
            int row = 0;

            for (int index = 0; index < count; index++)
            {
                tvDeviceCommand command = (tvDeviceCommand)port.Commands[index];
                if (port.PortNumber == 0 && command.IsServerCommand) continue;

                // Rows are matched to listed commands by position. Existing rows get the new name
                // and value, missing rows are appended, and rows beyond the listed command count
                // are removed from the end.
                if (lvCommands.Items.Count < (row + 1))
                {
                    lvCommands.Items.Add(GetListViewItem(command));
                }
                else
                {
                    ((tvDeviceCommand)lvCommands.Items[row].Tag).Value = command.Value;
                    // SubItems[0] is the item's own text, the name column, and SubItems[1] is the
                    // value subitem added by GetListViewItem.
                    lvCommands.Items[row].SubItems[0].Text = command.Name;
                    lvCommands.Items[row].SubItems[1].Text = command.ValueString;
                }
                row++;
            }
            while (lvCommands.Items.Count > row)
            {
                lvCommands.Items[lvCommands.Items.Count - 1].Remove();
            }
        }

        private System.Windows.Forms.ListViewItem GetListViewItem(IDeviceCommand command)
        {
            System.Windows.Forms.ListViewItem listViewCommand =
                new System.Windows.Forms.ListViewItem(command.Name);
            tvDeviceCommand deviceCommand = (tvDeviceCommand)command;

            listViewCommand.SubItems.Add(deviceCommand.ValueString);
            listViewCommand.Tag = command;

            return listViewCommand;
        }
        #endregion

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
            this.cboPorts = new System.Windows.Forms.ComboBox();
            this.lvCommands = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lblPort = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboPorts
            // 
            this.cboPorts.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.cboPorts.DisplayMember = "PortName";
            this.cboPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPorts.Location = new System.Drawing.Point(0, 16);
            this.cboPorts.Name = "cboPorts";
            this.cboPorts.Size = new System.Drawing.Size(296, 21);
            this.cboPorts.TabIndex = 0;
            this.cboPorts.SelectionChangeCommitted += new System.EventHandler(this.cboPorts_SelectionChangeCommitted);
            // 
            // lvCommands
            // 
            this.lvCommands.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.lvCommands.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvCommands.FullRowSelect = true;
            this.lvCommands.Location = new System.Drawing.Point(0, 40);
            this.lvCommands.Name = "lvCommands";
            this.lvCommands.Size = new System.Drawing.Size(296, 152);
            this.lvCommands.TabIndex = 1;
            this.lvCommands.View = System.Windows.Forms.View.Details;
            this.lvCommands.DoubleClick += new System.EventHandler(this.lvCommands_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 100;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(0, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(100, 16);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port";
            // 
            // ucMonitorCommandList
            // 
            this.Controls.Add(this.lvCommands);
            this.Controls.Add(this.cboPorts);
            this.Controls.Add(this.lblPort);
            this.Name = "ucMonitorCommandList";
            this.Size = new System.Drawing.Size(296, 192);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
