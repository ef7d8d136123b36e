	namespace mineTix.Common.WinControls
	{
		partial class ucMonitorGridColumnMasterSelection
		{
			private System.Windows.Forms.Label label1;
			private System.ComponentModel.Container components = null;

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

			#region Windows Form Designer generated code

			private void InitializeComponent()
			{
				this.label1 = new System.Windows.Forms.Label();
				this.dgGrid = new System.Windows.Forms.DataGrid();
				this.cmTemplates = new System.Windows.Forms.ContextMenu();
				this.cmTemplatesAdd = new System.Windows.Forms.MenuItem();
				this.cmMaps = new System.Windows.Forms.ContextMenu();
				this.cmMapLinkTo = new System.Windows.Forms.MenuItem();
				((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
				this.SuspendLayout();
				// 
				// label1
				// 
				this.label1.Location = new System.Drawing.Point(0, 0);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(248, 16);
				this.label1.TabIndex = 5;
				this.label1.Text = "TekMonitor Grid Column Master";
				// 
				// dgGrid
				// 
				this.dgGrid.AllowDrop = true;
				this.dgGrid.AllowSorting = false;
				this.dgGrid.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
				this.dgGrid.DataMember = "";
				this.dgGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
				this.dgGrid.Location = new System.Drawing.Point(0, 16);
				this.dgGrid.Name = "dgGrid";
				this.dgGrid.ReadOnly = true;
				this.dgGrid.Size = new System.Drawing.Size(352, 112);
				this.dgGrid.TabIndex = 6;
				this.dgGrid.Click += new System.EventHandler(this.dgColumnMaster_Click);
				this.dgGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgGrid_DragDrop);
				this.dgGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgGrid_DragEnter);
				// 
				// cmTemplates
				// 
				this.cmTemplates.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.cmTemplatesAdd});
				// 
				// cmTemplatesAdd
				// 
				this.cmTemplatesAdd.Index = 0;
				this.cmTemplatesAdd.Text = "Add";
				this.cmTemplatesAdd.Click += new System.EventHandler(this.cmTemplatesAdd_Click);
				// 
				// cmMaps
				// 
				this.cmMaps.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.cmMapLinkTo});
				// 
				// cmMapLinkTo
				// 
				this.cmMapLinkTo.Index = 0;
				this.cmMapLinkTo.Text = "Link To ==>";
				this.cmMapLinkTo.Click += new System.EventHandler(this.cmMapLinkTo_Click);
				// 
				// ucMonitorGridColumnMasterSelection
				// 
				this.Controls.Add(this.dgGrid);
				this.Controls.Add(this.label1);
				this.Name = "ucMonitorGridColumnMasterSelection";
				this.Size = new System.Drawing.Size(352, 128);
				((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
				this.ResumeLayout(false);

			}
			#endregion
		}
	}
