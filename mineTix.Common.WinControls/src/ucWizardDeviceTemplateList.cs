/*
 * A WinForms user control that lists device-settings templates in a details list with name and
 * date columns. It lets the user rename or delete them from a context menu and copies the selected
 * template into a caller's settings object. Callers fill the list with TemplateListSet or
 * TemplateListAdd, and each item keeps its tvDeviceSettings in Tag, which the selection, rename,
 * delete and copy paths read back. Selection changes update the read-only text box and raise
 * TemplateSelected, which also records the item so SetLastSelectedItem can find it again by text
 * after a reload. Renames are saved through tvDataServiceDeviceSettings.Save, and deletes remove
 * the file on disk and raise TemplateDeleted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

using mineTix.Common;
using mineTix.Common.DataService;
using System.Collections.Generic;

namespace mineTix.Common.WinControls
{
    public class ucWizardDeviceTemplateList : System.Windows.Forms.UserControl
    {

        #region Public Events
        public event EventHandler TemplateSelected;
        public event EventHandler TemplateDeleted;
        #endregion

        #region Private
        /// <summary>
        /// Item recorded by OnTemplateSelected, updated only while TemplateSelected has a handler;
        /// after TemplateListSet clears the list it may no longer be in it, so SetLastSelectedItem
        /// matches by text instead of by reference.
        /// </summary>
        private ListViewItem _selectedDeviceTemplate;
        /// <summary>
        /// Column last clicked for sorting; -1 means none yet, so the first click on any column
        /// counts as a new column and starts descending.
        /// </summary>
        private int _sortColumn;
        #endregion

        #region Controls
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.ContextMenu cmTemplate;
        private System.Windows.Forms.MenuItem mnuTemplateDelete;
        private System.Windows.Forms.MenuItem mnuTemplateRename;
        private System.ComponentModel.IContainer components;

        #endregion

        public ucWizardDeviceTemplateList()
        {

            InitializeComponent();
            _sortColumn = -1;
            // A width of -2 sizes each column to fit its header text.
            lvList.Columns.Add("Template Name", -2, HorizontalAlignment.Left);
            lvList.Columns.Add("Date", -2, HorizontalAlignment.Left);


        }

        /// <summary>
        /// Finds the item whose text equals the remembered item's text (startIndex 0, not a prefix
        /// search) and sets its Selected to the argument, so passing false deselects it. Returns
        /// true only when something was remembered and a match was found.
        /// </summary>
        public bool SetLastSelectedItem(bool setSelectedItem)
        {
            if (_selectedDeviceTemplate != null)
            {

                ListViewItem lviTemplate = lvList.FindItemWithText(_selectedDeviceTemplate.Text, false, 0, false);
                if (lviTemplate != null)
                {
                    lviTemplate.Selected = setSelectedItem;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;

        }
        
        /// <summary>
        /// Appends one template without clearing the list; Tag carries the settings that the other
        /// handlers cast back.
        /// </summary>
        public void TemplateListAdd(tvDeviceSettings deviceSettings)
        {
            ListViewItem lviTemplate = new ListViewItem(deviceSettings.TemplateName);
            lviTemplate.SubItems.Add(deviceSettings.FileDate);
            lviTemplate.ImageIndex = 0;
            lviTemplate.StateImageIndex = 0;
            lviTemplate.Tag = deviceSettings;
            lvList.Items.Add(lviTemplate);

        }

        public void TemplateListSet(tvDeviceSettingsCollection deviceSettings)
        {
            // Clearing first makes this a full replace, so repeated calls do not duplicate
            // entries.
            lvList.Items.Clear();

            foreach (tvDeviceSettings ds in deviceSettings)
            {

                ListViewItem lviTemplate = new ListViewItem(ds.TemplateName);
                lviTemplate.SubItems.Add(ds.FileDate);
                if (deviceSettings.IndexOf(ds) == 0)
                {
                    lviTemplate.ImageIndex = 0;
                    lviTemplate.StateImageIndex = 0;
                }
                else
                {
                    lviTemplate.ImageIndex = 0;
                    lviTemplate.StateImageIndex = 0;
                }

                lviTemplate.Tag = ds;
                lvList.Items.Add(lviTemplate);

            }

        }

        /// <summary>
        /// Copies the selected template into settings: scalar fields are assigned, and the macro,
        /// schedule and command-monitor lists are cleared, then refilled with new objects built
        /// from each of the template's entries. With nothing selected, settings is left untouched,
        /// and the result is true either way.
        /// </summary>
        public bool DeviceSettingsUpdate(ref tvDeviceSettings settings)
        {
            // Save a reference to the device settings file
            if (GetSelectedItem() != null)
            {

                tvDeviceSettings file = (tvDeviceSettings)GetSelectedItem().Tag;
                settings.FileName = file.FileName;
                settings.TemplateName = file.TemplateName;
                settings.FileDate = file.FileDate;

                settings.PlatformConfiguration = file.PlatformConfiguration;

                settings.MacroStartNumber = file.MacroStartNumber;
                settings.MacroTimeOutNumber = file.MacroTimeOutNumber;
                settings.MacroOnConnectNumber = file.MacroOnConnectNumber;
                settings.MacroOnDisconnectNumber = file.MacroOnDisconnectNumber;
                settings.MacroDeviceOnNumber = file.MacroDeviceOnNumber;
                settings.MacroDeviceOffNumber = file.MacroDeviceOffNumber;
                settings.MacroDevice2OnNumber = file.MacroDevice2OnNumber;
                settings.MacroDevice2OffNumber = file.MacroDevice2OffNumber;
                settings.MacroDevice3OnNumber = file.MacroDevice3OnNumber;
                settings.MacroDevice3OffNumber = file.MacroDevice3OffNumber;
                settings.MacroDevice4OnNumber = file.MacroDevice4OnNumber;
                settings.MacroDevice4OffNumber = file.MacroDevice4OffNumber;
                settings.MacroDevice5OnNumber = file.MacroDevice5OnNumber;
                settings.MacroDevice5OffNumber = file.MacroDevice5OffNumber;
                settings.MacroDevice6OnNumber = file.MacroDevice6OnNumber;
                settings.MacroDevice6OffNumber = file.MacroDevice6OffNumber;
                settings.MacroMotionOffNumber = file.MacroMotionOffNumber;
                settings.SystemTimeOutSeconds = file.SystemTimeOutSeconds;
                settings.MotionTimeOutSeconds = file.MotionTimeOutSeconds;

                settings.MaxMacros = file.MaxMacros;
                // Runs after PlatformConfiguration has been taken from the template, so MaxMacros
                // is written onto that configuration object.
                settings.PlatformConfiguration.MaxMacros = file.MaxMacros;
                settings.ModelNumber = file.ModelNumber;

                // Clearing before adding makes the template's lists replace the caller's rather
                // than append to them.
                settings.Macros.Clear();

                foreach (tvMacro m in file.Macros)
                {
                    settings.Macros.Add(new tvMacro(m));
                }

                settings.Schedules.Clear();
                foreach (tvSchedule m in file.Schedules)
                {
                    settings.Schedules.Add(new tvSchedule(m));
                }


                settings.CommandMonitors.Clear();
                foreach (tvCommandMonitor m in file.CommandMonitors)
                {
                    settings.CommandMonitors.Add(new tvCommandMonitor(m));
                }

            }

            return true;

        }

        /// <summary>
        /// Starts in-place editing of the selected item's label, which is allowed because LabelEdit
        /// is on; the new name is handled in lvList_AfterLabelEdit.
        /// </summary>
        private void mnuTemplateRename_Click(object sender, System.EventArgs e)
        {

            ListViewItem lvi = GetSelectedItem();

            if (lvi != null)
            {
                lvi.BeginEdit();
            }

        }

        private void mnuTemplateDelete_Click(object sender, System.EventArgs e)
        {

            ListViewItem lvi = GetSelectedItem();

            if (lvi == null)
            {
                return;
            }

            string fileName = ((tvDeviceSettings)lvi.Tag).FileName;

            // The file is deleted before the item is removed; if File.Delete throws, the item
            // stays in the list and TemplateDeleted is not raised.
            File.Delete(fileName);
            lvList.Items.Remove(lvi);
            OnTemplateDeleted();
        }

        #region Local List View Events

        /// <summary>
        /// Also fires when the selection is cleared, where the text box is emptied; switching items
        /// can raise it once for the deselect and once for the select.
        /// </summary>
        private void lvList_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (GetSelectedItem() != null)
            {
                tvDeviceSettings dts = (tvDeviceSettings)GetSelectedItem().Tag;
                textBox1.Text = dts.TemplateName + " (" + dts.FileName + ")";
            }
            else
            {
                textBox1.Text = string.Empty;
            }

            OnTemplateSelected();

        }

        private void lvList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            // Label is null when the edit ends with no change, and empty input is refused; both
            // cancel so the old name stays.
            if (e.Label == null || e.Label == string.Empty)
            {
                e.CancelEdit = true;
                return;
            }

            // Works on the selected item, the one the Rename menu started editing, and saves the
            // new name through the data service; if the save fails, the edit is cancelled so the
            // list label reverts.
            ListViewItem lvi = GetSelectedItem();
            if (lvi != null)
            {
                tvDeviceSettings file = (tvDeviceSettings)lvi.Tag;

                file.TemplateName = e.Label;
                if (tvDataServiceDeviceSettings.Save(ref file) == false)
                {
                    MessageBox.Show("Cannot Save Template: " + file.TemplateName);
                    e.CancelEdit = true;
                    return;
                }

                textBox1.Text = e.Label;

            }

        }

        /// <summary>
        /// Clicking the same column again flips the order, and clicking a new column starts
        /// descending. For example, clicking Date, then Date again, then Template Name gives
        /// Descending, Ascending, then Descending.
        /// </summary>
        private void lvList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {

            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == _sortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvList.Sorting == System.Windows.Forms.SortOrder.Ascending)
                {
                    lvList.Sorting = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to descending.
                _sortColumn = e.Column;
                lvList.Sorting = System.Windows.Forms.SortOrder.Descending;
            }

            // Perform the sort with these new sort options.
            lvList.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object.
            lvList.ListViewItemSorter = new ListViewItemComparer(e.Column, lvList.Sorting);

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Raises TemplateSelected only when the event has a handler and an item is selected, so
        /// clearing the selection raises nothing and leaves the remembered item as it was.
        /// </summary>
        private void OnTemplateSelected()
        {

            if (TemplateSelected != null)
            {

                if (_selectedDeviceTemplate != null)
                {
                    _selectedDeviceTemplate.ImageIndex = 0;
                }

                _selectedDeviceTemplate = GetSelectedItem();

                if (_selectedDeviceTemplate != null)
                {
                    _selectedDeviceTemplate.ImageIndex = 0;
                    TemplateSelected(this, new EventArgs());
                }


            }

        }

        /// <summary>
        /// Raised after the file and list item are gone, so handlers see the updated list.
        /// </summary>
        private void OnTemplateDeleted()
        {
            if (TemplateDeleted != null)
            {
                TemplateDeleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Uses an exact, case-sensitive compare; every other item is deselected. If several items
        /// share the name, all are selected and the first selected index is scrolled into view.
        /// </summary>
        public void SetSelectedItem(string templateName)
        {
            // Iterate through each item, determining state.
            foreach (ListViewItem lvi in lvList.Items)
            {
                if (lvi.Text == templateName)
                {
                    lvi.Selected = true;
                    textBox1.Text = templateName;
                    lvList.EnsureVisible(lvList.SelectedIndices[0]);
                }
                else
                {
                    lvi.Selected = false;
                }
            }

        }

        /// <summary>
        /// Returns the first selected item, or null when none is selected; callers check for null
        /// before reading Tag.
        /// </summary>
        public ListViewItem GetSelectedItem()
        {
            ListViewItem lvi = null;
            if (lvList.SelectedItems.Count > 0)
            {
                lvi = lvList.SelectedItems[0];
            }
            return lvi;
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container, which owns imageList1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls: the list is in Details view with full-row selection, label
        /// editing and the Rename/Delete context menu, and HideSelection false keeps the selection
        /// visible after focus leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWizardDeviceTemplateList));
            this.label1 = new System.Windows.Forms.Label();
            this.lvList = new System.Windows.Forms.ListView();
            this.cmTemplate = new System.Windows.Forms.ContextMenu();
            this.mnuTemplateRename = new System.Windows.Forms.MenuItem();
            this.mnuTemplateDelete = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Device Template";
            // 
            // lvList
            // 
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvList.ContextMenu = this.cmTemplate;
            this.lvList.HideSelection = false;
            this.lvList.LabelEdit = true;
            this.lvList.LargeImageList = this.imageList1;
            this.lvList.Location = new System.Drawing.Point(0, 16);
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(176, 152);
            this.lvList.TabIndex = 1;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.FullRowSelect = true;
            this.lvList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvList_AfterLabelEdit);
            this.lvList.SelectedIndexChanged += new System.EventHandler(this.lvList_SelectedIndexChanged);
            this.lvList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvList_ColumnClick);
            // 
            // cmTemplate
            // 
            this.cmTemplate.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuTemplateRename,
            this.mnuTemplateDelete});
            // 
            // mnuTemplateRename
            // 
            this.mnuTemplateRename.Index = 0;
            this.mnuTemplateRename.Text = "Rename";
            this.mnuTemplateRename.Click += new System.EventHandler(this.mnuTemplateRename_Click);
            // 
            // mnuTemplateDelete
            // 
            this.mnuTemplateDelete.Index = 1;
            this.mnuTemplateDelete.Text = "Delete Template";
            this.mnuTemplateDelete.Click += new System.EventHandler(this.mnuTemplateDelete_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(0, 170);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(176, 20);
            this.textBox1.TabIndex = 2;
            // 
            // ucWizardDeviceTemplateList
            // 
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.label1);
            this.Name = "ucWizardDeviceTemplateList";
            this.Size = new System.Drawing.Size(176, 192);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
