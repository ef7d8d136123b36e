/*
 * Lets the user pair one active monitor's column map with a project view's column list, and edit
 * both. MapsAndViewsShow must run first. It stores the project and view collection, fills the
 * monitor and view combo boxes, and selects the requested monitor and view, which fires their
 * selection handlers. Selecting a monitor sets _monitor and lists its columns on the left;
 * selecting a view lists that view's columns against the monitor's map on the right. The edit
 * handlers change _monitor, _view or the project, redraw the view list through ViewShow and set
 * _dirtyData, which the host reads through IsDataDirty; UpdateProject hands _monitor to the
 * project.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using mineTix.Common.CommunicationService;
using mineTix.Common.WinControls;

namespace mineTix.Common.WinControls
{
	public class ucMapView : System.Windows.Forms.UserControl
	{
		private tvProject _project = null;
		/// <summary>
		/// A new tvMonitorActive constructed from the selected combo box item, or null when the
		/// selection is cleared; map edits go to this object and UpdateProject passes it to the
		/// project.
		/// </summary>
		private IMonitor _monitor;
		/// <summary>
		/// Set to true by the handlers that change a map, a view or the master column list, and set
		/// false only in the constructor, so once true it stays true for this control's lifetime.
		/// </summary>
		private bool _dirtyData;
		/// <summary>
		/// The view object held by the selected combo box entry, taken by cast rather than
		/// constructed, so mutating it changes that entry too; several methods also assign a new
		/// view to it.
		/// </summary>
		private tvView _view;        
        private tvViewCollection _views;
        private tvMonitorMapCollection _maps;
		private System.Windows.Forms.ContextMenu cmMap;
		private System.Windows.Forms.MenuItem mnuMapMapToView;
		private System.Windows.Forms.MenuItem mnuMapMapClear;
		private System.Windows.Forms.ContextMenu cmView;
		private System.Windows.Forms.MenuItem mnuViewMappingClear;
		private System.Windows.Forms.MenuItem mnuViewSpace1;
		private System.Windows.Forms.MenuItem mnuViewColumnMoveUp;
		private System.Windows.Forms.MenuItem mnuViewColumnMoveDown;
		private System.Windows.Forms.MenuItem mnuViewSpace2;
		private System.Windows.Forms.MenuItem mnuViewColumnAdd;
		private System.Windows.Forms.MenuItem mnuViewColumnEdit;
		private System.Windows.Forms.MenuItem mnuViewColumnDelete;
		private System.Windows.Forms.ImageList ilButtonIcons;
		private System.Windows.Forms.Panel pnlMap;
		private System.Windows.Forms.GroupBox gbMap;
		private System.Windows.Forms.Label lblMapName;
		private ucMonitorColumnList ucMonitorColumns;
		private System.Windows.Forms.Button cmdMapDefaultSet;
		private System.Windows.Forms.Button btnMapDefaultApply;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlView;
		private System.Windows.Forms.GroupBox gbView;
		private System.Windows.Forms.Label lblViewName;
		private ucViewColumnList ucViewColumns;
		private System.Windows.Forms.Button btnViewNew;
		private System.Windows.Forms.Button btnViewDelete;
		private System.Windows.Forms.Button btnViewColumnClear;
		private System.Windows.Forms.Button btnViewColumnMoveUp;
		private System.Windows.Forms.Button btnViewColumnMoveDown;
		private System.Windows.Forms.Button btnViewColumnAdd;
		private System.Windows.Forms.Button btnViewColumnEdit;
		private System.Windows.Forms.Button btnViewColumnDelete;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button btnMapApplyTo;
		private System.Windows.Forms.Button btnSaveToMonitor;
		private System.Windows.Forms.ComboBox cboMonitorSelect;
		private System.ComponentModel.IContainer components;
        private Button btnMapGet;
        private Button btnViewClone;
        private Button btnViewEdit;
        private Button btnMemRd;
        private Button btnMemSav;
        private ComboBox cboViewSelect;

		/// <summary>
		/// Raised by btnSaveToMonitor, carrying the current monitor cast to tvObjectInterface
		/// inside tvEventArgs; nothing is raised when no handler is attached.
		/// </summary>
		public event tvEventHandler LoadMonitorColumns;

		public ucMapView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_dirtyData = false;

			// The two column lists report choices and requests through events; these handlers keep
			// the map side and the view side in step.
			ucMonitorColumns.ColumnSelected+= new System.EventHandler(MapColumnSelected);
			ucViewColumns.MapToViewColumn+= new tvMapViewEventHandler(ccViewColumnList_MapToViewColumn);
			ucViewColumns.ViewColumnEdit+= new System.EventHandler(ccViewColumnList_ViewColumnEdit);
		}

		/// <summary>
		/// Order matters: monitors are filled and selected before the view, so by the time the view
		/// handler runs _monitor is normally set and the view can be shown against its map instead
		/// of raising the warning.
		/// </summary>
		public void MapsAndViewsShow(ref tvProject project, ref tvMonitorMapCollection maps, string serialNumber, ref tvViewCollection views, string viewName)
		{
			//Get references to Projects and Lists
			_project = project;
			_views = views;
            _maps = maps;

			//Get list of active monitors
			cboMonitorSelect.Items.Clear();

            // The paste button is enabled only while the clipboard holds data in the "View" format
            // that the copy button writes.
            if (Clipboard.ContainsData("View"))
            {
                btnMemRd.Enabled = true;
            }
            else
            {
                btnMemRd.Enabled = false;
            }

            foreach (IMonitor monitor in _project.MonitorsActive)
            {
                // cboMonitorSelect is sorted, so entries appear in order of their displayed name
                // rather than in MonitorsActive order.
                cboMonitorSelect.Items.Add(monitor);
            }
			
            cboViewSelect.Items.Clear();
            foreach (tvView view in views)
            {
                cboViewSelect.Items.Add(view);
            }

			MonitorSelect(serialNumber);
			// FindStringExact gives -1 when no view has that name; assigning -1 leaves no view
			// selected, and the view handler returns early on the null item.
			int viewIndex = cboViewSelect.FindStringExact(viewName);
			cboViewSelect.SelectedIndex = viewIndex;
		}

		public void UpdateProject()
		{
			if (_monitor != null)
			{
				_project.MonitorUpdate(_monitor);
			}
		}

		/// <summary>
		/// The selected view's position in the project's views, where an edit puts it last.
		/// </summary>
		public int getViewIndex()
		{
			return _project.Views.IndexOf(_view);
		}

		public bool IsDataDirty()
		{
			return _dirtyData;
		}

		public IMonitor GetSelectedMonitor()
		{
			return _monitor;
		}

		private void cboSelectMonitor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cboMonitorSelect.SelectedItem != null)
			{
				// When the selection is cleared, _monitor becomes null and both column lists keep
				// what they last showed.
				_monitor = new tvMonitorActive((tvMonitorActive)cboMonitorSelect.SelectedItem);
			}
			else
			{
				_monitor = null;
				return;
			}

			//Show columns for selected monitor
			tvMonitorColumnCollection monitorColumns = _project.MapGetColumnsFromMonitor(ref _monitor, _monitor.MonitorColumns);
			ucMonitorColumns.MonitorColumnsShow(monitorColumns);

			//If there is a view selected, reload that view and display mapped rows
			if (_view != null)
			{
				ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);
			}
		}

		private void cboViewSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Removing the selected entry (ViewEdit) leaves no view selected for a moment.
			if (cboViewSelect.SelectedItem == null)
				return;

			//Get reference to selected view
			_view = (tvView)cboViewSelect.SelectedItem;

			// _view is stored before this check, so choosing a monitor later still redraws this
			// view through the monitor handler.
			if (_monitor == null)
			{
				MessageBox.Show("A Monitor must be selected to execute this command", "Warning", MessageBoxButtons.OK);
				return;
			}

			//Show columns for selected view
			ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);
		}

		private void MapColumnSelected(object sender, System.EventArgs e)
		{
			if (_view!=null)
			{
				tvMonitorColumn monitorColumn = ucMonitorColumns.SelectedColumn();
				ucViewColumns.SelectedMappedColumn(monitorColumn);
			}
		}

		/// <summary>
		/// The context menu items and the side buttons call the same private methods, so each
		/// operation behaves the same from either place.
		/// </summary>
		private void mnuViewMappingClear_Click(object sender, System.EventArgs e)
		{
			MappingClear();
		}

		private void mnuViewColumnMoveUp_Click(object sender, System.EventArgs e)
		{
			ViewColumnMoveUp();
		}

		private void mnuViewColumnMoveDown_Click(object sender, System.EventArgs e)
		{
			ViewColumnMoveDown();
		}

		private void mnuViewColumnEdit_Click(object sender, System.EventArgs e)
		{
			OnViewColumnEdit();
		}

		private void mnuViewColumnDelete_Click(object sender, System.EventArgs e)
		{
			ViewColumnRemove();
		}

		/// <summary>
		/// Replaces the selected monitor's map with the project's default map, then redraws the
		/// view so its mapped entries follow the new map.
		/// </summary>
		private void btnMapDefaultApply_Click(object sender, System.EventArgs e)
		{
			_monitor.MonitorColumnSet(_project.DefaultMonitorColumnMap);
			_dirtyData = true;

			//If there is a view selected, reload that view and display mapped rows
			ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);
		}

		private void cmdMapDefaultSet_Click(object sender, System.EventArgs e)
		{
			OnSetAsDefaultMap();
		}

		/// <summary>
		/// The dialog edits a local reference to the master column list. The list is written back
		/// whenever IsMasterChanged reports a change, even if the new view itself is cancelled. An
		/// accepted view is appended to both the project and the combo box and selected as the last
		/// entry, which fires the view handler to show it.
		/// </summary>
		private void btnViewNew_Click(object sender, System.EventArgs e)
		{
			//init
			frmView ucView = new frmView();
			Collection<tvViewColumn> masterColumnList = _project.MasterColumnList;
			tvView newView = new tvView("New View");

            if (ucView.ViewUpdate(ref masterColumnList, ref newView))
			{
                _project.Views.Add(newView);
				cboViewSelect.Items.Add(newView);
				cboViewSelect.SelectedIndex = cboViewSelect.Items.Count - 1;
				_dirtyData = true;
			}
			if (ucView.IsMasterChanged())
			{
				_project.MasterColumnList = masterColumnList;
				_dirtyData = true;
			}
		}

		private void btnViewEdit_Click(object sender, System.EventArgs e)
		{
			ViewEdit();
		}

		/// <summary>
		/// Unlike New, this writes the master list back only when the dialog is accepted and never
		/// consults IsMasterChanged; the copy starts from _view under the name "New View".
		/// </summary>
		private void btnViewClone_Click(object sender, System.EventArgs e)
		{
			//init
			frmView ucView = new frmView();
			Collection<tvViewColumn> masterColumnList = _project.MasterColumnList;
			tvView newView = new tvView(_view, "New View");

            if (ucView.ViewUpdate(ref masterColumnList, ref newView))
			{
				_project.MasterColumnList = masterColumnList;
				_project.Views.Add(newView);
				cboViewSelect.Items.Add(newView);
				cboViewSelect.SelectedIndex = cboViewSelect.Items.Count -1;
				_dirtyData = true;
			}
		}

		private void btnViewDelete_Click(object sender, System.EventArgs e)
		{
			ViewDelete();
		}

		private void btnViewColumnEdit_Click(object sender, System.EventArgs e)
		{
			OnViewColumnEdit();
		}

		private void btnViewColumnClear_Click(object sender, System.EventArgs e)
		{
			MappingClear();
		}

		private void btnViewColumnMoveUp_Click(object sender, System.EventArgs e)
		{
			ViewColumnMoveUp();
		}

		private void btnViewColumnMoveDown_Click(object sender, System.EventArgs e)
		{
			ViewColumnMoveDown();
		}

		private void btnViewColumnAdd_Click(object sender, System.EventArgs e)
		{
			ViewEdit();
		}

		private void ccViewColumnList_MapToViewColumn(object sender, tvMapViewEventArgs e)
		{
			_monitor.MonitorColumnMap(e.MapColumn, e.ViewColumn.ColumnName);
			_dirtyData = true;

			//If there is a view selected, reload that view and display mapped rows
			ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);
		}

		private void ccViewColumnList_ViewColumnEdit(object sender, System.EventArgs e)
		{
			OnViewColumnEdit();
		}

		private void btnViewColumnDelete_Click(object sender, System.EventArgs e)
		{
			ViewColumnRemove();
		}

		/// <summary>
		/// Hands this monitor's current columns to MapSetDefault; with no monitor selected it only
		/// shows a message.
		/// </summary>
		private void OnSetAsDefaultMap()
		{
			//must have monitor defined
			if (_monitor == null)
			{
				MessageBox.Show("Monitor Not Selected");
				return;
			}

			_project.MapSetDefault(_monitor.MonitorColumns);
		}

		private void MonitorSelect(string serialNumber)
		{
			foreach (IMonitor monitor in cboMonitorSelect.Items)
			{
				if (serialNumber == monitor.SerialNumber)
				{
					cboMonitorSelect.SelectedItem = monitor;
					return;
				}
			}
		}

		/// <summary>
		/// oldView is built from _view before the dialog runs, so ViewRemove receives the view as
		/// it was before the edit. The combo entry is replaced at the same index so the list order
		/// the user sees is kept, while in the project the edited view is appended at the end.
		/// </summary>
		private void ViewEdit()
		{
			//Save original for remove and insert
			tvView oldView = new tvView(_view);
			frmView ucView = new frmView();

			Collection<tvViewColumn> masterColumnList = _project.MasterColumnList;
            if (ucView.ViewUpdate(ref masterColumnList, ref _view))
            {
				_project.MasterColumnList = masterColumnList;
				object removeObject = cboViewSelect.SelectedItem;
				int removeIndex = cboViewSelect.SelectedIndex;
				cboViewSelect.Items.Remove(removeObject);
				cboViewSelect.Items.Insert(removeIndex, _view);
				// Reselecting the index fires the view handler, which shows the edited view.
				cboViewSelect.SelectedIndex = removeIndex;
				_project.ViewRemove(oldView);
				_project.Views.Add(_view);
				_dirtyData = true;
			}
		}

		/// <summary>
		/// With a single view the click does nothing and shows no message. After removal the combo
		/// box is rebuilt in project order, the first view is selected and the project's ViewIndex
		/// is reset to 0 to match.
		/// </summary>
		private void ViewDelete()
		{
			//Must be at least one view at all times
			if (_project.Views.Count > 1)
			{
				_project.ViewRemove(_view);
				cboViewSelect.Items.Clear();
				foreach (tvView view in _project.Views)
				{
					cboViewSelect.Items.Add(view);
				}
				cboViewSelect.SelectedIndex = 0;
				_project.ViewIndex = 0;
				_dirtyData = true;
			}
		}

		/// <summary>
		/// Returns false with a warning when no row is selected. An empty message skips the
		/// OK/Cancel prompt, so moves and edits run without asking, while clear and remove ask
		/// first.
		/// </summary>
		private bool ConfirmOperation(tvViewColumn tvc, string confirmationMsg)
		{
			if (tvc == null)
			{
				MessageBox.Show(this, "A Row must be selected to perform this operation", "WARNING", MessageBoxButtons.OK);
				return false;
			}
			
			if (confirmationMsg != "")
			{
				if (MessageBox.Show(this, confirmationMsg, "WARNING", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The monitor map is keyed here by the view column's ColumnName, the same key the
		/// map-to-view handler uses when creating a mapping.
		/// </summary>
		private void MappingClear()
		{
			tvViewColumn tvc = ucViewColumns.SelectedColumn();

			if (ConfirmOperation(tvc, "Clear Mapping?"))
			{
				_monitor.MonitorColumnMapClear(tvc.ColumnName);

				//If there is a view selected, reload that view and display mapped rows
				ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);			
				_dirtyData = true;
			}
		}

		/// <summary>
		/// Example: with columns A, B, C and B selected, IndexOf gives 1 and insertIndex becomes 0;
		/// after Remove and Insert the order is B, A, C and the redraw is given index 0. A top row
		/// is left alone, and the dirty flag is not set.
		/// </summary>
		private void ViewColumnMoveUp()
		{
			//Save original for remove and insert
			tvView oldView = new tvView(_view);
			tvViewColumn tvc = ucViewColumns.SelectedColumn();

			if (ConfirmOperation(tvc, ""))
			{
				int insertIndex = _view.ViewColumns.IndexOf(tvc);

				if (insertIndex > 0)
				{
					insertIndex--;
					_view.ViewColumns.Remove(tvc);
					_view.ViewColumns.Insert(insertIndex, tvc);
					ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns, insertIndex);

					_dirtyData = true;
					_project.ViewRemove(oldView);
					_project.Views.Add(_view);
				}
			}
		}

		/// <summary>
		/// The bound is Count - 1: with three columns, index 1 moves to 2, while the last column at
		/// index 2 stays where it is and nothing is marked dirty.
		/// </summary>
		private void ViewColumnMoveDown()
		{
			//Save original for remove and insert
			tvView oldView = new tvView(_view);
			tvViewColumn tvc = ucViewColumns.SelectedColumn();

			if (ConfirmOperation(tvc, ""))
			{
				int insertIndex = _view.ViewColumns.IndexOf(tvc);

				if (insertIndex < _view.ViewColumns.Count - 1)
				{
					insertIndex++;
					_view.ViewColumns.Remove(tvc);
					_view.ViewColumns.Insert(insertIndex, tvc);
					ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns, insertIndex);

					_dirtyData = true;
					_project.ViewRemove(oldView);
					_project.Views.Add(_view);
				}
			}
		}

		/// <summary>
		/// updateIndex is read before the dialog, because tvc is passed to the dialog by ref and
		/// may come back as a different object.
		/// </summary>
		private void OnViewColumnEdit()
		{
			tvView oldView = new tvView(_view);
			tvViewColumn tvc = ucViewColumns.SelectedColumn();
			if (ConfirmOperation(tvc, ""))
			{
				int updateIndex = _view.ViewColumns.IndexOf(tvc);
				frmViewColumn ucColumn = new frmViewColumn();
				if (ucColumn.ViewColumnEdit(ref tvc))
				{
					ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns, updateIndex);
					_dirtyData = true;
					_project.ViewRemove(oldView);
					_project.Views.Add(_view);
				}			
			}
		}

		/// <summary>
		/// Asks for confirmation, removes the column through the view's ColumnRemove, redraws, and
		/// moves the view to the end of the project's list.
		/// </summary>
		private void ViewColumnRemove()
		{
			//Save original for remove and insert
			tvView oldView = new tvView(_view);
			tvViewColumn tvc = ucViewColumns.SelectedColumn();

			if (ConfirmOperation(tvc, "Remove Row?"))
			{
				_view.ColumnRemove(tvc);

				//If there is a view selected, reload that view and display mapped rows
				ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);
				_dirtyData = true;
				_project.ViewRemove(oldView);
				_project.Views.Add(_view);
			}
		}

		/// <summary>
		/// Opens the map administration dialog for the current monitor, then copies _monitor's
		/// columns onto each monitor picked there. Picked serial numbers are matched against the
		/// combo box's displayed text, and entries with no match are skipped.
		/// </summary>
		private void btnMapApplyTo_Click(object sender, System.EventArgs e)
		{
			//Verify source monitor is selected
			if (_monitor == null)
			{
				MessageBox.Show("No qualifying monitors detected!");
				return;
			}

			frmMonitorMapAdministration frmMap = new frmMonitorMapAdministration();

			frmMap.MapShow(ref _project, _monitor.SerialNumber, true, false);
			frmMap.ShowDialog();

			if (frmMap.DialogResult == DialogResult.OK)
			{
				//Get list of selected monitors
				foreach (string serialNumber in frmMap.SelectedMonitors())
				{
					int monitorIndex = cboMonitorSelect.FindStringExact(serialNumber);
					if (monitorIndex != -1)
					{
						//Copy to monitor in project
						IMonitor monitor = (IMonitor)cboMonitorSelect.Items[monitorIndex];
						monitor.MonitorColumnSet(_monitor.MonitorColumns);

						//Update combobox
						cboMonitorSelect.Items.RemoveAt(monitorIndex);
						cboMonitorSelect.Items.Insert(monitorIndex, monitor);
						_dirtyData = true;
					}
				}
			}
		}

		private void OnLoadMonitorColumns(IMonitor monitor)
		{
			if (LoadMonitorColumns != null)
			{
				LoadMonitorColumns(this, new tvEventArgs((tvObjectInterface)monitor));
			}
		}

		private void btnSaveToMonitor_Click(object sender, System.EventArgs e)
		{
			OnLoadMonitorColumns(_monitor);
		}

        /// <summary>
        /// Reads the map file from the monitor over UDP and, when bytes come back, replaces
        /// _monitor's columns and merges them into the project's view columns.
        /// </summary>
        private void btnMapGet_Click(object sender, EventArgs e)
        {
            if (_monitor == null)
            {
                MessageBox.Show("Monitor Not Selected");
                return;
            }

            //Pause service for communication
            tvCommunicationServiceUDP commService = new tvCommunicationServiceUDP();
            commService.QueueShutDown(true);

            //Getting Monitor column map from the mnitor
            tvMonitorActive monitor = (tvMonitorActive)_monitor;
            // monitor is a local cast of _monitor passed by ref; if the call assigns a new object
            // to it, _monitor still holds the old one.
            byte[] byteArray = commService.MonitorFileGet(ref monitor, "map.dat", ((tvMonitorBase)monitor).ModelNumber == 3);

            // An empty reply leaves the map and the dirty flag untouched, though the view is still
            // redrawn.
            if (byteArray.Length > 0)    //We got a good response
            {
                //Convert response to map
                BinaryReader br = new BinaryReader(new MemoryStream(byteArray));

                br.ReadByte(); // command is not needed.
                br.ReadByte(); // field to align the next 16 bit int.
				// This 16-bit value is discarded too; the column collection starts right after
				// these four header bytes.
				br.ReadInt16();

                _monitor.MonitorColumnSet(tvMonitorColumnCollection.MonitorColumnCollectionGet(ref br));
				// Merging follows the map change so the project's view columns take in the columns
				// just read from the monitor.
				_project.ViewColumnsMerge(_monitor.MonitorColumns);
				_dirtyData = true;
            }

            //If there is a view selected, reload that view and display mapped rows
            if (_view != null)
            {
                ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);
            }
        }
		private void mnuViewColumnAdd_Click(object sender, System.EventArgs e)
		{
			ViewEdit();
		}

        /// <summary>
        /// Puts the view on the clipboard as Base64 text under the "View" format; the paste handler
        /// expects the ToBytes layout, two leading bytes followed by the view.
        /// </summary>
        private void btnMemSav_Click(object sender, EventArgs e)
        {
            if (_view == null)
            {
                MessageBox.Show("A View must be selected to execute this command", "Warning", MessageBoxButtons.OK);
                return;
            }
            _view.ToBytes();
            Clipboard.SetData("View", Convert.ToBase64String(_view.ToBytes()));
            if (Clipboard.ContainsData("View"))
            {
                btnMemRd.Enabled = true;
            }
        }

        private void btnMemRd_Click(object sender, EventArgs e)
        {
            tvView oldView = new tvView(_view);
			// Reverses the copy: the Base64 text is turned back into bytes, and the two leading
			// bytes are skipped before ViewGet reads the view.
			BinaryReader br = new BinaryReader(new MemoryStream(Convert.FromBase64String(Clipboard.GetData("View").ToString())));
            br.ReadByte(); //command will not used
            br.ReadByte(); //padding.
            _view = tvView.ViewGet(ref br);
			// Only the name comes from the view being replaced; the columns all come from the
			// clipboard copy, and the result is appended at the end of the project's views.
			_view.ViewName = oldView.ViewName;
            _project.ViewRemove(oldView);
            _project.Views.Add(_view);

            //If there is a view selected, reload that view and display mapped rows
            ucViewColumns.ViewShow(ref _view, _monitor.MonitorColumns);
            _dirtyData = true;
        }

		/// <summary>
		/// Disposing components also disposes the image list and tool tip, since both were created
		/// with that container.
		/// </summary>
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

		
		/// <summary>
		/// Builds the layout: the monitor map panel docked left, the view panel filling the rest,
		/// and a splitter between them. Most action buttons sit in the view group box, and the view
		/// list uses cmView as its context menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMapView));
			this.cmMap = new System.Windows.Forms.ContextMenu();
			this.mnuMapMapToView = new System.Windows.Forms.MenuItem();
			this.mnuMapMapClear = new System.Windows.Forms.MenuItem();
			this.cmView = new System.Windows.Forms.ContextMenu();
			this.mnuViewMappingClear = new System.Windows.Forms.MenuItem();
			this.mnuViewSpace1 = new System.Windows.Forms.MenuItem();
			this.mnuViewColumnMoveUp = new System.Windows.Forms.MenuItem();
			this.mnuViewColumnMoveDown = new System.Windows.Forms.MenuItem();
			this.mnuViewSpace2 = new System.Windows.Forms.MenuItem();
			this.mnuViewColumnAdd = new System.Windows.Forms.MenuItem();
			this.mnuViewColumnEdit = new System.Windows.Forms.MenuItem();
			this.mnuViewColumnDelete = new System.Windows.Forms.MenuItem();
			this.cboMonitorSelect = new System.Windows.Forms.ComboBox();
			this.lblMapName = new System.Windows.Forms.Label();
			this.btnViewDelete = new System.Windows.Forms.Button();
			this.cmdMapDefaultSet = new System.Windows.Forms.Button();
			this.pnlMap = new System.Windows.Forms.Panel();
			this.gbMap = new System.Windows.Forms.GroupBox();
			this.ucMonitorColumns = new ucMonitorColumnList();
			this.btnSaveToMonitor = new System.Windows.Forms.Button();
			this.btnMapApplyTo = new System.Windows.Forms.Button();
			this.btnMapDefaultApply = new System.Windows.Forms.Button();
			this.pnlView = new System.Windows.Forms.Panel();
			this.gbView = new System.Windows.Forms.GroupBox();
            this.btnMemRd = new System.Windows.Forms.Button();
            this.btnMemSav = new System.Windows.Forms.Button();
            this.btnViewClone = new System.Windows.Forms.Button();
            this.btnMapGet = new System.Windows.Forms.Button();
			this.btnViewColumnClear = new System.Windows.Forms.Button();
			this.ilButtonIcons = new System.Windows.Forms.ImageList(this.components);
			this.btnViewColumnEdit = new System.Windows.Forms.Button();
			this.ucViewColumns = new ucViewColumnList();
            this.btnViewEdit = new System.Windows.Forms.Button();
            this.btnViewColumnDelete = new System.Windows.Forms.Button();
			this.btnViewColumnAdd = new System.Windows.Forms.Button();
			this.btnViewColumnMoveDown = new System.Windows.Forms.Button();
			this.btnViewColumnMoveUp = new System.Windows.Forms.Button();
			this.btnViewNew = new System.Windows.Forms.Button();
			this.cboViewSelect = new System.Windows.Forms.ComboBox();
			this.lblViewName = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMap.SuspendLayout();
			this.gbMap.SuspendLayout();
			this.pnlView.SuspendLayout();
			this.gbView.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmMap
			// 
			this.cmMap.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mnuMapMapToView,
																				  this.mnuMapMapClear});
			// 
			// mnuMapMapToView
			// 
			this.mnuMapMapToView.Index = 0;
			this.mnuMapMapToView.Text = "Map To View";
			// 
			// mnuMapMapClear
			// 
			this.mnuMapMapClear.Index = 1;
			this.mnuMapMapClear.Text = "Clear Map";
			// 
			// cmView
			// 
			this.cmView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnuViewMappingClear,
																				   this.mnuViewSpace1,
																				   this.mnuViewColumnMoveUp,
																				   this.mnuViewColumnMoveDown,
																				   this.mnuViewSpace2,
																				   this.mnuViewColumnAdd,
																				   this.mnuViewColumnEdit,
																				   this.mnuViewColumnDelete});
			// 
			// mnuViewMappingClear
			// 
			this.mnuViewMappingClear.Index = 0;
			this.mnuViewMappingClear.Text = "Clear Mapping";
			this.mnuViewMappingClear.Click += new System.EventHandler(this.mnuViewMappingClear_Click);
			// 
			// mnuViewSpace1
			// 
			this.mnuViewSpace1.Index = 1;
			this.mnuViewSpace1.Text = "-";
			// 
			// mnuViewColumnMoveUp
			// 
			this.mnuViewColumnMoveUp.Index = 2;
			this.mnuViewColumnMoveUp.Text = "Move Up";
			this.mnuViewColumnMoveUp.Click += new System.EventHandler(this.mnuViewColumnMoveUp_Click);
			// 
			// mnuViewColumnMoveDown
			// 
			this.mnuViewColumnMoveDown.Index = 3;
			this.mnuViewColumnMoveDown.Text = "Move Down";
			this.mnuViewColumnMoveDown.Click += new System.EventHandler(this.mnuViewColumnMoveDown_Click);
			// 
			// mnuViewSpace2
			// 
			this.mnuViewSpace2.Index = 4;
			this.mnuViewSpace2.Text = "-";
			// 
			// mnuViewColumnAdd
			// 
			this.mnuViewColumnAdd.Index = 5;
			this.mnuViewColumnAdd.Text = "Add Column";
			this.mnuViewColumnAdd.Click += new System.EventHandler(this.mnuViewColumnAdd_Click);
			// 
			// mnuViewColumnEdit
			// 
			this.mnuViewColumnEdit.Index = 6;
			this.mnuViewColumnEdit.Text = "Edit Column";
			this.mnuViewColumnEdit.Click += new System.EventHandler(this.mnuViewColumnEdit_Click);
			// 
			// mnuViewColumnDelete
			// 
			this.mnuViewColumnDelete.Index = 7;
			this.mnuViewColumnDelete.Text = "Delete Column";
			this.mnuViewColumnDelete.Click += new System.EventHandler(this.mnuViewColumnDelete_Click);
			// 
			// cboMonitorSelect
			// 
			this.cboMonitorSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboMonitorSelect.DisplayMember = "MonitorNameDisplay";
			this.cboMonitorSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMonitorSelect.Location = new System.Drawing.Point(72, 16);
			this.cboMonitorSelect.Name = "cboMonitorSelect";
			this.cboMonitorSelect.Size = new System.Drawing.Size(224, 21);
			this.cboMonitorSelect.Sorted = true;
			this.cboMonitorSelect.TabIndex = 1;
			this.cboMonitorSelect.SelectedIndexChanged += new System.EventHandler(this.cboSelectMonitor_SelectedIndexChanged);
			// 
			// lblMapName
			// 
			this.lblMapName.Location = new System.Drawing.Point(8, 16);
			this.lblMapName.Name = "lblMapName";
			this.lblMapName.Size = new System.Drawing.Size(96, 21);
			this.lblMapName.TabIndex = 0;
			this.lblMapName.Text = "TekMonitor:";
			this.lblMapName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnViewDelete
			// 
			this.btnViewDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnViewDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewDelete.Location = new System.Drawing.Point(258, 248);
			this.btnViewDelete.Name = "btnViewDelete";
			this.btnViewDelete.Size = new System.Drawing.Size(68, 22);
			this.btnViewDelete.TabIndex = 11;
			this.btnViewDelete.Text = "Delete";
			this.btnViewDelete.Click += new System.EventHandler(this.btnViewDelete_Click);
			// 
			// cmdMapDefaultSet
			// 
			this.cmdMapDefaultSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdMapDefaultSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdMapDefaultSet.Location = new System.Drawing.Point(8, 274);
			this.cmdMapDefaultSet.Name = "cmdMapDefaultSet";
			this.cmdMapDefaultSet.Size = new System.Drawing.Size(96, 22);
			this.cmdMapDefaultSet.TabIndex = 4;
			this.cmdMapDefaultSet.Text = "Set Default Map";
			this.cmdMapDefaultSet.Click += new System.EventHandler(this.cmdMapDefaultSet_Click);
			// 
			// pnlMap
			// 
			this.pnlMap.Controls.Add(this.gbMap);
			this.pnlMap.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlMap.Location = new System.Drawing.Point(0, 0);
			this.pnlMap.Name = "pnlMap";
			this.pnlMap.Size = new System.Drawing.Size(312, 302);
			this.pnlMap.TabIndex = 7;
			// 
			// gbMap
			// 
			this.gbMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbMap.Controls.Add(this.ucMonitorColumns);
			this.gbMap.Controls.Add(this.cboMonitorSelect);
			this.gbMap.Controls.Add(this.lblMapName);
			this.gbMap.Location = new System.Drawing.Point(0, 0);
			this.gbMap.Name = "gbMap";
			this.gbMap.Size = new System.Drawing.Size(307, 302);
			this.gbMap.TabIndex = 8;
			this.gbMap.TabStop = false;
			this.gbMap.Text = "TekMonitor Map";
			// 
			// ucMonitorColumns
			// 
			this.ucMonitorColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ucMonitorColumns.Location = new System.Drawing.Point(8, 40);
			this.ucMonitorColumns.Name = "ucMonitorColumns";
			this.ucMonitorColumns.Size = new System.Drawing.Size(288, 256);
			this.ucMonitorColumns.TabIndex = 2;
			// 
			// btnSaveToMonitor
			// 
			this.btnSaveToMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSaveToMonitor.Location = new System.Drawing.Point(398, 274);
			this.btnSaveToMonitor.Name = "btnSaveToMonitor";
			this.btnSaveToMonitor.Size = new System.Drawing.Size(96, 22);
			this.btnSaveToMonitor.TabIndex = 5;
			this.btnSaveToMonitor.Text = "Save In TekMon";
			this.btnSaveToMonitor.Click += new System.EventHandler(this.btnSaveToMonitor_Click);
			// 
			// btnMapApplyTo
			// 
			this.btnMapApplyTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnMapApplyTo.Location = new System.Drawing.Point(296, 274);
			this.btnMapApplyTo.Name = "btnMapApplyTo";
			this.btnMapApplyTo.Size = new System.Drawing.Size(96, 22);
			this.btnMapApplyTo.TabIndex = 4;
			this.btnMapApplyTo.Text = "Apply Map To ...";
			this.btnMapApplyTo.Click += new System.EventHandler(this.btnMapApplyTo_Click);
			// 
			// btnMapDefaultApply
			// 
			this.btnMapDefaultApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnMapDefaultApply.Location = new System.Drawing.Point(110, 274);
			this.btnMapDefaultApply.Name = "btnMapDefaultApply";
			this.btnMapDefaultApply.Size = new System.Drawing.Size(96, 22);
			this.btnMapDefaultApply.TabIndex = 3;
			this.btnMapDefaultApply.Text = "Apply Default";
			this.btnMapDefaultApply.Click += new System.EventHandler(this.btnMapDefaultApply_Click);
			// 
			// pnlView
			// 
			this.pnlView.Controls.Add(this.gbView);
			this.pnlView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlView.Location = new System.Drawing.Point(312, 0);
			this.pnlView.Name = "pnlView";
			this.pnlView.Size = new System.Drawing.Size(568, 302);
			this.pnlView.TabIndex = 8;
			// 
			// gbView
			// 
			this.gbView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbView.Controls.Add(this.btnMemRd);
			this.gbView.Controls.Add(this.btnMemSav);
			this.gbView.Controls.Add(this.btnSaveToMonitor);
			this.gbView.Controls.Add(this.btnViewClone);
			this.gbView.Controls.Add(this.btnMapApplyTo);
			this.gbView.Controls.Add(this.btnMapGet);
			this.gbView.Controls.Add(this.btnViewColumnClear);
			this.gbView.Controls.Add(this.btnViewColumnEdit);
			this.gbView.Controls.Add(this.ucViewColumns);
			this.gbView.Controls.Add(this.btnMapDefaultApply);
			this.gbView.Controls.Add(this.btnViewEdit);
			this.gbView.Controls.Add(this.btnViewColumnDelete);
			this.gbView.Controls.Add(this.btnViewColumnAdd);
			this.gbView.Controls.Add(this.btnViewColumnMoveDown);
			this.gbView.Controls.Add(this.btnViewColumnMoveUp);
			this.gbView.Controls.Add(this.btnViewNew);
			this.gbView.Controls.Add(this.cboViewSelect);
			this.gbView.Controls.Add(this.lblViewName);
			this.gbView.Controls.Add(this.btnViewDelete);
			this.gbView.Controls.Add(this.cmdMapDefaultSet);
			this.gbView.Location = new System.Drawing.Point(8, 0);
			this.gbView.Name = "gbView";
			this.gbView.Size = new System.Drawing.Size(560, 302);
			this.gbView.TabIndex = 10;
			this.gbView.TabStop = false;
			this.gbView.Text = "TekMonitor View";
            // 
            // btnMemRd
            // 
            this.btnMemRd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMemRd.Location = new System.Drawing.Point(426, 248);
            this.btnMemRd.Name = "btnMemRd";
            this.btnMemRd.Size = new System.Drawing.Size(68, 22);
            this.btnMemRd.TabIndex = 15;
            this.btnMemRd.Text = "Paste";
            this.btnMemRd.UseVisualStyleBackColor = true;
            this.btnMemRd.Click += new System.EventHandler(this.btnMemRd_Click);
            // 
            // btnMemSav
            // 
            this.btnMemSav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMemSav.Location = new System.Drawing.Point(342, 248);
            this.btnMemSav.Name = "btnMemSav";
            this.btnMemSav.Size = new System.Drawing.Size(68, 22);
            this.btnMemSav.TabIndex = 14;
            this.btnMemSav.Text = "Copy";
            this.btnMemSav.UseVisualStyleBackColor = true;
            this.btnMemSav.Click += new System.EventHandler(this.btnMemSav_Click);
            // 
            // btnViewClone
            // 
            this.btnViewClone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewClone.Location = new System.Drawing.Point(175, 248);
            this.btnViewClone.Name = "btnViewClone";
            this.btnViewClone.Size = new System.Drawing.Size(68, 22);
            this.btnViewClone.TabIndex = 13;
            this.btnViewClone.Text = "Clone";
            this.btnViewClone.UseVisualStyleBackColor = true;
            this.btnViewClone.Click += new System.EventHandler(this.btnViewClone_Click);
            // 
            // btnMapGet
            // 
            this.btnMapGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMapGet.Location = new System.Drawing.Point(212, 274);
            this.btnMapGet.Name = "btnMapGet";
            this.btnMapGet.Size = new System.Drawing.Size(78, 22);
            this.btnMapGet.TabIndex = 12;
            this.btnMapGet.Text = "Get Map";
            this.btnMapGet.Click += new System.EventHandler(this.btnMapGet_Click);
            // 
            // btnViewColumnClear
            // 
            this.btnViewColumnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnViewColumnClear.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnViewColumnClear.ImageIndex = 0;
			this.btnViewColumnClear.ImageList = this.ilButtonIcons;
			this.btnViewColumnClear.Location = new System.Drawing.Point(492, 43);
			this.btnViewColumnClear.Name = "btnViewColumnClear";
			this.btnViewColumnClear.Size = new System.Drawing.Size(27, 27);
			this.btnViewColumnClear.TabIndex = 3;
			this.toolTip.SetToolTip(this.btnViewColumnClear, "Clear Mapping");
			this.btnViewColumnClear.Click += new System.EventHandler(this.btnViewColumnClear_Click);
			// 
			// ilButtonIcons
			// 
			this.ilButtonIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilButtonIcons.ImageStream")));
			this.ilButtonIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.ilButtonIcons.Images.SetKeyName(0, "");
			this.ilButtonIcons.Images.SetKeyName(1, "");
			this.ilButtonIcons.Images.SetKeyName(2, "");
			this.ilButtonIcons.Images.SetKeyName(3, "");
			this.ilButtonIcons.Images.SetKeyName(4, "");
			this.ilButtonIcons.Images.SetKeyName(5, "");
			this.ilButtonIcons.Images.SetKeyName(6, "");
			this.ilButtonIcons.Images.SetKeyName(7, "");
			this.ilButtonIcons.Images.SetKeyName(8, "");
			this.ilButtonIcons.Images.SetKeyName(9, "");
			this.ilButtonIcons.Images.SetKeyName(10, "");
			this.ilButtonIcons.Images.SetKeyName(11, "");
			this.ilButtonIcons.Images.SetKeyName(12, "");
			this.ilButtonIcons.Images.SetKeyName(13, "");
			// 
			// btnViewColumnEdit
			// 
			this.btnViewColumnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnViewColumnEdit.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnViewColumnEdit.ImageIndex = 4;
			this.btnViewColumnEdit.ImageList = this.ilButtonIcons;
			this.btnViewColumnEdit.Location = new System.Drawing.Point(493, 174);
			this.btnViewColumnEdit.Name = "btnViewColumnEdit";
			this.btnViewColumnEdit.Size = new System.Drawing.Size(27, 27);
			this.btnViewColumnEdit.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnViewColumnEdit, "Edit View Column");
			this.btnViewColumnEdit.Click += new System.EventHandler(this.btnViewColumnEdit_Click);
			// 
			// ucViewColumns
			// 
			this.ucViewColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ucViewColumns.ContextMenu = this.cmView;
			this.ucViewColumns.Location = new System.Drawing.Point(8, 40);
			this.ucViewColumns.Name = "ucViewColumns";
			this.ucViewColumns.Size = new System.Drawing.Size(478, 194);
			this.ucViewColumns.TabIndex = 2;
			// 
            // btnViewEdit
            // 
            this.btnViewEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewEdit.Location = new System.Drawing.Point(91, 248);
            this.btnViewEdit.Name = "btnViewEdit";
            this.btnViewEdit.Size = new System.Drawing.Size(68, 22);
            this.btnViewEdit.TabIndex = 10;
            this.btnViewEdit.Text = "Edit";
            this.btnViewEdit.Click += new System.EventHandler(this.btnViewEdit_Click);
            // 
            // btnViewColumnDelete
            // 
            this.btnViewColumnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewColumnDelete.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnViewColumnDelete.ImageIndex = 5;
            this.btnViewColumnDelete.ImageList = this.ilButtonIcons;
            this.btnViewColumnDelete.Location = new System.Drawing.Point(493, 207);
            this.btnViewColumnDelete.Name = "btnViewColumnDelete";
            this.btnViewColumnDelete.Size = new System.Drawing.Size(27, 27);
            this.btnViewColumnDelete.TabIndex = 8;
            this.toolTip.SetToolTip(this.btnViewColumnDelete, "Remove Column From View");
            this.btnViewColumnDelete.Click += new System.EventHandler(this.btnViewColumnDelete_Click);
			// 
			// btnViewColumnAdd
			// 
			this.btnViewColumnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnViewColumnAdd.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnViewColumnAdd.ImageIndex = 3;
			this.btnViewColumnAdd.ImageList = this.ilButtonIcons;
			this.btnViewColumnAdd.Location = new System.Drawing.Point(493, 141);
			this.btnViewColumnAdd.Name = "btnViewColumnAdd";
			this.btnViewColumnAdd.Size = new System.Drawing.Size(27, 27);
			this.btnViewColumnAdd.TabIndex = 6;
			this.toolTip.SetToolTip(this.btnViewColumnAdd, "Add Column(s) To View");
			this.btnViewColumnAdd.Click += new System.EventHandler(this.btnViewColumnAdd_Click);
			// 
			// btnViewColumnMoveDown
			// 
			this.btnViewColumnMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnViewColumnMoveDown.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnViewColumnMoveDown.ImageIndex = 2;
			this.btnViewColumnMoveDown.ImageList = this.ilButtonIcons;
			this.btnViewColumnMoveDown.Location = new System.Drawing.Point(493, 103);
			this.btnViewColumnMoveDown.Name = "btnViewColumnMoveDown";
			this.btnViewColumnMoveDown.Size = new System.Drawing.Size(27, 27);
			this.btnViewColumnMoveDown.TabIndex = 5;
			this.toolTip.SetToolTip(this.btnViewColumnMoveDown, "Move View Column Down");
			this.btnViewColumnMoveDown.Click += new System.EventHandler(this.btnViewColumnMoveDown_Click);
			// 
			// btnViewColumnMoveUp
			// 
			this.btnViewColumnMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnViewColumnMoveUp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnViewColumnMoveUp.ImageIndex = 1;
			this.btnViewColumnMoveUp.ImageList = this.ilButtonIcons;
			this.btnViewColumnMoveUp.Location = new System.Drawing.Point(493, 76);
			this.btnViewColumnMoveUp.Name = "btnViewColumnMoveUp";
			this.btnViewColumnMoveUp.Size = new System.Drawing.Size(27, 27);
			this.btnViewColumnMoveUp.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnViewColumnMoveUp, "Move View Column Up");
			this.btnViewColumnMoveUp.Click += new System.EventHandler(this.btnViewColumnMoveUp_Click);
			// 
			// btnViewNew
			// 
			this.btnViewNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnViewNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnViewNew.Location = new System.Drawing.Point(8, 248);
			this.btnViewNew.Name = "btnViewNew";
			this.btnViewNew.Size = new System.Drawing.Size(68, 22);
			this.btnViewNew.TabIndex = 9;
			this.btnViewNew.Text = "New";
			this.btnViewNew.Click += new System.EventHandler(this.btnViewNew_Click);
			// 
			// cboViewSelect
			// 
			this.cboViewSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboViewSelect.DisplayMember = "ViewName";
			this.cboViewSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboViewSelect.Location = new System.Drawing.Point(48, 16);
			this.cboViewSelect.Name = "cboViewSelect";
			this.cboViewSelect.Size = new System.Drawing.Size(472, 21);
			this.cboViewSelect.TabIndex = 1;
			this.cboViewSelect.SelectedIndexChanged += new System.EventHandler(this.cboViewSelect_SelectedIndexChanged);
			// 
			// lblViewName
			// 
			this.lblViewName.Location = new System.Drawing.Point(8, 16);
			this.lblViewName.Name = "lblViewName";
			this.lblViewName.Size = new System.Drawing.Size(100, 21);
			this.lblViewName.TabIndex = 0;
			this.lblViewName.Text = "View:";
			this.lblViewName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.Control;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.Location = new System.Drawing.Point(312, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 302);
			this.splitter1.TabIndex = 10;
			this.splitter1.TabStop = false;
			// 
			// ucMapView
			// 
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlView);
			this.Controls.Add(this.pnlMap);
			this.Name = "ucMapView";
			this.Size = new System.Drawing.Size(880, 302);
			this.pnlMap.ResumeLayout(false);
			this.gbMap.ResumeLayout(false);
			this.pnlView.ResumeLayout(false);
			this.gbView.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
