/*
 * Checks the monitor model. A project holding an active unit, a phantom and a custom view is saved
 * with tvDataServiceProject and opened again. Schedule files get the same round trip. The
 * tvMonitorActive copy constructor, SyncOrderedMonitors and the default port selector are also
 * tested. Round-trip tests build objects in memory, save them into a new random folder from
 * NewFolder and compare the reopened copy field by field.
 */
using System.Collections.ObjectModel;
using System.IO;
using mineTix.Common;
using mineTix.Common.DataService;
using Xunit;

namespace mineTix.Tests
{
    public class MonitorModelTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ProjectWithActivePhantomViewAndSchedules_SavedAndOpenedAgain()
        {
            string folder = NewFolder();
            tvMonitorActive active = new tvMonitorActive { Name = "Lobby", SerialNumber = "A100", IPAddress = "10.0.0.5", DeviceLockOut = true, Device6AssetNumber = "D6", MacroOnDevice6Off = 7 };
            active.MessagesSecurity[4] = "Alarm";
            active.Schedules[0] = new tvSchedule { ScheduleName = "Morning", OnceDaily = tvScheduleInterval.tvDaily, MondayEnabled = true, MondayActivationTime = new tvScheduleClockTime(7, 30, 0) };
            // The second schedule is set by a date and time rather than by weekday.
            active.Schedules[1] = new tvSchedule { ScheduleName = "Once", ActivationDate = new tvScheduleDate(12, 3, 2026), ActivationTime = new tvScheduleClockTime(18, 0, 5) };
            active.ControlAdministrator.Add(new tvPortSelector("Host", 0) { IsEnabled = true });
            // Three kinds of macro step, so the reopened steps must keep their types as well as
            // their values.
            active.Macros[0].Steps.Add(new tvMacroElementMail(2));
            active.Macros[0].Steps.Add(new tvMacroElementEnd());
            active.Macros[1].Steps.Add(new tvMacroElementWait(5));
            tvMonitorPhantom phantom = new tvMonitorPhantom { Name = "Spare", SerialNumber = "P200" };
            Collection<tvViewColumn> columns = new Collection<tvViewColumn> { new tvViewColumn("IsOnline", "On Line", 2, tvSortType.Ascending, 1, tvMonitorGridColumnType.IconLEDRedGreen, 95, true) };

            tvProject project = new tvProject { FileName = Path.Combine(folder, "site.tvp") };
            project.MonitorsActive.Add(active);
            project.MonitorsInHold.Add(phantom);
            project.Views.Add(new tvView("Mine", columns));
            Assert.True(tvDataServiceProject.Save(ref project));

            // Opened by path into a new object, so nothing is shared with project.
            tvProject opened = tvDataServiceProject.Open(Path.Combine(folder, "site.tvp"));

            tvMonitorActive a = (tvMonitorActive)opened.MonitorsActive[0];
            Assert.Equal(new[] { "Lobby", "A100", "10.0.0.5", "D6", "Alarm" }, new[] { a.Name, a.SerialNumber, a.IPAddress, a.Device6AssetNumber, a.MessagesSecurity[4] });
            Assert.True(a.DeviceLockOut);
            Assert.Equal(7, a.MacroOnDevice6Off);
            // == compares the schedules' values; the reopened instance is a different object from
            // the original.
            Assert.True(a.Schedules[0] == active.Schedules[0]);
            Assert.True(a.Schedules[1] == active.Schedules[1]);
            Assert.Equal("Host", a.ControlAdministrator[0].PortName);
            Assert.Equal(2, ((tvMacroElementMail)a.Macros[0].Steps[0]).MailMessageNumber);
            Assert.IsType<tvMacroElementEnd>(a.Macros[0].Steps[1]);
            Assert.Equal(5, ((tvMacroElementWait)a.Macros[1].Steps[0]).WaitTime);
            // An active unit saved without popup commands opens with a copy of the Administrator set.
            Assert.Equal("Host", a.PopupStatus[0].PortName);
            Assert.Equal("P200", opened.MonitorsInHold[0].SerialNumber);
            Assert.Equal(tvMonitorType.tvMonitorPhantom, opened.MonitorsInHold[0].MonitorType);
            // The custom view is read from the end of Views, where Add put it.
            tvViewColumn c = opened.Views[opened.Views.Count - 1].ViewColumns[0];
            Assert.Equal("Mine", opened.Views[opened.Views.Count - 1].ViewName);
            // Boxed into object arrays so the mixed field types compare in one assertion.
            Assert.Equal(new object[] { "IsOnline", "On Line", 2, tvSortType.Ascending, 1, tvMonitorGridColumnType.IconLEDRedGreen, 95, true },
                         new object[] { c.ColumnName, c.ColumnHeadingName, c.ColumnNumber, c.SortType, c.SortRank, c.ColumnType, c.ColumnWidth, c.Inverted });
        }

        [Fact]
        public void SyncOrderedMonitors_KeepsAPhantomInTheActiveList()
        {
            tvProject project = new tvProject();
            tvMonitorPhantom phantom = new tvMonitorPhantom { SerialNumber = "P200" };
            project.MonitorsActive.Add(phantom);
            // The phantom sits in both the active list and its ordered copy; syncing must not drop
            // it even though it is not a tvMonitorActive.
            project.OrderedMonitorsActive.Add(phantom);

            project.SyncOrderedMonitors();

            // Same checks identity: the very object, not an equal copy.
            Assert.Same(phantom, project.OrderedMonitorsActive[0]);
        }

        [Fact]
        public void ScheduleFile_SavedAndOpenedAgain()
        {
            // Save writes "<ScheduleName>.scd"; a name with a folder keeps the file out of the working folder.
            tvSchedule schedule = new tvSchedule { ScheduleName = Path.Combine(NewFolder(), "Evening"), ScheduleEnabled = true, ScriptNumber = 3, ActivationDate = new tvScheduleDate(1, 31, 2027), ActivationTime = new tvScheduleClockTime(21, 15, 0) };

            tvDataServiceSchedule.Save(ref schedule);
            // Opened from the name plus .scd, the file Save wrote.
            tvSchedule opened = tvDataServiceSchedule.Open(schedule.ScheduleName + ".scd");

            Assert.True(opened == schedule);
            // A copy differing only by one second in activation time must compare unequal.
            Assert.False(opened == new tvSchedule(schedule) { ActivationTime = new tvScheduleClockTime(21, 15, 1) });
        }

        [Fact]
        public void CopyConstructor_GivesIndependentCopy()
        {
            tvMonitorActive source = new tvMonitorActive { SerialNumber = "A1", Device4Manufacturer = "Acme", UseSNMP = true };
            source.MessagesNormal[0] = "Hello";
            source.MonitorColumns.Add(new tvMonitorColumn("Name", "Name"));
            source.Ports.Add(new tvPort("COM1", 1));
            source.ControlHelpdesk.Add(new tvPortSelector("COM1", 1));

            // Each change made to source below must leave the copy as it was.
            tvMonitorActive copy = new tvMonitorActive(source);
            source.MessagesNormal[0] = "Changed";
            source.Schedules[0].ScheduleName = "Changed";
            source.Ports.Clear();
            source.ControlHelpdesk[0].IsEnabled = true;
            source.MonitorColumns[0].MappedTo = "Room";

            // Undefined is the schedule name the copy keeps from source's default.
            Assert.Equal(new[] { "A1", "Acme", "Hello", "Undefined", "Name" }, new[] { copy.SerialNumber, copy.Device4Manufacturer, copy.MessagesNormal[0], copy.Schedules[0].ScheduleName, copy.MonitorColumns[0].MappedTo });
            Assert.True(copy.UseSNMP);
            // Clearing source's ports leaves the copy with its one port.
            Assert.Single(copy.Ports);
            Assert.False(copy.ControlHelpdesk[0].IsEnabled);
        }

        [Fact]
        public void DefaultPortSelector_SelectsEveryCommandAndFindsItByHeader()
        {
            byte[] header = { 1, 2, 3, 4, 5 };
            tvMonitorActive monitor = new tvMonitorActive();
            tvPort port = new tvPort("Host", 0);
            port.Commands.Add(new tvDeviceCommand("System Power", header));
            port.Commands[0].Options.Add(new tvDeviceCommandOption("On", header));
            monitor.Ports.Add(port);

            // Builds the Administrator selector from Ports with every command and option selected.
            monitor.SetDefaultPortSelector();

            Assert.True(monitor.ControlAdministrator.IsSelected("Host", "System Power"));
            Assert.True(monitor.ControlAdministrator[0].Commands[0].Options[0].IsSelected);
            // The header of the selected command leads back to the device command named System
            // Power.
            Assert.Equal("System Power", monitor.DeviceCommandGet(monitor.ControlAdministrator[0].Commands[0].Header).Name);
            // A header differing only in its last byte finds nothing.
            Assert.Null(monitor.DeviceCommandGet(new byte[] { 1, 2, 3, 4, 6 }));
        }
    }
}
