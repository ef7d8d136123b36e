/*
 * Shows a short list of strings in one of two modes. In text mode, items appear in a details view
 * and are added, edited and deleted through the context menu, with Add limited to five items. In
 * iconic mode, each string is a file path shown as a large shell icon with its file name, and the
 * full path is kept in the item's Tag. Those files arrive by drag and drop, are removed by menu or
 * the Delete key, and open on double-click. MonitorDataShow fills the list, MonitorDataGet reads
 * it back in order, and DataUpdated tells the host about user changes. IconicMode should be set
 * before filling, because items are built for the mode in force at the time.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
    public class ucMonitorDataList : System.Windows.Forms.UserControl
    {
        private bool _allowAdd;
        private bool _iconicMode;
        private System.Windows.Forms.ImageList _images;
        /// <summary>
        /// Index the next icon gets in _images; GetListviewItem raises it by one each time it adds
        /// an icon.
        /// </summary>
        private int _imageIndex;
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenu cmEdit;
        private System.Windows.Forms.MenuItem cmMenuAdd;
        private System.Windows.Forms.MenuItem cmMenuEdit;
        private System.Windows.Forms.MenuItem cmMenuDelete;
        private System.Windows.Forms.Label lblData;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public event System.EventHandler DataUpdated;

        public ucMonitorDataList()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            _images = new ImageList();
            // 32 by 32 images for the LargeIcon view used in iconic mode.
            _images.ImageSize = new Size(32, 32);
            lvList.LargeImageList = _images;
        }
        public bool IconicMode
        {
            get { return _iconicMode; }
            set
            {
                _iconicMode = value;
                if (_iconicMode)
                {
                    lvList.View = View.LargeIcon;
                    lvList.FullRowSelect = false;
                    lvList.BackColor = Color.LightGray;
                    lvList.LabelWrap = true;
                    // In iconic mode only Delete stays in the context menu, so the menu offers no
                    // way to type a new or changed entry.
                    cmEdit.MenuItems.Remove(cmMenuAdd);
                    cmEdit.MenuItems.Remove(cmMenuEdit);
                }
                else
                {
                    lvList.View = View.Details;
                    lvList.FullRowSelect = true;
                    lvList.BackColor = Color.White;
                    lvList.LabelWrap = false;
                }
            }
        }
        public string DataCaption
        {
            get { return lblData.Text; }
            set { lblData.Text = value; }
        }

        /// <summary>
        /// Updates the list in place by position rather than clearing it: for example, 4 shown
        /// items and 2 strings update items 0 and 1, then index 2 is removed twice. Afterwards the
        /// menu is enabled as if changes were allowed.
        /// </summary>
        public void MonitorDataShow(ArrayList information)
        {
            string info = string.Empty;

            for (int index = 0; index < information.Count; index++)
            {
                info = information[index].ToString();

                if (lvList.Items.Count < (index + 1))
                {
                    System.Windows.Forms.ListViewItem lvItem = GetListviewItem(info);
                    if (lvItem != null) lvList.Items.Add(lvItem);
                }
                else if (_iconicMode)
                {
                    // The Tag holds the full path, so it is compared with the string, and the
                    // label becomes only the file name: a path ending in "dir\report.txt" shows as
                    // "report.txt".
                    if ((string)lvList.Items[index].Tag != info)
                    {
                        lvList.Items[index].Text = System.IO.Path.GetFileName(info);
                        lvList.Items[index].Tag = info;
                    }
                }
                else if (lvList.Items[index].Text != info)
                {
                    lvList.Items[index].Text = info;
                }
            }
            while (lvList.Items.Count > information.Count)
            {
                lvList.Items.RemoveAt(information.Count);
            }
            updateMenu(true);
        }

        /// <summary>
        /// Clears and rebuilds the list; canChange decides whether Add, Edit and Delete are
        /// enabled.
        /// </summary>
        public void MonitorDataShow(ArrayList information, bool canChange)
        {
            lvList.Items.Clear();

            System.Windows.Forms.ListViewItem lvItem;
            for (int index = 0; index < information.Count; index++)
            {
                lvItem = GetListviewItem(information[index].ToString());
                // In iconic mode a path with no icon yields null, and such entries are skipped.
                if (lvItem != null) lvList.Items.Add(lvItem);
            }
            _allowAdd = canChange;

            updateMenu(canChange);
        }

        /// <summary>
        /// Returns full paths from Tag in iconic mode and the visible text otherwise, in list
        /// order.
        /// </summary>
        public ArrayList MonitorDataGet()
        {
            ArrayList information = new ArrayList();

            foreach (System.Windows.Forms.ListViewItem item in lvList.Items)
            {
                if (_iconicMode)
                {
                    information.Add(item.Tag);
                }
                else
                {
                    information.Add(item.Text);
                }
            }

            return information;
        }

        private void cmMenuAdd_Click(object sender, System.EventArgs e)
        {
            string info = string.Empty;

            frmDialogTextLine dialog = new frmDialogTextLine();
            // info starts empty; TextShow loads it into the dialog, and TextUpdate, called only on
            // OK, copies the entered text back.
            dialog.TextShow(ref info);
            dialog.ShowDialog();

            if (dialog.DialogResult == DialogResult.OK)
            {
                dialog.TextUpdate(ref info);
                // A plain text item is added here, not one built by GetListviewItem.
                lvList.Items.Add(info);
                updateMenu(true);
            }
        }

        private void cmMenuEdit_Click(object sender, System.EventArgs e)
        {
            if (lvList.SelectedIndices.Count > 0)
            {
                // MultiSelect is off, so the first selected index is the only one.
                int index = lvList.SelectedIndices[0];
                string info = lvList.Items[index].Text;

                frmDialogTextLine dialog = new frmDialogTextLine();
                dialog.TextShow(ref info);
                dialog.ShowDialog();

                if (dialog.DialogResult == DialogResult.OK)
                {
                    dialog.TextUpdate(ref info);
                    lvList.Items[index].Text = info;
                    updateMenu(true);
                    OnDataUpdated();
                }
            }
        }

        private void cmMenuDelete_Click(object sender, System.EventArgs e)
        {
            if (lvList.SelectedIndices.Count > 0)
            {
                int index = lvList.SelectedIndices[0];
                DialogResult result = MessageBox.Show(
                    "Delete This Item?", "PrivaLia", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    lvList.Items.RemoveAt(index);
                    updateMenu(true);
                    // DataUpdated is raised for deletions only in iconic mode.
                    if (_iconicMode)
                    {
                        OnDataUpdated();
                    }
                }
            }
        }

        private void updateMenu(bool canChange)
        {
            // Add is allowed only below five items, so at 5 it is disabled. Edit is enabled
            // only when canChange is true and the list is not empty.
            cmMenuAdd.Enabled = (canChange && lvList.Items.Count < 5);
            cmMenuEdit.Enabled = (canChange && lvList.Items.Count > 0);
            cmMenuDelete.Enabled = (canChange && lvList.Items.Count > 0);
        }

        private void OnDataUpdated()
        {
            if (DataUpdated != null)
            {
                DataUpdated(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Wired to KeyDown. In iconic mode with Delete enabled, the Delete key removes the
        /// selected item without the confirmation the menu asks for, then raises DataUpdated.
        /// </summary>
        private void lvList_KeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (_iconicMode && cmMenuDelete.Enabled && e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices =
                lvList.SelectedIndices;

                foreach (int index in selectedIndices)
                {
                    lvList.Items[index].Remove();
                }
                OnDataUpdated();
            }
        }

        private void lvList_DoubleClick(object sender, System.EventArgs e)
        {
            if (!_iconicMode)
            {
                // In text mode a double-click acts as the Edit menu item, but only when Edit is
                // enabled.
                if (cmMenuEdit.Enabled) cmMenuEdit_Click(this, (EventArgs)null);
                return;
            }
            System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItem =
                lvList.SelectedItems;

            // The selected item's Tag path is run through tvShell32Access; any exception is
            // swallowed, so a file that cannot be opened leaves the list as it was.
            tvShell32Access access = new tvShell32Access((string)selectedItem[0].Tag);
            try
            {
                access.FileExecute((string)selectedItem[0].Tag);
            }
            catch (Exception)
            {
            }
        }

        private System.Windows.Forms.ListViewItem GetListviewItem(string itemData)
        {
            System.Windows.Forms.ListViewItem lvItem = null;
            // In iconic mode the item shows the file name with the file's shell icon and keeps the
            // full path in Tag; when no icon comes back, null is returned and callers skip it.
            if (_iconicMode)
            {
                tvShell32Access access = new tvShell32Access(itemData);
                Icon icon = access.GetFileIcon(itemData);
                string desc;
                desc = access.GetFileDescriptor(itemData);

                string truncatedItem = System.IO.Path.GetFileName(itemData);

                if (icon != null && truncatedItem != null)
                {
                    _images.Images.Add(icon);
                    // The icon is added to _images first, so _imageIndex, raised after use, names
                    // that icon.
                    lvItem = new System.Windows.Forms.ListViewItem(truncatedItem, _imageIndex++);
                    lvItem.Tag = itemData;
                }
                else
                {
                    return lvItem;
                }
            }
            else
            {
                lvItem = new System.Windows.Forms.ListViewItem(itemData);
            }
            return lvItem;
        }

        private void lvList_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            return;
        }

        private void lvList_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Any drag is offered Copy here, as only the dropped paths are kept, and DragDrop
            // accepts only file drops in iconic mode.
            e.Effect = DragDropEffects.Copy;
        }

        private void lvList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            return;
        }

        private void lvList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Drops are ignored in text mode.
            if (!_iconicMode)
            {
                return;
            }

            System.Windows.Forms.ListViewItem item;
            System.Windows.Forms.DataObject dataObject = (System.Windows.Forms.DataObject)e.Data;

            // Only file drop lists are taken; each file becomes an item through GetListviewItem.
            // The menu is then refreshed and DataUpdated raised, even if no file produced an item.
            if (dataObject.ContainsFileDropList())
            {

                System.Collections.Specialized.StringCollection fileList = dataObject.GetFileDropList();

                foreach (string fileName in fileList)
                {
                    item = GetListviewItem(fileName);
                    if (item != null)
                    {
                        lvList.Items.Add(item);
                    }
                }
                updateMenu(true);
                OnDataUpdated();
            }

            return;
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
            this.lvList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.cmEdit = new System.Windows.Forms.ContextMenu();
            this.cmMenuAdd = new System.Windows.Forms.MenuItem();
            this.cmMenuEdit = new System.Windows.Forms.MenuItem();
            this.cmMenuDelete = new System.Windows.Forms.MenuItem();
            this.lblData = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvList
            // 
            this.lvList.AllowDrop = true;
            this.lvList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
            this.lvList.Columns.AddRange(
                new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
            this.lvList.ContextMenu = this.cmEdit;
            this.lvList.FullRowSelect = true;
            this.lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(0, 16);
            this.lvList.MultiSelect = false;
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(216, 112);
            this.lvList.TabIndex = 0;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvList_ItemDrag);
            this.lvList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvList_DragDrop);
            this.lvList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvList_DragEnter);
            this.lvList.DragOver += new System.Windows.Forms.DragEventHandler(this.lvList_DragOver);
            this.lvList.DoubleClick += new System.EventHandler(this.lvList_DoubleClick);
            this.lvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvList_KeyPress);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Information";
            this.columnHeader1.Width = 200;
            // 
            // cmEdit
            // 
            this.cmEdit.MenuItems.AddRange(
                new System.Windows.Forms.MenuItem[] {
                    this.cmMenuAdd, this.cmMenuEdit, this.cmMenuDelete });
            // 
            // cmMenuAdd
            // 
            this.cmMenuAdd.Index = 0;
            this.cmMenuAdd.Text = "Add";
            this.cmMenuAdd.Click += new System.EventHandler(this.cmMenuAdd_Click);
            // 
            // cmMenuEdit
            // 
            this.cmMenuEdit.Index = 1;
            this.cmMenuEdit.Text = "Edit";
            this.cmMenuEdit.Click += new System.EventHandler(this.cmMenuEdit_Click);
            // 
            // cmMenuDelete
            // 
            this.cmMenuDelete.Index = 2;
            this.cmMenuDelete.Text = "Delete";
            this.cmMenuDelete.Click += new System.EventHandler(this.cmMenuDelete_Click);
            // 
            // lblData
            // 
            this.lblData.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | 
				System.Windows.Forms.AnchorStyles.Right;
            this.lblData.Location = new System.Drawing.Point(0, 0);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(216, 23);
            this.lblData.TabIndex = 1;
            this.lblData.Text = "Data List";
            // 
            // ucMonitorDataList
            // 
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.lblData);
            this.Name = "ucMonitorDataList";
            this.Size = new System.Drawing.Size(216, 128);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
