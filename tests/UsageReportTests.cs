using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Common.Driver;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// The daily usage report and its mail. The mail tests need the SMTP server that .ci/run
    /// starts on 127.0.0.1 (port in SMTP_TEST_PORT), which keeps what it receives in the
    /// maildir named by SMTP_TEST_MAILDIR, and a display (xvfb-run) for the message box.
    /// The report test needs the database that .ci/db-up starts. It shares a collection with the
    /// other tests of the event database, as the backend mode of tvDataServiceTekMonitorEvent is
    /// one static for all callers.
    /// </summary>
    [Collection("TekMonitorEvent database")]
    public class UsageReportTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public UsageReportTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void DailySummary_ReportHasAHeaderAndOneLinePerSummaryRow()
        {
            string serial = "R" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string projectName = "Site " + serial;
            tvReportSettings settings = new tvReportSettings
            {
                OdbcEnabled = true,
                DatabaseDriver = "MariaDB Unicode",
                DatabaseServer = Setting("MINETIX_DB_HOST", "127.0.0.1"),
                DatabaseName = "TekMonitorEvents",
                DatabaseUserName = Setting("MINETIX_DB_USER", "minetix"),
                DatabasePassword = Setting("MINETIX_DB_PASSWORD", "minetix")
            };
            tvMonitorActive monitor = new tvMonitorActive { SerialNumber = serial, Name = "Lobby", Location = "North, \"A\" wing", Building = "B1", Group = "G", RoomName = "101", IPAddress = "10.0.0.5" };
            tvPort host = new tvPort("Host", 0);
            host.Commands.Add(new tvDeviceCommand("Power", new byte[] { (byte)'A', 0, (byte)tvDeviceCommandType.tvDeviceCommandString, 1, 0 }, new byte[] { (byte)'O', (byte)'n' }));
            host.Commands.Add(new tvDeviceCommand("Input", new byte[] { (byte)'A', 0, (byte)tvDeviceCommandType.tvDeviceCommandString, 2, 0 }, new byte[] { (byte)'V', (byte)'1' }));
            monitor.Ports.Add(host);
            tvMonitorCollection monitors = new tvMonitorCollection();
            monitors.Add(monitor);
            tvProject project = new tvProject();

            tvDataServiceTekMonitorEvent.SaveAssets(settings.ConnectionString, monitors, projectName, settings.OdbcEnabled);
            Assert.True(new tvTekMonitorEventLogger().LogEvent(monitor, settings));
            string[] lines = tvDataServiceTekMonitorEvent.DailySummary(settings.ConnectionString, projectName, ref project)
                .Split(new[] { "\r\n" }, StringSplitOptions.None);

            // The header, a line per summary row (one per event of the project's monitors), and
            // nothing after the last line break.
            Assert.Equal(4, lines.Length);
            Assert.Equal("EventId,SerialNumber,MonitorName,Location,Building,GroupName,Room,IPAddress,EventTimeStamp,PortName,CommandName,CommandValue", lines[0]);
            Assert.Matches("^[0-9]+," + serial + ",Lobby,\"North, \"\"A\"\" wing\",B1,G,101,10\\.0\\.0\\.5,[^,]+,Host,Power,On$", lines[1]);
            Assert.EndsWith(",Host,Input,V1", lines[2]);
            Assert.Equal("", lines[3]);
        }

        [Fact]
        public void MailReport_DeliversOneMessageWithTheReportAttached()
        {
            string report = Path.Combine(_folder, "usage.csv");
            File.WriteAllText(report, "SerialNumber,Events\r\n\"TM, 1\",3\r\n");
            string to = Path.GetRandomFileName().Replace(".", "") + "@example.com";

            Assert.Null(Mail(Settings(int.Parse(Environment.GetEnvironmentVariable("SMTP_TEST_PORT")), to), report));

            string[] received = Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("SMTP_TEST_MAILDIR"), "new"))
                .Select(File.ReadAllText).Where(m => m.Contains("X-RcptTo: " + to)).ToArray();
            Assert.Single(received);
            Assert.Contains("Subject: Daily PrivaLia Report", received[0]);
            Match attachment = Regex.Match(received[0], "filename=usage\\.csv\r?\n\r?\n([A-Za-z0-9+/=\r\n]+)");
            Assert.Equal(File.ReadAllText(report), Encoding.UTF8.GetString(Convert.FromBase64String(attachment.Groups[1].Value)));
        }

        [Fact]
        public void MailReport_WithTheServerDown_ShowsTheSmtpError()
        {
            string report = Path.Combine(_folder, "usage.csv");
            File.WriteAllText(report, "SerialNumber\r\n");
            // A port that was free a moment ago: nothing listens there.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // Mono's SmtpException text for a send that could not connect.
            Assert.Equal("Message could not be sent.", Mail(Settings(port, "ops@example.com"), report));
        }

        private static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// No user name or password, so MailReport takes its default credentials branch.
        /// </summary>
        private static tvReportSettings Settings(int port, string to)
        {
            tvReportSettings settings = new tvReportSettings();
            settings.SmtpServer = "127.0.0.1";
            settings.SmtpOutgoingPort = port;
            settings.EmailFrom = "privalia@example.com";
            settings.EmailTo = to;
            return settings;
        }

        /// <summary>
        /// Runs MailReport and closes the message box it shows on an SmtpException, when it also
        /// returns false. Returns the box's text (Mono's MessageBoxForm keeps it in msgbox_text),
        /// or null when none was shown.
        /// </summary>
        private static string Mail(tvReportSettings settings, string report)
        {
            string text = null;
            bool result = false;
            Exception error = null;
            Thread run = new Thread(() =>
            {
                try { result = tvDataServiceTekMonitorEvent.MailReport(settings, report); }
                catch (Exception ex) { error = ex; }
            });
            run.SetApartmentState(ApartmentState.STA);
            run.Start();
            while (!run.Join(100))
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (text == null && box.IsHandleCreated && box.GetType().Name == "MessageBoxForm")
                    {
                        text = (string)box.GetType().GetField("msgbox_text",
                            BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.BeginInvoke((Action)box.Close);
                    }
                }
            }
            Assert.Null(error);
            Assert.Equal(text == null, result);
            return text;
        }
    }
}
