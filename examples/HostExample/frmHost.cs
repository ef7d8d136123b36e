using System;
using System.Collections.ObjectModel;
using System.IO;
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
	/// project, shows the project in ucMonitorTree and ucMonitorGrid, answers the events these
	/// raise with the dialogs and the UDP service calls the library has for them, and saves the
	/// project and the settings on exit.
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

		public frmHost(string basePath, string projectFileName)
		{
			_basePath = basePath;
			_settings = tvDataServicePrivaLiaSettings.Open(SETTINGS_FILE, basePath);
			Directory.CreateDirectory(_settings.PathDrivers);
			Directory.CreateDirectory(_settings.PathTemplates);
			Directory.CreateDirectory(_settings.PathProjects);

			_project = tvDataServiceProject.Open(projectFileName);
			if (_project == null)
			{
				_project = new tvProject();
				_project.FileName = projectFileName;
			}

			tvMonitorPhantomHelper.Instance.SetCounter(_project.PhantomCounter);

			Text = "PrivaLia - " + _project.FileName;
			Width = 900;
			Height = 500;
			Tree.Dock = DockStyle.Left;
			Tree.Width = 300;
			Grid.Dock = DockStyle.Fill;
			Controls.Add(Grid);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(Tree);
			Menu = new MainMenu(new[] {
				new MenuItem("Search", (sender, e) => ShowSearch()),
				new MenuItem("Project Settings", (sender, e) => ShowProjectSettings()) });

			Tree.ObjectEvent += ObjectEvent;
			Tree.RunTekWizard += (sender, e) => ShowWizard();
			Tree.MonitorMapViewEdit += (sender, e) => ShowMapView((IMonitor)e.tvData);
			Grid.ObjectEvent += ObjectEvent;
			Grid.MonitorMapViewEdit += (sender, e) => ShowMapView((IMonitor)e.tvData);
			_search.LostMonitorFoundEvent += MonitorFound;
			FormClosing += (sender, e) => SaveAndStop();

			Tree.SetAccessLevel(_project.AccessLevel);
			Grid.SetAccessLevel(_project.AccessLevel);
			Grid.EnableFiltering = _settings.EnableFiltering;
			// The clone dialog offers the project's monitors in hold as its targets.
			Tree.SetInHoldMonitors(ref _project);
			Tree.MonitorsShow(_project.MonitorsActive);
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
					break;
				case tvObjectAction.Remove:
					_project.MonitorRemove(monitor);
					Tree.MonitorRemove(monitor);
					Grid.MonitorRemove(monitor);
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
			}
		}

		private void ShowControl(IMonitor monitor)
		{
			frmMonitorControl control = new frmMonitorControl();
			control.ButtonColors = _settings.ButtonColors;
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
					_project.MonitorsInHold.Add(monitor);
				}
				else if (e.EnableMonitorMove)
				{
					IMonitor loaded = monitor;
					if (_project.HasMonitorInHold(ref loaded))
					{
						_project.MonitorsInHold.Remove(_project.FindMonitor(monitor));
					}
					_project.MonitorsActive.Add(monitor);
					MonitorShow(monitor);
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

		private void ShowSearch()
		{
			Collection<tvIPRange> ranges = _project.IPRanges;
			new frmMonitorSearch(this).ShowSearch(_search, ref ranges);
		}

		/// <summary>
		/// A monitor the search finds joins the project unless the project has it already.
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
			_project.MonitorsActive.Add(found);
			MonitorShow(found);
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
