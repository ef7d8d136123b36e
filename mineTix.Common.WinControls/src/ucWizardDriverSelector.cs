/*
 * A WinForms control that lets the user pick a driver by narrowing a device collection from device
 * type to manufacturer to model. SetDevices stores the collection and fills the type combo box.
 * Each selection step then rebuilds the next list from that same collection. A type change fills
 * manufacturers, and a manufacturer change fills models. A double-click on a model raises
 * DriverSelected, and SelectedDevice returns the device tagged on the chosen model row. Until
 * SetDevices is called, _devices is null and the change handler skips populating.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using mineTix.Common;
using mineTix.Common.Driver;

namespace mineTix.Common.WinControls
{
	public class ucWizardDriverSelector : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Collection supplied by SetDevices, scanned in full by every populate method.
		/// </summary>
		private tvDeviceBaseCollection _devices;
		private System.ComponentModel.Container components = null;
		private Panel panel1;
		private ListView lvManufacturers;
		private ColumnHeader columnHeader1;
		private Splitter splitter1;
		private ListView lvModels;
		private ColumnHeader columnHeader2;
		private ComboBox cboDeviceType;
		private Label label1;
		private TextBox textBox1;

		/// <summary>
		/// Raised when a model row is double-clicked, whether or not a row is selected; subscribers
		/// read SelectedDevice for the choice.
		/// </summary>
		public event EventHandler DriverSelected;

		public ucWizardDriverSelector()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
            // Selects the designer's first item; if the change event runs here, the null check on
            // _devices keeps the lists empty.
            cboDeviceType.SelectedIndex = 0;
            ResizeColumns();
		}

        public tvDeviceBase SelectedDevice
		{
			get { return SelectedModel(); }
		}
        /// <summary>
        /// Keeps the caller's collection reference, so later changes to it show up on the next
        /// repopulate. isIP plays no part in the body.
        /// </summary>
        public void SetDevices(ref tvDeviceBaseCollection devices, bool isIP = false)
		{
			_devices = devices;
			// Replaces the designer's placeholder items with the type names found in the
			// collection.
			PopulateDeviceTypeList();
		}


        /// <summary>
        /// Returns null when no model row is selected. Otherwise it writes the row text into the
        /// tagged device's SelectedModel. Every model split from one device shares that device
        /// object, so each call overwrites the value.
        /// </summary>
        tvDeviceBase SelectedModel()
		{
            tvDeviceBase device = null;

			if (lvModels.SelectedItems.Count > 0)
			{
                device = (tvDeviceBase)lvModels.SelectedItems[0].Tag;
                device.SelectedModel = lvModels.SelectedItems[0].Text;
			}
      
            return device;
		}
		private void PopulateDeviceTypeList()
		{
			string deviceTypeString = string.Empty;
			cboDeviceType.Items.Clear();

            foreach (tvDeviceBase deviceBase in _devices)
			{
				// A DeviceType outside 1–15 maps to an empty string, which is then added once as a
				// blank entry.
				deviceTypeString = GetDeviceTypeStringFromDeviceBase(deviceBase.DeviceType);
				if (IsInDeviceTypeList(deviceTypeString) == false)
				{
					cboDeviceType.Items.Add(deviceTypeString);
				}
			}

			// Clearing the items resets the selection to -1, so selecting index 0 counts as a
			// change. Its handler then fills the manufacturer list.
			if (cboDeviceType.Items.Count > 0) cboDeviceType.SelectedIndex = 0;
		}
        private void PopulateIPDeviceTypeList()
        {
            string deviceTypeString = string.Empty;
            cboDeviceType.Items.Clear();

            // Each element is cast to tvDeviceIP, so any other element type throws
            // InvalidCastException.
            foreach (tvDeviceIP deviceBase in _devices)
            {
                deviceTypeString = deviceBase.TypeName;
                if (IsInDeviceTypeList(deviceTypeString) == false)
                {
                    cboDeviceType.Items.Add(deviceTypeString);
                }
            }

            if (cboDeviceType.Items.Count > 0) cboDeviceType.SelectedIndex = 0;
        }

        private void PopulateManufacturersList()
		{
			int deviceType = 0;
			lvManufacturers.Items.Clear();

            foreach (tvDeviceBase deviceBase in _devices)
			{
				// Turns the combo text back into a number. The text must exactly match a name in
				// GetDeviceTypeStringFromDeviceBase, or the result is 0 and nothing matches.
				deviceType = GetDeviceTypeIndexFromDeviceBase(cboDeviceType.Text);

				if (deviceBase.DeviceType == deviceType)
				{
					if (IsInManufacturerList(deviceBase.Manufacturer) == false)
					{
						// Only the first device seen for a manufacturer becomes the row's Tag;
						// later devices with that name are skipped.
						lvManufacturers.Items.Add(GetManufacturerListViewItemFromDeviceBase(deviceBase));
					}
				}
			}
			// Resets any descending order left by a column click.
			lvManufacturers.Sorting = SortOrder.Ascending;
			lvManufacturers.Sort();
		}
		
		private void PopulateModelsList()
		{
			int deviceType = 0;
			// With no manufacturer selected this is empty, so only devices whose Manufacturer is
			// empty match. This is also the case when the selection is cleared.
			string manufacturer = SelectedManufacturer();
			lvModels.Items.Clear();

            foreach (tvDeviceBase deviceBase in _devices)
			{
				deviceType = GetDeviceTypeIndexFromDeviceBase(cboDeviceType.Text);
				if (deviceBase.DeviceType == deviceType && manufacturer == deviceBase.Manufacturer)
				{
					// Each matching device adds its own models; the same model name from two
					// devices appears twice.
					SetModelList(deviceBase);
				}
			}
			lvModels.Sorting = SortOrder.Ascending;
			lvModels.Sort();
		}

        void SetModelList(tvDeviceBase device) 
        {
            // Models is comma-separated. For example, "A100, B200" yields "A100" and " B200" with
            // the space kept. An empty string yields one blank row.
            string[] str = device.Models.Split(new char[] { ',' } );

            foreach (string s in str)
            {
                ListViewItem lvi = new ListViewItem(s);
                // The Tag lets SelectedModel recover the owning device from a model row.
                lvi.Tag = device;
                lvModels.Items.Add(lvi);
            }
                
        }
		private string SelectedManufacturer()
		{
			string manufacturer = string.Empty;

			if (lvManufacturers.SelectedItems.Count > 0)
			{
				manufacturer = lvManufacturers.SelectedItems[0].Text;
			}

			return manufacturer;
		}

		
		private bool IsInManufacturerList(string manufacturer)
		{
			bool isInList = false;

			// Case-sensitive linear scan, unlike the combo box lookup.
			foreach (ListViewItem item in lvManufacturers.Items)
			{
				if (item.Text == manufacturer)
				{
					isInList = true;
					break;
				}
			}

			return isInList;
		}
		
		private bool IsInDeviceTypeList(string deviceType)
		{
			bool isInList = false;

			// FindStringExact ignores case, so names differing only in case count as duplicates.
			if (cboDeviceType.FindStringExact(deviceType) != -1)
			{
				isInList = true;
			}

			return isInList;
		}

		private ListViewItem GetManufacturerListViewItemFromDeviceBase(tvDeviceBase deviceBase)
		{
            return new ListViewItem(deviceBase.Manufacturer) { Tag = deviceBase };
		}

		/// <summary>
		/// Maps type codes 1–15 to display names; for example, 6 gives "HVAC". Any other code gives
		/// an empty string. It must stay in step with GetDeviceTypeIndexFromDeviceBase.
		/// </summary>
		private string GetDeviceTypeStringFromDeviceBase(int deviceType)
		{
			string deviceTypeString = string.Empty;

            switch (deviceType)
            {
                case 1:
                    deviceTypeString = "Default Configuration";
					break;
				 case 2:
					 deviceTypeString = "Projector";
					 break;
                 case 3:
                     deviceTypeString = "Plasma LCD Monitor";
					 break;
                 case 4:
                     deviceTypeString = "Control System";
					 break;
                 case 5:
                     deviceTypeString = "Lighting";
					 break;
                 case 6:
                     deviceTypeString = "HVAC";
					 break;
                 case 7:
                     deviceTypeString = "Security";
					 break;
                 case 8:
                     deviceTypeString = "Irrigation";
					 break;
                 case 9:
                     deviceTypeString = "Theft Detector";
					 break;
                 case 10:
                     deviceTypeString = "Occupancy Detector";
					 break;
                 case 11:
                     deviceTypeString = "Screen Relay";
					 break;
                 case 12:
                     deviceTypeString = "Alarm";
                     break;
                 case 13:
                     deviceTypeString = "Switcher";
                     break;
                 case 14:
                     deviceTypeString = "Button Panel";
                     break;
                 case 15:
                     deviceTypeString = "IR Control";
                     break;
			}

			return deviceTypeString;
		}

		/// <summary>
		/// Inverse of GetDeviceTypeStringFromDeviceBase; for example, "HVAC" gives 6. Unknown text
		/// gives 0.
		/// </summary>
		private int GetDeviceTypeIndexFromDeviceBase(string deviceType)
		{
			int deviceTypeString = 0;

			switch( deviceType )
			{
				case "Default Configuration":
					deviceTypeString = 1;
					break;
				case "Projector":
					deviceTypeString = 2;
					break;
				case "Plasma LCD Monitor":
					deviceTypeString = 3;
					break;
				case "Control System":
					deviceTypeString = 4;
					break;
				case "Lighting":
					deviceTypeString = 5;
					break;
				case "HVAC":
					deviceTypeString = 6;
					break;
				case "Security":
					deviceTypeString = 7;
					break;
				case "Irrigation":
					deviceTypeString = 8;
					break;
				case "Theft Detector":
					deviceTypeString = 9;
					break;
				case "Occupancy Detector":
					deviceTypeString = 10;
					break;
				case "Screen Relay":
					deviceTypeString = 11;
					break;
				case "Alarm":
					deviceTypeString = 12;
					break;
				case "Switcher":
					deviceTypeString = 13;
					break;
				case "Button Panel":
					deviceTypeString = 14;
					break;
				case "IR Control":
					deviceTypeString = 15;
					break;
			}

			return deviceTypeString;
		}

		/// <summary>
		/// Builds one row from the unsplit Models string, with no Tag.
		/// </summary>
		private ListViewItem GetModelListViewItemFromDeviceBase(tvDeviceBase deviceBase)
		{
			return new ListViewItem(deviceBase.Models);
		}

		private void lvManufacturers_SelectedIndexChanged(object sender, EventArgs e)
		{
			PopulateModelsList();
		}

		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			ResizeColumns();
		}

		void ResizeColumns() 
		{
			// Sizes each single column just under its list's width. It runs at construction and
			// after the splitter moves, not when the control resizes.
			lvManufacturers.Columns[0].Width = lvManufacturers.Width - 4;
			lvModels.Columns[0].Width = lvModels.Width - 4;
		}


		private void lvModels_DoubleClick(object sender, System.EventArgs e)
		{
			OnDriverSelected();
		}

		private void OnDriverSelected()
		{
			if (DriverSelected != null)
				DriverSelected(this, new EventArgs());
		}

		private void cboDeviceType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_devices != null)
			{
				PopulateManufacturersList();
				// The manufacturer list was rebuilt with no selection, so stale models from the
				// old type are removed.
				lvModels.Items.Clear();
			}
		}

		private void lvManufacturers_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Each click flips the order; rows are compared by their text.
			if (lvManufacturers.Sorting == SortOrder.Ascending)
			{
				lvManufacturers.Sorting = SortOrder.Descending;
			}
			else
			{
				lvManufacturers.Sorting = SortOrder.Ascending;
			}
			lvManufacturers.Sort();
		}

		private void lvModels_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (lvModels.Sorting == SortOrder.Ascending)
			{
				lvModels.Sorting = SortOrder.Descending;
			}
			else
			{
				lvModels.Sorting = SortOrder.Ascending;
			}
			lvModels.Sort();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
		private void InitializeComponent() {
            this.cboDeviceType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvManufacturers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvModels = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboDeviceType
            // 
            this.cboDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeviceType.Items.AddRange(new object[] {
            "0All",
            "1",
            "2Projector",
            "3Plasma/LCD/Monitor",
            "4Control System",
            "5Lighting",
            "6HVAC",
            "7Security",
            "8Irrigation",
            "9Theft Detector",
            "10Occupancy Detector",
            "11Screen Relay",
            "12Alarm"});
            this.cboDeviceType.Location = new System.Drawing.Point(80, 0);
            this.cboDeviceType.Name = "cboDeviceType";
            this.cboDeviceType.Size = new System.Drawing.Size(296, 21);
            this.cboDeviceType.TabIndex = 0;
            this.cboDeviceType.SelectedIndexChanged += new System.EventHandler(this.cboDeviceType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 21);
            this.label1.TabIndex = 3;
            this.label1.Text = "Device Type:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBox1.Location = new System.Drawing.Point(0, 184);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(376, 24);
            this.textBox1.TabIndex = 6;
            this.textBox1.Text = "Select Driver and Model Number of Device";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cboDeviceType);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(376, 24);
            this.panel1.TabIndex = 7;
            // 
            // lvManufacturers
            // 
            this.lvManufacturers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvManufacturers.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvManufacturers.HideSelection = false;
            this.lvManufacturers.Location = new System.Drawing.Point(0, 24);
            this.lvManufacturers.Name = "lvManufacturers";
            this.lvManufacturers.Size = new System.Drawing.Size(184, 160);
            this.lvManufacturers.TabIndex = 8;
            this.lvManufacturers.UseCompatibleStateImageBehavior = false;
            this.lvManufacturers.View = System.Windows.Forms.View.Details;
            this.lvManufacturers.SelectedIndexChanged += new System.EventHandler(this.lvManufacturers_SelectedIndexChanged);
            this.lvManufacturers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvManufacturers_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Manufacturer";
            this.columnHeader1.Width = 178;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(184, 24);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 160);
            this.splitter1.TabIndex = 9;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // lvModels
            // 
            this.lvModels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvModels.HideSelection = false;
            this.lvModels.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvModels_ColumnClick);
            this.lvModels.Location = new System.Drawing.Point(187, 24);
            this.lvModels.Name = "lvModels";
            this.lvModels.Size = new System.Drawing.Size(189, 160);
            this.lvModels.TabIndex = 10;
            this.lvModels.UseCompatibleStateImageBehavior = false;
            this.lvModels.View = System.Windows.Forms.View.Details;
            this.lvModels.DoubleClick += new System.EventHandler(this.lvModels_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Model";
            this.columnHeader2.Width = 150;
            // 
            // ucWizardDriverSelector
            // 
            this.Controls.Add(this.lvModels);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.lvManufacturers);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBox1);
            this.Name = "ucWizardDriverSelector";
            this.Size = new System.Drawing.Size(376, 208);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
