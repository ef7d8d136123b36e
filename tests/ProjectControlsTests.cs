/*
 * Drives the mineTix project dialogs and controls as a user would: it fills their named child
 * controls and clicks their buttons. It then checks what reached a MonitorStandIn server on
 * loopback, what the project model now holds, or what the controls show. xUnit builds a new
 * instance for each test, so each test gets its own server, started in the constructor and stopped
 * in Dispose. Modal dialogs and message boxes are answered by WinForms timers armed before the
 * call that shows them, and asynchronous results are awaited by WaitFor, which pumps messages.
 * Stored reads back what the server keeps by handing it a read packet directly.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.CommunicationService;
using mineTix.Common.WinControls;
using mineTix.StandIns;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// The project controls and monitor dialogs driven as a host drives them: by
    /// their public calls and by clicking their buttons, against the monitor stand-in on
    /// 127.0.0.1 (a free port). Needs a display (xvfb-run).
    /// </summary>
    public class ProjectControlsTests : IDisposable
    {
        /// <summary>
        /// The server and every unit and read packet built here use this one passcode, so they all
        /// agree with each other.
        /// </summary>
        private const int PASSCODE = 6373;
        // The host port's "System Power" option "On", as tvServerCommandHelper builds it.
        private static readonly byte[] POWER_ON = { (byte)'D', 0x00, (byte)'O', 0x00, 0x01 };

        /// <summary>
        /// Port 0 lets the system pick a free port, and tests read the chosen one back through
        /// _monitor.Port to point units at the server.
        /// </summary>
        private readonly MonitorStandIn _monitor = new MonitorStandIn("127.0.0.1", 0, PASSCODE);

        public ProjectControlsTests()
        {
            // Each test gets its own server because xUnit constructs the class once per test.
            _monitor.Start();
        }

        public void Dispose()
        {
            // Stopping here also runs when a test fails, so the port is released before the next
            // test starts its own server.
            _monitor.Stop();
        }

        [Fact]
        public void MonitorSearch_RaisesTheMonitorFoundInARangeAddedThroughTheRangeDialog()
        {
            // The timer is armed before RangeAdd below shows the dialog, so this action runs
            // inside that dialog's modal loop. Clicking btnOk ends the loop with the typed range.
            WhenShown<frmIPRange>(dialog =>
            {
                Find<TextBox>(dialog, "txtBeginAddress").Text = "127.0.0.1";
                Find<TextBox>(dialog, "txtEndAddress").Text = "127.0.0.1";
                // The range's patrol port must be the server's chosen port, or the search would
                // probe a port where nothing answers.
                Find<NumericUpDown>(dialog, "nudPortPatrol").Value = _monitor.Port;
                Find<Button>(dialog, "btnOk").PerformClick();
            });
            // RangeAdd makes its own frmIPRange, and WhenShown finds it in Application.OpenForms
            // by type rather than by instance.
            tvIPRange range = new frmIPRange().RangeAdd();
            Collection<tvIPRange> ranges = new Collection<tvIPRange> { range };

            tvCommunicationSearch search = new tvCommunicationSearch();
            string found = null;
            // found is set only when the search raises LostMonitorFoundEvent. The handler keeps
            // the IP address of the unit that answered.
            search.LostMonitorFoundEvent += (sender, e) => found = e.rxData.IPAddress;
            using (frmMonitorSearch form = new frmMonitorSearch(null))
            {
                form.ShowSearch(search, ref ranges);
                Find<Button>(form, "btnSearch").PerformClick();

                // WaitFor pumps messages while polling, for up to 10 seconds, so the search
                // started by the click can raise its event.
                Assert.True(WaitFor(() => found != null, 10000));
                form.Close();
            }
            Assert.Equal("127.0.0.1", found);
        }

        [Fact]
        public void ControlPanel_ButtonSendsTheOptionHeaderToTheMonitor()
        {
            IMonitor monitor = OnlineMonitor("A100001");
            using (frmMonitorControl form = new frmMonitorControl())
            {
                // MonitorShow takes the unit by ref, which is why it is held in an IMonitor
                // variable. The Administrator level keeps the panel's buttons enabled.
                form.MonitorShow(ref monitor, tvProjectAccessLevel.Administrator);
                // Single throws unless exactly one button on the panel reads "On".
                Find<ucControlPanel>(form, "ucControlPanel1").Controls.OfType<Button>().Single(b => b.Text == "On").PerformClick();
                form.Close();
            }

            // Exactly one packet reached the server, and it was a setControlOne.
            Assert.Equal(new[] { tvServerOperationalCommand.setControlOne }, _monitor.Received);
            // The read is keyed by the first four bytes of POWER_ON, and the server must hand back
            // the whole five-byte record the button sent.
            Assert.Equal(POWER_ON, Stored(tvServerOperationalCommand.getControlOne, POWER_ON));
        }

        [Fact]
        public void ControlPanel_SetSendsTheCommandWithTheTypedValue()
        {
            IMonitor monitor = OnlineMonitor("A100001");
            byte[] offSeconds = { (byte)'D', 0x00, (byte)'I', 0x00, 0x01 };
            using (frmMonitorControl form = new frmMonitorControl())
            {
                form.MonitorShow(ref monitor, tvProjectAccessLevel.Administrator);
                ucControlPanel panel = Find<ucControlPanel>(form, "ucControlPanel1");
                Button set = panel.Controls.OfType<Button>().Single(b => b.Text == "Set");
                // The value box is the one whose top is 2 pixels below the Set button's top.
                // Single fails if the layout gives zero or several such boxes. The typed 300 is
                // 1×256+44, so it is stored as 0x01, 0x2C.
                panel.Controls.OfType<TextBox>().Single(t => t.Top == set.Top + 2).Text = "300";
                set.PerformClick();
                form.Close();
            }

            // Header, value length, then 300 as a big-endian word.
            Assert.Equal(offSeconds.Concat(new byte[] { 2, 0x01, 0x2C }).ToArray(),
                Stored(tvServerOperationalCommand.getControlOne, offSeconds));
        }

        [Fact]
        public void MonitorControl_ClearErrorsClearsTheMonitorAndTheList()
        {
            // The unit is held as tvMonitorActive so its Errors list can be seeded and checked. A
            // ref argument needs a variable of exactly the parameter type, hence the separate
            // IMonitor variable below.
            tvMonitorActive active = OnlineMonitor("A100001");
            active.Errors.Add(new tvError("Lamp door open", 12));
            IMonitor monitor = active;
            using (frmMonitorControl form = new frmMonitorControl())
            {
                form.MonitorShow(ref monitor, tvProjectAccessLevel.Administrator);
                Button clear = Find<Button>(form, "btnErrorsClear");
                // A button clicks only while its tab is shown.
                Find<TabControl>(form, "tabControl1").SelectedTab = (TabPage)clear.Parent;
                // The click clears both the error list control and the unit's own list.
                clear.PerformClick();
                Assert.Empty(Find<ListView>(Find<ucErrorList>(form, "ucErrorList1"), "lvErrors").Items);
                form.Close();
            }

            // active is the same object passed to MonitorShow by ref, so the cleared list shows
            // here.
            Assert.Empty(active.Errors);
            // Exactly one packet, the clear request, reached the server.
            Assert.Single(_monitor.Received);
        }

        [Fact]
        public void MonitorControl_OpensOnTheFirstSerialPortOfARefreshedMonitor()
        {
            // Only the address, port, passcode and timeout are set, so everything else on the
            // unit, ports included, comes from the refresh.
            tvMonitorActive active = new tvMonitorActive
            {
                IPAddress = "127.0.0.1",
                PortPatrol = _monitor.Port,
                PassCode = PASSCODE,
                TimeOut = 1
            };
            tvCommunicationServiceUDP service = new tvCommunicationServiceUDP();
            try
            {
                Assert.True(service.MonitorRefresh(ref active, true, false));
            }
            finally
            {
                // Shutting the service down in finally also runs when the refresh assert fails, so
                // no queue is left running into later tests.
                service.QueueShutDown(true);
            }
            // The host refreshes the project's own instance, which keeps its ports.
            tvProject project = new tvProject();
            project.MonitorsActive.Add(active);
            int ports = active.Ports.Count;
            // Assert.Same checks that the instance handed back is the one the project holds, not a
            // copy.
            Assert.Same(active, project.MonitorUpdateFromComm(ref active));
            // The port count read before the update must survive it, so the form below sees the
            // refreshed ports.
            Assert.Equal(ports, active.Ports.Count);
            IMonitor monitor = active;
            using (frmMonitorControl form = new frmMonitorControl())
            {
                form.MonitorShow(ref monitor, tvProjectAccessLevel.Administrator);
                // Tabs follow the unit's ports, and the host port comes first, so the second tab
                // is the first serial port.
                Assert.Equal("Port 2", Find<TabPage>(form, "tabPage2").Text);
                form.Close();
            }
        }

        [Fact]
        public void MonitorRefresh_ReadsBackTheLocationAndControlValuesSet()
        {
            tvCommunicationServiceUDP service = new tvCommunicationServiceUDP();
            try
            {
                // RefreshedMonitor asserts the refresh succeeded, so active.Ports is filled from
                // the server.
                tvMonitorActive active = RefreshedMonitor(service);
                // The first command of the first serial port (the host port comes first).
                tvDeviceCommand command = (tvDeviceCommand)active.Ports[1].Commands[0];
                // Two bytes, 0x01 and 0x2C, which is the value 300.
                command.Value = new byte[] { 0x01, 0x2C };
                Assert.True(service.MonitorCommandSet(ref active, command));
                // The host port's command is found by name; Single throws if the refresh did not
                // produce exactly one "System Off Seconds".
                tvDeviceCommand offSeconds = active.Ports[0].Commands.Cast<tvDeviceCommand>().Single(c => c.Name == "System Off Seconds");
                offSeconds.Value = new byte[] { 0x00, 0x3C };
                Assert.True(service.MonitorCommandSet(ref active, offSeconds));
                // The Location and Macro Name records are built by tvServerCommandHelper in the
                // same form the host sends them.
                Assert.True(service.MonitorCommandSet(ref active, new tvServerCommandHelper().MonitorCommandGet("Location", "North Hall")));
                Assert.True(service.MonitorCommandSet(ref active, new tvServerCommandHelper().MonitorCommandGet("Macro Name", 1, "Lights Up")));

                // A second, fresh refresh builds a new unit, so the values compared below must
                // come from the server and not from the objects changed above.
                tvMonitorActive again = RefreshedMonitor(service);
                Assert.Equal("North Hall", again.Location);
                // DeviceCommandGet finds the refreshed command by the header of the one that was
                // set.
                Assert.Equal(command.Value, again.DeviceCommandGet(command.Header).Value);
                Assert.Equal(offSeconds.Value, again.DeviceCommandGet(offSeconds.Header).Value);

                // With its default selectors the unit lists its macro in the tree's Execute Macro
                // (and its room's Execute Global Macro) once the menu pops up, as a right-click
                // pops it up under Mono; the one clicked reaches the unit as the host sends it.
                again.SetDefaultPortSelector();
                // The tree needs a shown host form so its TreeView and context menu get handles.
                using (Form host = new Form())
                {
                    ucMonitorTree tree = new ucMonitorTree();
                    tree.SetAccessLevel(tvProjectAccessLevel.Administrator);
                    // The test plays the host's part: it forwards the tree's MacroExecute request
                    // to the service with the clicked macro's index.
                    tree.ObjectEvent += (sender, e) =>
                    {
                        tvMonitorActive unit = e.tvData as tvMonitorActive;
                        if (e.action == tvObjectAction.MacroExecute)
                            service.MonitorMacroExecute(ref unit, e.Index);
                    };
                    host.Controls.Add(tree);
                    host.Show();
                    // The collection holds only the refreshed unit, so the tree shows one unit
                    // node under its grouping nodes.
                    tree.MonitorsShow(new tvMonitorCollection { again });
                    TreeView view = Find<TreeView>(tree, "tvMonitors");
                    // Nodes flattens the whole tree, and the unit's node is the only one carrying
                    // a Tag.
                    TreeNode unitNode = Nodes(view.Nodes).Single(n => n.Tag != null);
                    // Selecting the parent node offers the room's menu, where the global macro
                    // appears.
                    view.SelectedNode = unitNode.Parent;
                    Assert.Equal("Lights Up", PoppedUp(view, "Execute Global Macro").MenuItems[0].Text);
                    view.SelectedNode = unitNode;
                    // Selecting the unit's node and popping the menu again lists its own macro.
                    // Clicking the first item raises ObjectEvent with that macro's index.
                    PoppedUp(view, "Execute Macro").MenuItems[0].PerformClick();
                    byte[] macroData = new tvServerCommandHelper().MonitorCommandGet("Macro Data", 1, 1);
                    // The read is keyed by the first four bytes of the expected Macro Data record.
                    // WaitFor keeps pumping for up to 5 seconds until the server holds exactly
                    // that record.
                    Assert.True(WaitFor(() => Stored(tvServerOperationalCommand.getLocationOne, macroData).SequenceEqual(macroData), 5000));
                    host.Close();
                }
            }
            finally
            {
                service.QueueShutDown(true);
            }
        }

        [Fact]
        public void PropertyClone_CopiesTheCheckedSettingsToTheTargetAndSendsThem()
        {
            // The source and target are separate objects pointing at the same server.
            tvMonitorActive source = OnlineMonitor("A100001");
            // Units start with security notification on; the source has it off.
            source.EnableSecurity = false;
            // The loader reads the target back; the stand-in answers as this unit.
            tvMonitorActive target = OnlineMonitor(_monitor.SerialNumber);
            // The collection passed to the form holds only the target, so it is the single row in
            // lvList.
            tvMonitorCollection monitors = new tvMonitorCollection();
            monitors.Add(target);

            using (frmPropertyClone form = new frmPropertyClone(monitors, source))
            {
                // Show rather than ShowDialog, so the test thread keeps running and can click the
                // form's controls.
                form.Show();
                Find<ListView>(form, "lvList").Items[0].Selected = true;
                // Only the host settings group is ticked, so only host records are candidates for
                // copying.
                Find<CheckBox>(form, "chkHostSettings").Checked = true;
                Button apply = Find<Button>(form, "btnApplyTo");
                apply.PerformClick();

                // The loader thread re-enables the button when it is done.
                Assert.True(WaitFor(() => apply.Enabled, 90000));
                // IsDirty tells the host that the clone changed something.
                Assert.True(form.IsDirty);
                form.Close();
            }
            // The setting the target lacked reached it as its host record, "Disabled".
            byte[] securityOff = new tvServerCommandHelper().HostCommandEnableSecurity().Options[0].Header;
            Assert.Equal(securityOff, Stored(tvServerOperationalCommand.getLocationOne, securityOff));
        }

        [Fact]
        public void ProjectSettings_ChangeTheProjectOnlyOnOk()
        {
            tvProject project = new tvProject { ProjectName = "North", PassCode = PASSCODE };
            tvPrivaLiaSettings settings = new tvPrivaLiaSettings();

            // This timer is armed before the first ProjectUpdate below shows the dialog, so Cancel
            // is clicked inside that call's modal loop.
            WhenShown<frmProjectSettings>(dialog =>
            {
                Find<TextBox>(dialog, "txtProjectName").Text = "South";
                Find<Button>(dialog, "btnCancel").PerformClick();
            });
            // After Cancel, ProjectUpdate returns false and the typed name "South" must not reach
            // the project.
            Assert.False(new frmProjectSettings().ProjectUpdate(ref project, ref settings));
            Assert.Equal("North", project.ProjectName);

            // A second timer serves the second ProjectUpdate, which builds a new dialog that is
            // filled again from the project.
            WhenShown<frmProjectSettings>(dialog =>
            {
                Find<TextBox>(dialog, "txtProjectName").Text = "South";
                Find<CheckBox>(dialog, "chkEnablePolling").Checked = true;
                Find<Button>(dialog, "btnOk").PerformClick();
            });
            // After OK it returns true and copies both the name and the polling flag into the
            // project passed by ref.
            Assert.True(new frmProjectSettings().ProjectUpdate(ref project, ref settings));
            Assert.Equal("South", project.ProjectName);
            Assert.True(project.EnablePolling);
        }

        [Fact]
        public void MonitorGrid_AddsAndUpdatesAnOfflineUnitInAViewWithNumberColumns()
        {
            tvProject project = new tvProject();
            // Both columns of the view are number columns, so the grid's table types them as
            // numbers.
            project.Views.Add(new tvView("Numbers", new Collection<tvViewColumn> {
                new tvViewColumn("Hours", "Hours", tvMonitorGridColumnType.Number, 50),
                new tvViewColumn("Count", "Count", tvMonitorGridColumnType.Number, 50) }));
            // Count - 1 selects the view just added, whatever views the project already had.
            project.ViewIndex = project.Views.Count - 1;
            // IsOnline is left unset, so the unit is handled as offline.
            tvMonitorActive unit = new tvMonitorActive { SerialNumber = "TCA0201", Name = "Projector 201" };
            unit.MonitorColumnSet(project.DefaultMonitorColumnMap);
            // Only the first monitor column is mapped, to "Hours"; "Count" stays unmapped.
            unit.MonitorColumnMap(unit.MonitorColumns[0], "Hours");
            IMonitor monitor = unit;
            ucMonitorGrid grid = new ucMonitorGrid();
            // MonitorsShow builds the table from the project's current view, so the table fetched
            // below has the serial column plus Hours and Count.
            grid.MonitorsShow(ref project, true, new tvFacility("Project"), tvFacilityLevel.None);

            // A number column holds a number: 0 for an unmapped column on the new row and for a
            // mapped one blanked while offline, -1 for an unmapped one on update.
            System.Data.DataTable table = (System.Data.DataTable)((DataGrid)grid.Controls.Find("dgGrid", true)[0]).DataSource;
            // The new row gets 0 in both number cells, whether mapped or not.
            grid.MonitorAdd(ref project, ref monitor);
            Assert.Equal(new object[] { "TCA0201", 0, 0 }, table.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
            // On update the mapped, offline Hours cell is blanked to 0 and the unmapped Count cell
            // becomes -1.
            grid.MonitorUpdate(ref project, ref monitor);
            Assert.Equal(new object[] { "TCA0201", 0, -1 }, table.Rows.Cast<System.Data.DataRow>().Single().ItemArray);
        }

        [Fact]
        public void ViewDialogLists_ActOnTheRowsTheUserSees()
        {
            Collection<tvViewColumn> columns = new Collection<tvViewColumn> {
                new tvViewColumn("A", "A", tvMonitorGridColumnType.Text, 50),
                new tvViewColumn("B", "B", tvMonitorGridColumnType.Text, 50),
                new tvViewColumn("C", "C", tvMonitorGridColumnType.Text, 50) };
            // The empty collection backs a grid with no rows, for the Remove case.
            Collection<tvViewColumn> none = new Collection<tvViewColumn>();
            tvProject project = new tvProject();
            // Two units give the map list two rows, so a delete can be seen as one remaining.
            project.MonitorsActive.Add(OnlineMonitor("A100001"));
            project.MonitorsActive.Add(OnlineMonitor("A100002"));
            using (Form host = new Form())
            {
                ucMonitorGridViewItemList list = new ucMonitorGridViewItemList();
                ucMonitorGridViewItemList empty = new ucMonitorGridViewItemList();
                ucMonitorGridColumnMaster master = new ucMonitorGridColumnMaster();
                ucMonitorMapList maps = new ucMonitorMapList();
                // All four controls share one shown host, so their grids and lists get handles and
                // their menus can run.
                host.Controls.AddRange(new Control[] { list, empty, master, maps });
                host.Show();

                // Sorted by name the grid shows C, B, A; Move Up on its first row moves C.
                list.MonitorColumnsShow(ref columns);
                DataGrid grid = Find<DataGrid>(list, "dgActiveMonitorColumn");
                ((System.Data.DataTable)grid.DataSource).DefaultView.Sort = "ColumnName DESC";
                // Row 0 of the DESC-sorted view is C, which sits at index 2 of columns. Moving it
                // up swaps it with B, giving A, C, B.
                grid.CurrentRowIndex = 0;
                // The first context-menu item is Move Up.
                grid.ContextMenu.MenuItems[0].PerformClick();
                Assert.Equal(new[] { "A", "C", "B" }, columns.Select(c => c.ColumnName));

                // Remove on a grid with no rows removes nothing.
                empty.MonitorColumnsShow(ref none);
                // The Yes answer is armed before the Remove click that asks for confirmation.
                AnswerMessageBox("Yes");
                // The fourth context-menu item is Remove; with no rows there is nothing for it to
                // act on.
                Find<DataGrid>(empty, "dgActiveMonitorColumn").ContextMenu.MenuItems[3].PerformClick();
                Assert.Empty(none);

                // A width typed as text keeps the column, at its default width.
                master.ViewColumnsShow(ref columns);
                ((System.Data.DataTable)Find<DataGrid>(master, "dgGrid").DataSource).Rows[1]["ColumnWidth"] = "wide";
                // OK answers the message box that ViewColumnsUpdate shows for the width "wide",
                // set on row 1 above.
                AnswerMessageBox("OK");
                master.ViewColumnsUpdate(ref columns);
                // The order A, C, B left by Move Up is unchanged, and all three columns remain
                // after the bad width.
                Assert.Equal(new[] { "A", "C", "B" }, columns.Select(c => c.ColumnName));

                // The map list's menu deletes the selected unit from the list.
                maps.MonitorMapsShow(ref project, string.Empty, true, false);
                // The list shows both units of the project, one row each.
                ListView units = Find<ListView>(maps, "lvList");
                units.Items[0].Selected = true;
                // The first menu item deletes the selected row, leaving one of the two.
                units.ContextMenu.MenuItems[0].PerformClick();
                Assert.Single(units.Items);
                host.Close();
            }
        }

        [Fact]
        public void MapView_KeepsANewViewEditedInTheViewDialog()
        {
            tvProject project = new tvProject();
            project.MasterColumnList = new Collection<tvViewColumn> {
                new tvViewColumn("Lamp", "Lamp Hours", tvMonitorGridColumnType.IconLEDLamp, 80) };
            project.MonitorsActive.Add(OnlineMonitor("A100001"));
            // maps and views are the project's own collections, passed by ref, so changes made by
            // the map view land in the project.
            tvMonitorMapCollection maps = project.Maps;
            tvViewCollection views = project.Views;

            // This timer answers the frmView that the btnViewNew click below opens. It names the
            // view "Lamps" and adds the one master column.
            WhenShown<frmView>(dialog =>
            {
                Find<TextBox>(dialog, "txtViewName").Text = "Lamps";
                Find<ComboBox>(dialog, "cboMasterColumns").SelectedIndex = 0;
                Find<Button>(dialog, "btnAddColumn").PerformClick();
                Find<Button>(dialog, "btnOk").PerformClick();
            });
            using (Form host = new Form())
            {
                ucMapView mapView = new ucMapView();
                host.Controls.Add(mapView);
                host.Show();
                mapView.MapsAndViewsShow(ref project, ref maps, "A100001", ref views, "");
                // The click opens the dialog modally, so when it returns the new view has been
                // kept.
                Find<Button>(mapView, "btnViewNew").PerformClick();

                // A new view marks the map view dirty so the host knows to save.
                Assert.True(mapView.IsDataDirty());
                host.Close();
            }
            tvView view = project.Views.Cast<tvView>().Single(v => v.ViewName == "Lamps");
            // The view holds exactly one column, the master "Lamp" column added in the dialog.
            Assert.Equal("Lamp", view.ViewColumns.Single().ColumnName);

            // A monitor column dropped on a view column is a change the host saves; editing the
            // view shows it again under its new name.
            WhenShown<frmView>(dialog => { Find<TextBox>(dialog, "txtViewName").Text = "Lamps 2"; Find<Button>(dialog, "btnOk").PerformClick(); });
            // A fresh map view is opened on the "Lamps" view, whose rename to "Lamps 2" the timer
            // armed above waits for.
            using (Form host = new Form())
            {
                ucMapView mapView = new ucMapView();
                host.Controls.Add(mapView);
                host.Show();
                mapView.MapsAndViewsShow(ref project, ref maps, "A100001", ref views, "Lamps");
                // The first column is dropped, then the second, then the first again: only the
                // first keeps the mapping.
                foreach (int dropped in new[] { 0, 1, 0 })
                    typeof(ucViewColumnList).GetMethod("OnMapToViewColumn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(Find<ucViewColumnList>(mapView, "ucViewColumns"), new object[] { project.DefaultMonitorColumnMap[dropped], view.ViewColumns[0] });
                // The drops mark the map view dirty.
                Assert.True(mapView.IsDataDirty());
                // After the three drops exactly one of the selected unit's columns is mapped.
                tvMonitorColumn mapped = mapView.GetSelectedMonitor().MonitorColumns.Cast<tvMonitorColumn>().Single(c => c.MappedTo != "");
                // The mapped column is the first default column, and it maps to the view column's
                // name "Lamp".
                Assert.Equal(new[] { project.DefaultMonitorColumnMap[0].Key, "Lamp" }, new[] { mapped.Key, mapped.MappedTo });

                // This click opens the edit dialog answered by the timer armed above, which
                // renames the view to "Lamps 2".
                Find<Button>(mapView, "btnViewEdit").PerformClick();
                // The combo box shows the edited view under its new name.
                Assert.Equal("Lamps 2", Find<ComboBox>(mapView, "cboViewSelect").Text);

                // The host keeps the index it hands out as the project's view, also after the
                // first view is edited.
                Find<ComboBox>(mapView, "cboViewSelect").SelectedIndex = 0;
                // Armed before the next click, this answers that edit of the first view by
                // renaming it "First".
                WhenShown<frmView>(dialog => { Find<TextBox>(dialog, "txtViewName").Text = "First"; Find<Button>(dialog, "btnOk").PerformClick(); });
                Find<Button>(mapView, "btnViewEdit").PerformClick();
                // The index from getViewIndex must still point at the view just edited, now named
                // "First".
                Assert.Equal("First", project.Views[mapView.getViewIndex()].ViewName);
                host.Close();
            }
            // Only one view starts with "Lamps", so the edit renamed the view in place rather than
            // adding a second one.
            Assert.Equal("Lamps 2", project.Views.Cast<tvView>().Single(v => v.ViewName.StartsWith("Lamps")).ViewName);
        }

        /// <summary>
        /// An online unit at the stand-in with the host port and an empty first serial port, and
        /// every command enabled for the administrator.
        /// </summary>
        private tvMonitorActive OnlineMonitor(string serialNumber)
        {
            // The unit points at the server's address, port and passcode, and IsOnline is set so
            // the forms treat it as reachable.
            tvMonitorActive monitor = new tvMonitorActive
            {
                SerialNumber = serialNumber,
                IPAddress = "127.0.0.1",
                PortPatrol = _monitor.Port,
                PassCode = PASSCODE,
                TimeOut = 1,
                IsOnline = true
            };
            // The serial port is added before SetPortHost, so the host port and this empty serial
            // port both exist before the selectors are set.
            monitor.Ports.Add(new tvPort("Serial 1", (int)tvMonitorSerialPorts.portSerial1));
            tvMessageHelper.Instance.SetPortHost(ref monitor);
            // Default selectors are set only after every port is in place, so they cover all
            // ports.
            monitor.SetDefaultPortSelector();
            return monitor;
        }

        /// <summary>
        /// A unit at the stand-in as a full refresh reads it.
        /// </summary>
        private tvMonitorActive RefreshedMonitor(tvCommunicationServiceUDP service)
        {
            // A bare unit: the refresh fills in everything else from the server's answer.
            tvMonitorActive monitor = new tvMonitorActive { IPAddress = "127.0.0.1", PortPatrol = _monitor.Port, PassCode = PASSCODE, TimeOut = 1 };
            // The assert fails the calling test at once if the refresh fails, so callers can use
            // the ports without checking.
            Assert.True(service.MonitorRefresh(ref monitor, true, false));
            return monitor;
        }

        /// <summary>
        /// What the stand-in keeps under the first four bytes of header, read back as a client
        /// would read it.
        /// </summary>
        private byte[] Stored(tvServerOperationalCommand read, byte[] header)
        {
            // Answer takes the packet directly, with no socket in between. Only the first four
            // bytes of header are sent as the key.
            byte[] reply = _monitor.Answer(new tvUDPPacketClient(read, PASSCODE, header.Take(4).ToArray()).ToBytes());
            // Length word, two status bytes, the value's own length word, the value, checksum.
            return reply.Skip(6).Take(reply.Length - 7).ToArray();
        }

        /// <summary>
        /// The item of the tree's context menu after the menu pops up.
        /// </summary>
        private static MenuItem PoppedUp(TreeView view, string text)
        {
            // OnPopup is not public, so it is invoked through reflection; this lets the menu build
            // its items as it would when it pops up.
            typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view.ContextMenu, new object[] { EventArgs.Empty });
            // Single throws unless exactly one item carries the text.
            return view.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            // Flattens depth-first: each node comes before its own descendants. A tree with root
            // R, child C and grandchild G gives R, C, G.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches every descendant. The [0] index throws if no control has the name, and the
            // cast throws if the control has another type.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs act on the dialog of type T once its modal loop shows it.
        /// </summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks on the UI thread's message loop, including the modal loop of
            // a dialog shown after it is armed.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // Until a visible form of type T exists, the tick does nothing and the timer keeps
                // polling.
                if (form == null)
                    return;
                // The timer is stopped before act runs, so act runs only once even if it pumps
                // messages or opens another loop.
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Clicks the button of the message box that the next call shows.
        /// </summary>
        private static void AnswerMessageBox(string button)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Message boxes are found by the form class name "MessageBoxForm", because they
                // have no public type to match.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                timer.Stop();
                // Single throws unless exactly one button has the given text.
                box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            };
            timer.Start();
        }

        private static bool WaitFor(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents lets timers, control events and calls marshalled to the UI thread run while
            // the condition is polled every 20 ms.
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The final check counts a condition that becomes true just at the deadline.
            return done();
        }
    }
}
