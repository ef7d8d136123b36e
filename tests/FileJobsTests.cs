/*
 * Tests the file-based data services against real files in fresh temporary folders: settings save
 * and reopen with fallbacks, CSV import, facility XML and data-table output, monitor and event
 * logs, macro library XML loading, and shell file helpers with the linked-files list control. Each
 * test mostly makes its own folder through NewFolder, writes or saves, then opens or reads back
 * and compares the values. The TekMonitor log test is the exception: it writes into a machine-wide
 * folder that other runs also write to.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using mineTix.Common;
using mineTix.Common.DataService;
using privaLia;
using Xunit;

namespace mineTix.Tests
{
    public class FileJobsTests
    {
        /// <summary>
        /// A random file name under the temp path gives a folder no other test uses, so tests
        /// running at the same time never see each other's files.
        /// </summary>
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void PrivaLiaSettings_SavedAndOpenedAgain_ForeignMarkerGivesDefaults()
        {
            string folder = NewFolder();
            // The folder passed to the constructor is the base for default paths, as the later
            // check of PathDrivers against folder plus "Drivers" shows.
            tvPrivaLiaSettings settings = new tvPrivaLiaSettings(folder) { LastProjectFileName = "site.tvp", WizardWidth = 700, DisableLostMonitorSearch = true };

            // Save takes a full path, while Open takes a bare name and the folder and combines
            // them itself.
            Assert.True(tvDataServicePrivaLiaSettings.Save(Path.Combine(folder, "privaLia.dat"), ref settings));
            tvPrivaLiaSettings opened = tvDataServicePrivaLiaSettings.Open("privaLia.dat", folder);
            Assert.Equal("site.tvp", opened.LastProjectFileName);
            Assert.Equal(700, opened.WizardWidth);
            Assert.True(opened.DisableLostMonitorSearch);

            // Overwriting the file with a short byte sequence unlike what Save wrote must make
            // Open fall back to default settings rather than throw.
            File.WriteAllBytes(Path.Combine(folder, "privaLia.dat"), new byte[] { 0x00, 0x72, 0x07 });
            opened = tvDataServicePrivaLiaSettings.Open("privaLia.dat", folder);
            Assert.Equal(string.Empty, opened.LastProjectFileName);
            Assert.Equal(Path.Combine(folder, "Drivers"), opened.PathDrivers);
        }

        [Fact]
        public void PrivaLiaSettings_OlderLayoutsOpen()
        {
            string folder = NewFolder();
            // Hand-written version 1 layout: a marker short, a version byte, then four strings,
            // four ints, three bools and three ints, in this order.
            using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(folder, "v1.dat"))))
            {
                bw.Write((short)0x7100); bw.Write((byte)1);
                bw.Write("drv"); bw.Write("tpl"); bw.Write("prj"); bw.Write("old.tvp");
                bw.Write(1); bw.Write(2); bw.Write(3); bw.Write(4);
                bw.Write(true); bw.Write(false); bw.Write(true);
                bw.Write(5); bw.Write(6); bw.Write(7);
            }
            using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(folder, "v6.dat"))))
            {
                // Version 6 adds a fourth bool, two more ints, five bools, four strings and
                // sixteen colour bytes after the version 1 fields.
                bw.Write((short)0x7100); bw.Write((byte)6);
                bw.Write("drv"); bw.Write("tpl"); bw.Write("prj"); bw.Write("old.tvp");
                bw.Write(1); bw.Write(2); bw.Write(3); bw.Write(4);
                bw.Write(true); bw.Write(false); bw.Write(true); bw.Write(true);
                bw.Write(5); bw.Write(6); bw.Write(7); bw.Write(8); bw.Write(9);
                bw.Write(false); bw.Write(true); bw.Write(false); bw.Write(false); bw.Write(true);
                bw.Write("usage"); bw.Write("to"); bw.Write("copy"); bw.Write("layout");
                bw.Write(new byte[] { 255, 1, 2, 3, 255, 4, 5, 6, 255, 7, 8, 9, 255, 10, 11, 12 });
            }

            tvPrivaLiaSettings v1 = tvDataServicePrivaLiaSettings.Open("v1.dat", folder);
            // Traced through the v1 data: MainWidth 4 is the fourth int, ProjectShow false is the
            // second bool and PropertiesWidth 7 is the last int.
            Assert.Equal(new object[] { "drv", "old.tvp", 4, false, 7 }, new object[] { v1.PathDrivers, v1.LastProjectFileName, v1.MainWidth, v1.ProjectShow, v1.PropertiesWidth });
            tvPrivaLiaSettings v6 = tvDataServicePrivaLiaSettings.Open("v6.dat", folder);
            // In the v6 data MonitorViewWidth 9 is the fifth int of the second group and
            // LastLayout is the fourth trailing string; the glow colour's red is expected to come
            // from the trailing bytes.
            Assert.Equal(new object[] { 9, true, true, "layout", 10 }, new object[] { v6.MonitorViewWidth, v6.LoggingEnabled, v6.DisableLostMonitorSearch, v6.LastLayout, (int)v6.ButtonColors.GlowColor.R });
        }

        [Fact]
        public void ReportSettings_SavedAndOpened_FromProFileAndProFolder()
        {
            string folder = NewFolder();
            tvReportSettings settings = new tvReportSettings { DatabaseServer = "db1", DatabaseName = "Usage", OdbcEnabled = true, DatabaseDriver = "MariaDB", MultiSubnetFailover = true };

            Assert.True(tvDataServiceReportSettings.Save(Path.Combine(folder, "report.dat"), ref settings));
            Assert.Equal("Usage", tvDataServiceReportSettings.Open("report.dat", folder).DatabaseName);
            Assert.True(tvDataServiceReportSettings.Open("report.dat", folder).MultiSubnetFailover);

            // folder + "Pro" is a sibling folder next to the test folder, not a subfolder of it.
            Directory.CreateDirectory(folder + "Pro");
            Assert.True(tvDataServiceReportSettings.Save(Path.Combine(folder + "Pro", "pro.dat"), ref settings));
            // Open, given only a name and the plain folder, still finds pro.dat in that sibling
            // "Pro" folder.
            Assert.Equal("MariaDB", tvDataServiceReportSettings.Open("pro.dat", folder).DatabaseDriver);

            // The file is saved under a name with "Pro" appended, and Open on the plain name
            // "other.dat" must still read it.
            Assert.True(tvDataServiceReportSettings.Save(Path.Combine(folder, "other.datPro"), ref settings));
            Assert.Equal("db1", tvDataServiceReportSettings.Open(Path.Combine(folder, "other.dat")).DatabaseServer);
            // With no file under either name, Open returns defaults whose driver is "SQL Server".
            Assert.Equal("SQL Server", tvDataServiceReportSettings.Open(Path.Combine(folder, "none.dat")).DatabaseDriver);
        }

        [Fact]
        public void ImportCSV_LinesAsFields_QuotesStripped_MissingFileThrows()
        {
            string folder = NewFolder();
            // The first line quotes some of its fields, and the second has an empty third field
            // between two commas.
            File.WriteAllLines(Path.Combine(folder, "facilities.csv"), new[] { "\"North\",Hall A,\"Floor 1\",101", "South,Hall B,,202" });

            ArrayList lines = tvDataServiceImportCSV.Instance.LoadFromCSV(Path.Combine(folder, "facilities.csv"));

            Assert.Equal(2, lines.Count);
            // Quotes are stripped from each field, and an empty field comes back as "" rather than
            // being dropped.
            Assert.Equal(new[] { "North", "Hall A", "Floor 1", "101" }, (string[])lines[0]);
            Assert.Equal(new[] { "South", "Hall B", "", "202" }, (string[])lines[1]);
            // An empty path gives an empty list, while a path to a missing file throws
            // FileNotFoundException.
            Assert.Empty(tvDataServiceImportCSV.Instance.LoadFromCSV(string.Empty));
            Assert.Throws<FileNotFoundException>(() => tvDataServiceImportCSV.Instance.LoadFromCSV(Path.Combine(folder, "missing.csv")));
        }

        [Fact]
        public void Facilities_NewFacilitySavedToXml_EmptyNameAddsNothing()
        {
            string file = Path.Combine(NewFolder(), "facilities.xml");
            tvFacilityCollection facilities = new tvFacilityCollection();

            // Four name parts make a Room-level facility; the next test shows that two parts make
            // a Building.
            tvFacility room = tvDataServiceFacility.Instance.NewFacility(ref facilities, "North", "Hall A", "Floor 1", "101");
            // An empty second part returns null and adds nothing, which Assert.Single confirms
            // after the call.
            Assert.Null(tvDataServiceFacility.Instance.NewFacility(ref facilities, "North", string.Empty));
            tvDataServiceFacility.Instance.SaveToXML(facilities, file);

            Assert.Equal(tvFacilityLevel.Room, room.FacilityLevel);
            Assert.Single(facilities);
            // The bytes 1, 0 are put in front of the room's own bytes, and reading the result with
            // FacilityCollectionGet must give back a Room.
            byte[] record = new byte[] { 1, 0 }.Concat(room.ToBytes()).ToArray();
            BinaryReader reader = new BinaryReader(new MemoryStream(record));
            Assert.Equal(tvFacilityLevel.Room, tvFacilityCollection.FacilityCollectionGet(ref reader)[0].FacilityLevel);
            DataSet written = new DataSet();
            // Reading the saved file back as a DataSet yields a "Facilities" table whose first row
            // holds the four name parts in order.
            written.ReadXml(file);
            Assert.Equal(new object[] { "North", "Hall A", "Floor 1", "101" }, written.Tables["Facilities"].Rows[0].ItemArray);
        }

        [Fact]
        public void Facilities_GetFacilitySavedInProjectTable()
        {
            DataSet project = new DataSet();
            // The schema is loaded from the test output folder so the project already has a
            // Facilities table; SaveInDataTable must fill and return that same instance.
            project.ReadXmlSchema(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Facilities.xsd"));
            tvFacilityCollection facilities = new tvFacilityCollection();
            facilities.Add(tvDataServiceFacility.Instance.GetFacility("North", "Hall A"));
            facilities.Add(tvDataServiceFacility.Instance.GetFacility("North", "Hall A", "Floor 1", "101"));

            DataTable table = tvDataServiceFacility.Instance.SaveInDataTable(facilities, project);

            Assert.Equal(tvFacilityLevel.Building, facilities[0].FacilityLevel);
            Assert.Same(project.Tables["Facilities"], table);
            // A facility without a room part is stored as DBNull in the Room column, not as an
            // empty string.
            Assert.Equal(DBNull.Value, table.Rows[0]["Room"]);
            Assert.Equal("101", table.Rows[1]["Room"]);
        }

        [Fact]
        public void MonitorLog_TransmitAndReceiveLines()
        {
            string folder = NewFolder();
            tvMonitorActive monitor = new tvMonitorActive { SerialNumber = "A100" };
            tvDeviceCommand command = new tvDeviceCommand("Power", new byte[] { (byte)'B', 0, 0, 0, 0 }, new byte[] { 1 });

            // The calls run in order: open, one transmit entry, one receive entry, then close, and
            // only after that is the file read.
            tvDataServiceLog.Instance.EventLogOpen(folder, "monitor.log");
            tvDataServiceLog.Instance.EventLogTransmit(monitor, command);
            tvDataServiceLog.Instance.EventLogReceive(monitor, command);
            tvDataServiceLog.Instance.EventLogClose();

            string[] lines = File.ReadAllLines(Path.Combine(folder, "monitor.log"));
            // Each call writes one line, and the receive line ends with the serial number, the
            // command name and 1.
            Assert.Equal(2, lines.Length);
            Assert.EndsWith(",A100,Power,1", lines[1]);
        }

        [Fact]
        public void Logger_SaveReplaces_EventAppends_EventFileWritesBytes()
        {
            string file = Path.Combine(NewFolder(), "events.log");

            // The second LogSave replaces the whole file, so "old" is gone and "first" is the
            // first line.
            tvDataServiceLogger.LogSave(file, "old\n");
            tvDataServiceLogger.LogSave(file, "first\n");
            tvDataServiceLogger.LogEvent(file, "Connect", "10.0.0.5");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal("first", lines[0]);
            // The event name is padded to 30 characters before the data; what comes before the
            // name is not checked.
            Assert.EndsWith("Connect".PadRight(30) + "10.0.0.5", lines[1]);
            // LogEventFile replaces the file's whole content with the raw bytes given.
            tvDataServiceLogger.LogEventFile(file, new byte[] { 1, 2 });
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(file));
        }

        [Fact]
        public void TekMonitorEventLog_WrittenToCommonApplicationData()
        {
            // The folder is shared by the machine and is created first, so the write has somewhere
            // to go.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MineTix");
            // A GUID makes the text unique, so the EndsWith check identifies this run's entry even
            // though the file keeps earlier content.
            string text = "test " + Guid.NewGuid();
            Directory.CreateDirectory(folder);

            Assert.True(tvDataServiceTekMonitorEvent.WriteLogData(text));

            // The entry is appended with a CRLF line ending.
            Assert.EndsWith(text + "\r\n", File.ReadAllText(Path.Combine(folder, "log.txt")));
        }

        [Fact]
        public void MacroLibrary_XmlFileReadIntoMacros_DtdRefused()
        {
            string folder = NewFolder();
            string body = "<tvMacroLibrary><ScriptLibraryName>Lobby</ScriptLibraryName><DeviceDriver>projector.tvd</DeviceDriver>"
                + "<ScriptCollection><tvMacro><MacroName>Power On</MacroName><StreamBuffer>AQI=</StreamBuffer></tvMacro></ScriptCollection></tvMacroLibrary>";
            File.WriteAllText(Path.Combine(folder, "lobby.xml"), body);
            // The same body with a DOCTYPE declaration in front must be refused with
            // InvalidOperationException.
            File.WriteAllText(Path.Combine(folder, "dtd.xml"), "<!DOCTYPE tvMacroLibrary []>" + body);

            tvMacroLibrary library = new tvMacroLibrary().OpenScriptLibraryXML(Path.Combine(folder, "lobby.xml"));

            // ScriptLibraryFilePathName is set to the path the library was opened from.
            Assert.Equal(new object[] { "Lobby", "projector.tvd", Path.Combine(folder, "lobby.xml") }, new object[] { library.ScriptLibraryName, library.DeviceDriver, library.ScriptLibraryFilePathName });
            Assert.Equal("Power On", library.ScriptCollection[0].MacroName);
            Assert.Equal(new byte[] { 1, 2 }, library.ScriptCollection[0].StreamBuffer);
            Assert.Throws<InvalidOperationException>(() => new tvMacroLibrary().OpenScriptLibraryXML(Path.Combine(folder, "dtd.xml")));
        }

        [Fact]
        public void Shell_FoldersFileNameAndExecute()
        {
            string file = Path.Combine(NewFolder(), "notes.txt");
            File.WriteAllText(file, "x");
            tvShell32Access shell = new tvShell32Access();

            Assert.True(Path.IsPathRooted(shell.GetAppDataPath()));
            Assert.True(Path.IsPathRooted(shell.GetProgramPath()));
            // GetFileDescriptor gives the bare file name, without the folder.
            Assert.Equal("notes.txt", shell.GetFileDescriptor(file));
            Assert.NotNull(shell.GetFileIcon(file));
            // A missing file gives no icon, and FileExecute returns false for it.
            Assert.Null(shell.GetFileIcon(file + ".missing"));
            Assert.False(shell.FileExecute(file + ".missing"));

            // The host's Linked Files list shows the links to files that exist.
            mineTix.Common.WinControls.ucMonitorDataList links = new mineTix.Common.WinControls.ucMonitorDataList { IconicMode = true };
            // Of the two paths, only the existing one is kept, so MonitorDataGet returns a single
            // entry.
            links.MonitorDataShow(new ArrayList { file, file + ".missing" }, true);
            Assert.Equal(new ArrayList { file }, links.MonitorDataGet());
            // Only the dropped paths are kept, so a drop from the shell copies.
            System.Windows.Forms.DragEventArgs drag = new System.Windows.Forms.DragEventArgs(new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.FileDrop, new[] { file }), 0, 0, 0, System.Windows.Forms.DragDropEffects.All, System.Windows.Forms.DragDropEffects.None);
            // The DragEnter handler is private, so the test calls it through reflection with the
            // control as sender; the drag offers every effect, and the handler must choose Copy.
            typeof(mineTix.Common.WinControls.ucMonitorDataList).GetMethod("lvList_DragEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(links, new object[] { links, drag });
            Assert.Equal(System.Windows.Forms.DragDropEffects.Copy, drag.Effect);
        }
    }
}
