/*
 * Lists saved monitor templates in a details ListView, one row per tvMonitorSettings, with that
 * settings object kept in the row's Tag. Callers fill the list with TemplateListSet or
 * TemplateListAdd, select a row by name with MonitorSettingsShow, and read the chosen template
 * back with HostSettingsUpdate, which copies its fields into their own settings object. A context
 * menu renames a template in place, saving it through tvDataServiceMonitorSettings, or deletes its
 * file and row and raises TemplateDeleted. Selection changes refresh a read-only text box and
 * raise TemplateSelected, which also records the row that SetLastSelectedItem later looks up by
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using mineTix.Common.DataService;

namespace mineTix.Common.WinControls
{
	public class ucWizardMonitorTemplateList : UserControl
	{
		/// <summary>
		/// Assigned only in OnTemplateSelected, and only when a TemplateSelected handler is
		/// attached. After TemplateListSet clears the rows it can refer to an item that is no
		/// longer in the list, so SetLastSelectedItem matches on its text rather than on the
		/// reference.
		/// </summary>
		ListViewItem _selectedMonitorTemplate = null;

		public event EventHandler TemplateSelected;

		public event EventHandler TemplateDeleted;

		/// <summary>
		/// -1 means no column has been sorted yet, so the first click on any column starts a
		/// descending sort.
		/// </summary>
		int sortColumn = -1;

		public ucWizardMonitorTemplateList()
		{

			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Add columns programmatically because the collection editor process showed the column header but didn't display when shown
			lvList.Columns.Add("Template Name", -2, HorizontalAlignment.Left);
			lvList.Columns.Add("Date", -2, HorizontalAlignment.Left);

		}
		/// <summary>
		/// Searches from index 0, on item text only and not as a prefix search. Passing true
		/// selects the match and false deselects it. Returns false when nothing was remembered or
		/// no row carries that name, for example after a rename or delete.
		/// </summary>
		public bool SetLastSelectedItem(bool setSelectedItem)
		{
			bool rc = false;

			// Restore the last selected item
			if (_selectedMonitorTemplate != null)
			{
				// Find the template name in the list if we have already selected it before
				ListViewItem li = lvList.FindItemWithText(_selectedMonitorTemplate.Text, false, 0, false);
				if (li != null)
				{
					li.Selected = setSelectedItem;
					rc = true;
				}
			}

			return rc;
		}
		/// <summary>
		/// Unlike TemplateListSet, adds no date sub-item, so the Date column stays blank for rows
		/// added here.
		/// </summary>
		public void TemplateListAdd(tvMonitorSettings settings)
		{
			ListViewItem li = new ListViewItem(settings.TemplateName);
			li.ImageIndex = 0;
			li.StateImageIndex = 1;
			li.Tag = settings;
			lvList.Items.Add(li);
		}
		/// <summary>
		/// Replaces every row. Each Tag holds the settings object itself, so a later rename changes
		/// the caller's object.
		/// </summary>
		public void TemplateListSet(tvMonitorSettingsCollection monitorSettings)
		{
			// Clear the list
			lvList.Items.Clear();
			foreach (tvMonitorSettings settings in monitorSettings)
			{
				ListViewItem li = new ListViewItem(settings.TemplateName);
				// Add file date
				li.SubItems.Add(settings.FileDate);
				li.ImageIndex = 0;
				li.StateImageIndex = 1;
				li.Tag = settings;
				lvList.Items.Add(li);
			}
		}
		/// <summary>
		/// Only TemplateName is read, and settings is never reassigned. If no row has that name,
		/// the current selection is left as it is.
		/// </summary>
		public void MonitorSettingsShow(ref tvMonitorSettings settings)
		{
			// Select the item
			SetSelectedItem(settings.TemplateName);
		}
		// * Transfers the selected template's settings to the caller
		public bool HostSettingsUpdate(ref tvMonitorSettings settings)
		{
			// Copies field by field so the caller's instance is filled rather than replaced. When
			// nothing is selected, settings is left untouched, yet the method still returns true.
			// A new tvMonitorSettings field is not carried over unless a line is added here.
			if (GetSelectedItem() != null)
			{
				tvMonitorSettings tmSettings = (tvMonitorSettings)GetSelectedItem().Tag;
				settings.TemplateName = tmSettings.TemplateName;
				settings.FileName = tmSettings.FileName;
				settings.DeviceTemplateName = tmSettings.DeviceTemplateName;
				settings.MonitorName = tmSettings.MonitorName;
				settings.Location = tmSettings.Location;
				settings.Building = tmSettings.Building;
				settings.Group = tmSettings.Group;
				settings.RoomName = tmSettings.RoomName;
				settings.DHCPEnabled = tmSettings.DHCPEnabled;
				settings.IPAddress = tmSettings.IPAddress;
				settings.IPSubnet = tmSettings.IPSubnet;
				settings.IPGateway = tmSettings.IPGateway;
				settings.PortControl = tmSettings.PortControl;
				settings.PassCode = tmSettings.PassCode;
				settings.SMTPServer = tmSettings.SMTPServer;
				settings.SMTPOutgoingPort = tmSettings.SMTPOutgoingPort;
				settings.DomainName = tmSettings.DomainName;
				settings.EmailUser = tmSettings.EmailUser;
				settings.EmailPassword = tmSettings.EmailPassword;
				settings.EmailFrom = tmSettings.EmailFrom;
				settings.EmailToNormal = tmSettings.EmailToNormal;
				settings.EmailToSecurity = tmSettings.EmailToSecurity;
				settings.DHCPDNSEnabled = tmSettings.DHCPDNSEnabled;
				settings.DNSPrimary = tmSettings.DNSPrimary;
				settings.DNSSecondary = tmSettings.DNSSecondary;
				settings.EnableErrorMessages = tmSettings.EnableErrorMessages;
				settings.EnableUsageReport = tmSettings.EnableUsageReport;
				settings.EnableSecurity = tmSettings.EnableSecurity;
				settings.EnableSystemOffTimer = tmSettings.EnableSystemOffTimer;
				settings.EnableMotionOffTimer = tmSettings.EnableMotionOffTimer;
				settings.UTCOffset = tmSettings.UTCOffset;
				settings.AdjustForDaylightSavings = tmSettings.AdjustForDaylightSavings;
				settings.ProtocolVersion = tmSettings.ProtocolVersion;
				settings.HardwareVersion = tmSettings.HardwareVersion;
				settings.SoftwareVersion = tmSettings.SoftwareVersion;
				settings.ServerModel = tmSettings.ServerModel;
				settings.DeviceType = tmSettings.DeviceType;
				settings.SerialNumber = tmSettings.SerialNumber;
				settings.ServerAssetNumber = tmSettings.ServerAssetNumber;
				settings.DeviceManufacturer = tmSettings.DeviceManufacturer;
				settings.DeviceModelNumber = tmSettings.DeviceModelNumber;
				settings.DeviceSerialNumber = tmSettings.DeviceSerialNumber;
				settings.DeviceAssetNumber = tmSettings.DeviceAssetNumber;
				settings.Device2Manufacturer = tmSettings.Device2Manufacturer;
				settings.Device2ModelNumber = tmSettings.Device2ModelNumber;
				settings.Device2SerialNumber = tmSettings.Device2SerialNumber;
				settings.Device2AssetNumber = tmSettings.Device2AssetNumber;
				settings.Device3Manufacturer = tmSettings.Device3Manufacturer;
				settings.Device3ModelNumber = tmSettings.Device3ModelNumber;
				settings.Device3SerialNumber = tmSettings.Device3SerialNumber;
				settings.Device3AssetNumber = tmSettings.Device3AssetNumber;
				settings.Device4Manufacturer = tmSettings.Device4Manufacturer;
				settings.Device4ModelNumber = tmSettings.Device4ModelNumber;
				settings.Device4SerialNumber = tmSettings.Device4SerialNumber;
				settings.Device4AssetNumber = tmSettings.Device4AssetNumber;
				settings.Device5Manufacturer = tmSettings.Device5Manufacturer;
				settings.Device5ModelNumber = tmSettings.Device5ModelNumber;
				settings.Device5SerialNumber = tmSettings.Device5SerialNumber;
				settings.Device5AssetNumber = tmSettings.Device5AssetNumber;
				settings.Device6Manufacturer = tmSettings.Device6Manufacturer;
				settings.Device6ModelNumber = tmSettings.Device6ModelNumber;
				settings.Device6SerialNumber = tmSettings.Device6SerialNumber;
				settings.Device6AssetNumber = tmSettings.Device6AssetNumber;
				settings.PurchaseDate = tmSettings.PurchaseDate;
				settings.Installer = tmSettings.Installer;
				settings.InstallationDate = tmSettings.InstallationDate;
				settings.WarrantyDate = tmSettings.WarrantyDate;
				settings.ServerStatus = tmSettings.ServerStatus;
				settings.HostInformation = tmSettings.HostInformation;
				settings.HostLinks = tmSettings.HostLinks;
				settings.MessagesNormal = tmSettings.MessagesNormal;
				settings.MessagesSecurity = tmSettings.MessagesSecurity;
			}
			return true;
		}

		private void mnuTemplateRename_Click(object sender, EventArgs e)
		{
			ListViewItem li = GetSelectedItem();
			if (li != null)
			{
				// Works because LabelEdit is set to true. The new name is checked and saved in
				// lvList_AfterLabelEdit.
				li.BeginEdit();
			}
		}

		private void mnuTemplateDelete_Click(object sender, EventArgs e)
		{
			ListViewItem li = GetSelectedItem();
			if (li == null)
			{
				return;
			}
			// The file is deleted before the row is removed. If File.Delete throws, the row stays
			// and TemplateDeleted is not raised.
			File.Delete(((tvMonitorSettings)li.Tag).FileName);
			lvList.Items.Remove(li);
			OnTemplateDeleted();
		}
		// * Control events
		private void lvList_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Example: the first click on column 1 sorts descending, a second click on column 1
			// sorts ascending, and a click on column 0 starts descending again. Assigning
			// ListViewItemSorter afterwards makes the ListView sort again using the comparer built
			// for e.Column and the chosen order.
			if (e.Column != sortColumn)
			{
				// Set the sort column to the new column.
				sortColumn = e.Column;
				// Set the sort order to descending by default.
				lvList.Sorting = System.Windows.Forms.SortOrder.Descending;
			}
			else
			{
				// Determine what the last sort order was and change it.
				if (lvList.Sorting == System.Windows.Forms.SortOrder.Ascending)
					lvList.Sorting = System.Windows.Forms.SortOrder.Descending;
				else
					lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			}

			// Call the sort method to manually sort.
			lvList.Sort();

			// Set the ListViewItemSorter property to a new ListViewItemComparer
			// object.
			lvList.ListViewItemSorter = new ListViewItemComparer(e.Column, lvList.Sorting);
		}
		/// <summary>
		/// Also runs when the selection becomes empty, for example during Items.Clear or while one
		/// row is deselected before another is selected. The text box is then cleared, and
		/// OnTemplateSelected is still called.
		/// </summary>
		private void lvList_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			if (GetSelectedItem() != null)
			{
				tvMonitorSettings settings = (tvMonitorSettings)GetSelectedItem().Tag;
				textBox1.Text = settings.TemplateName + " (" + settings.FileName + ")";
			}
			else
			{
				textBox1.Text = string.Empty;
			}


			OnTemplateSelected();
		}

		private void lvList_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Label is null when the user cancels the edit without a change. Rejecting an empty
			// name makes the row keep its old text.
			if ((e.Label == null) || (e.Label == string.Empty))
			{
				e.CancelEdit = true;
				return;
			}
			// Save the template under the new name
			ListViewItem li = GetSelectedItem();
			if (li != null)
			{
				tvMonitorSettings settings = (tvMonitorSettings)li.Tag;
				settings.TemplateName = e.Label;
				// Save takes settings by ref. On failure the message is shown and CancelEdit
				// reverts the row's label. On success the text box shows only the new name,
				// without the file name that the selection handler adds.
				if (!tvDataServiceMonitorSettings.Save(ref settings))
				{
					MessageBox.Show("Cannot Save Template: " + settings.TemplateName);
					e.CancelEdit = true;
					return;
				}
				textBox1.Text = e.Label;
			}
		}

		private void OnTemplateSelected()
		{
			// A selection is tracked only while someone subscribes. When the selection is cleared,
			// _selectedMonitorTemplate becomes null and no event is raised.
			if (TemplateSelected != null)
			{

				// De-select the last selected item
				if (_selectedMonitorTemplate != null)
				{
					_selectedMonitorTemplate.ImageIndex = 0;
				}
				// Save the selected item
				_selectedMonitorTemplate = GetSelectedItem();
				if (_selectedMonitorTemplate != null)
				{
					_selectedMonitorTemplate.ImageIndex = 0;
					TemplateSelected(this, new EventArgs());
				}
			}
		}
		private void OnTemplateDeleted()
		{
			if (TemplateDeleted != null)
			{
				TemplateDeleted(this, new EventArgs());
			}
		}
		// * Private functions
		private void SetSelectedItem(string templateName)
		{
			// Uses an exact, case-sensitive comparison, and the first match wins. Clearing the
			// other selections makes GetSelectedItem return this row. Selecting the row fires
			// lvList_SelectedIndexChanged, which writes "name (file)" into the text box, and the
			// next line then replaces that with the bare name.
			foreach (ListViewItem li in lvList.Items)
			{
				if (li.Text == templateName)
				{
					lvList.SelectedItems.Clear();
					li.Selected = true;
					textBox1.Text = templateName;
					return;
				}
			}
		}
		/// <summary>
		/// More than one row may be selected, but only the first selected row counts. Every caller
		/// must handle the null returned when no row is selected.
		/// </summary>
		private ListViewItem GetSelectedItem()
		{
			ListViewItem li = null;
			if (lvList.SelectedItems.Count > 0)
			{
				li = lvList.SelectedItems[0];
			}
			// If not selected return null
			return li;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWizardMonitorTemplateList));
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
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "TekMonitor Template";
			// 
			// lvList
			// 
			this.lvList.View = System.Windows.Forms.View.Details;
			this.lvList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lvList.ContextMenu = cmTemplate;
			this.lvList.HideSelection = false;
			this.lvList.LabelEdit = true;
			this.lvList.LargeImageList = this.imageList1;
			this.lvList.Location = new System.Drawing.Point(0, 16);
			this.lvList.Name = "lvList";
			this.lvList.Size = new System.Drawing.Size(160, 74);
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
			this.mnuTemplateRename.Text = "Rename Template";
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
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.textBox1.Location = new System.Drawing.Point(0, 90);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(185, 20);
			this.textBox1.TabIndex = 2;
			// 
			// ucWizardMonitorTemplateList
			// 
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.lvList);
			this.Controls.Add(this.label1);
			this.Name = "ucWizardMonitorTemplateList";
			this.Size = new System.Drawing.Size(160, 112);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Label label1;
		private TextBox textBox1;
		private ImageList imageList1;
		/// <summary>
		/// Each row's Tag holds its tvMonitorSettings, which every handler casts back. The label
		/// edit, selection and column click handlers are wired in InitializeComponent.
		/// </summary>
		private ListView lvList;

		private IContainer components;
		private ContextMenu cmTemplate;
		private MenuItem mnuTemplateRename;
		private MenuItem mnuTemplateDelete;
		#endregion
	}

} // Namespace
