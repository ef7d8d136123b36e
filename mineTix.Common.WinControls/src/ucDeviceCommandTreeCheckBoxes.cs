/*
 * Shows ports and their commands as a two-level tree with check boxes. Each port node is checked
 * according to its IsSelected flag. Each node's Tag holds the port or command it shows, and
 * RelatedCommand entries are left out of the tree.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for ucDeviceCommandTreeCheckBoxes.
	/// </summary>
	public class ucDeviceCommandTreeCheckBoxes : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TreeView tvPorts;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandTreeCheckBoxes()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		public void PortsShow(tvPortCollection ports)
		{
			TreeNode nodePort;
			TreeNode nodeCommand;

			// Clears the tree first, so calling PortsShow again replaces the tree instead of
			// adding to it.
			tvPorts.Nodes.Clear();
			foreach(tvPort port in ports)
			{				
				nodePort = NodeGet(port);
				foreach(IDeviceCommand command in port.Commands)
				{
					tvDeviceCommand dc = (tvDeviceCommand)command;
					if (command.CommandType == tvDeviceCommandType.RelatedCommand)
						continue;
					nodeCommand = NodeGet(command);
					nodePort.Nodes.Add(nodeCommand);
				}
				// Only port nodes take a check state from the data; command nodes always start
				// unchecked.
				nodePort.Checked = port.IsSelected;
				tvPorts.Nodes.Add(nodePort);
			}
		}
		public void PortsUpdate(ref tvPortCollection ports)
		{

		}

		private TreeNode NodeGet(tvPort port)
		{
			// Ports are labelled by name alone, without the port number shown in the command tree.
			TreeNode node = new TreeNode(port.PortName);
			node.Tag = port;
			return node;
		}
		private TreeNode NodeGet(IDeviceCommand command)
		{
			TreeNode node = new TreeNode(command.Name);
			node.Tag = command;
			return node;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tvPorts = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// tvPorts
			// 
			this.tvPorts.CheckBoxes = true;
			this.tvPorts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvPorts.ImageIndex = -1;
			this.tvPorts.Location = new System.Drawing.Point(0, 0);
			this.tvPorts.Name = "tvPorts";
			this.tvPorts.SelectedImageIndex = -1;
			this.tvPorts.Size = new System.Drawing.Size(150, 150);
			this.tvPorts.TabIndex = 0;			
			// 
			// ucDeviceCommandTreeCheckBoxes
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tvPorts});
			this.Name = "ucDeviceCommandTreeCheckBoxes";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
