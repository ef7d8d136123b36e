/*
 * A wizard page that edits a monitor's name, its host information and its four-level facility
 * placement of location, building, group and room. A caller loads it with MonitorShow and writes
 * the edits back with MonitorUpdate, using the same settings object. SetHeirarchy supplies a table
 * of known placements. Each combo box lists the distinct values from rows that match every level
 * above it, and changing the selection in one combo refills the next one down. SetHeirarchy must
 * run before any combo selection changes, because each fill method iterates _heirarchy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using mineTix.Common;
namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Wizard page for the monitor name and its facility location.
	/// </summary>
	public class ucWizardFacilityServerName : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Table of known placements, read by column position using the index constants below.
		/// </summary>
		DataTable _heirarchy;
        /// <summary>
        /// Column 0 holds the project, which this control never reads or writes.
        /// </summary>
        const Int16 PROJECT_INDEX = 0;
        const Int16 LOCATION_INDEX = 1;
        const Int16 BUILDING_INDEX = 2;
        const Int16 GROUP_INDEX = 3;
        const Int16 ROOM_INDEX = 4;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblBuilding;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Label lblRoom;
        private System.Windows.Forms.Label lblMonitorName;
        private System.Windows.Forms.ComboBox cboLocation;
        private System.Windows.Forms.ComboBox cboBuilding;
        private System.Windows.Forms.ComboBox cboGroup;
        private System.Windows.Forms.ComboBox cboRoom;
		tvFacilityCollection _facilityCollection = new tvFacilityCollection();
        private System.Windows.Forms.Panel panel1;
        private ucMonitorDataList ucMonitorInfo1;
        private System.Windows.Forms.Splitter splitter1;

		public ucWizardFacilityServerName()
		{
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }

        /// <summary>
        /// Set the data into the fields of the control
        /// </summary>
        public void MonitorShow(ref tvMonitorSettings settings)
        {
            txtServerName.Text = settings.MonitorName;
            ucMonitorInfo1.MonitorDataShow(settings.HostInformation);
            cboLocation.Text = settings.Location;
            cboBuilding.Text = settings.Building;
            cboGroup.Text = settings.Group;
            cboRoom.Text = settings.RoomName;
        }

        /// <summary>
        /// Always returns true. Combo text is copied as it stands, so a typed value that is not in
        /// the list is saved as typed.
        /// </summary>
        public bool MonitorUpdate(ref tvMonitorSettings settings)
        {
            settings.MonitorName = txtServerName.Text;
            settings.Location = cboLocation.Text;
            settings.Building = cboBuilding.Text;
            settings.Group = cboGroup.Text;
            settings.RoomName = cboRoom.Text;

            settings.HostInformation = ucMonitorInfo1.MonitorDataGet();
            return true;
        }

        /// <summary>
        /// Set the Heirarchy Table from a Server Monitor Collection
        /// </summary>
        public void SetHeirarchy(tvMonitorCollection monitors)
        {
            // A new table replaces any earlier one, so repeated calls do not accumulate rows.
            _heirarchy = new DataTable();
            _heirarchy.Columns.Add("Project");
            _heirarchy.Columns.Add("Location");
            _heirarchy.Columns.Add("Building");
            _heirarchy.Columns.Add("Group");
            _heirarchy.Columns.Add("Room Name");
            foreach (IMonitor monitor in monitors)
            {
                DataRow row = _heirarchy.NewRow();
                // Only columns 1 to 4 are set, so the project column stays empty. Each monitor
                // must be a tvMonitorStandard, or the cast throws InvalidCastException.
                row[LOCATION_INDEX] = ((tvMonitorStandard)monitor).Location;
                row[BUILDING_INDEX] = ((tvMonitorStandard)monitor).Building;
                row[GROUP_INDEX] = ((tvMonitorStandard)monitor).Group;
                row[ROOM_INDEX] = ((tvMonitorStandard)monitor).RoomName;
                _heirarchy.Rows.Add(row);
            }
            // Only the location list is filled here. The lower lists fill as the user picks each
            // level.
            FillLocations();
        }

        /// <summary>
        /// Specify the heirarchy using a DataTable
        /// The first column is the project, ignored
        /// The second column is the location, etc.
        /// The columns are 0-project, 1-location, 2-building, 3-group, 4-room
        /// </summary>
        public void SetHeirarchy(DataTable dataTable)
        {
            // The table is kept as given, not copied. Columns 1 to 4 are read with a string cast,
            // so they must hold strings.
            _heirarchy = dataTable;
            FillLocations();
        }

        private void comboboxGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Each handler refills only the level directly below the changed combo.
            FillRooms();
        }

        private void comboboxBuilding_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillGroups();
        }

        private void comboboxLocation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillBuildings();
        }

		/// <summary>
		/// Lists rooms whose row matches the current location, building and group text exactly,
		/// skipping values already listed. For example, rows (A,B,G1,R1), (A,B,G1,R1) and
		/// (A,B,G2,R2) with A/B/G1 selected yield just R1.
		/// </summary>
		private void FillRooms() 
		{
			string location = cboLocation.Text;
			string building = cboBuilding.Text;
			string group = cboGroup.Text;
			cboRoom.Items.Clear();
			
			foreach (DataRow row in _heirarchy.Rows) 
			{
				string value = (string)row[ROOM_INDEX];
				if (location == (string)row[LOCATION_INDEX] && 
                    building == (string)row[BUILDING_INDEX] &&
                    group == (string)row[GROUP_INDEX] && 
                    cboRoom.FindStringExact(value) < 0) 
				{
					cboRoom.Items.Add(value);
				}
			}
		}

		private void FillGroups() 
		{
			string location = cboLocation.Text;
			string building = cboBuilding.Text;
			cboGroup.Items.Clear();
			foreach (DataRow row in _heirarchy.Rows) 
			{
				string value = (string)row[GROUP_INDEX];
                // The same filtering as FillRooms, one level up: rows must match both the location
                // and the building text.
                if (location == (string)row[LOCATION_INDEX] &&
                    building == (string)row[BUILDING_INDEX] && 
                    cboGroup.FindStringExact(value) < 0) 
				{
					cboGroup.Items.Add(value);
				}
			}
		}

		private void FillBuildings() 
		{
			string location = cboLocation.Text;
			cboBuilding.Items.Clear();
			foreach (DataRow row in _heirarchy.Rows) 
			{
				string value = (string)row[BUILDING_INDEX];
				// A building is listed once, however many groups or rooms share it.
				if (location == (string)row[LOCATION_INDEX] && cboBuilding.FindStringExact(value) < 0) 
				{
					cboBuilding.Items.Add(value);
				}
			}
		}

		private void FillLocations() 
		{
			// The list is cleared first so that a second SetHeirarchy call replaces the old
			// entries instead of appending to them.
			cboLocation.Items.Clear();
			foreach (DataRow row in _heirarchy.Rows) 
			{
				string value = (string)row[LOCATION_INDEX];
				if (cboLocation.FindStringExact(value) < 0) 
				{
					cboLocation.Items.Add(value);
				}
			}
		}

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            // Only a disposing call releases the designer container. Finalizer calls skip it and
            // go straight to the base class.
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
		private void InitializeComponent()
		{
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblBuilding = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.lblRoom = new System.Windows.Forms.Label();
            this.lblMonitorName = new System.Windows.Forms.Label();
            this.cboLocation = new System.Windows.Forms.ComboBox();
            this.cboBuilding = new System.Windows.Forms.ComboBox();
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.cboRoom = new System.Windows.Forms.ComboBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.ucMonitorInfo1 = new mineTix.Common.WinControls.ucMonitorDataList();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(0, 32);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(120, 16);
            this.lblLocation.TabIndex = 2;
            this.lblLocation.Text = "Location (Campus):";
            // 
            // lblBuilding
            // 
            this.lblBuilding.Location = new System.Drawing.Point(0, 56);
            this.lblBuilding.Name = "lblBuilding";
            this.lblBuilding.Size = new System.Drawing.Size(120, 16);
            this.lblBuilding.TabIndex = 4;
            this.lblBuilding.Text = "Building:";
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(0, 80);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(120, 16);
            this.lblGroup.TabIndex = 6;
            this.lblGroup.Text = "Group (Department):";
            // 
            // lblRoom
            // 
            this.lblRoom.Location = new System.Drawing.Point(0, 104);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(120, 16);
            this.lblRoom.TabIndex = 8;
            this.lblRoom.Text = "Room:";
            // 
            // lblMonitorName
            // 
            this.lblMonitorName.Location = new System.Drawing.Point(0, 0);
            this.lblMonitorName.Name = "lblMonitorName";
            this.lblMonitorName.Size = new System.Drawing.Size(120, 16);
            this.lblMonitorName.TabIndex = 0;
            this.lblMonitorName.Text = "TekMonitor Name:";
            // 
            // cboLocation
            // 
            this.cboLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboLocation.Location = new System.Drawing.Point(120, 32);
            this.cboLocation.MaxLength = 100;
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(248, 24);
            this.cboLocation.TabIndex = 3;
            this.cboLocation.SelectedIndexChanged += new System.EventHandler(this.comboboxLocation_SelectedIndexChanged);
            // 
            // cboBuilding
            // 
            this.cboBuilding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboBuilding.Location = new System.Drawing.Point(120, 56);
            this.cboBuilding.MaxLength = 100;
            this.cboBuilding.Name = "cboBuilding";
            this.cboBuilding.Size = new System.Drawing.Size(248, 24);
            this.cboBuilding.TabIndex = 5;
            this.cboBuilding.SelectedIndexChanged += new System.EventHandler(this.comboboxBuilding_SelectedIndexChanged);
            // 
            // cboGroup
            // 
            this.cboGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGroup.Location = new System.Drawing.Point(120, 80);
            this.cboGroup.MaxLength = 100;
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(248, 24);
            this.cboGroup.TabIndex = 7;
            this.cboGroup.SelectedIndexChanged += new System.EventHandler(this.comboboxGroup_SelectedIndexChanged);
            // 
            // cboRoom
            // 
            this.cboRoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRoom.Location = new System.Drawing.Point(120, 104);
            this.cboRoom.MaxLength = 100;
            this.cboRoom.Name = "cboRoom";
            this.cboRoom.Size = new System.Drawing.Size(248, 24);
            this.cboRoom.TabIndex = 9;
            // 
            // txtServerName
            // 
            this.txtServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServerName.Location = new System.Drawing.Point(120, 0);
            this.txtServerName.MaxLength = 100;
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(248, 22);
            this.txtServerName.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.ucMonitorInfo1);
            this.panel1.Location = new System.Drawing.Point(0, 128);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 136);
            this.panel1.TabIndex = 10;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(550, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 136);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // ucMonitorInfo1
            // 
            this.ucMonitorInfo1.DataCaption = "TekMonitor Information";
            this.ucMonitorInfo1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucMonitorInfo1.IconicMode = false;
            this.ucMonitorInfo1.Location = new System.Drawing.Point(0, 0);
            this.ucMonitorInfo1.Name = "ucMonitorInfo1";
            this.ucMonitorInfo1.Size = new System.Drawing.Size(550, 136);
            this.ucMonitorInfo1.TabIndex = 0;
            // 
            // ucWizardFacilityServerName
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.lblBuilding);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.lblRoom);
            this.Controls.Add(this.lblMonitorName);
            this.Controls.Add(this.cboLocation);
            this.Controls.Add(this.cboBuilding);
            this.Controls.Add(this.cboGroup);
            this.Controls.Add(this.cboRoom);
            this.Controls.Add(this.txtServerName);
            this.Name = "ucWizardFacilityServerName";
            this.Size = new System.Drawing.Size(368, 264);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        #endregion
    }
}
