/*
 * A Windows Forms user control that lists monitor display names from a project and lets the user
 * prune or pick from them. Callers fill the list with MonitorMapsShow, the user selects rows or
 * deletes them with the context menu, and then SelectedMonitors returns the chosen names or
 * MonitorMapsUpdate removes them from the project's mappings. The single column's width follows
 * the control's width on load and on resize.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace mineTix.Common.WinControls
{
	public class ucMonitorMapList : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.ListView lvList;
        private System.Windows.Forms.ColumnHeader chSerialNumber;
        private System.Windows.Forms.ContextMenu cmMapping;
        private System.Windows.Forms.MenuItem cmMappingDelete;
        private System.Windows.Forms.MenuItem cmMappingDeleteAll;
        private System.Windows.Forms.MenuItem cmMappingDeleteSelected;
        private System.Windows.Forms.Label label1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public ucMonitorMapList()
		{
			InitializeComponent();
            }
        /// <summary>
        /// Held monitors are listed only when activeOnly is false, while active monitors are always
        /// listed. A monitor whose SerialNumber equals serialNumber is skipped. When isOnline is
        /// true only online monitors are kept, and when it is false every monitor passes that test.
        /// Because the list sorts ascending, rows appear in text order rather than in the order
        /// they were added.
        /// </summary>
        public void MonitorMapsShow(ref tvProject project, string serialNumber, bool activeOnly, bool isOnline)
        {
            // Clearing first makes each call replace the earlier contents instead of adding to
            // them.
            lvList.Items.Clear();
            if (!activeOnly)
            {
                foreach (tvMonitorActive monitor in project.MonitorsInHold)
                {
                    if (serialNumber != monitor.SerialNumber)
                    {
                        if (monitor.IsOnline || (!isOnline))
                        {
                            lvList.Items.Add(monitor.MonitorNameDisplay);                            
                        }
                    }
                }
            }
            foreach (tvMonitorActive monitor in project.MonitorsActive)
            {
                if (serialNumber != monitor.SerialNumber)
                {
                    if (monitor.IsOnline || (!isOnline))
                    {
                        lvList.Items.Add(monitor.MonitorNameDisplay);                        
                    }
                }
            }
        }
        public void SelectAll()
        {
            foreach (ListViewItem item in lvList.Items)
            {
                item.Selected=true;
            }
        }
        /// <summary>
        /// Returns the display text of each selected row as a string, or an empty list when nothing
        /// is selected.
        /// </summary>
        public ArrayList SelectedMonitors()
        {
            ArrayList returnList = new ArrayList();
            foreach (ListViewItem item in lvList.SelectedItems) returnList.Add(item.Text);
            return returnList;
        }
        /// <summary>
        /// Only rows still in the list and selected are passed to MapRemove, so rows deleted
        /// through the context menu never reach the project.
        /// </summary>
        public void MonitorMapsUpdate(ref tvProject project)
        {
            foreach (ListViewItem item in lvList.Items)
            {
                if (item.Selected)
                {
                    project.MapRemove(item.Text);
                }
            }
        }
        private void cmMappingDelete_Click(object sender, System.EventArgs e)
        {
            // With two or more rows selected this menu item does nothing.
            if (lvList.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvList.SelectedItems[0];
                lvList.Items.Remove(lvi);
            }
        }

        private void cmMappingDeleteSelected_Click(object sender, System.EventArgs e)
        {
            if (lvList.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in lvList.SelectedItems)
                {
                    lvList.Items.Remove(item);
                }
            }
        }

        private void cmMappingDeleteAll_Click(object sender, System.EventArgs e)
        {
            lvList.Items.Clear();
        }

        private void ucMonitorMapList_Load(object sender, System.EventArgs e)
        {
            // Leaves 10 pixels of room, so a 352-pixel-wide control gives a 342-pixel column.
            lvList.Columns[0].Width = this.Width - 10;
        }

        private void lvList_Resize(object sender, System.EventArgs e)
        {
            // Uses the control's width, not the list's, so the column keeps the same 10-pixel gap
            // as on load.
            lvList.Columns[0].Width = this.Width - 10;
        }
#region Component Designer generated code
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// The components container is released only on an explicit Dispose, not during
		// finalization.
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
            this.lvList = new System.Windows.Forms.ListView();
            this.chSerialNumber = new System.Windows.Forms.ColumnHeader();
            this.cmMapping = new System.Windows.Forms.ContextMenu();
            this.cmMappingDelete = new System.Windows.Forms.MenuItem();
            this.cmMappingDeleteSelected = new System.Windows.Forms.MenuItem();
            this.cmMappingDeleteAll = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvList
            // 
            this.lvList.AllowDrop = true;
            this.lvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSerialNumber});
            this.lvList.FullRowSelect = true;
            this.lvList.HideSelection = false;
            this.lvList.Location = new System.Drawing.Point(0, 16);
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(352, 128);
            this.lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvList.TabIndex = 2;
            this.lvList.View = System.Windows.Forms.View.Details;
            this.lvList.Resize += new System.EventHandler(this.lvList_Resize);
            this.lvList.ContextMenu = this.cmMapping;
            // 
            // chSerialNumber
            // 
            this.chSerialNumber.Text = "Serial Number";
            this.chSerialNumber.Width = 90;
            // 
            // cmMapping
            // 
            this.cmMapping.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmMappingDelete,
            this.cmMappingDeleteSelected,
            this.cmMappingDeleteAll});
            // 
            // cmMappingDelete
            // 
            this.cmMappingDelete.Index = 0;
            this.cmMappingDelete.Text = "Delete";
            this.cmMappingDelete.Click += new System.EventHandler(this.cmMappingDelete_Click);
            // 
            // cmMappingDeleteSelected
            // 
            this.cmMappingDeleteSelected.Index = 1;
            this.cmMappingDeleteSelected.Text = "Delete Selected";
            this.cmMappingDeleteSelected.Click += new System.EventHandler(this.cmMappingDeleteSelected_Click);
            // 
            // cmMappingDeleteAll
            // 
            this.cmMappingDeleteAll.Index = 2;
            this.cmMappingDeleteAll.Text = "Delete All";
            this.cmMappingDeleteAll.Click += new System.EventHandler(this.cmMappingDeleteAll_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 3;
            this.label1.Text = "TekMonitors";
            // 
            // ucMonitorMapList
            // 
            this.Controls.Add(this.lvList);
            this.Controls.Add(this.label1);
            this.Name = "ucMonitorMapList";
            this.Size = new System.Drawing.Size(352, 144);
            this.Load += new System.EventHandler(this.ucMonitorMapList_Load);
            this.ResumeLayout(false);

	}
	#endregion
    #endregion 
    }
}
