/*
 * Shows a device's commands as rows in a details list and turns user actions into events for the
 * host, without changing any command data itself. The host calls DeviceCommandsShow with a driver,
 * which picks the matching overload by port type and rebuilds the rows. Context-menu clicks,
 * double-clicks and drag-and-drop read the selected row through SelectedItemIndex and raise an
 * event carrying that row's position. After handling an event, the host has to call
 * DeviceCommandsShow again, because that is the only code here that changes the rows. During a
 * drag, the two hover fields track which row has the dotted outline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
	public class ucDeviceCommandList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ContextMenu cmCommands;
		private System.Windows.Forms.MenuItem cmCommandsAdd;
		private System.Windows.Forms.MenuItem cmCommandsEdit;
		private System.Windows.Forms.MenuItem cmCommandsRemove;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.MenuItem cmCommandsMoveUp;
		private System.Windows.Forms.MenuItem cmCommandsMoveDown;
		private System.Windows.Forms.MenuItem cmCommandsSpace1;
		private System.Windows.Forms.MenuItem cmCommandsSpace2;
		private System.ComponentModel.Container components = null;
		private MenuItem cmCommandsCopyPaste;
		private MenuItem cmCommandsCopy;
		private MenuItem cmCommandsPaste;
		private ColumnHeader columnHeader4;

        /// <summary>
        /// Each event carries the list position of the row the user acted on, except commandMove,
        /// which carries both the dragged row's position and the target row's position.
        /// </summary>
        public event CommandEventHandler commandAdd;
        public event CommandEventHandler commandEdit;
        public event CommandEventHandler commandRemove ;
        public event CommandEventHandler commandMoveUp;
        public event CommandEventHandler commandMoveDown;
        public event CommandOptionEventMoveHandler commandMove;
		public event CommandEventHandler commandCopyPaste;
		public event CommandEventHandler commandCopy;
		public event CommandEventHandler commandPaste;

		public ucDeviceCommandList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Public

		/// <summary>
		/// The getter returns the first selected row's position, or -1 when nothing is selected;
		/// every handler below uses -1 to mean "do nothing". The setter does nothing on an empty
		/// list, and on a non-empty list an out-of-range value makes the ListView indexer throw.
		/// </summary>
		public int SelectedItemIndex
		{
			get
			{
				int index = -1;

				if(listView1.SelectedIndices.Count > 0)
				{
					index = listView1.SelectedIndices[0];
				}

				return index;
			}
			set
			{
				if(listView1.Items.Count == 0) return;
			
				listView1.Items[value].Selected = true;
			}
		}

		/// <summary>
		/// Dispatches on PortType and casts to the concrete driver class, so a driver whose
		/// PortType does not match its real class throws InvalidCastException. Port types without a
		/// case leave the current rows unchanged.
		/// </summary>
		public void DeviceCommandsShow(ref IDeviceDriver device)
		{
			switch(device.PortType)
			{
				case tvPortType.Platform:
				{
					tvDevicePlatform platform = (tvDevicePlatform)device;
					DeviceCommandsShow(platform);
					break;
				}
				case tvPortType.Serial:
				{
					tvDeviceSerial serial = (tvDeviceSerial)device;
					DeviceCommandsShow(serial);
					break;
				}
				case tvPortType.DigitalOutput:
				{
					tvDeviceOutput output = (tvDeviceOutput)device;
					DeviceCommandsShow(output);
					break;
				}
				case tvPortType.DigitalInput:
				{
					tvDeviceInput input = (tvDeviceInput)device;
					DeviceCommandsShow(input);
					break;
				}
                case tvPortType.Status:
                {
                    tvDeviceStatus status = (tvDeviceStatus) device;
                    DeviceCommandsShow(status);
                    break;
                }
			}
		}

		#endregion Public

		#region Private
		
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			int index = this.SelectedItemIndex;

			if(index != -1)
			{
				OnCommandEdit(new CommandEventArgs(index));
			}
		}

		private void cmCommands_Popup(object sender, System.EventArgs e)
		{
			// Paste is enabled only when the clipboard holds data under one of these two format
			// names; the click handler still needs a selected row.
			if(Clipboard.ContainsData("tvCommandSerial") == true || Clipboard.ContainsData("tvCommandOutput") == true)
			{
				cmCommandsPaste.Enabled = true;
			}
			else
			{
				cmCommandsPaste.Enabled = false;
			}
		}

		private void listView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// The string is only a placeholder payload, since the drop handler reads the source
			// row from the current selection. DoDragDrop blocks until the drag ends, so the hover
			// indexes are reset for the next drag only after the drop.
			listView1.DoDragDrop("NOTHING", DragDropEffects.Move);
			lastHoverIndex = -1;
			currentHoverIndex = -1;
		}

		private void listView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		private void listView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drag coordinates come in screen space and are converted to list coordinates before
			// the hit test.
			Point p = listView1.PointToClient(new Point(e.X, e.Y));
			ListViewItem item = listView1.GetItemAt(p.X, p.Y);

			// A drop on empty space, or with no selection, is ignored.
			if(item == null || listView1.SelectedItems.Count == 0) return;

			int moveIndex = listView1.SelectedItems[0].Index;
			int hereIndex = item.Index;
				
			// For example, dragging row 3 onto row 1 raises commandMove with (3, 1), while
			// dropping a row on itself raises nothing.
			if(moveIndex == hereIndex) return;

			OnCommandMove(new CommandOptionEventMoveArgs(moveIndex, hereIndex));
		}

		private void listView1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point p = this.PointToClient (new Point (e.X, e.Y));
			ListViewItem item = listView1.GetItemAt (p.X, p.Y);
			
			e.Effect = DragDropEffects.Move;

			if(item == null) return;

			// Scrolls a partly visible row into view so the user can drag past the visible edge.
			item.EnsureVisible();

			HoverRectangle(item);
		}

		/// <summary>
		/// Position of the row last outlined and of the row under the cursor; -1 means none, which
		/// makes the first hovered row always draw.
		/// </summary>
		int lastHoverIndex = -1, currentHoverIndex = -1;

		private void HoverRectangle(ListViewItem hoverItem)
		{
			currentHoverIndex = listView1.Items.IndexOf (hoverItem);
			// The outline is redrawn only when the cursor reaches a different row, so it does not
			// flicker on every DragOver. Refresh first repaints the list to erase the outline on
			// the previous row.
			if (currentHoverIndex != lastHoverIndex)
			{
				lastHoverIndex = currentHoverIndex;
				listView1.Refresh();
				
				SolidBrush lineColor = new SolidBrush (Color.Black);
				Pen linePen = new Pen (lineColor, 1);
				
				linePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

				// The outline is drawn straight onto the screen and not in a paint handler, so any
				// later repaint of the list removes it.
				listView1.CreateGraphics().DrawRectangle (linePen, hoverItem.GetBounds(ItemBoundsPortion.Entire));

				linePen.Dispose();
				lineColor.Dispose();
			}
		}

        private void cmCommandsAdd_Click (object sender, System.EventArgs e)
        {
            OnCommandAdd();
        }
        
		private void cmCommandsEdit_Click(object sender, System.EventArgs e)
		{            
            int index = this.SelectedItemIndex;

            if (index != -1)
            {
                OnCommandEdit(new CommandEventArgs(index));
            }
		}

		private void cmCommandsRemove_Click(object sender, System.EventArgs e)
		{
			int index = this.SelectedItemIndex;

			// The confirmation appears before the selection is checked, and the event is raised
			// only on Yes with a row selected.
			if(MessageBox.Show("Remove Command?", "PrivaLia", MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if(index != -1)
				{
					OnCommandRemove(new CommandEventArgs(index));
				}
			}
		}

		private void cmCommandsMoveUp_Click(object sender, System.EventArgs e)
		{
			int index = this.SelectedItemIndex;

			if(index != -1)
			{
                OnCommandMoveUp(new CommandEventArgs(index));
			}
		}

		private void cmCommandsMoveDown_Click(object sender, System.EventArgs e)
		{
			int index = this.SelectedItemIndex;

			if(index != -1)
			{
                OnCommandMoveDown(new CommandEventArgs(index));
			}
		}

		private void cmCommandsCopyPaste_Click(object sender, System.EventArgs e)
		{
			int index = this.SelectedItemIndex;

			if(index != -1)
			{
                OnCommandCopyPaste(new CommandEventArgs(index));
			}
		}

		private void cmCommandsCopy_Click(object sender, System.EventArgs e)
		{
			int index = this.SelectedItemIndex;

			if(index != -1)
			{
                OnCommandCopy(new CommandEventArgs(index));
			}
		}

		private void cmCommandsPaste_Click(object sender, System.EventArgs e)
		{
			int index = this.SelectedItemIndex;

			if(index != -1)
			{
                OnCommandPaste(new CommandEventArgs(index));
			}
		}

        private void OnCommandAdd()
        {
            if(commandAdd != null)
            {
                // Add has no target row, so 0 is passed as the position.
                commandAdd(this, new CommandEventArgs(0));
            }
        }

        private void OnCommandEdit(CommandEventArgs e)
        {
            if(commandEdit != null)
            {
                commandEdit(this, e);
            }
        }

        private void OnCommandRemove(CommandEventArgs e)
        {
            if(commandRemove != null)
            {                
                commandRemove(this, e);
            }
        }

        private void OnCommandMoveUp(CommandEventArgs e)
        {
            if(commandMoveUp != null)
            {
                commandMoveUp(this, e);
            }
        }
        
        private void OnCommandMoveDown(CommandEventArgs e)
        {
            if(commandMoveDown != null)
            {
                commandMoveDown(this, e);
            }
        }

        private void OnCommandMove(CommandOptionEventMoveArgs e)
        {
            if(commandMove != null)
            {
                commandMove(this, e);
            }
        }

        private void OnCommandCopyPaste(CommandEventArgs e)
        {
            if(commandCopyPaste != null)
            {
                commandCopyPaste(this, e);
            }
        }

        private void OnCommandCopy(CommandEventArgs e)
        {
            if(commandCopy != null)
            {
                commandCopy(this, e);
            }
        }

        private void OnCommandPaste(CommandEventArgs e)
        {
            if(commandPaste != null)
            {
                commandPaste(this, e);
            }
        }

		#endregion Private

		#region Show

		private void DeviceCommandsShow(tvDevicePlatform device)
		{
			// Every overload clears the rows before refilling them, in this column order: command
			// character, index, name, and option count. This matches the header order set in
			// InitializeComponent.
			listView1.Items.Clear();
			foreach(tvDeviceCommandPlatform command in device.Commands)
			{
				ListViewItem lvi = new ListViewItem(command.CommandChar);
				lvi.SubItems.Add(command.CommandIndex.ToString());
				lvi.SubItems.Add(command.Name);
				lvi.SubItems.Add(command.Options.Count.ToString());
				listView1.Items.Add(lvi);
			}
		}
		private void DeviceCommandsShow(tvDeviceSerial device)
		{
			listView1.Items.Clear();
			foreach(tvDeviceCommandSerial command in device.Commands)
			{
				ListViewItem lvi = new ListViewItem(command.CommandChar);
				lvi.SubItems.Add(command.CommandIndex.ToString());
				lvi.SubItems.Add(command.Name);
				lvi.SubItems.Add(command.Options.Count.ToString());
				listView1.Items.Add(lvi);
			}
		}
		private void DeviceCommandsShow(tvDeviceOutput device)
		{
			listView1.Items.Clear();
			foreach(tvDeviceCommandOutput command in device.Commands)
			{
				ListViewItem lvi = new ListViewItem(command.CommandChar);
                lvi.SubItems.Add(command.CommandIndex.ToString());
                lvi.SubItems.Add(command.Name);
				lvi.SubItems.Add(command.Options.Count.ToString());
				listView1.Items.Add(lvi);
			}
		}
		private void DeviceCommandsShow(tvDeviceInput device)
		{
			listView1.Items.Clear();
			foreach(tvDeviceCommandInput command in device.Commands)
			{
				ListViewItem lvi = new ListViewItem(command.CommandChar);
                lvi.SubItems.Add(command.CommandIndex.ToString());
                lvi.SubItems.Add(command.Name);
				lvi.SubItems.Add(command.Options.Count.ToString());
				listView1.Items.Add(lvi);
			}
		}
        private void DeviceCommandsShow(tvDeviceStatus device)
        {
            listView1.Items.Clear();
            foreach (tvDeviceCommandStatus command in device.Commands)
            {
                ListViewItem lvi = new ListViewItem(command.CommandChar);
                lvi.SubItems.Add(command.CommandIndex.ToString());
                lvi.SubItems.Add(command.Name);
                lvi.SubItems.Add(command.Options.Count.ToString());
                listView1.Items.Add(lvi);
            }
        }
		#endregion Show

		#region Windows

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

		private void InitializeComponent()
		{
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.cmCommands = new System.Windows.Forms.ContextMenu();
			this.cmCommandsAdd = new System.Windows.Forms.MenuItem();
			this.cmCommandsEdit = new System.Windows.Forms.MenuItem();
			this.cmCommandsRemove = new System.Windows.Forms.MenuItem();
			this.cmCommandsSpace1 = new System.Windows.Forms.MenuItem();
			this.cmCommandsMoveUp = new System.Windows.Forms.MenuItem();
			this.cmCommandsMoveDown = new System.Windows.Forms.MenuItem();
			this.cmCommandsSpace2 = new System.Windows.Forms.MenuItem();
			this.cmCommandsCopyPaste = new System.Windows.Forms.MenuItem();
			this.cmCommandsCopy = new System.Windows.Forms.MenuItem();
			this.cmCommandsPaste = new System.Windows.Forms.MenuItem();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.AllowDrop = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader2});
			this.listView1.ContextMenu = this.cmCommands;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(280, 150);
			this.listView1.TabIndex = 0;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.DragOver += new System.Windows.Forms.DragEventHandler(this.listView1_DragOver);
			this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
			this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
			this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "";
			this.columnHeader3.Width = 30;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Command Name";
			this.columnHeader1.Width = 152;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Option Count";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 100;
			// 
			// cmCommands
			// 
			this.cmCommands.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmCommandsAdd,
            this.cmCommandsEdit,
            this.cmCommandsRemove,
            this.cmCommandsSpace1,
            this.cmCommandsMoveUp,
            this.cmCommandsMoveDown,
            this.cmCommandsSpace2,
            this.cmCommandsCopyPaste,
            this.cmCommandsCopy,
            this.cmCommandsPaste});
			this.cmCommands.Popup += new System.EventHandler(this.cmCommands_Popup);
			// 
			// cmCommandsAdd
			// 
			this.cmCommandsAdd.Index = 0;
			this.cmCommandsAdd.Text = "Add";
			this.cmCommandsAdd.Click += new System.EventHandler(this.cmCommandsAdd_Click);
			// 
			// cmCommandsEdit
			// 
			this.cmCommandsEdit.Index = 1;
			this.cmCommandsEdit.Text = "Edit";
			this.cmCommandsEdit.Click += new System.EventHandler(this.cmCommandsEdit_Click);
			// 
			// cmCommandsRemove
			// 
			this.cmCommandsRemove.Index = 2;
			this.cmCommandsRemove.Text = "Remove";
			this.cmCommandsRemove.Click += new System.EventHandler(this.cmCommandsRemove_Click);
			// 
			// cmCommandsSpace1
			// 
			this.cmCommandsSpace1.Index = 3;
			this.cmCommandsSpace1.Text = "-";
			// 
			// cmCommandsMoveUp
			// 
			this.cmCommandsMoveUp.Index = 4;
			this.cmCommandsMoveUp.Text = "Move Up";
			this.cmCommandsMoveUp.Click += new System.EventHandler(this.cmCommandsMoveUp_Click);
			// 
			// cmCommandsMoveDown
			// 
			this.cmCommandsMoveDown.Index = 5;
			this.cmCommandsMoveDown.Text = "Move Down";
			this.cmCommandsMoveDown.Click += new System.EventHandler(this.cmCommandsMoveDown_Click);
			// 
			// cmCommandsSpace2
			// 
			this.cmCommandsSpace2.Index = 6;
			this.cmCommandsSpace2.Text = "-";
			// 
			// cmCommandsCopy
			// 
			this.cmCommandsCopy.Index = 7;
			this.cmCommandsCopy.Text = "Copy";
			this.cmCommandsCopy.Click += new System.EventHandler(this.cmCommandsCopy_Click);
			// 
			// cmCommandsPaste
			// 
			this.cmCommandsPaste.Index = 8;
			this.cmCommandsPaste.Text = "Paste";
			this.cmCommandsPaste.Click += new System.EventHandler(this.cmCommandsPaste_Click);
			// 
			// cmCommandsCopyPaste
			// 
			this.cmCommandsCopyPaste.Index = 9;
			this.cmCommandsCopyPaste.Text = "Copy/Paste";
			this.cmCommandsCopyPaste.Click += new System.EventHandler(this.cmCommandsCopyPaste_Click);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Index";
			this.columnHeader4.Width = 45;
			// 
			// ucDeviceCommandList
			// 
			this.Controls.Add(this.listView1);
			this.Name = "ucDeviceCommandList";
			this.Size = new System.Drawing.Size(280, 150);
			this.ResumeLayout(false);

		}
		#endregion Windows
	}
}
