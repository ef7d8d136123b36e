	namespace mineTix.Common.WinControls
	{
		partial class ucMonitorGridColumnMaster
		{
			private System.ComponentModel.Container components = null;

			#region Windows Form Designer generated code

			private void InitializeComponent()
			{
				this.lblGridLabel = new System.Windows.Forms.Label();
				this.dgGrid = new System.Windows.Forms.DataGrid();
				this.cmColumn = new System.Windows.Forms.ContextMenu();
				this.cmColumnMoveUp = new System.Windows.Forms.MenuItem();
				this.cmColumnMoveDown = new System.Windows.Forms.MenuItem();
				this.cmColumnSpace1 = new System.Windows.Forms.MenuItem();
				this.cmColumnDelete = new System.Windows.Forms.MenuItem();
				((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
				this.SuspendLayout();
				// 
				// lblGridLabel
				// 
				this.lblGridLabel.Location = new System.Drawing.Point(0, 0);
				this.lblGridLabel.Name = "lblGridLabel";
				this.lblGridLabel.Size = new System.Drawing.Size(296, 16);
				this.lblGridLabel.TabIndex = 5;
				this.lblGridLabel.Text = "View Columns";
				// 
				// dgGrid
				// 
				this.dgGrid.Anchor = ((System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
				this.dgGrid.ContextMenu = this.cmColumn;
				this.dgGrid.DataMember = "";
				this.dgGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
				this.dgGrid.Location = new System.Drawing.Point(0, 16);
				this.dgGrid.Name = "dgGrid";
				this.dgGrid.Size = new System.Drawing.Size(504, 112);
				this.dgGrid.TabIndex = 6;
				// 
				// cmColumn
				// 
				this.cmColumn.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.cmColumnMoveUp,
				this.cmColumnMoveDown,
				this.cmColumnSpace1,
				this.cmColumnDelete});
				// 
				// cmColumnMoveUp
				// 
				this.cmColumnMoveUp.Index = 0;
				this.cmColumnMoveUp.Text = "Move Up";
				this.cmColumnMoveUp.Click += new System.EventHandler(this.cmMasterMoveUp_Click);
				// 
				// cmColumnMoveDown
				// 
				this.cmColumnMoveDown.Index = 1;
				this.cmColumnMoveDown.Text = "Move Down";
				this.cmColumnMoveDown.Click += new System.EventHandler(this.cmMasterMoveDown_Click);
				// 
				// cmColumnSpace1
				// 
				this.cmColumnSpace1.Index = 2;
				this.cmColumnSpace1.Text = "-";
				// 
				// cmColumnDelete
				// 
				this.cmColumnDelete.Index = 3;
				this.cmColumnDelete.Text = "Delete";
				this.cmColumnDelete.Click += new System.EventHandler(this.cmMasterDelete_Click);
				// 
				// ucMonitorGridColumnMaster
				// 
				this.Controls.Add(this.dgGrid);
				this.Controls.Add(this.lblGridLabel);
				this.Name = "ucMonitorGridColumnMaster";
				this.Size = new System.Drawing.Size(504, 128);
				((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
				this.ResumeLayout(false);

			}
			#endregion
		}
	}
