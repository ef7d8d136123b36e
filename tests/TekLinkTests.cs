using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.CommunicationService;
using mineTix.Common.DataService;
using mineTix.StandIns;
using tekLink;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// tekLink's job against the monitor stand-in on 127.0.0.1 (a free port). Needs a display
    /// (xvfb-run) for the message boxes and mono on the path for the tekLink starts.
    /// </summary>
    public class TekLinkTests : IDisposable
    {
        private const int PASSCODE = 6373;
        // System power "On" (a control, 'D') and "Enable Usage Report" (a location setting, 'S'),
        // as tvServerCommandHelper writes them.
        private static readonly byte[] POWER_ON = { (byte)'D', 0x00, (byte)'O', 0x00, 0x01 };
        private static readonly byte[] USAGE_REPORT_ON = { (byte)'S', 0x00, 0x00, 0x12, 0x01 };

        private readonly MonitorStandIn _monitor = new MonitorStandIn("127.0.0.1", 0, PASSCODE);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public TekLinkTests()
        {
            _monitor.Start();
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            _monitor.Stop();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void MacroExecute_SendsEveryStepToTheMonitor()
        {
            tvTekLinkMacro macro = Macro(Step(POWER_ON, PASSCODE), Step(USAGE_REPORT_ON, PASSCODE));
            macro.NotifyOnSuccessfulCompletion = true;

            Assert.Equal("test macro execution complete.", Execute(macro));
            Assert.Equal(new[] { tvServerOperationalCommand.setControlOne, tvServerOperationalCommand.setLocationOne },
                _monitor.Received);
        }

        [Fact]
        public void MacroExecute_StopsAtTheFirstFailingStep()
        {
            string box = Execute(Macro(Step(POWER_ON, PASSCODE), Step(POWER_ON, PASSCODE + 1),
                Step(USAGE_REPORT_ON, PASSCODE)));

            Assert.Equal("Not All Commands Executed", box);
            Assert.Equal(new[] { tvServerOperationalCommand.setControlOne }, _monitor.Received);
        }

        [Fact]
        public void TekLinkStart_RewritesTheSettingsFileOnlyWhenTheNameChanges()
        {
            string first = Save("first.tlk");
            string second = Save("second.tlk");
            string settingsFolder = Path.Combine(_folder, "MineTix", "TekLink");
            string settingsFile = Path.Combine(settingsFolder, "teklink.dat");
            DateTime old = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // A missing file reads as no macro, for which tekLink shows "Unable to read file".
            Assert.Null(new tvDataServiceTekLink().FileOpen(Path.Combine(_folder, "missing.tlk")));

            StartTekLink(first);
            Assert.Equal(first, tvDataServiceTekLinkSettings.Open("teklink.dat", settingsFolder).LastFileOpened);
            File.SetLastWriteTimeUtc(settingsFile, old);

            // Without an argument the remembered macro runs again, under the same name.
            StartTekLink(null);
            Assert.Equal(4, _monitor.Received.Length);
            Assert.Equal(old, File.GetLastWriteTimeUtc(settingsFile));

            StartTekLink(second);
            Assert.Equal(second, tvDataServiceTekLinkSettings.Open("teklink.dat", settingsFolder).LastFileOpened);
        }

        private tvTekLinkMacroElement Step(byte[] header, int passCode)
        {
            return new tvTekLinkMacroElement
            {
                IPAddress = "127.0.0.1",
                PortPatrol = _monitor.Port,
                PassCode = passCode,
                CommandHeader = header
            };
        }

        private static tvTekLinkMacro Macro(params tvTekLinkMacroElement[] steps)
        {
            tvTekLinkMacro macro = new tvTekLinkMacro("test macro");
            foreach (tvTekLinkMacroElement step in steps)
                macro.Steps.Add(step);
            return macro;
        }

        private string Save(string name)
        {
            string fileName = Path.Combine(_folder, name);
            new tvDataServiceTekLink().FileSave(fileName, Macro(Step(POWER_ON, PASSCODE), Step(USAGE_REPORT_ON, PASSCODE)));
            return fileName;
        }

        /// <summary>
        /// Runs MacroExecute and closes the message box it shows, if any. Returns the box's
        /// text (Mono's MessageBoxForm keeps it in msgbox_text), or null when none was shown.
        /// </summary>
        private static string Execute(tvTekLinkMacro macro)
        {
            string text = null;
            Thread run = new Thread(() => frmTekLink.MacroExecute(macro));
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
            return text;
        }

        /// <summary>
        /// Starts tekLink.exe as a user does, with the common application-data folder of the shell
        /// stand-in (XDG_DATA_HOME) in the test folder.
        /// </summary>
        private void StartTekLink(string macroFile)
        {
            string tekLinkExe = new Uri(typeof(frmTekLink).Assembly.CodeBase).LocalPath;
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + tekLinkExe + "\"" + (macroFile == null ? "" : " \"" + macroFile + "\""))
            {
                UseShellExecute = false
            };
            start.EnvironmentVariables["XDG_DATA_HOME"] = _folder;
            using (Process tekLinkProcess = Process.Start(start))
            {
                if (!tekLinkProcess.WaitForExit(30000))
                {
                    tekLinkProcess.Kill();
                    Assert.Fail("tekLink did not end");
                }
            }
        }
    }
}
