/*
 * Checks that device templates, monitor templates, projects and driver files written by the data
 * services read back the same, and what the DCC and INF images contain. Round trips are checked
 * both by comparing ToBytes images and by reading named fields back. Each test writes into a new
 * random folder from NewFolder. DeviceTemplate builds the device template shared by the first two
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using mineTix.Common;
using mineTix.Common.DataService;
using mineTix.Common.Driver;
using mineTix.Common.MonitorConfiguration;
using Xunit;

namespace mineTix.Tests
{
    public class MonitorConfigurationTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string Hex(byte[] bytes)
        {
            // Hex strings let Assert.Contains look for one byte run inside another.
            return BitConverter.ToString(bytes);
        }

        /// <summary>
        /// A device template with a serial driver on serial 1, a status port and a named macro.
        /// </summary>
        private static tvDeviceSettings DeviceTemplate(string folder)
        {
            tvDeviceSettings device = new tvDeviceSettings { FileName = Path.Combine(folder, "device.dtp") };
            tvDeviceSerial projector = new tvDeviceSerial { DriverName = "Projector X" };
            projector.Commands.Add(new tvDeviceCommandSerial(tvDeviceCommandType.tvDeviceCommandByte, "Power"));
            // Port configuration 1 is given the serial driver under the port name Projector; the
            // tests read it back at the same index.
            device.PlatformConfiguration.PortConfigurations[1].SetDriver(projector, "Projector");
            // A status port numbered 74 is added; its command is found later by that number, not
            // by index.
            tvPortConfiguration status = new tvPortConfiguration(tvPortType.Status, 74, "Status") { Driver = new tvDeviceStatus() };
            status.Commands.Add(new tvDeviceCommandStatus(new byte[] { 68, 74, (byte)'B', 0, 0 }, "Lamp"));
            device.PlatformConfiguration.PortConfigurations.Add(status);
            device.Macros[0].MacroName = "Morning";
            return device;
        }

        [Fact]
        public void DeviceAndMonitorTemplates_SavedAndOpenedAgain_KeepPortsDriversMacroNamesAndMessages()
        {
            string folder = NewFolder();
            tvMonitorSettings host = new tvMonitorSettings { FileName = Path.Combine(folder, "host.mtp") };
            host.MessagesNormal[2] = "Lamp out";
            host.MessagesSecurity[4] = "Door open";
            tvDeviceSettings device = DeviceTemplate(folder);
            // Copies the host's message texts and the macro names into the device template, so the
            // platform configuration saved with it carries them.
            device.SetNames(host.MessagesNormal, host.MessagesSecurity, device.MaxMacros);

            Assert.True(tvDataServiceMonitorSettings.Save(ref host));
            Assert.True(tvDataServiceDeviceSettings.Save(ref device));
            tvMonitorSettings openedHost = tvDataServiceMonitorSettings.Open(host.FileName);
            tvPlatformConfiguration opened = tvDataServiceDeviceSettings.Open(device.FileName).PlatformConfiguration;

            // The opened platform configuration must give the same byte image as the one saved.
            Assert.Equal(device.PlatformConfiguration.ToBytes(), opened.ToBytes());
            tvPortConfiguration serial = opened.PortConfigurations[1];
            Assert.IsType<tvDeviceSerial>(serial.Driver);
            // Expected order: port name, driver name, serial command, status command, macro name,
            // then the two messages from the device template and again from the host template.
            Assert.Equal(new[] { "Projector", "Projector X", "Power", "Lamp", "Morning", "Lamp out", "Door open", "Lamp out", "Door open" },
                         new[] { serial.PortName, serial.Driver.DriverName, serial.Commands[0].Name, opened.PortConfigurations[opened.FindPort(74, false)].Commands[0].Name,
                                 opened.MacroNames[0], opened.MessagesNormal[2], opened.MessagesSecurity[4], openedHost.MessagesNormal[2], openedHost.MessagesSecurity[4] });
        }

        [Fact]
        public void PhantomBuiltFromTemplates_StoredInProject_KeepsItsPorts()
        {
            string folder = NewFolder();
            tvMonitorSettings host = new tvMonitorSettings();
            host.MessagesNormal[2] = "Lamp out";
            tvDeviceSettings device = DeviceTemplate(folder);
            // The phantom's ports are built from the host and device templates at construction.
            tvMonitorPhantom phantom = new tvMonitorPhantom(ref host, ref device) { SerialNumber = "P300" };
            tvProject project = new tvProject { FileName = Path.Combine(folder, "site.tvp") };
            project.MonitorsInHold.Add(phantom);
            Assert.True(tvDataServiceProject.Save(ref project));

            // Reopens the project file and takes the first phantom held back.
            tvPortCollection ports = ((tvMonitorPhantom)tvDataServiceProject.Open(project.FileName).MonitorsInHold[0]).Ports;

            Assert.Equal(phantom.Ports.ToBytes(), ports.ToBytes());
            Assert.Equal("Lamp", ports[ports.IndexOfPort(74)].Commands[0].Name);
            Assert.Equal("Power", ports[ports.IndexOfPortName("Projector")].Commands[0].Name);
            // The host port's last command is "Run Macro", one option per macro name.
            Assert.Equal("Morning", ports[0].Commands[ports[0].Commands.Count - 1].Options[0].Name);
        }

        [Fact]
        public void DccAndInf_HoldTheCommandRecordsOfEnabledPortsOnly()
        {
            tvPlatformConfiguration platform = new tvPlatformConfiguration(20, 3);
            tvPortConfiguration status = new tvPortConfiguration(tvPortType.Status, 74, "Status") { Driver = new tvDeviceStatus() };
            status.Commands.Add(new tvDeviceCommandStatus(new byte[] { 68, 74, (byte)'B', 0, 0 }, "Lamp"));
            platform.PortConfigurations.Add(status);
            // An output port already present in a new platform configuration; its first command is
            // looked for in the DCC.
            tvPortConfiguration output = platform.PortConfigurations[6];
            // The records each command yields, as hex, to search for in the images.
            string lamp = Hex(status.Commands[0].ToInformation(74, 0));
            string state = Hex(output.Commands[0].ToControl(output.PortNumber, output.Commands[0].Header[3]));

            Assert.Contains(lamp, Hex(platform.ToINF()));
            Assert.Contains(state, Hex(platform.ToDCC()));

            // Disabling both ports must drop their records from the images.
            status.IsEnabled = false;
            output.IsEnabled = false;
            Assert.DoesNotContain(lamp, Hex(platform.ToINF()));
            Assert.DoesNotContain(state, Hex(platform.ToDCC()));
        }

        [Fact]
        public void BinaryNetworkDriverFile_OpensAsNetworkDriver()
        {
            string file = Path.Combine(NewFolder(), "camera.drv");
            tvDataServiceDevice.DeviceFileSave(file, new tvDeviceIP { DriverName = "Camera", DeviceIPAddress = "10.1.2.3" });

            // The file must reopen as a tvDeviceIP, not as some other driver type.
            tvDeviceIP opened = (tvDeviceIP)tvDataServiceDevice.DeviceFileOpen(file);

            Assert.Equal(new[] { "Camera", "10.1.2.3" }, new[] { opened.DriverName, opened.DeviceIPAddress });

            // Its control blocks are 'D', port, 'C', number, 0, value length and the value; they
            // are numbered 0 to 5 and fill the record to its end.
            byte[] control = opened.ToControl();
            // Walks the blocks: each has a 5-byte head and a length byte, so the next starts 6
            // plus the length further on; a 4-byte value moves at by 10.
            int at = 0;
            for (byte block = 0; block < 6; block++)
            {
                Assert.Equal(new byte[] { (byte)'D', (byte)opened.PortNumber, (byte)'C', block, 0 }, control.Skip(at).Take(5).ToArray());
                at += 6 + control[at + 5];
            }
            // After six blocks the walk must land exactly on the end, with no bytes left over.
            Assert.Equal(control.Length, at);
        }

        [Fact]
        public void DriverFolderListing_SkipsAFileNotNamedAsADriver()
        {
            string folder = NewFolder();
            // Four names share one underscore-separated pattern; notes does not and must be left
            // out.
            string[] names = { "Acme_P1_5_1.0", "Acme_P2_5_1.0", "Beta_B1_5_2.1", "notes", "Cinema_C4_5_3.0" };
            foreach (string name in names)
                File.WriteAllText(Path.Combine(folder, name + ".drv"), "");

            tvDeviceBaseCollection listed = new tvDataServiceDevice().GetDeviceBaseCollection(folder, tvPortType.Serial, ".drv");

            // Sorted on both sides so the listing order does not matter; each driver's name is its
            // file name without .drv.
            Assert.Equal(names.Where(n => n != "notes").OrderBy(n => n), listed.Cast<tvDeviceBase>().Select(d => d.DriverName).OrderBy(n => n));
        }
    }
}
