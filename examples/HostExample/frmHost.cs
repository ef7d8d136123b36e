using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.CommunicationService;
using mineTix.Common.DataService;
using mineTix.Common.WinControls;
using privaLia;

namespace mineTix.Examples
{
	/// <summary>
	/// The host's part for the controls library and no more: it opens the settings and the
	/// project, shows the project's hold list in ucMonitorList and the project in ucMonitorTree
	/// and ucMonitorGrid, answers the events these raise with the dialogs, loader and UDP service
	/// calls the library has for them, and saves the project and the settings on exit.
	/// </summary>
	public class frmHost : Form
	{
		/// <summary>
		/// The settings file in the folder given on the command line, beside its Drivers,
		/// Templates and Projects folders.
		/// </summary>
		public const string SETTINGS_FILE = "privaLia.dat";

		private readonly string _basePath;
		private tvPrivaLiaSettings _settings;
		private tvProject _project;
		private readonly tvCommunicationServiceUDP _udpService = new tvCommunicationServiceUDP();
		private readonly tvCommunicationSearch _search = new tvCommunicationSearch();

		public readonly ucMonitorTree Tree = new ucMonitorTree();
		public readonly ucMonitorGrid Grid = new ucMonitorGrid();
		public readonly ucMonitorList HoldList = new ucMonitorList();

		public frmHost(string basePath, string projectFileName)
		{
			_basePath = basePath;
			_settings = tvDataServicePrivaLiaSettings.Open(SETTINGS_FILE, basePath);
			Directory.CreateDirectory(_settings.PathDrivers);
			Directory.CreateDirectory(_settings.PathTemplates);
			Directory.CreateDirectory(_settings.PathProjects);
			// The wizard can't leave its first step without a monitor and a device template.
			if (Directory.GetFiles(_settings.PathTemplates).Length == 0)
			{
				tvMonitorSettings monitorTemplate = new tvMonitorSettings { TemplateName = "Default", MonitorName = "Default", DeviceTemplateName = "Default", FileName = Path.Combine(_settings.PathTemplates, "Default.mtp") };
				tvDeviceSettings deviceTemplate = new tvDeviceSettings { TemplateName = "Default", FileName = Path.Combine(_settings.PathTemplates, "Default.dtp") };
				tvDataServiceMonitorSettings.Save(ref monitorTemplate);
				tvDataServiceDeviceSettings.Save(ref deviceTemplate);
			}

			_project = tvDataServiceProject.Open(projectFileName);
			if (_project == null)
			{
				_project = new tvProject();
				_project.FileName = projectFileName;
			}

			tvMonitorPhantomHelper.Instance.SetCounter(_project.PhantomCounter);

			Text = "PrivaLia - " + _project.FileName;
			Width = 1100;
			Height = 500;
			HoldList.Dock = DockStyle.Left;
			HoldList.Width = 200;
			Tree.Dock = DockStyle.Left;
			Tree.Width = 300;
			Grid.Dock = DockStyle.Fill;
			Controls.Add(Grid);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(Tree);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(HoldList);
			Menu = new MainMenu(new[] {
				new MenuItem("Search", (sender, e) => ShowSearch()),
				// As a room's menu in the tree runs it, which a new project has none of yet.
				new MenuItem("TekWizard", (sender, e) => ShowWizard()),
				new MenuItem("Project Settings", (sender, e) => ShowProjectSettings()) });

			Tree.ObjectEvent += ObjectEvent;
			Tree.RunTekWizard += (sender, e) => ShowWizard();
			Tree.MonitorMapViewEdit += (sender, e) => ShowMapView((IMonitor)e.tvData);
			// The tree hands on a monitor dropped from another control alone: its room is the
			// node under the pointer.
			Tree.MonitorDropped += (sender, e) => MonitorToRoom((IMonitor)e.tvData, DropTarget());
			Tree.MonitorLoad += MonitorLoad;
			Grid.ObjectEvent += ObjectEvent;
			Grid.MonitorMapViewEdit += (sender, e) => ShowMapView((IMonitor)e.tvData);
			HoldList.ObjectEvent += ObjectEvent;
			HoldList.MonitorDropped += (sender, e) => MoveToHold((IMonitor)e.tvData);
			HoldList.MonitorRefreshHolding += (sender, e) => RefreshHolding();
			HoldList.MonitorGetNew += (sender, e) => PortSelectorsReset((IMonitor)e.tvData);
			_search.LostMonitorFoundEvent += MonitorFound;
			FormClosing += (sender, e) => SaveAndStop();

			Tree.SetAccessLevel(_project.AccessLevel);
			Grid.SetAccessLevel(_project.AccessLevel);
			HoldList.SetAccessLevel(_project.AccessLevel);
			Grid.EnableFiltering = _settings.EnableFiltering;
			// The clone dialog offers the project's monitors in hold as its targets.
			Tree.SetInHoldMonitors(ref _project);
			Tree.MonitorsShow(_project.MonitorsActive);
			foreach (IMonitor held in _project.MonitorsInHold)
			{
				SetInHolding(held, true);
			}
			HoldList.MonitorsShow(_project.MonitorsInHold);
			ShowGrid(new tvFacility("Project"), tvFacilityLevel.None);
		}

		/// <summary>
		/// The grid lists the project's ordered monitors, which follow the tree's order.
		/// </summary>
		private void ShowGrid(tvObjectInterface tvObject, tvFacilityLevel level)
		{
			Tree.GetAllOrderedActiveMonitors(ref _project);
			_project.SyncOrderedMonitors();
			Grid.MonitorsShow(ref _project, true, tvObject, level);
		}

		private void MonitorShow(IMonitor monitor)
		{
			Tree.MonitorAdd(monitor);
			ShowGrid(new tvFacility("Project"), tvFacilityLevel.None);
		}

		private void ObjectEvent(object sender, tvEventArgs e)
		{
			// The holding list hands on its selected monitors together.
			tvArrayList selected = e.tvData as tvArrayList;
			if (selected != null)
			{
				foreach (IMonitor each in selected.List)
				{
					ObjectEvent(sender, new tvEventArgs((tvObjectInterface)each, e.action));
				}
				return;
			}
			IMonitor monitor = e.tvData as IMonitor;
			tvMonitorActive active = e.tvData as tvMonitorActive;
			switch (e.action)
			{
				case tvObjectAction.Select:
					// The grid reports its own row changes as selections; only the tree's
					// selection shows its branch in the grid.
					if (sender == Tree)
					{
						tvFacility facility = e.tvData as tvFacility;
						ShowGrid(e.tvData, facility != null ? facility.FacilityLevel : tvFacilityLevel.Room);
					}
					break;
				case tvObjectAction.Update:
					_project.MonitorUpdate(monitor);
					// A monitor dropped on another room moves there in the tree too.
					Tree.MonitorUpdate(ref monitor, false);
					break;
				case tvObjectAction.Remove:
					MonitorTake(monitor);
					_project.MonitorRemove(monitor);
					Grid.MonitorRemove(monitor);
					break;
				case tvObjectAction.MoveMonitorToHold:
					MoveToHold(monitor);
					break;
				case tvObjectAction.LinkList:
					tvMonitorStandard linked = (tvMonitorStandard)_project.MonitorFind(monitor.SerialNumber);
					ucMonitorDataList links = new ucMonitorDataList { IconicMode = true, DataCaption = "Linked Files" };
					links.MonitorDataShow(linked.HostLinks, true);
					links.DataUpdated += (s, a) => linked.HostLinks = links.MonitorDataGet();
					ShowInDialog("Linked Files - " + linked.Name, links);
					break;
				case tvObjectAction.ErrorPopUp:
					ucErrorList errors = new ucErrorList();
					errors.ErrorsShow(((tvMonitorActive)_project.MonitorFind(monitor.SerialNumber)).Errors);
					ShowInDialog("Errors - " + monitor.Name, errors);
					break;
				case tvObjectAction.Control:
					if (monitor != null)
					{
						ShowControl(_project.MonitorFind(monitor.SerialNumber));
					}
					break;
				case tvObjectAction.CommandExecute:
					if (e.command == tvExecuteCommand.ClearErrors)
					{
						_udpService.MonitorErrorsClear(ref active);
					}
					else if (e.command == tvExecuteCommand.SystemOff)
					{
						// The host port's "System Power" option "Off".
						_udpService.MonitorCommandSet(ref active, new tvServerCommandHelper().HostCommandSystemPower().Options[0].Header);
					}
					break;
				case tvObjectAction.MacroExecute:
					_udpService.MonitorMacroExecute(ref active, e.Index);
					break;
				case tvObjectAction.Refresh:
					MonitorRefresh(active);
					break;
				case tvObjectAction.RefreshAll:
					foreach (IMonitor each in _project.MonitorsActive)
					{
						if (each.MonitorType == tvMonitorType.tvMonitorActive)
						{
							MonitorRefresh((tvMonitorActive)each);
						}
					}
					break;
			}
		}

		private void MonitorRefresh(tvMonitorActive monitor)
		{
			_udpService.MonitorRefresh(ref monitor, true, false);
			IMonitor updated = _project.MonitorUpdateFromComm(ref monitor);
			if (updated != null)
			{
				Tree.MonitorUpdate(ref updated, false);
				Grid.MonitorUpdate(ref _project, ref updated);
				HoldList.MonitorUpdate(ref updated);
			}
		}

		/// <summary>
		/// Polls the units in hold, so that the wizard and the clone dialog, which offer only
		/// units online, list them.
		/// </summary>
		private void RefreshHolding()
		{
			foreach (IMonitor each in _project.MonitorsInHold)
			{
				if (each.MonitorType == tvMonitorType.tvMonitorActive)
				{
					MonitorRefresh((tvMonitorActive)each);
				}
			}
		}

		/// <summary>
		/// The unit's default port selectors, as tvMonitorLoader gives them after a load.
		/// </summary>
		private void PortSelectorsReset(IMonitor monitor)
		{
			tvMonitorActive active = _project.MonitorFind(monitor.SerialNumber) as tvMonitorActive;
			if (active != null)
			{
				active.ControlAdministrator.Clear();
				active.SetDefaultPortSelector();
			}
		}

		/// <summary>
		/// Takes the project's instance of the monitor out of the hold list or the active list,
		/// and out of the control that shows it, keeping its map.
		/// </summary>
		private IMonitor MonitorTake(IMonitor monitor)
		{
			IMonitor found = _project.FindMonitor(monitor);
			if (found != null && _project.HasMonitorInHold(ref found))
			{
				_project.MonitorsInHold.Remove(found);
				HoldList.MonitorRemove(found);
			}
			else if (found != null)
			{
				_project.MonitorsActive.Remove(found);
				Tree.MonitorRemove(found);
			}
			return found;
		}

		/// <summary>
		/// A monitor joins the project's active list; a unit without port selectors gets the
		/// default ones, as the loader gives them.
		/// </summary>
		private void MonitorJoin(IMonitor monitor)
		{
			tvMonitorActive active = monitor as tvMonitorActive;
			if (active != null && active.ControlAdministrator.Count == 0)
			{
				active.SetDefaultPortSelector();
			}
			SetInHolding(monitor, false);
			_project.MonitorsActive.Add(monitor);
			MonitorShow(monitor);
		}

		/// <summary>
		/// A monitor of the project moves to the hold list (the grid's "Move To Holding Area", a
		/// drop on the holding list).
		/// </summary>
		public void MoveToHold(IMonitor monitor)
		{
			IMonitor found = _project.FindMonitor(monitor);
			if (found == null || _project.HasMonitorInHold(ref found))
			{
				return;
			}
			MonitorTake(found);
			SetInHolding(found, true);
			_project.MonitorsInHold.Add(found);
			HoldList.MonitorAdd(ref found);
			ShowGrid(new tvFacility("Project"), tvFacilityLevel.None);
		}

		/// <summary>
		/// A monitor in hold dropped on the tree leaves the hold list for the project, in the
		/// room dropped on (a room's node, or a monitor's node in it); elsewhere it keeps its own.
		/// </summary>
		public void MonitorToRoom(IMonitor dropped, TreeNode room)
		{
			if (!_project.HasMonitorInHold(ref dropped))
			{
				return;
			}
			IMonitor monitor = MonitorTake(dropped);
			if (room != null && room.Level == 5)
			{
				room = room.Parent;
			}
			if (room != null && room.Level == 4)
			{
				SetFacility((tvMonitorStandard)monitor, room.Parent.Parent.Parent.Parent.Text, room.Parent.Parent.Parent.Text, room.Parent.Parent.Text, room.Parent.Text, room.Text);
			}
			MonitorJoin(monitor);
		}

		/// <summary>
		/// The flag by which the wizard tells a unit in hold from one in the project.
		/// </summary>
		private static void SetInHolding(IMonitor monitor, bool inHolding)
		{
			tvMonitorActive active = monitor as tvMonitorActive;
			if (active != null)
			{
				active.IsInHolding = inHolding;
			}
		}

		private TreeNode DropTarget()
		{
			TreeView tree = (TreeView)Tree.Controls.Find("tvMonitors", true)[0];
			return tree.GetNodeAt(tree.PointToClient(Control.MousePosition));
		}

		private static void SetFacility(tvMonitorStandard monitor, string project, string location, string building, string group, string room)
		{
			monitor.Project = project;
			monitor.Location = location;
			monitor.Building = building;
			monitor.Group = group;
			monitor.RoomName = room;
		}

		/// <summary>
		/// A unit dropped on a phantom in the tree is loaded with the phantom's settings by
		/// tvMonitorLoader on a thread of its own, as the wizard loads one. The loader also keeps
		/// the templates on the unit; the device template is made from the phantom's model, macros,
		/// schedules and port configuration. The driver slots are the wizard's, left empty, so that
		/// the loader puts its default driver in each.
		/// </summary>
		private void MonitorLoad(object sender, tvMonitorLoadEventArgs e)
		{
			tvMonitorActive active = new tvMonitorActive((tvMonitorActive)e.Active);
			tvMonitorPhantom phantom = new tvMonitorPhantom((tvMonitorPhantom)e.Phantom);
			tvMonitorSettings monitorTemplate = new tvMonitorSettings();
			tvDeviceSettings deviceTemplate = new tvDeviceSettings { ModelNumber = phantom.ModelNumber, MaxMacros = phantom.MaxMacros, Macros = phantom.Macros, Schedules = phantom.Schedules, PlatformConfiguration = phantom.PlatformConfiguration };
			tvMonitorLoader loader = new tvMonitorLoader();
			loader.MonitorLoaded += (s, loaded) => BeginInvoke((MethodInvoker)(() => PhantomLoaded(e.Phantom, loaded)));
			string[] driverFiles = phantom.ModelNumber == 2 ? new[] { string.Empty } : new string[phantom.ModelNumber > 2 ? 13 : 0];
			loader.MonitorLoadSet(ref active, ref phantom, _settings.PathDrivers, string.Empty, string.Empty, driverFiles, tvMonitorLoader.LoadOption.LoadAllDrivers, false, false, false);
			loader.MonitorLoadTemplateSet(ref monitorTemplate, ref deviceTemplate);
			new Thread(loader.MonitorLoadStart).Start();
		}

		/// <summary>
		/// The loaded unit takes the phantom's place in the project: its room and its name.
		/// </summary>
		private void PhantomLoaded(IMonitor shown, tvMonitorLoadEventArgs e)
		{
			if (!e.IsSuccess)
			{
				MessageBox.Show(this, e.Active.SerialNumber + " not loaded. " + e.ErrorMessage, "PrivaLia");
				return;
			}
			IMonitor taken = MonitorTake(shown);
			_project.MonitorRemove(taken);
			tvMonitorStandard phantom = (tvMonitorStandard)taken;
			MonitorTake(e.Active);
			SetFacility((tvMonitorStandard)e.Active, phantom.Project, phantom.Location, phantom.Building, phantom.Group, phantom.RoomName);
			e.Active.Name = phantom.Name;
			MonitorJoin(e.Active);
		}

		private void ShowControl(IMonitor monitor)
		{
			frmMonitorControl control = new frmMonitorControl();
			control.ButtonColors = _settings.ButtonColors;
			// After each command the panels ask the host to refresh the unit.
			control.UpdateEvent = ObjectEvent;
			control.MonitorShow(ref monitor, _project.AccessLevel);
		}

		private void ShowWizard()
		{
			frmMonitorWizard wizard = new frmMonitorWizard(ref _settings);
			wizard.WizardEvent += WizardEvent;
			wizard.MonitorAdd(ref _project, Tree.GetProjectHeirarchy());
		}

		/// <summary>
		/// A phantom joins the project's hold list under the project's next phantom serial
		/// number; loaded monitors that the wizard moves to the project leave the hold list for
		/// the project. A load reports from its loader thread.
		/// </summary>
		private void WizardEvent(object sender, tvWizardLoadEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new tvWizardLoadEventHandler(WizardEvent), sender, e);
				return;
			}
			foreach (IMonitor monitor in e.Monitors)
			{
				if (monitor.MonitorType == tvMonitorType.tvMonitorPhantom)
				{
					monitor.SerialNumber = tvMonitorPhantomHelper.Instance.GetSerialNumber();
					_project.PhantomCounter = tvMonitorPhantomHelper.Instance.GetCounter();
					IMonitor phantom = monitor;
					_project.MonitorsInHold.Add(phantom);
					HoldList.MonitorAdd(ref phantom);
				}
				else if (e.EnableMonitorMove)
				{
					MonitorTake(monitor);
					MonitorJoin(monitor);
				}
			}
		}

		private void ShowMapView(IMonitor monitor)
		{
			tvMonitorMapCollection maps = _project.Maps;
			tvViewCollection views = _project.Views;
			ucMapView mapView = new ucMapView { Dock = DockStyle.Fill };
			using (Form editor = new Form { Text = "View Editor", Width = 900, Height = 600 })
			{
				editor.Controls.Add(mapView);
				mapView.LoadMonitorColumns += (sender, e) => MapSave(e.tvData as tvMonitorActive);
				editor.Load += (sender, e) => mapView.MapsAndViewsShow(ref _project, ref maps, monitor.SerialNumber, ref views, views[_project.ViewIndex].ViewName);
				editor.ShowDialog(this);
			}
			if (mapView.IsDataDirty())
			{
				mapView.UpdateProject();
			}
			if (mapView.getViewIndex() >= 0)
			{
				_project.ViewIndex = mapView.getViewIndex();
			}
			ShowGrid(new tvFacility("Project"), tvFacilityLevel.None);
		}

		/// <summary>
		/// "Save In TekMon": the unit keeps the column map as the file map.dat, which the view
		/// editor's "Get Map" reads back.
		/// </summary>
		private void MapSave(tvMonitorActive monitor)
		{
			if (monitor == null)
			{
				return;
			}
			bool saved = new trivialFileTransferProtocolService((byte)monitor.ModelNumber).putFile(monitor.IPAddress, "map.dat", monitor.MonitorColumns.ToBytes(), true);
			MessageBox.Show(saved ? "Map saved in " + monitor.SerialNumber : "Map not saved in " + monitor.SerialNumber, "PrivaLia");
		}

		private void ShowInDialog(string text, Control control)
		{
			control.Dock = DockStyle.Fill;
			using (Form dialog = new Form { Text = text, Width = 500, Height = 300 })
			{
				dialog.Controls.Add(control);
				dialog.ShowDialog(this);
			}
		}

		private void ShowSearch()
		{
			Collection<tvIPRange> ranges = _project.IPRanges;
			new frmMonitorSearch(this).ShowSearch(_search, ref ranges);
		}

		/// <summary>
		/// A monitor the search finds joins the project's hold list unless the project has it
		/// already.
		/// </summary>
		private void MonitorFound(object sender, rxQueItemArgs e)
		{
			byte[] driverInfo = null;
			tvMonitorActive found = _search._udpService.ProcessMonitorFound(e.rxData, ref driverInfo);
			if (found == null || _project.MonitorFind(found.SerialNumber) != null)
			{
				return;
			}
			// The grid's columns come from the monitor's column map, which a new unit takes
			// from the project's default map, as the wizard gives it.
			found.MonitorColumnSet(_project.DefaultMonitorColumnMap);
			found.IsInHolding = true;
			IMonitor held = found;
			_project.MonitorsInHold.Add(held);
			HoldList.MonitorAdd(ref held);
		}

		private void ShowProjectSettings()
		{
			if (new frmProjectSettings().ProjectUpdate(ref _project, ref _settings))
			{
				Grid.EnableFiltering = _settings.EnableFiltering;
				ShowGrid(new tvFacility("Project"), tvFacilityLevel.None);
			}
		}

		private void SaveAndStop()
		{
			tvDataServiceProject.Save(ref _project);
			tvDataServicePrivaLiaSettings.Save(Path.Combine(_basePath, SETTINGS_FILE), ref _settings);
			// The services' worker threads keep the program alive until they are shut down.
			_udpService.QueueShutDown(true);
			_search.ShutDown(true);
		}
	}
}
