/*
 * Shows a device command's options in a list view whose columns depend on the port type. A context
 * menu and drag-and-drop report user actions as events, but the control never changes the data
 * itself. Callers first call SetListForPortType, which clears the list, builds the columns and
 * remembers the output type. They then call DeviceCommandOptionsShow, which turns each option into
 * a row through getListViewItem. Menu clicks, double-clicks and drops read the selected row index
 * and pass it to the matching event, and the owner applies the change to its collection and shows
 * it again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
    public class ucDeviceCommandOptionList : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// These events carry the row index taken from the selection at the moment of the click or
		/// drop. The list is not reordered or edited here, so a subscriber must change the
		/// collection and call DeviceCommandOptionsShow again before the result is visible.
		/// </summary>
		public event CommandOptionEventHandler commandOptionAdd;

		public event CommandOptionEventHandler commandOptionEdit;

		public event CommandOptionEventHandler commandOptionRemove;

		public event CommandOptionEventHandler commandOptionMoveUp;

		public event CommandOptionEventHandler commandOptionMoveDown;

		/// <summary>
		/// Raised from drag-and-drop with two indices: the dragged row and the row it was dropped
		/// on.
		/// </summary>
		public event CommandOptionEventMoveHandler commandOptionMove;

		public event CommandOptionEventHandler commandOptionCopyPaste;

		public event CommandOptionEventHandler commandOptionCopy;

		public event CommandOptionEventHandler commandOptionPaste;

		public event CommandOptionEventHandler commandOptionFindReplace;

		public event CommandOptionEventHandler commandOptionChangeOperation;

		public ucDeviceCommandOptionList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the index of the selected row, or -1 when nothing is selected; MultiSelect is
		/// off, so the first selected index is the only one.
		/// </summary>
		public int SelectedItemIndex
		{
			get
			{
				int result = -1;
				if (listView1.SelectedIndices.Count > 0)
				{
					result = listView1.SelectedIndices[0];
				}
				return result;
			}
		}

		/// <summary>
		/// Rebuilds the rows in the collection's enumeration order, one row per option, without
		/// touching the columns. SetListForPortType must run first so that the columns and
		/// _outputType match the subitems getListViewItem adds.
		/// </summary>
		public void DeviceCommandOptionsShow(tvDeviceCommandOptionCollection options)
		{
			listView1.Items.Clear();
			foreach (IDeviceCommandOption option in options)
			{
				listView1.Items.Add(getListViewItem(option));
			}
		}

		public void SetListForPortType(tvPortType portType, frmDeviceCommandOutputOption.OutputType type)
		{
			// Stored before the columns are built because getListViewItem reads it later to choose
			// between the IR stream column and the operation and time columns.
			_outputType = type;
			listView1.Items.Clear();
			// A port type outside these three cases leaves the previous columns in place with no
			// rows.
			switch (portType)
			{
				case tvPortType.Serial:
					SetListForPortSerial();
					break;
				case tvPortType.DigitalInput:
					SetListForPortDigitalInput();
					break;
				case tvPortType.DigitalOutput:
					SetListForPortDigitalOutput(type);
					break;
			}
		}

		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (listView1.SelectedIndices.Count > 0)
			{
				OnCommandOptionEdit(new CommandOptionEventArgs(listView1.SelectedIndices[0]));
			}
		}

		private void mnuOptionsAdd_Click(object sender, System.EventArgs e)
		{
			// Add is raised with index 0 whatever row is selected.
			OnCommandOptionAdd();
		}

		private void mnuOptionsEdit_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedIndices.Count > 0)
			{
				OnCommandOptionEdit(new CommandOptionEventArgs(listView1.SelectedIndices[0]));
			}
		}

		private void mnuOptionsRemove_Click(object sender, System.EventArgs e)
		{
			// The confirmation is asked first, so with nothing selected the question still appears
			// but answering Yes raises nothing.
			if (System.Windows.Forms.MessageBox.Show("Remove Option?", "TekEditor", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes && listView1.SelectedIndices.Count > 0)
			{
				OnCommandOptionRemove(new CommandOptionEventArgs(listView1.SelectedIndices[0]));
			}
		}

		private void mnuOptionsMoveUp_Click(object sender, System.EventArgs e)
		{
			// Move up and move down, like copy-and-paste and copy further down, do nothing when no
			// row is selected.
			int selectedItemIndex = SelectedItemIndex;
			if (selectedItemIndex != -1)
			{
				OnCommandOptionMoveUp(new CommandOptionEventArgs(selectedItemIndex));
			}
		}

		private void mnuOptionsMoveDown_Click(object sender, System.EventArgs e)
		{
			int selectedItemIndex = SelectedItemIndex;
			if (selectedItemIndex != -1)
			{
				OnCommandOptionMoveDown(new CommandOptionEventArgs(selectedItemIndex));
			}
		}

		private void OnCommandOptionAdd()
		{
			if (commandOptionAdd != null)
			{
				commandOptionAdd(this, new CommandOptionEventArgs(0));
			}
		}

		private void OnCommandOptionEdit(CommandOptionEventArgs e)
		{
			if (commandOptionEdit != null)
			{
				commandOptionEdit(this, e);
			}
		}

		private void OnCommandOptionRemove(CommandOptionEventArgs e)
		{
			if (commandOptionRemove != null)
			{
				commandOptionRemove(this, e);
			}
		}

		private void OnCommandOptionMove(CommandOptionEventMoveArgs e)
		{
			if (commandOptionMove != null)
			{
				commandOptionMove(this, e);
			}
		}

		private void OnCommandOptionMoveUp(CommandOptionEventArgs e)
		{
			if (commandOptionMoveUp != null)
			{
				commandOptionMoveUp(this, e);
			}
		}

		private void OnCommandOptionMoveDown(CommandOptionEventArgs e)
		{
			if (commandOptionMoveDown != null)
			{
				commandOptionMoveDown(this, e);
			}
		}

		private void OnCommandOptionCopyPaste(CommandOptionEventArgs e)
		{
			if (commandOptionCopyPaste != null)
			{
				commandOptionCopyPaste(this, e);
			}
		}

		private void OnCommandOptionCopy(CommandOptionEventArgs e)
		{
			if (commandOptionCopy != null)
			{
				commandOptionCopy(this, e);
			}
		}

		private void OnCommandOptionPaste(CommandOptionEventArgs e)
		{
			if (commandOptionPaste != null)
			{
				commandOptionPaste(this, e);
			}
		}

		private void OnCommandOptionFindReplace(CommandOptionEventArgs e)
		{
			if (commandOptionFindReplace != null)
			{
				commandOptionFindReplace(this, e);
			}
		}

		private void OnCommandOptionOperation(CommandOptionEventArgs e)
		{
			if (commandOptionChangeOperation != null)
			{
				commandOptionChangeOperation(this, e);
			}
		}

		private void SetListForPortSerial()
		{
			// ListView.Clear removes the columns as well as the items, so each builder starts from
			// an empty header row and replaces the columns created in InitializeComponent.
			listView1.Clear();
			listView1.Columns.Add(GetColumnHeader("Index"));
			listView1.Columns.Add(GetColumnHeader("Option Name"));
			listView1.Columns.Add(GetColumnHeader("Operation", HorizontalAlignment.Right));
			listView1.Columns.Add(GetColumnHeader("Transmit"));
			listView1.Columns.Add(GetColumnHeader("Receive"));
			listView1.Columns.Add(GetColumnHeader("Feedback"));
			for (int i = 0; i < listView1.Columns.Count; i++)
			{
				// A width of -2 makes the ListView auto-size the column to fit its header.
				listView1.Columns[i].Width = -2;
			}
		}

		private void SetListForPortDigitalInput()
		{
			listView1.Clear();
			listView1.Columns.Add(GetColumnHeader("Index"));
			listView1.Columns.Add(GetColumnHeader("Option Name"));
			listView1.Columns.Add(GetColumnHeader("Script Number", HorizontalAlignment.Right));
			for (int i = 0; i < listView1.Columns.Count; i++)
			{
				listView1.Columns[i].Width = -2;
			}
		}

		private void SetListForPortDigitalOutput(frmDeviceCommandOutputOption.OutputType type)
		{
			listView1.Clear();
			listView1.Columns.Add(GetColumnHeader("Index"));
			listView1.Columns.Add(GetColumnHeader("Option Name"));
			if (type == frmDeviceCommandOutputOption.OutputType.IR_Type)
			{
				ColumnHeader ch = GetColumnHeader("IR Stream", HorizontalAlignment.Left);
				ch.Width = 700;
				listView1.Columns.Add(ch);
			}
			else
			{
				listView1.Columns.Add(GetColumnHeader("Operation", HorizontalAlignment.Right));
				listView1.Columns.Add(GetColumnHeader("Time", HorizontalAlignment.Right));
			}
			for (int i = 0; i < listView1.Columns.Count; i++)
			{
				listView1.Columns[i].Width = -2;
			}
		}

		private ColumnHeader GetColumnHeader(string name)
		{
			return new ColumnHeader
			{
				Text = name
			};
		}

		private ColumnHeader GetColumnHeader(string name, HorizontalAlignment alignment)
		{
			return new ColumnHeader
			{
				Text = name,
				TextAlign = alignment
			}
			;
		}

		private ListViewItem getListViewItem(IDeviceCommandOption option)
		{
			// The item's own Text is the first column (Index), so the name added here becomes the
			// second column; Text is filled in below once the concrete type is known.
			var item = new ListViewItem();
			item.SubItems.Add(option.Name);
			// Each case casts on the assumption that PortType matches the option's concrete class;
			// a mismatch throws InvalidCastException.
			switch (option.PortType)
			{
				case tvPortType.Serial:
				{
					tvDeviceCommandSerialOption opt = (tvDeviceCommandSerialOption)option;
					item.Text = opt.CommandOptionIndex.ToString();
					item.SubItems.Add(opt.Operation.ToString());
					item.SubItems.Add(opt.Transmit);
					item.SubItems.Add(opt.Receive);
					item.SubItems.Add(opt.Feedback);
					break;
				}
				case tvPortType.DigitalInput:
				{
					tvDeviceCommandOptionInput opt2 = (tvDeviceCommandOptionInput)option;
					item.Text = opt2.CommandOptionIndex.ToString();
					break;
				}
				case tvPortType.DigitalOutput:
				{
					tvDeviceCommandOptionOutput opt3 = (tvDeviceCommandOptionOutput)option;
					item.Text = opt3.CommandOptionIndex.ToString();
					if (_outputType == frmDeviceCommandOutputOption.OutputType.IR_Type)
					{
						// The command stream is joined with commas and no trailing separator, e.g.
						// {12, 5, 300} gives "12,5,300".
						string s = string.Empty;
						for (int i = 0; i < opt3.CommandStream.Length; i++)
						{
							s += opt3.CommandStream[i];
							if (i < opt3.CommandStream.Length - 1)
							{
								s += ",";
							}
						}
						item.SubItems.Add(s);
						// Rows whose joined stream text is longer than 259 characters get a red
						// background; for example 100 two-digit values give 200 digits plus 99
						// commas, 299 characters, which is flagged.
						if (s.Length > 259)
						{
							item.BackColor = Color.Red;
						}
					}
					else
					{
						item.SubItems.Add(opt3.Operation.ToString());
						item.SubItems.Add(opt3.Time.ToString());
					}
					break;
				}
			}

			return item;
		}

		private void listView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			int num = ((ListViewItem)e.Item).Index;
			// The drag carries only a marker string; on drop, the rows involved are worked out
			// from the current selection and the row under the cursor.
			listView1.DoDragDrop("reorder", System.Windows.Forms.DragDropEffects.Move);
		}

		private void listView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Setting the Move effect on entry lets the drop be accepted so DragDrop fires;
			// AllowDrop on the list is set in InitializeComponent.
			e.Effect = System.Windows.Forms.DragDropEffects.Move;
		}

		private void listView1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point point = PointToClient(new Point(e.X, e.Y));
			ListViewItem listViewItem = listView1.GetItemAt(point.X, point.Y);
			e.Effect = System.Windows.Forms.DragDropEffects.Move;
			if (listViewItem != null)
			{
				// Scrolls the row under the cursor into view so a long list can be reordered by
				// dragging toward its visible edge.
				listViewItem.EnsureVisible();
			}
		}

		private void listView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drop coordinates arrive in screen space and are converted to the list's client space
			// before hit-testing.
			Point point = listView1.PointToClient(new Point(e.X, e.Y));
			ListViewItem listViewItem = listView1.GetItemAt(point.X, point.Y);
			// Dropping onto empty space below the last row, or with no row selected, does nothing.
			if (listViewItem == null || listView1.SelectedItems.Count == 0)
			{
				return;
			}
			int num = 0;
			int num2 = 0;
			num = listView1.SelectedItems[0].Index;
			num2 = listViewItem.Index;
			// Example: dragging the selected row 4 onto row 1 raises a move from 4 to 1, while
			// dropping a row onto itself raises nothing.
			if (num != num2)
			{
				OnCommandOptionMove(new CommandOptionEventMoveArgs(num, num2));
			}
		}

		private void mnuOptionsCopyPaste_Click(object sender, System.EventArgs e)
		{
			int selectedItemIndex = SelectedItemIndex;
			if (selectedItemIndex != -1)
			{
				OnCommandOptionCopyPaste(new CommandOptionEventArgs(selectedItemIndex));
			}
		}

		private void mnuOptionsCopy_Click(object sender, System.EventArgs e)
		{
			int selectedItemIndex = SelectedItemIndex;
			if (selectedItemIndex != -1)
			{
				OnCommandOptionCopy(new CommandOptionEventArgs(selectedItemIndex));
			}
		}

		private void mnuOptionsPaste_Click(object sender, System.EventArgs e)
		{
			int selectedItemIndex = SelectedItemIndex;
			// Paste is raised even with no selection, so subscribers receive -1 in that case;
			// find-and-replace and edit-operation below behave the same way.
			OnCommandOptionPaste(new CommandOptionEventArgs(selectedItemIndex));
		}

		private void cmOptions_Popup(object sender, System.EventArgs e)
		{
			if (System.Windows.Forms.Clipboard.ContainsData("tvDeviceCommandSerialOption"))
			{
				mnuOptionsPaste.Enabled = true;
			}
			else
			{
				mnuOptionsPaste.Enabled = false;
			}
		}

		private void mnuOptionsFindReplace_Click(object sender, System.EventArgs e)
		{
			int selectedItemIndex = SelectedItemIndex;
			OnCommandOptionFindReplace(new CommandOptionEventArgs(selectedItemIndex));
		}

		private void mnuOptionsOperation_Click(object sender, System.EventArgs e)
		{
			int selectedItemIndex = SelectedItemIndex;
			OnCommandOptionOperation(new CommandOptionEventArgs(selectedItemIndex));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Output type last given to SetListForPortType; getListViewItem consults it only for
		/// digital output rows.
		/// </summary>
		private frmDeviceCommandOutputOption.OutputType _outputType;

		private ListView listView1;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		private ContextMenu cmOptions;

		private MenuItem mnuOptionsAdd;

		private MenuItem mnuOptionsEdit;

		private MenuItem mnuOptionsRemove;

		private MenuItem mnuOptionsSpace1;

		private MenuItem mnuOptionsMoveUp;

		private MenuItem mnuOptionsMoveDown;

		private MenuItem mnuOptionsSpace2;

		private MenuItem mnuOptionsCopyPaste;

		private MenuItem mnuOptionsCopy;

		private MenuItem mnuOptionsPaste;

		private ColumnHeader columnHeader5;

		private System.ComponentModel.Container components;

        private MenuItem mnuOptionsFindReplace;
        private MenuItem mnuOptionsOperation;

        /// <summary>
        /// AllowDrop enables the drag handlers, and with MultiSelect off at most one row is
        /// selected. The columns created here are discarded once one of the SetListForPort builders
        /// runs.
        /// </summary>
        private void InitializeComponent()
		{
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.cmOptions = new System.Windows.Forms.ContextMenu();
            this.mnuOptionsAdd = new System.Windows.Forms.MenuItem();
            this.mnuOptionsEdit = new System.Windows.Forms.MenuItem();
            this.mnuOptionsRemove = new System.Windows.Forms.MenuItem();
            this.mnuOptionsSpace1 = new System.Windows.Forms.MenuItem();
            this.mnuOptionsCopyPaste = new System.Windows.Forms.MenuItem();
            this.mnuOptionsSpace2 = new System.Windows.Forms.MenuItem();
            this.mnuOptionsMoveUp = new System.Windows.Forms.MenuItem();
            this.mnuOptionsMoveDown = new System.Windows.Forms.MenuItem();
            this.mnuOptionsCopy = new System.Windows.Forms.MenuItem();
            this.mnuOptionsPaste = new System.Windows.Forms.MenuItem();
            this.mnuOptionsFindReplace = new System.Windows.Forms.MenuItem();
            this.mnuOptionsOperation = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowDrop = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.ContextMenu = this.cmOptions;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(150, 95);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView1_ItemDrag);
            this.listView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView1_DragDrop);
            this.listView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView1_DragEnter);
            this.listView1.DragOver += new System.Windows.Forms.DragEventHandler(this.listView1_DragOver);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Index";
            this.columnHeader5.Width = 45;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Option Name";
            // 
            // cmOptions
            // 
            this.cmOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuOptionsAdd,
            this.mnuOptionsEdit,
            this.mnuOptionsRemove,
            this.mnuOptionsSpace1,
            this.mnuOptionsCopyPaste,
            this.mnuOptionsSpace2,
            this.mnuOptionsMoveUp,
            this.mnuOptionsMoveDown,
            this.mnuOptionsCopy,
            this.mnuOptionsPaste,
            this.mnuOptionsFindReplace,
            this.mnuOptionsOperation});
            // 
            // mnuOptionsAdd
            // 
            this.mnuOptionsAdd.Index = 0;
            this.mnuOptionsAdd.Text = "Add";
            this.mnuOptionsAdd.Click += new System.EventHandler(this.mnuOptionsAdd_Click);
            // 
            // mnuOptionsEdit
            // 
            this.mnuOptionsEdit.Index = 1;
            this.mnuOptionsEdit.Text = "Edit";
            this.mnuOptionsEdit.Click += new System.EventHandler(this.mnuOptionsEdit_Click);
            // 
            // mnuOptionsRemove
            // 
            this.mnuOptionsRemove.Index = 2;
            this.mnuOptionsRemove.Text = "Remove";
            this.mnuOptionsRemove.Click += new System.EventHandler(this.mnuOptionsRemove_Click);
            // 
            // mnuOptionsSpace1
            // 
            this.mnuOptionsSpace1.Index = 3;
            this.mnuOptionsSpace1.Text = "-";
            // 
            // mnuOptionsCopyPaste
            // 
            this.mnuOptionsCopyPaste.Index = 4;
            this.mnuOptionsCopyPaste.Text = "Copy and Paste";
            this.mnuOptionsCopyPaste.Click += new System.EventHandler(this.mnuOptionsCopyPaste_Click);
            // 
            // mnuOptionsSpace2
            // 
            this.mnuOptionsSpace2.Index = 5;
            this.mnuOptionsSpace2.Text = "-";
            // 
            // mnuOptionsMoveUp
            // 
            this.mnuOptionsMoveUp.Index = 6;
            this.mnuOptionsMoveUp.Text = "Move Up";
            this.mnuOptionsMoveUp.Click += new System.EventHandler(this.mnuOptionsMoveUp_Click);
            // 
            // mnuOptionsMoveDown
            // 
            this.mnuOptionsMoveDown.Index = 7;
            this.mnuOptionsMoveDown.Text = "Move Down";
            this.mnuOptionsMoveDown.Click += new System.EventHandler(this.mnuOptionsMoveDown_Click);
            // 
            // mnuOptionsCopy
            // 
            this.mnuOptionsCopy.Index = 8;
            this.mnuOptionsCopy.Text = "Copy to Clipboard";
            this.mnuOptionsCopy.Click += new System.EventHandler(this.mnuOptionsCopy_Click);
            // 
            // mnuOptionsPaste
            // 
            this.mnuOptionsPaste.Index = 9;
            this.mnuOptionsPaste.Text = "Paste from Clipboard";
            this.mnuOptionsPaste.Click += new System.EventHandler(this.mnuOptionsPaste_Click);
            // 
            // mnuOptionsFindReplace
            // 
            this.mnuOptionsFindReplace.Index = 10;
            this.mnuOptionsFindReplace.Text = "Find and Replace";
            this.mnuOptionsFindReplace.Click += new System.EventHandler(this.mnuOptionsFindReplace_Click);
            // 
            // mnuOptionsOperation
            // 
            this.mnuOptionsOperation.Index = 11;
            this.mnuOptionsOperation.Text = "Edit Operation";
            this.mnuOptionsOperation.Click += new System.EventHandler(this.mnuOptionsOperation_Click);
            // 
            // ucDeviceCommandOptionList
            // 
            this.Controls.Add(this.listView1);
            this.Name = "ucDeviceCommandOptionList";
            this.Size = new System.Drawing.Size(150, 95);
            this.ResumeLayout(false);

        }
	}
}
