using mineTix.Common.WinControls;



namespace mineTix.Common.WinControls
{
	public class ucMonitorLocation : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label lblBuilding;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.Label lblRoom;
		private System.Windows.Forms.Label lblMonitorName;
		private System.Windows.Forms.TextBox txtServerName;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.TextBox txtBuilding;
		private System.Windows.Forms.TextBox txtGroup;
		private System.Windows.Forms.TextBox txtRoom;

		private System.ComponentModel.Container components = null;

		public ucMonitorLocation()
		{
			InitializeComponent();
		}

		public void MonitorShow(ref tvMonitorActive monitor)
		{
			txtServerName.Text = monitor.Name;
			txtLocation.Text = monitor.Location;
			txtBuilding.Text = monitor.Building;
			txtGroup.Text =monitor.Group;
			txtRoom.Text = monitor.RoomName;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblLocation = new System.Windows.Forms.Label();
			this.lblBuilding = new System.Windows.Forms.Label();
			this.lblGroup = new System.Windows.Forms.Label();
			this.lblRoom = new System.Windows.Forms.Label();
			this.lblMonitorName = new System.Windows.Forms.Label();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.txtBuilding = new System.Windows.Forms.TextBox();
			this.txtGroup = new System.Windows.Forms.TextBox();
			this.txtRoom = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblLocation
			// 
			this.lblLocation.Location = new System.Drawing.Point(0, 32);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(120, 16);
			this.lblLocation.TabIndex = 11;
			this.lblLocation.Text = "Location (Campus):";
			// 
			// lblBuilding
			// 
			this.lblBuilding.Location = new System.Drawing.Point(0, 56);
			this.lblBuilding.Name = "lblBuilding";
			this.lblBuilding.Size = new System.Drawing.Size(120, 16);
			this.lblBuilding.TabIndex = 12;
			this.lblBuilding.Text = "Building:";
			// 
			// lblGroup
			// 
			this.lblGroup.Location = new System.Drawing.Point(0, 80);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(112, 16);
			this.lblGroup.TabIndex = 13;
			this.lblGroup.Text = "Group (Department):";
			// 
			// lblRoom
			// 
			this.lblRoom.Location = new System.Drawing.Point(0, 104);
			this.lblRoom.Name = "lblRoom";
			this.lblRoom.Size = new System.Drawing.Size(104, 16);
			this.lblRoom.TabIndex = 14;
			this.lblRoom.Text = "Room:";
			// 
			// lblMonitorName
			// 
			this.lblMonitorName.Location = new System.Drawing.Point(0, 0);
			this.lblMonitorName.Name = "lblMonitorName";
			this.lblMonitorName.Size = new System.Drawing.Size(96, 16);
			this.lblMonitorName.TabIndex = 9;
			this.lblMonitorName.Text = "Monitor Name:";
			// 
			// txtServerName
			// 
			this.txtServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtServerName.Location = new System.Drawing.Point(112, 0);
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Size = new System.Drawing.Size(296, 20);
			this.txtServerName.TabIndex = 10;
			this.txtServerName.Text = "";
			// 
			// txtLocation
			// 
			this.txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLocation.Location = new System.Drawing.Point(112, 32);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(296, 20);
			this.txtLocation.TabIndex = 15;
			this.txtLocation.Text = "";
			// 
			// txtBuilding
			// 
			this.txtBuilding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtBuilding.Location = new System.Drawing.Point(112, 56);
			this.txtBuilding.Name = "txtBuilding";
			this.txtBuilding.Size = new System.Drawing.Size(296, 20);
			this.txtBuilding.TabIndex = 16;
			this.txtBuilding.Text = " ";
			// 
			// txtGroup
			// 
			this.txtGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtGroup.Location = new System.Drawing.Point(112, 80);
			this.txtGroup.Name = "txtGroup";
			this.txtGroup.Size = new System.Drawing.Size(296, 20);
			this.txtGroup.TabIndex = 17;
			this.txtGroup.Text = "";
			// 
			// txtRoom
			// 
			this.txtRoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtRoom.Location = new System.Drawing.Point(112, 104);
			this.txtRoom.Name = "txtRoom";
			this.txtRoom.Size = new System.Drawing.Size(296, 20);
			this.txtRoom.TabIndex = 18;
			this.txtRoom.Text = "";
			// 
			// ucMonitorLocation
			// 
			this.Controls.Add(this.txtRoom);
			this.Controls.Add(this.txtGroup);
			this.Controls.Add(this.txtBuilding);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.lblBuilding);
			this.Controls.Add(this.lblGroup);
			this.Controls.Add(this.lblRoom);
			this.Controls.Add(this.lblMonitorName);
			this.Controls.Add(this.txtServerName);
			this.Name = "ucMonitorLocation";
			this.Size = new System.Drawing.Size(408, 128);
			this.ResumeLayout(false);

		}
	}
}
