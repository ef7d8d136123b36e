/*
 * A WinForms user control that shows an ordered list of macro steps in a one-column ListView,
 * where each row's Tag holds the IMacroElement it displays. MacroShow fills the rows from a
 * collection and ScriptUpdate copies the Tags back out in row order. Drops, Delete, Move Up and
 * Move Down do not change the rows here; they only raise events carrying the element, and the
 * handlers decide what happens. Two paths change data directly: Add Wait appends a row, and
 * double-click editing rewrites the chosen element in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using mineTix.Common;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for ucMacroList.
	/// </summary>
	public class ucMacroList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ListView lvMacro;
		private System.Windows.Forms.ContextMenu cmMacro;
		private System.Windows.Forms.MenuItem mnuMacroWaitAdd;
		private System.Windows.Forms.MenuItem mnuMacroDelete;
		private MenuItem mnuMoveUp;
		private MenuItem mnuMoveDn;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Every event sends a tvDeviceCommandEventArgs holding a type string and an object.
        /// StepRemove, StepUp, StepDn and StepEdit pass an empty type string and the element
        /// itself.
        /// </summary>
        public event tvDeviceCommandEventHandler CommandDropped;
        public event tvDeviceCommandEventHandler WaitAdd;
        public event tvDeviceCommandEventHandler StepRemove;
        public event tvDeviceCommandEventHandler StepUp;
        public event tvDeviceCommandEventHandler StepDn;
        public event tvDeviceCommandEventHandler StepEdit;
        /// <summary>
        /// Nothing in this control raises selectionChanged itself; SetEvents hooks it to the
        /// ListView's SelectedIndexChanged.
        /// </summary>
        public event EventHandler selectionChanged;
		
		public ucMacroList()
		{
			InitializeComponent();
		}

        public string ListName
        {
            set { this.label1.Text = value; }
            get { return this.label1.Text; }
        }

        /// <summary>
        /// This wraps the selectionChanged delegate as it stands at the moment of the call, so it
        /// must run after handlers are attached. Handlers added later are not forwarded, and each
        /// extra call hooks the ListView once more.
        /// </summary>
        public void SetEvents()
        {
            this.lvMacro.SelectedIndexChanged += new EventHandler(selectionChanged);
        }

        /// <summary>
        /// Clearing first means repeated calls rebuild the list instead of appending duplicates.
        /// Rows follow the order in which steps enumerates.
        /// </summary>
        public void MacroShow(tvMacroElementCollection steps)
        {
            lvMacro.Items.Clear();
            foreach (IMacroElement element in steps)
            {
                this.lvMacro.Items.Add(this.GetListViewItem(element));
            }
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected; with none selected this returns
        /// null.
        /// </summary>
        public IMacroElement GetSelectedItem()
        {
            if (this.lvMacro.SelectedItems.Count > 0)
            {
                return (IMacroElement)lvMacro.SelectedItems[0].Tag;
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when the list is empty or nothing is selected.
        /// </summary>
        public int GetSelectedIndex()
        {
            if (this.lvMacro.Items.Count > 0 && this.lvMacro.SelectedIndices.Count > 0)
            {
                return this.lvMacro.SelectedIndices[0];
            }
            return -1;
        }
        public int GetItemCount()
        {
            return this.lvMacro.Items.Count;
        }
        
        public void SetSelectedItem(IMacroElement item)
        {
            // A null item clears the current selection.
            if (item == null)
            {
                this.lvMacro.SelectedIndices.Clear();
            }

        }

        public void SetSelectedIndex(int index)
        {
            // Out-of-range indexes are ignored; for example, with 3 rows an index of 3 or -1
            // selects nothing.
            if (index >= 0 && this.lvMacro.Items.Count > index)
            {
                this.lvMacro.Items[index].Selected = true;
            }
        }

        /// <summary>
        /// The given collection is emptied and refilled from the row Tags, so it ends up matching
        /// the displayed order, including waits added through the menu.
        /// </summary>
        public void ScriptUpdate(ref tvMacroElementCollection steps)
        {
            steps.Clear();
            foreach (ListViewItem item in lvMacro.Items)
            {
                IMacroElement element = (IMacroElement)item.Tag;
                steps.Add(element);
            }
        }

        /// <summary>
        /// The row stays in place; only StepRemove is raised, with the selected element.
        /// </summary>
        public void DeleteElement()
        {
            if (lvMacro.SelectedItems.Count > 0)
            {
                IMacroElement element = (IMacroElement)lvMacro.SelectedItems[0].Tag;
                this.OnStepRemove(element);
            }
        }

		/// <summary>
		/// The Tag keeps the element so the selection, edit and ScriptUpdate code can recover it
		/// from the row.
		/// </summary>
		public ListViewItem GetListViewItem(IMacroElement step)
		{
			ListViewItem item = new ListViewItem( step.MacroDisplay );
			item.Tag = step;
			return item;
		}
        private void lvScript_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag is offered Move here; the drop handler filters out data of the wrong
            // kind.
            e.Effect = DragDropEffects.Move;
        }

        private void lvScript_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            tvDragDropData data;
            // The format key is the full type name and autoConvert is false, so data of any other
            // kind yields null and the drop is ignored.
            data = (tvDragDropData)( e.Data.GetData(typeof(tvDragDropData).ToString(), false));
            if (data == null)
            {
                return;
            }
            // No row is added here; CommandDropped gets the type string and the tree node.
            OnDragDrop(data.ObjectTypeString, data.NodeFromTree);
        }

        private void mnuScriptWaitAdd_Click(object sender, System.EventArgs e)
        {
            frmScriptElementWait frm = new frmScriptElementWait();
            tvMacroElementWait wait = frm.ScriptElementAdd();
            // A null result from the dialog adds nothing and raises nothing.
            if (wait != null)
            {
                this.lvMacro.Items.Add(GetListViewItem(wait));
                // The row is appended before WaitAdd is raised, with the literal class name as the
                // type string.
                this.OnWaitAdd("tvMacroElementWait", wait);
            }
        }

        private void mnuScriptDelete_Click(object sender, System.EventArgs e)
        {
            this.DeleteElement();
        }
        private void mnuMoveUp_Click(object sender, EventArgs e)
        {
            if (lvMacro.SelectedItems.Count > 0)
            {
                IMacroElement element = (IMacroElement)lvMacro.SelectedItems[0].Tag;
                this.OnStepMoveUp(element);
            }
        }

        private void mnuMoveDn_Click(object sender, EventArgs e)
        {
            if (lvMacro.SelectedItems.Count > 0)
            {
                IMacroElement element = (IMacroElement)lvMacro.SelectedItems[0].Tag;
                this.OnStepMoveDn(element);
            }
        }
        private void OnDragDrop(string commandType, object command)
        {
            // Each On* raiser checks for subscribers first, so with none attached the action does
            // nothing.
            if (CommandDropped != null)
            {
                CommandDropped(this, new tvDeviceCommandEventArgs(commandType, command));
            }
        }
        private void OnWaitAdd(string commandType, object wait)
        {
            if (WaitAdd != null)
            {
                WaitAdd(this, new tvDeviceCommandEventArgs(commandType, wait));
            }
        }
        private void OnStepRemove(IMacroElement element)
        {
            if (StepRemove != null)
            {
                this.StepRemove(this, new tvDeviceCommandEventArgs("", element));
            }
        }
        private void OnStepMoveUp(IMacroElement element)
        {
            if (this.StepUp != null)
            {
                this.StepUp(this, new tvDeviceCommandEventArgs("", element));
            }
        }
        private void OnStepMoveDn(IMacroElement element)
        {
            if (this.StepDn != null)
            {
                this.StepDn(this, new tvDeviceCommandEventArgs("", element));
            }
        }

        private void OnStepEdit(IMacroElement element)
        {
            // Null elements and condition steps are refused with a warning.
            if (element == null || element.ElementType == tvMacroElementType.ScriptCondition)
            {
                MessageBox.Show("Value edit only", "WARNING", MessageBoxButtons.OK);
                return;
            }
            // Waits are edited through their WaitTime alone, and StepEdit is not raised for them.
            if (element.ElementType == tvMacroElementType.ScriptWait)
            {
                tvMacroElementWait wait = (tvMacroElementWait)element;
                frmMacroLiteral frm = new frmMacroLiteral();
                frm.ElementName = wait.MacroDisplay;
                frm.ElementValue = wait.WaitTime;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    wait.WaitTime = frm.ElementValue;
                }
                return;
            }
            tvMacroElement cmd = (tvMacroElement)element;
            if (cmd != null)
            {
                // Only commands whose third MacroData byte is 'I' or 'B' are editable. The first
                // byte, 'B' or 'F', sets the label shown in the dialog.
                if (cmd.MacroData[2] == (byte)'I' || cmd.MacroData[2] == (byte)'B')
                {
                    frmMacroLiteral frm = new frmMacroLiteral();
                    if (cmd.MacroData[0] == (byte)'B')
                    {
                        frm.ValueLabel = "Value (x100ms)";
                    }
                    if (cmd.MacroData[0] == (byte)'F')
                    {
                        frm.ValueLabel = "Value (1-True,0-False)";
                    }
                    frm.ElementName = cmd.CommandName;
                    // An empty option name becomes "0" so that Convert.ToInt32 can parse it;
                    // non-numeric text would throw a FormatException.
                    if (cmd.CommandOptionName == "")
                    {
                        cmd.CommandOptionName = "0";
                    }
                    frm.ElementValue = Convert.ToInt32(cmd.CommandOptionName);;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        int value = frm.ElementValue;
                        // force a short on integer
                        if (cmd.MacroData[0] != (byte)'B'
                            && cmd.MacroData[2] == (byte)'B')
                        {
                            // One byte only, so higher bits are lost; for example, 300 is stored
                            // as 44.
                            cmd.MacroData[5] = (byte)value;
                        }
                        else
                        {

                            // Two bytes, high byte first, after cutting the value to a short. For
                            // example, 300 gives 1 and 44, and 70000 becomes 4464, which gives 17
                            // and 112.
                            cmd.MacroData[5] = (byte)((short)value / 256);
                            cmd.MacroData[6] = (byte)((short)value % 256);
                        }
                        // The text keeps the full int even when the stored bytes were truncated.
                        // StepEdit is raised only in this branch.
                        cmd.CommandOptionName = value.ToString();
                        if (this.StepEdit != null)
                        {
                            this.StepEdit(this, new tvDeviceCommandEventArgs("", cmd));
                        }
                    }
                    return;
                }
            }
            // Commands that are not 'I' or 'B' end here with the same warning.
            MessageBox.Show("Value edit only", "WARNING", MessageBoxButtons.OK);
        }
        private void lvMacro_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no selected row does nothing.
            if (lvMacro.SelectedItems.Count > 0)
            {
                IMacroElement element = (IMacroElement)lvMacro.SelectedItems[0].Tag;
                this.OnStepEdit(element);
            }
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
			this.label1 = new System.Windows.Forms.Label();
			this.lvMacro = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.cmMacro = new System.Windows.Forms.ContextMenu();
			this.mnuMacroWaitAdd = new System.Windows.Forms.MenuItem();
			this.mnuMacroDelete = new System.Windows.Forms.MenuItem();
			this.mnuMoveUp = new System.Windows.Forms.MenuItem();
			this.mnuMoveDn = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Macro List";
			// 
			// lvMacro
			// 
			this.lvMacro.AllowDrop = true;
			this.lvMacro.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.lvMacro.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1});
			this.lvMacro.ContextMenu = this.cmMacro;
			this.lvMacro.FullRowSelect = true;
			this.lvMacro.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvMacro.HideSelection = false;
			this.lvMacro.LabelWrap = false;
			this.lvMacro.Location = new System.Drawing.Point(0, 16);
			this.lvMacro.MultiSelect = false;
			this.lvMacro.Name = "lvMacro";
			this.lvMacro.Size = new System.Drawing.Size(250, 70);
			this.lvMacro.TabIndex = 1;
			this.lvMacro.View = System.Windows.Forms.View.Details;
			this.lvMacro.DoubleClick += new System.EventHandler(this.lvMacro_DoubleClick);
			this.lvMacro.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvScript_DragDrop);
			this.lvMacro.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvScript_DragEnter);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 350;
			// 
			// cmMacro
			// 
			this.cmMacro.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuMacroWaitAdd,
            this.mnuMacroDelete,
			this.mnuMoveUp,
			this.mnuMoveDn});
			// 
			// mnuMacroWaitAdd
			// 
			this.mnuMacroWaitAdd.Index = 0;
			this.mnuMacroWaitAdd.Text = "Add Wait";
			this.mnuMacroWaitAdd.Click += new System.EventHandler(this.mnuScriptWaitAdd_Click);
			// 
			// mnuMacroDelete
			// 
			this.mnuMacroDelete.Index = 1;
			this.mnuMacroDelete.Text = "Delete Step";
			this.mnuMacroDelete.Click += new System.EventHandler(this.mnuScriptDelete_Click);
			// 
			// mnuMoveUp
			// 
			this.mnuMoveUp.Index = 2;
			this.mnuMoveUp.Text = "Move Up";
			this.mnuMoveUp.Click += new System.EventHandler(this.mnuMoveUp_Click);
			// 
			// mnuMoveDn
			// 
			this.mnuMoveDn.Index = 3;
			this.mnuMoveDn.Text = "Move Down";
			this.mnuMoveDn.Click += new System.EventHandler(this.mnuMoveDn_Click);
			// 
			// ucMacroList
			// 
			this.Controls.Add(this.lvMacro);
			this.Controls.Add(this.label1);
			this.Name = "ucMacroList";
			this.Size = new System.Drawing.Size(250, 86);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
