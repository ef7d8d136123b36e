using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace mineTix.Common.WinControls
{
	/// <summary>
	/// Summary description for ucMonitorGridViewDefinition.
	/// </summary>
	/// 
	public class ucMonitorGridViewDefinition : System.Windows.Forms.UserControl
	{
		#region Private Variable Section
		private tvViewCollection _views;
		private ucMonitorGridColumnMasterSelection ucMonitorColumnMaster;
		private ucMonitorGridViewItemList ucMonitorColumn;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ErrorProvider errorControl;
		private Button cmdDeleteTemplate;
		private Button cmdAddNewTemplate;
		private TextBox txtNewTemplateName;
		private Label label1;
		private Button cmdApplyToTemplate;
		private ComboBox cboSelectView;
		private System.ComponentModel.Container components;
        private int _currentTemplate = -1;
		private int _previousTemplate = -1;
        private bool _isFirstTime = true;
		#endregion
		#region Constructor Section
		public ucMonitorGridViewDefinition()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ucMonitorColumnMaster.columnMasterAdd += new ActiveMonitorEventHandler(ucMonitorColumn_columnMasterAdd);
		    ucMonitorColumnMaster.columnMasterMultiselect += new ActiveMonitorEventHandler(ucMonitorColumn_columnMultiselect);
			_currentTemplate = -1;
			_previousTemplate = -1;
		}
		#endregion
		#region Utility Function Section
		public void ColumnMasterShow(ref Collection <tvViewColumn> columnMasters)
		{
		}
		public void TemplateCollectionShow(ref tvViewCollection views)
		{
			_views = views;
			RefreshTemplateComboBox();
			_isFirstTime = true;
		    if (_views.Count > 0)
		    {
		        cboSelectView.SelectedIndex = 0;
		        _currentTemplate = 0;
		    }
		    else
		    {
		        cboSelectView.Items.Clear();
		        _currentTemplate = -1;
		    }
		}
        public bool TemplateCollectionUpdate(ref tvViewCollection templates)
		{
			if (cboSelectView.Items.Count > 0)
			{
				int currentIndex = cboSelectView.SelectedIndex;
				tvView tmpView = _views[currentIndex];
		        Collection<tvViewColumn> columns = tmpView.ViewColumns;
                ucMonitorColumn.MonitorColumnsUpdate(ref columns);
		        tmpView.ViewColumns = columns;
		        _views[currentIndex] = tmpView;
			}
			templates = _views;
			return true;
		}
		#endregion
		#region Event Function Section


		private void cboSelectTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool localFlag = (_currentTemplate != cboSelectView.SelectedIndex);
			_currentTemplate = cboSelectView.SelectedIndex;
			if (_isFirstTime)
			{
				_isFirstTime = false;
			}
			else if (localFlag)
			{
				StoreLastTemplate();
			}
			TemplateShow(_currentTemplate);
		}

		private void cmdAddNewTemplate_Click(object sender, System.EventArgs e)
		{
			if (txtNewTemplateName.Text.Length > 0)
			{
                tvView newTemplate = ucMonitorColumnMaster.NewTemplateFromSelectedItems(txtNewTemplateName.Text);
				if (_currentTemplate >= 0)
				{
					StoreLastTemplate();
				}
				_views.Add(newTemplate);
				RefreshTemplateComboBox();
				txtNewTemplateName.Text = string.Empty;
				_currentTemplate = _views.Count-1;
				cboSelectView.SelectedIndex = _currentTemplate;
				TemplateShow(_currentTemplate);
				ucMonitorColumn.Enabled = true;
			}
		}

		private void txtNewTemplateName_TextChanged(object sender, System.EventArgs e)
		{
			if (txtNewTemplateName.Text.Length > 0)
			{
				if (cmdAddNewTemplate.Enabled == false)
				{
					cmdApplyToTemplate.Enabled = true;
				}
				else
				{
					cmdApplyToTemplate.Enabled = false;
				}
			}
			else
			{
				cmdApplyToTemplate.Enabled = false;
			}
		}

		private void cmdApplyToTemplate_Click(object sender, System.EventArgs e)
		{
			if (cmdAddNewTemplate.Enabled == false)
			{
				StoreLastTemplate();
				_views[_currentTemplate].ViewName = txtNewTemplateName.Text;
				RefreshTemplateComboBox();
				cmdApplyToTemplate.Enabled = false;
				txtNewTemplateName.Text = string.Empty;
				cboSelectView.SelectedIndex = _currentTemplate;
			}
		}

		private void cmdDeleteTemplate_Click(object sender, System.EventArgs e)
		{
			if (cboSelectView.SelectedIndex < 0)
			{
				return;
			}
			tvView tmpValue = (tvView)cboSelectView.Items[cboSelectView.SelectedIndex];
			DialogResult response;
			response = MessageBox.Show("Are you sure you want to delete Grid View Definition " + tmpValue.ViewName + "? ", "PrivaLia", MessageBoxButtons.YesNo);
			if (response == DialogResult.Yes)
			{
				_views.Remove(tmpValue);
				RefreshTemplateComboBox();
				if (cboSelectView.Items.Count > 0)
				{
					cboSelectView.SelectedIndex = 0;
					_currentTemplate = 0;
				}
				else
				{
					cboSelectView.Items.Clear();
					_currentTemplate = -1;
				}
			}
		}

        private void ucMonitorColumn_columnMasterAdd(object sender, ActiveMonitorEventArgs e)
        {
            if (e.Operation == tvMonitorEventType.Add)
            {
                ucMonitorColumn.AddMonitorColumn(e.ColumnName);
            }
        }

		private void ucMonitorColumn_columnMultiselect(object sender, ActiveMonitorEventArgs e)
		{
			if (e.Operation == tvMonitorEventType.MultiSelect)
			{
				if (cmdAddNewTemplate.Enabled == false)
				{
					cmdAddNewTemplate.Enabled = true;
					cmdApplyToTemplate.Enabled = false;
					ucMonitorColumn.Enabled = false;
					ucMonitorColumnMaster.columnMasterMultiselect -= new ActiveMonitorEventHandler(ucMonitorColumn_columnMultiselect);
					ucMonitorColumnMaster.columnMasterDeselect += new ActiveMonitorEventHandler(ucMonitorColumn_columnDeselect);
				}
				if (txtNewTemplateName.Text.Length < 1)
				{
					txtNewTemplateName.Text = "New Template 1";
				}
			}
		}

		private void ucMonitorColumn_columnDeselect(object sender, ActiveMonitorEventArgs e)
		{
			if (e.Operation == tvMonitorEventType.Deselect)
			{
				if (cmdAddNewTemplate.Enabled == true)
				{
					cmdAddNewTemplate.Enabled = false;
					ucMonitorColumn.Enabled = true;
					ucMonitorColumnMaster.columnMasterDeselect -= new ActiveMonitorEventHandler(ucMonitorColumn_columnDeselect);
					ucMonitorColumnMaster.columnMasterMultiselect += new ActiveMonitorEventHandler(ucMonitorColumn_columnMultiselect);
				}
				if (txtNewTemplateName.Text == "New Template 1")
				{
					txtNewTemplateName.Text = string.Empty;
					cmdApplyToTemplate.Enabled = false;
				}
				else if (txtNewTemplateName.Text.Length > 0)
				{
					cmdApplyToTemplate.Enabled = true;
				}
			}
		}
		#endregion
		#region Private Method Section

		private void RefreshTemplateComboBox()
		{
			_isFirstTime = true;
			cboSelectView.Items.Clear();
			foreach(tvView template in _views)
			{
				cboSelectView.Items.Add(template);
			}
		}
		
		private void StoreLastTemplate()
		{
            Collection<tvViewColumn> columns = _views[_previousTemplate].ViewColumns;
            ucMonitorColumn.MonitorColumnsUpdate(ref columns);
            _views[_previousTemplate].ViewColumns = columns;
			cboSelectView.Items[_previousTemplate] = _views[_previousTemplate];
		}

		private void TemplateShow(int index)
		{
		    Collection<tvViewColumn> columns = _views[index].ViewColumns;
			ucMonitorColumn.MonitorColumnsShow(ref columns);
			_previousTemplate = index;
		}

		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
             this.errorControl = new System.Windows.Forms.ErrorProvider();
             this.cboSelectView = new System.Windows.Forms.ComboBox();
             this.label3 = new System.Windows.Forms.Label();
             this.ucMonitorColumn = new mineTix.Common.WinControls.ucMonitorGridViewItemList();
             this.ucMonitorColumnMaster = new mineTix.Common.WinControls.ucMonitorGridColumnMasterSelection();
             this.cmdDeleteTemplate = new System.Windows.Forms.Button();
             this.cmdAddNewTemplate = new System.Windows.Forms.Button();
             this.txtNewTemplateName = new System.Windows.Forms.TextBox();
             this.label1 = new System.Windows.Forms.Label();
             this.cmdApplyToTemplate = new System.Windows.Forms.Button();
             this.SuspendLayout();
             // 
             // errorControl
             // 
             this.errorControl.ContainerControl = this;
             // 
             // cboSelectView
             // 
             this.cboSelectView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
             this.cboSelectView.DisplayMember = "ViewName";
             this.cboSelectView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.cboSelectView.Location = new System.Drawing.Point(112, 0);
             this.cboSelectView.Name = "cboSelectView";
             this.cboSelectView.Size = new System.Drawing.Size(680, 21);
             this.cboSelectView.TabIndex = 1;
             this.cboSelectView.SelectedIndexChanged += new System.EventHandler(this.cboSelectTemplate_SelectedIndexChanged);
             // 
             // label3
             // 
             this.label3.Location = new System.Drawing.Point(120, 0);
             this.label3.Name = "label3";
             this.label3.Size = new System.Drawing.Size(144, 16);
             this.label3.TabIndex = 0;
             this.label3.Text = "Select Grid View Definition:";
             // 
             // ucMonitorColumn
             // 
             this.ucMonitorColumn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
             this.ucMonitorColumn.Location = new System.Drawing.Point(304, 32);
             this.ucMonitorColumn.Name = "ucMonitorColumn";
             this.ucMonitorColumn.Size = new System.Drawing.Size(488, 288);
             this.ucMonitorColumn.TabIndex = 2;
             // 
             // ucMonitorColumnMaster
             // 
             this.ucMonitorColumnMaster.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
             this.ucMonitorColumnMaster.Location = new System.Drawing.Point(0, 32);
             this.ucMonitorColumnMaster.Name = "ucMonitorColumnMaster";
             this.ucMonitorColumnMaster.Size = new System.Drawing.Size(296, 288);
             this.ucMonitorColumnMaster.TabIndex = 3;
             // 
             // cmdDeleteTemplate
             // 
             this.cmdDeleteTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
             this.cmdDeleteTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.cmdDeleteTemplate.Location = new System.Drawing.Point(568, 328);
             this.cmdDeleteTemplate.Name = "cmdDeleteTemplate";
             this.cmdDeleteTemplate.Size = new System.Drawing.Size(216, 24);
             this.cmdDeleteTemplate.TabIndex = 4;
             this.cmdDeleteTemplate.Text = "Delete Grid View Definition";
             this.cmdDeleteTemplate.Click += new System.EventHandler(this.cmdDeleteTemplate_Click);
             // 
             // cmdAddNewTemplate
             // 
             this.cmdAddNewTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
             this.cmdAddNewTemplate.Enabled = false;
             this.cmdAddNewTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.cmdAddNewTemplate.Location = new System.Drawing.Point(24, 328);
             this.cmdAddNewTemplate.Name = "cmdAddNewTemplate";
             this.cmdAddNewTemplate.Size = new System.Drawing.Size(224, 24);
             this.cmdAddNewTemplate.TabIndex = 5;
             this.cmdAddNewTemplate.Text = "Add New Grid View Definition";
             this.cmdAddNewTemplate.Click += new System.EventHandler(this.cmdAddNewTemplate_Click);
             // 
             // txtNewTemplateName
             // 
             this.txtNewTemplateName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
             this.txtNewTemplateName.Location = new System.Drawing.Point(472, 328);
             this.txtNewTemplateName.Name = "txtNewTemplateName";
             this.txtNewTemplateName.Size = new System.Drawing.Size(8, 20);
             this.txtNewTemplateName.TabIndex = 6;
             this.txtNewTemplateName.Text = "";
             this.txtNewTemplateName.TextChanged += new System.EventHandler(this.txtNewTemplateName_TextChanged);
             // 
             // label1
             // 
             this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
             this.label1.Location = new System.Drawing.Point(304, 328);
             this.label1.Name = "label1";
             this.label1.Size = new System.Drawing.Size(168, 16);
             this.label1.TabIndex = 7;
             this.label1.Text = "New Grid View Definition Name:";
             this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
             // 
             // cmdApplyToTemplate
             // 
             this.cmdApplyToTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
             this.cmdApplyToTemplate.Enabled = false;
             this.cmdApplyToTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
             this.cmdApplyToTemplate.Location = new System.Drawing.Point(488, 328);
             this.cmdApplyToTemplate.Name = "cmdApplyToTemplate";
             this.cmdApplyToTemplate.Size = new System.Drawing.Size(72, 24);
             this.cmdApplyToTemplate.TabIndex = 8;
             this.cmdApplyToTemplate.Text = "Apply";
             this.cmdApplyToTemplate.Click += new System.EventHandler(this.cmdApplyToTemplate_Click);
             // 
             // ucMonitorGridViewDefinition
             // 
             this.Controls.Add(this.cmdApplyToTemplate);
             this.Controls.Add(this.label1);
             this.Controls.Add(this.txtNewTemplateName);
             this.Controls.Add(this.cmdAddNewTemplate);
             this.Controls.Add(this.cmdDeleteTemplate);
             this.Controls.Add(this.ucMonitorColumnMaster);
             this.Controls.Add(this.ucMonitorColumn);
             this.Controls.Add(this.cboSelectView);
             this.Controls.Add(this.label3);
             this.Name = "ucMonitorGridViewDefinition";
             this.Size = new System.Drawing.Size(792, 352);
             this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
