/*
 * Integration tests that drive the mineTix data services against live databases: an event database
 * reached with ODBC or without it, and a driver library picked by the selector TestLocal. The
 * helpers build the connection settings from environment variables with fallbacks, open ODBC
 * connections for direct SQL, and build a sample monitor. Each test calls a service, then checks
 * its result against direct queries or against a second read through the services. Names from
 * NewSerial keep one run's rows apart from another's. The manufacturer tests use fixed IDs written
 * with REPLACE instead.
 */
using System;
using System.Data.Odbc;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Common.Driver;
using mineTix.Common.SerialCommunication;
using mineTix.Common.WinControls;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// Runs against the databases that .ci/db-up starts: MariaDB (ODBC) and the SQL Server
    /// stand-in on this machine. MINETIX_DB_HOST, MINETIX_DB_USER and MINETIX_DB_PASSWORD name
    /// the server and the login (127.0.0.1, minetix, minetix).
    /// </summary>
    public class DatabaseTests
    {
        // Driver library selector 4: "(local)", database MineTixDriverLibraryTest.
        private const int TestLocal = 4;

        private static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// The odbc flag only sets OdbcEnabled, so the two-case theories run the same service code
        /// once with ODBC and once without. Server, user and password come from the same variables
        /// that Open uses, so both paths reach the same database.
        /// </summary>
        private static tvReportSettings EventDatabase(bool odbc)
        {
            return new tvReportSettings
            {
                OdbcEnabled = odbc,
                DatabaseDriver = "MariaDB Unicode",
                DatabaseServer = Setting("MINETIX_DB_HOST", "127.0.0.1"),
                DatabaseName = "TekMonitorEvents",
                DatabaseUserName = Setting("MINETIX_DB_USER", "minetix"),
                DatabasePassword = Setting("MINETIX_DB_PASSWORD", "minetix"),
                UseIntegratedSecurity = true
            };
        }

        /// <summary>
        /// Builds the ODBC string from the same settings as EventDatabase. The connection is
        /// returned open, and the caller must dispose it, as Query does.
        /// </summary>
        private static OdbcConnection Open(string database)
        {
            OdbcConnection connection = new OdbcConnection("DRIVER={MariaDB Unicode};SERVER=" + Setting("MINETIX_DB_HOST", "127.0.0.1") + ";DATABASE=" + database
                + ";USER=" + Setting("MINETIX_DB_USER", "minetix") + ";PASSWORD=" + Setting("MINETIX_DB_PASSWORD", "minetix") + ";");
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs one statement and returns ExecuteScalar's first column of the first row, or null
        /// when there is no row. Every value is added under the name "p", because ODBC binds
        /// parameters by position to the ? markers, so values must be passed in the order of the
        /// markers.
        /// </summary>
        private static object Query(string database, string sql, params object[] values)
        {
            using (OdbcConnection connection = Open(database))
            {
                OdbcCommand command = new OdbcCommand(sql, connection);
                foreach (object value in values)
                {
                    command.Parameters.AddWithValue("p", value);
                }
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Builds a monitor with port "Host" (number 0), holding the commands Power and Input, and
        /// port "Sec. LED" (number 1), holding one command. The event tests count on the two Host
        /// commands: a first log writes 2 rows.
        /// </summary>
        private static tvMonitorActive Monitor(string serialNumber)
        {
            tvMonitorActive monitor = new tvMonitorActive { SerialNumber = serialNumber, Name = "Lobby " + serialNumber, Location = "North", Building = "B1", Group = "G", RoomName = "101", IPAddress = "10.0.0.5" };
            tvPort host = new tvPort("Host", 0);
            host.Commands.Add(new tvDeviceCommand("Power", new byte[] { (byte)'A', 0, (byte)tvDeviceCommandType.tvDeviceCommandString, 1, 0 }, new byte[] { (byte)'O', (byte)'n', 0 }));
            host.Commands.Add(new tvDeviceCommand("Input", new byte[] { (byte)'A', 0, (byte)tvDeviceCommandType.tvDeviceCommandString, 2, 0 }, new byte[] { (byte)'V', (byte)'1', 0 }));
            monitor.Ports.Add(host);
            tvPort led = new tvPort("Sec. LED", 1);
            led.Commands.Add(new tvDeviceCommand("Led", new byte[] { (byte)'A', 1, (byte)tvDeviceCommandType.tvDeviceCommandString, 1, 0 }, new byte[] { (byte)'1', 0 }));
            monitor.Ports.Add(led);
            return monitor;
        }

        /// <summary>
        /// "T" and the first 12 hex digits of a GUID without hyphens, 13 characters in all. It also
        /// serves as a driver name and as a manufacturer name, so queries filtered on it see only
        /// this run's rows.
        /// </summary>
        private static string NewSerial()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        [Fact]
        public void MonitorEvents_FirstSightLogsAllCommands_LaterOnlyChanges()
        {
            // ODBC is enabled here, so this test covers the ODBC event path only.
            tvReportSettings settings = EventDatabase(true);
            string serial = NewSerial();
            tvMonitorActive monitor = Monitor(serial);
            tvTekMonitorEventLogger logger = new tvTekMonitorEventLogger();

            Assert.True(logger.LogEvent(monitor, settings));
            // The "Sec. LED" port is never logged.
            Assert.Equal(2L, Convert.ToInt64(Query("TekMonitorEvents", "SELECT COUNT(*) FROM TekMonitorEventLog WHERE SerialNumber = ?", serial)));

            // Only the value of Input changes (V1 to V2) while Power stays as it was, so the
            // second log must add exactly one row: 2 + 1 = 3.
            monitor.Ports[0].Commands[1] = new tvDeviceCommand("Input", new byte[] { (byte)'A', 0, (byte)tvDeviceCommandType.tvDeviceCommandString, 2, 0 }, new byte[] { (byte)'V', (byte)'2', 0 });
            Assert.True(logger.LogEvent(monitor, settings));

            Assert.Equal(3L, Convert.ToInt64(Query("TekMonitorEvents", "SELECT COUNT(*) FROM TekMonitorEventLog WHERE SerialNumber = ?", serial)));
            // The highest EventId is the row just written, so it must be the changed command.
            Assert.Equal("Input", Query("TekMonitorEvents", "SELECT CommandName FROM TekMonitorEventLog WHERE SerialNumber = ? ORDER BY EventId DESC LIMIT 1", serial));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AssetsUpdated_AndUsageSummaryOfTheProjectComesBackWithTheLoggedRows(bool odbc)
        {
            tvReportSettings settings = EventDatabase(odbc);
            string serial = NewSerial();
            string projectName = "Site " + serial;
            tvMonitorActive monitor = Monitor(serial);
            tvMonitorCollection monitors = new tvMonitorCollection();
            monitors.Add(monitor);
            tvProject project = new tvProject();

            // SaveAssets writes the asset row first. LogEvent then logs the two Host commands, and
            // DailySummary builds the report text for the project name, which is unique to this
            // run.
            tvDataServiceTekMonitorEvent.SaveAssets(settings.ConnectionString, monitors, projectName, settings.OdbcEnabled);
            Assert.True(new tvTekMonitorEventLogger().LogEvent(monitor, settings));
            string report = tvDataServiceTekMonitorEvent.DailySummary(settings.ConnectionString, projectName, ref project);

            Assert.Equal("North", Query("TekMonitorEvents", "SELECT Location FROM TekMonitorAsset WHERE SerialNumber = ? AND ProjectName = ?", serial, projectName));
            Assert.Contains("Lobby " + serial, report);
            Assert.Contains("Power", report);
            Assert.Contains("Input", report);
            // EventCount 2 matches the two commands that LogEvent logged for this serial.
            Assert.Equal(2, Convert.ToInt32(Query("TekMonitorEvents", "SELECT EventCount FROM TekMonitorDailySummary WHERE SerialNumber = ?", serial)));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TestDataConnection_OnAWrongDatabase_ReturnsFalseWithTheServersMessage(bool odbc)
        {
            tvReportSettings settings = EventDatabase(odbc);
            // Only the database name is wrong; server and login stay valid, so the failure must
            // come from the server, and its message has to name the database.
            settings.DatabaseName = "NoSuchDatabase";

            Assert.False(settings.TestDataConnection());
            Assert.Contains("NoSuchDatabase", settings.LastErrorMessage);
        }

        [Fact]
        public void SerialDriver_SavedReadBackUpdatedAndDeleted()
        {
            string driverName = NewSerial();
            // The driver name is unique to this run. The lookups below go by DeviceBaseID, which
            // is read from device after the save.
            tvDeviceSerial device = new tvDeviceSerial { FileName = driverName + ".drv", Manufacturer = "Acme", DriverName = driverName, Models = "X1,X2", Version = "1.0", Description = "Projector", DeviceNotes = "notes", InternalComments = "none", LampReset = 3 };
            device.SerialSettings.BaudRate = tvSerialSpeed.Baud019200;
            tvDeviceCommandSerial power = new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandByte, "Power") { Transmit = "PWR", Receive = "OK", Operation = 1 };
            power.Options.Add(new tvDeviceCommandSerialOption("On") { Transmit = "1", Receive = "OK", Feedback = "on" });
            power.Options.Add(new tvDeviceCommandSerialOption("Off") { Transmit = "0", Receive = "OK", Feedback = "off" });
            device.Commands.Add(power);

            // The device is passed by ref, and the test relies on DeviceBaseID after the save to
            // find the stored driver.
            Assert.True(tvDataServiceDevice.SQLDriverSave(TestLocal, ref device));

            tvDeviceSerial read = tvDataServiceDevice.SQLGetDeviceSerialByID(TestLocal, device.DeviceBaseID);
            // Comparing arrays checks four fields in one assertion: name, models, lamp reset and
            // baud rate.
            Assert.Equal(new object[] { driverName, "X1,X2", 3, tvSerialSpeed.Baud019200 }, new object[] { read.DriverName, read.Models, read.LampReset, read.SerialSettings.BaudRate });
            tvDeviceCommandSerial readPower = (tvDeviceCommandSerial)read.Commands[0];
            Assert.Equal(new object[] { "PWR", "OK", 1 }, new object[] { readPower.Transmit, readPower.Receive, readPower.Operation });
            Assert.Equal(new[] { "On", "Off" }, new[] { readPower.Options[0].Name, readPower.Options[1].Name });
            bool inCollection = false;
            // Scans the full library list; a null entry is skipped, not dereferenced.
            foreach (tvDeviceBase listed in tvDataServiceDevice.SQLGetDeviceBaseCollectionAll(TestLocal))
            {
                inCollection |= listed != null && listed.DeviceBaseID == device.DeviceBaseID;
            }
            Assert.True(inCollection);

            // The update changes one field of the driver, one field of the command, and drops the
            // "Off" option. The re-read checks that each change reached the database: one option
            // left.
            read.Description = "Updated";
            readPower.Transmit = "POWER";
            readPower.Options.RemoveAt(1);
            Assert.True(tvDataServiceDevice.SQLDriverSave(TestLocal, ref read));
            tvDeviceSerial updated = tvDataServiceDevice.SQLGetDeviceSerialByID(TestLocal, device.DeviceBaseID);
            Assert.Equal("Updated", updated.Description);
            Assert.Equal("POWER", ((tvDeviceCommandSerial)updated.Commands[0]).Transmit);
            Assert.Equal(1, updated.Commands[0].Options.Count);

            // After the delete, the lookup by ID must give null. The direct count also proves that
            // the command rows of that DeviceBaseID were removed.
            Assert.True(tvDataServiceDevice.SQLDriverDelete(TestLocal, ref updated));
            Assert.Null(tvDataServiceDevice.SQLGetDeviceSerialByID(TestLocal, device.DeviceBaseID));
            Assert.Equal(0L, Convert.ToInt64(Query("MineTixDriverLibraryTest", "SELECT COUNT(*) FROM DeviceCommandCollection WHERE DeviceBaseID = ?", device.DeviceBaseID)));
        }

        [Fact]
        public void DriversAndCommandsOfAManufacturer_ListedAndCommandUpdated()
        {
            // A unique manufacturer makes the filtered lists hold exactly this driver and its one
            // command.
            string manufacturer = NewSerial();
            tvDeviceSerial device = new tvDeviceSerial { FileName = "d.drv", Manufacturer = manufacturer, DriverName = "Beamer", Models = "B1", Version = "2.0", Description = "", DeviceNotes = "", InternalComments = "" };
            tvDeviceCommandSerial power = new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandByte, "Power") { Transmit = "PWR", Receive = "OK", Operation = 1 };
            power.Options.Add(new tvDeviceCommandSerialOption("On") { Transmit = "1", Receive = "OK", Feedback = "on" });
            power.Options.Add(new tvDeviceCommandSerialOption("Off") { Transmit = "0", Receive = "OK", Feedback = "off" });
            device.Commands.Add(power);
            Assert.True(tvDataServiceDevice.SQLDriverSave(TestLocal, ref device));
            tvDeviceBaseCollection devices = new tvDeviceBaseCollection();
            tvDeviceCommandCollection commands = new tvDeviceCommandCollection();

            Assert.True(tvDataServiceDevice.SQLGetCollection(TestLocal, ref devices, manufacturer));
            Assert.True(tvDataServiceDeviceCommand.SQLGetCollection(TestLocal, ref commands, manufacturer));
            // Expects one device, with the saved ID, and one command.
            Assert.Equal(new[] { 1, device.DeviceBaseID, 1 }, new[] { devices.Count, devices[0].DeviceBaseID, commands.Count });
            tvDeviceCommandSerial listed = (tvDeviceCommandSerial)commands[0];
            Assert.Equal(new object[] { "Power", 2 }, new object[] { listed.Name, listed.Options.Count });

            listed.Transmit = "POWER";
            // The command update names the driver by manufacturer, driver name and version, which
            // must match the saved values ("Beamer", "2.0").
            Assert.True(tvDataServiceDeviceCommand.SQLDriverUpdate(TestLocal, manufacturer, "Beamer", "2.0", listed));
            Assert.Equal("POWER", tvDataServiceDeviceCommand.SQLGetDeviceCommandSerialByID(TestLocal, listed.DeviceCommandID).Transmit);
            // The options are deleted by command ID before the driver is deleted, which leaves no
            // rows of this run behind.
            Assert.True(tvDataServiceDeviceCommandOption.SQLDeviceCommandOptionDeleteByCommandID(TestLocal, listed.DeviceCommandID));
            Assert.True(tvDataServiceDevice.SQLDriverDelete(TestLocal, ref device));
        }

        [Fact]
        public void ManufacturerLists_Load()
        {
            // REPLACE with fixed IDs 901 and 902 overwrites the rows on every run instead of
            // adding copies. The (short) casts make AddWithValue bind 16-bit values for those IDs.
            Query("MineTixDriverLibraryTest", "REPLACE INTO Manufacturer (ManufacturerID, ManufacturerName) VALUES (?, ?)", (short)901, "Acme Displays");
            Query("MineTixDriverLibraryTest", "REPLACE INTO ManufacturerModel (ManufacturerModelID, ManufacturerID, ModelGroup) VALUES (?, ?, ?)", 901, (short)901, "X Series");
            Query("MineTixDriverLibraryTest", "REPLACE INTO SerialManufacturer (SerialManufacturerID, SerialManufacturerName) VALUES (?, ?)", (short)902, "Acme Serial");
            tvManufacturerCollection manufacturers = new tvManufacturerCollection();
            tvSerialManufacturerCollection serialManufacturers = new tvSerialManufacturerCollection();
            tvDeviceManufacturerModelCollection models = new tvDeviceManufacturerModelCollection();

            Assert.True(tvDataServiceManufacturer.SQLGetCollection(TestLocal, ref manufacturers));
            Assert.True(tvDataServiceSerialManufacturer.SQLGetCollection(TestLocal, ref serialManufacturers));
            Assert.True(tvDataServiceManufacturerModel.SQLGetCollection(TestLocal, ref models));

            // Each flag turns true only if a listed entry matches both its ID and its name, so
            // other rows in the lists don't matter.
            bool manufacturer = false, serialManufacturer = false, model = false;
            foreach (tvManufacturer m in manufacturers)
            {
                manufacturer |= m.ManufacturerNumber == 901 && m.ManufacturerName == "Acme Displays";
            }
            foreach (tvSerialManufacturer m in serialManufacturers)
            {
                serialManufacturer |= m.SerialManufacturerNumber == 902 && m.SerialManufacturerName == "Acme Serial";
            }
            foreach (tvDeviceManufacturerModel m in models)
            {
                // The model list gives its manufacturer as a name, "Acme Displays", so this row
                // links model 901 to manufacturer 901.
                model |= m.DeviceManufacturer == "Acme Displays" && m.DeviceModelNumber == "X Series";
            }
            Assert.True(manufacturer);
            Assert.True(serialManufacturer);
            Assert.True(model);
        }

        [Fact]
        public void DeviceHeader_ShowsTheSerialManufacturersOfTheLibrary()
        {
            // Makes sure serial manufacturer 903 is in the library before the header loads its
            // list.
            Query("MineTixDriverLibraryTest", "REPLACE INTO SerialManufacturer (SerialManufacturerID, SerialManufacturerName) VALUES (?, ?)", (short)903, "Header Serial");
            // Declared as IDeviceDriver because DeviceHeaderShow takes the driver by ref with that
            // type.
            IDeviceDriver device = new tvDeviceSerial { SerialManufacturerID = 903 };
            ucDeviceHeader header = new ucDeviceHeader();

            header.DeviceHeaderShow(TestLocal, ref device);

            // The list is selected on the driver's manufacturer only when the library returned it.
            Assert.Equal(903, header.SerialManufacturer);
        }
    }
}
