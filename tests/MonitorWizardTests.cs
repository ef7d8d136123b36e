/*
 * A test runs the monitor configuration wizard in a temporary folder seeded with one monitor
 * template and one device template. It clicks through every page on the test's own thread, then
 * checks the template files and the event that the finish button produces. Message boxes raised
 * during a click are answered by a UI timer, which can fire only while a modal loop, such as the
 * box's own, pumps messages. The timer and the copied top-bar pictures are cleaned up in a finally
 * block even when a step fails.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Common.MonitorConfiguration;
using mineTix.Common.WinControls;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// Drives the monitor configuration wizard as a user would: pick the starting templates,
    /// enter values on the pages, then save both templates and make a phantom monitor.
    /// </summary>
    public class MonitorWizardTests
    {
        [Fact]
        public void Wizard_SavesTemplatesAndRaisesPhantomMonitor()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string templates = Path.Combine(folder, "Templates");
            string drivers = Path.Combine(folder, "Drivers");
            Directory.CreateDirectory(templates);
            Directory.CreateDirectory(drivers);
            // One saved template of each kind gives each template list exactly one item, which the
            // steps select as item 0.
            tvMonitorSettings startMonitor = new tvMonitorSettings { TemplateName = "Base", MonitorName = "Lobby", FileName = Path.Combine(templates, "Base.mtp") };
            tvDataServiceMonitorSettings.Save(ref startMonitor);
            tvDeviceSettings startDevice = new tvDeviceSettings { TemplateName = "BaseDev", FileName = Path.Combine(templates, "BaseDev.dtp") };
            tvDataServiceDeviceSettings.Save(ref startDevice);

            // Template and driver paths point into the temporary folder, so the templates the
            // wizard lists and saves live there.
            tvPrivaLiaSettings settings = new tvPrivaLiaSettings(folder) { PathTemplates = templates, PathDrivers = drivers };
            tvProject project = new tvProject { FileName = Path.Combine(folder, "site.tvp") };
            // The hierarchy table has only its columns and no rows.
            DataTable hierarchy = new DataTable();
            foreach (string column in new[] { "Project", "Location", "Building", "Group", "Room Name" })
                hierarchy.Columns.Add(column);

            // The wizard reads its top-bar pictures from the program's folder, which under the
            // test runner is the runner's own folder; the pictures are put there for the test.
            string[] pictures = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "TWtopbar*.jpg")
                .Select(p => Path.Combine(Application.StartupPath, Path.GetFileName(p)))
                .Where(p => !File.Exists(p)).ToArray();
            // Only pictures missing from the startup folder are copied, and only those are deleted
            // afterwards, so files already there are left alone.
            foreach (string picture in pictures)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(picture)), picture);

            // Started before the wizard is built, so boxes raised while it loads or during any
            // click are answered.
            Timer answer = AnswerMessageBoxes();
            frmMonitorWizard wizard = new frmMonitorWizard(ref settings);
            tvWizardLoadEventArgs raised = null;
            // Keeps the last event raised; Finish with the phantom option is expected to raise one
            // that carries the new monitor.
            wizard.WizardEvent += (sender, e) => raised = e;
            try
            {
                // MonitorAdd is expected to return with the wizard shown, since the steps that
                // follow run on this thread after it.
                wizard.MonitorAdd(ref project, hierarchy);

                // Both template lists contain a list named lvList, so each search starts from its
                // own list control.
                Find<ListView>(Find<ucWizardMonitorTemplateList>(wizard, "ucMonitorTemplates"), "lvList").Items[0].Selected = true;
                Find<ListView>(Find<ucWizardDeviceTemplateList>(wizard, "ucDeviceTemplates"), "lvList").Items[0].Selected = true;
                Next(wizard);                                   // location
                Next(wizard);                                   // host settings
                // The server name field becomes the saved template's MonitorName and txtField0 its
                // SMTPServer, as the assertions below expect.
                Find<TextBox>(wizard, "txtServerName").Text = "Hall 2";
                Find<TextBox>(wizard, "txtField0").Text = "smtp.example.org";
                Find<CheckBox>(wizard, "chkEnableMotionOffTimer").Checked = true;
                Next(wizard);                                   // hardware and drivers
                Next(wizard);                                   // scripting
                Next(wizard);                                   // inputs and events
                // Event combo index 2 is expected to come back as the device template's
                // MacroStartNumber of 2.
                Find<ComboBox>(wizard, "cboEvent0").SelectedIndex = 2;
                Next(wizard);                                   // schedules
                Next(wizard);                                   // save and store
                Find<TextBox>(wizard, "txtMonitorTemplateName").Text = "Hall";
                Find<TextBox>(wizard, "txtDeviceTemplateName").Text = "HallDev";
                Find<CheckBox>(wizard, "chkSaveMonitorTemplate").Checked = true;
                Find<CheckBox>(wizard, "chkSaveDeviceTemplate").Checked = true;
                // With this option chosen, Finish is expected to raise WizardEvent carrying one
                // phantom monitor.
                Find<RadioButton>(wizard, "rbSaveToPhantomMonitor").Checked = true;
                Find<Button>(wizard, "cmdFinish").PerformClick();
            }
            finally
            {
                // Runs even when a step throws, so the answering timer and copied pictures don't
                // outlive the test.
                answer.Stop();
                wizard.Close();
                foreach (string picture in pictures)
                    File.Delete(picture);
            }

            // Each template file is named after the name typed on the last page, with the same
            // extension used for the seeds.
            tvMonitorSettings savedMonitor = tvDataServiceMonitorSettings.Open(Path.Combine(templates, "Hall.mtp"));
            Assert.Equal("Hall 2", savedMonitor.MonitorName);
            Assert.Equal("smtp.example.org", savedMonitor.SMTPServer);
            Assert.True(savedMonitor.EnableMotionOffTimer);
            Assert.Equal("HallDev", savedMonitor.DeviceTemplateName);
            Assert.Equal(2, tvDataServiceDeviceSettings.Open(Path.Combine(templates, "HallDev.dtp")).MacroStartNumber);
            Assert.NotNull(raised);
            // Single fails unless exactly one monitor came with the event.
            Assert.IsType<tvMonitorPhantom>(raised.Monitors.Cast<IMonitor>().Single());
        }

        private static void Next(Form wizard)
        {
            Find<Button>(wizard, "cmdNext").PerformClick();
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // First, not Single, so a name repeated in nested controls takes the first match in
            // search order.
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Message boxes the wizard opens (confirmations and notices) are answered Yes or OK.
        /// </summary>
        private static Timer AnswerMessageBoxes()
        {
            // A Windows Forms timer ticks on the UI thread, so its clicks happen between messages
            // of whichever modal loop is running.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form[] forms;
                try
                {
                    // Copying to an array first lets a click close a form without changing the
                    // collection being walked.
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    return;                                     // tests on other threads opened or closed a form
                }
                foreach (Form open in forms)
                {
                    // Message box forms are picked out by their type's full name rather than by a
                    // type reference.
                    if (!open.GetType().FullName.Contains("MessageBox"))
                        continue;
                    // Ampersands mark access keys and are dropped, so "&Yes" and "Yes" both match;
                    // buttons other than Yes or OK are never clicked.
                    Button button = open.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "OK");
                    if (button != null)
                        button.PerformClick();
                }
            };
            timer.Start();
            // The caller gets the timer and has to stop it; nothing in the handler stops it.
            return timer;
        }
    }
}
