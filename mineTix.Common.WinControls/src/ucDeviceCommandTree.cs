/*
 * Shows ports, their commands and the commands' options as a three-level tree, and adds built-in
 * nodes. Port 0 gets a Reset command, a Special group holds Exit and sometimes Block, and a Flags
 * group holds eight flag commands. Each node's Tag holds the object it shows, and selection,
 * header display and drag-and-drop all read that Tag. _isTek2 comes from IsTEK2 or is switched on
 * by CommandsShow; the loop only ever sets it to true, so it must be settled before
 * SetSpecialCommands and SetFlagCommands run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for ucDeviceCommandTree.
	/// </summary>
	public class ucDeviceCommandTree : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Turns on the Block command and the Flags group; CommandsShow can set it but never clears
		/// it.
		/// </summary>
		private bool _isTek2;

		private System.Windows.Forms.TreeView tvCommands;
		private System.Windows.Forms.TextBox txtHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ucDeviceCommandTree()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_isTek2 = false;
		}
		public bool IsTEK2
		{
			get
			{
				return _isTek2;
			}
			set
			{
				_isTek2 = value;
			}
		}
		
		public void CommandsShow(tvPortCollection ports)
		{
			TreeNode nodePort;
			TreeNode nodeCommand;
			TreeNode nodeOption;

			tvCommands.Nodes.Clear();
			foreach(tvPort port in ports)
			{				
				nodePort = NodeGet(port);
				// Port 0 gets an extra Reset command ahead of its own commands, with a fixed
				// five-byte header and a two-byte zero value.
				if (port.PortNumber == 0)
				{
					byte[] header = new byte[] {(byte)'S', 0, 0, 200, 0};
					tvDeviceCommand command = new tvDeviceCommand("Reset", header );
					command.PortName = "Host";
					command.Value = new byte[2] {0,0};
					TreeNode node = new TreeNode(command.Name);
					node.Tag = command;
					nodePort.Nodes.Add(node);
				}
				foreach(IDeviceCommand command in port.Commands)
				{					
					// RelatedCommand entries never get a node, and they are also left out of the
					// TEK2 check below.
					if (command.CommandType == tvDeviceCommandType.RelatedCommand)
						continue;
					if (command.Name == "Run Macro")
					{
						// A "Run Macro" command with 21 or more options marks the device as TEK2;
						// exactly 20 does not.
						if (command.Options.Count > 20)
							this._isTek2 = true;
					}
					nodeCommand = NodeGet(command);
					foreach(IDeviceCommandOption option in command.Options)
					{
						nodeOption = NodeGet(option);
						nodeCommand.Nodes.Add(nodeOption);
					}
					nodePort.Nodes.Add(nodeCommand);
				}
				tvCommands.Nodes.Add(nodePort);
			}
			// Runs after the port loop because it reads _isTek2, which the loop may have just set;
			// the Special and Flags groups end up as the last root nodes.
			SetSpecialCommands();
			if (this._isTek2)
				SetFlagCommands();
		}
		public int GetSelectedPortIndex()
		{
			int index = 0;

			// Needs a selected node, and compares exact runtime types. A selected port node
			// returns 0, and a command under Special or Flags returns that group's root index.
			if (tvCommands.SelectedNode.Tag.GetType() == typeof(tvDeviceCommand))
			{
				index = tvCommands.SelectedNode.Parent.Index;
			}
			if (tvCommands.SelectedNode.Tag.GetType() == typeof(tvDeviceCommandOption))
			{
				index = tvCommands.SelectedNode.Parent.Parent.Index;
			}

			return index;
		}
		/// <summary>
		/// Gives the command's position under its parent; an option node gives its parent command's
		/// position, and a port node gives 0.
		/// </summary>
		public int GetSelectedCommandIndex()
		{
			int index = 0;

			if (tvCommands.SelectedNode.Tag.GetType() == typeof(tvDeviceCommand))
			{
				index = tvCommands.SelectedNode.Index;
			}
			if (tvCommands.SelectedNode.Tag.GetType() == typeof(tvDeviceCommandOption))
			{
				index = tvCommands.SelectedNode.Parent.Index;
			}
			
			return index;
		}
		/// <summary>
		/// Returns the Tag of the selected node (port, command or option), or null when nothing is
		/// selected.
		/// </summary>
		public object GetSelectedNode()
		{
			object node = null;

			if (tvCommands.SelectedNode != null)
			{
				node = tvCommands.SelectedNode.Tag;
				
				DataObject data = new DataObject(new tvDragDropData("commandTree", node.GetType().ToString(), node));				
			}

			return node;
		}

		/// <summary>
		/// Finds the level by walking Parent links: a root shows its own text, a second-level node
		/// is read as a command, and any deeper node is read as an option.
		/// </summary>
		private void tvCommands_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{			
			if (e.Node.Parent == null)
			{
				txtHeader.Text = e.Node.Text;
				return;
			}
			if (e.Node.Parent.Parent == null)
			{
				IDeviceCommand command = (IDeviceCommand)e.Node.Tag;
				txtHeader.Text = HeaderTextGet(command.Header);
				return;
			}
			IDeviceCommandOption option = (IDeviceCommandOption)e.Node.Tag;
			txtHeader.Text = HeaderTextGet(option.Header);
		}

		private void tvCommands_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
		}

		private void tvCommands_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// set the data object to the selected node			
			object node = tvCommands.SelectedNode.Tag;
			// The payload holds the source name, the Tag's type name and the Tag itself, so a drop
			// target can tell what kind of node it received.
			DataObject data = new DataObject(new tvDragDropData("commandTree", node.GetType().ToString(), node));
			
			// start the drag drop - by setting the allowed efects
			this.DoDragDrop(data,DragDropEffects.Move);
		}

		private void SetFlagCommands()
		{				
            // create a command node			
			tvDeviceCommand command;
			byte[] header;
			TreeNode node;

			// Flag commands are grouped under their own root, not under any port.
			TreeNode nodePort = new TreeNode("Flags");

			// add nodes
			for (int i = 1; i < 9; i++ )
			{
				// crate device command
				header = new byte[5]{(byte)'F', 127, (byte)'B', 0, 0};
				header[0] = (byte)'F';
				// Byte 3 carries the flag number, so Flag1 to Flag8 differ only there; Flag3, for
				// example, has 3 in header[3].
				header[3] = (byte)i;
				command = new tvDeviceCommand("Flag" + i.ToString(), header);
				command.PortName = "Flags";				
				// Flags carry a one-byte value, where Reset and Block carry two bytes.
				command.Value = new byte[1];

				// create tree node
				node = new TreeNode(command.Name);
				node.Tag = command;

				// add node to port
				nodePort.Nodes.Add(node);
			}

			// add port to tree!
			tvCommands.Nodes.Add(nodePort);
		}
		private void SetSpecialCommands()
		{	
            // create a command node
			TreeNode nodePort = new TreeNode("Special");

			// crate device command
			byte[] header = new byte[5]{(byte)'E', 0, (byte)'B', 0, 0};
			// Exit is always added, whatever the value of _isTek2.
			tvDeviceCommand command = new tvDeviceCommand("Exit", header);
			command.PortName = "Special";				

			// create tree node
			TreeNode node = new TreeNode(command.Name);
			node.Tag = command;

			// add node to port
			nodePort.Nodes.Add(node);

            // TEK 2
			if (this._isTek2)
			{
				// crate device command
				header = new byte[5]{(byte)'B', 127, (byte)'B', 0, 1};
				// Block is added only for TEK2 devices.
				command = new tvDeviceCommand("Block", header);
				command.PortName = "Special";				
				command.Value = new byte[2] {0,0};

				// create tree node
				node = new TreeNode(command.Name);
				node.Tag = command;

				// add node to port
				nodePort.Nodes.Add(node);
			}

			// add port to tree!
			tvCommands.Nodes.Add(nodePort);
		}
		private TreeNode NodeGet(tvPort port)
		{
			// A port numbered 2 and named COM2 is shown as "(2) COM2".
			TreeNode node = new TreeNode("(" + port.PortNumber.ToString() + ") " + port.PortName);
			node.Tag = port;
			return node;
		}
		private TreeNode NodeGet(IDeviceCommand command)
		{
			TreeNode node = new TreeNode(command.Name);
			node.Tag = command;
			return node;
		}
		private TreeNode NodeGet(IDeviceCommandOption option)
		{
			TreeNode node = new TreeNode(option.Name);
			node.Tag = option;
			return node;
		}

		/// <summary>
		/// Turns each header byte into a bracketed decimal, so {83, 0} becomes "[83][0]" and an
		/// empty header gives an empty string.
		/// </summary>
		private string HeaderTextGet(byte[] header)
		{
			string text = string.Empty;
			for (int i = 0; i < header.Length; i++)
			{
				text += "[" + header[i].ToString() + "]";
			}
			return text;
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
			this.tvCommands = new System.Windows.Forms.TreeView();
			this.txtHeader = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tvCommands
			// 
			this.tvCommands.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvCommands.FullRowSelect = true;
			this.tvCommands.HideSelection = false;
			this.tvCommands.ImageIndex = -1;
			this.tvCommands.Location = new System.Drawing.Point(0, 0);
			this.tvCommands.Name = "tvCommands";
			this.tvCommands.SelectedImageIndex = -1;
			this.tvCommands.Size = new System.Drawing.Size(120, 128);
			this.tvCommands.TabIndex = 0;
			this.tvCommands.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvCommands_MouseDown);
			this.tvCommands.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvCommands_ItemDrag);
			this.tvCommands.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCommands_AfterSelect);
			this.tvCommands.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvCommands_DragEnter);
			// 
			// txtHeader
			// 
			this.txtHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtHeader.Location = new System.Drawing.Point(0, 108);
			this.txtHeader.Name = "txtHeader";
			this.txtHeader.ReadOnly = true;
			this.txtHeader.Size = new System.Drawing.Size(120, 20);
			this.txtHeader.TabIndex = 1;
			this.txtHeader.Text = "";
			this.txtHeader.Visible = false;
			// 
			// ucDeviceCommandTree
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tvCommands,
																		  this.txtHeader});
			this.Name = "ucDeviceCommandTree";
			this.Size = new System.Drawing.Size(120, 128);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// MouseDown fires before ItemDrag, so selecting the node under the pointer here makes the
		/// drag carry the node that was pressed, not the earlier selection.
		/// </summary>
		private void tvCommands_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point pt = new Point(e.X, e.Y);
			TreeNode node = tvCommands.GetNodeAt(pt);
			if (node != null)
			{
				tvCommands.SelectedNode = node;
			}
		}
	}
}
