using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using mineTix.Common;
using mineTix.Common.CommunicationService;
using mineTix.StandIns;
using Xunit;

namespace mineTix.Tests
{
    /// <summary>
    /// The monitor loading jobs through the library's own calls against the monitor stand-in's
    /// endpoints on this machine: TFTP on 127.0.0.1:5073 (the service's fixed port), the control
    /// port on a free port, and a TPU on the multicast group 230.10.10.11:16388. Files are made
    /// in a drivers folder of the test's own. Calls that can wait without end run on a thread
    /// the test gives up on after a bound.
    /// </summary>
    public class LoaderTests
    {
        private const string ADDRESS = "127.0.0.1";
        private const int PASSCODE = 6373;
        private const string SERIAL = "TCA0001";
        /// <summary>
        /// Limit for every Within call and for the Join in the repeated-block test; once it passes,
        /// the test fails instead of hanging.
        /// </summary>
        private static readonly TimeSpan BOUND = TimeSpan.FromSeconds(60);

        [Fact]
        public void Tftp_PutAndGetRoundTripAFile()
        {
            string drivers = Drivers();
            string file = Path.Combine(drivers, "Tek3 Lobby.drv");
            // 1300 bytes do not fit in one 512-byte TFTP block, so the round trip covers two full
            // blocks and a short last block of 276 bytes.
            File.WriteAllBytes(file, Bytes(1300, 7));
            string back = Path.Combine(drivers, "back.drv");
            TftpStandIn tftp = new TftpStandIn(ADDRESS, TftpStandIn.DEFAULT_PORT_TFTP, 4);
            tftp.Start();
            try
            {
                trivialFileTransferProtocolService service = new trivialFileTransferProtocolService(4);
                Assert.True(Within(() => service.putFile(ADDRESS, "DRVA", file, true)));
                Assert.True(Within(() => service.getFile(ADDRESS, back, "DRVA")));
            }
            finally
            {
                tftp.Stop();
            }
            // The copy read back must equal the original byte for byte.
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(back));
        }

        [Fact]
        public void Tftp_PutWithWrongTrailerIsRefused()
        {
            string file = Path.Combine(Drivers(), "Tek3 Lobby.drv");
            File.WriteAllBytes(file, Bytes(700, 3));
            TftpStandIn tftp = new TftpStandIn(ADDRESS, TftpStandIn.DEFAULT_PORT_TFTP, 4);
            tftp.Start();
            try
            {
                // A model 2 trailer (length after the data, the older digest) for a model 4 unit.
                trivialFileTransferProtocolService service = new trivialFileTransferProtocolService(2);
                Assert.False(Within(() => service.putFile(ADDRESS, "DRVA", file, true)));
                Assert.Equal(new[] { "DRVA" }, tftp.Refused);
                string back = Path.Combine(Path.GetDirectoryName(file), "back.drv");
                // A get of the name whose upload was rejected must fail as well.
                Assert.False(Within(() => service.getFile(ADDRESS, back, "DRVA")));
                // The refused download leaves its file closed.
                new FileStream(back, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
            }
            finally
            {
                tftp.Stop();
            }
        }

        [Fact]
        public void Tftp_PutAndGetWithoutAnswerFail()
        {
            trivialFileTransferProtocolService service = new trivialFileTransferProtocolService(4);
            // FreeUdpPort returns a port whose socket is already closed, so the put goes to a port
            // with no listener and must give up.
            Assert.False(Within(() => service.putFile(ADDRESS, "RSET", new byte[512], FreeUdpPort())));
            // Holding the TFTP port with a socket that never replies leaves the get's request
            // unanswered; no TftpStandIn runs in this test.
            using (new UdpClient(new IPEndPoint(IPAddress.Loopback, TftpStandIn.DEFAULT_PORT_TFTP)))
                Assert.False(Within(() => service.getFile(ADDRESS, Path.Combine(Drivers(), "back.drv"), "DRVA")));
        }

        [Fact]
        public void Tftp_GetWritesARepeatedBlockOnce()
        {
            string back = Path.Combine(Drivers(), "back.drv");
            // 516 bytes is a 4-byte header plus a full 512-byte payload, so the receiver must
            // expect more blocks after it.
            byte[] block1 = Enumerable.Repeat((byte)7, 516).ToArray();
            // Header: TFTP opcode 3 (DATA) and block number 1, both as two big-endian bytes.
            block1[0] = 0; block1[1] = 3; block1[2] = 0; block1[3] = 1;
            // Block 2 carries only 3 payload bytes; a payload under 512 bytes ends the transfer.
            byte[] block2 = { 0, 3, 0, 2, 9, 9, 9 };
            bool got = false;
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, TftpStandIn.DEFAULT_PORT_TFTP)))
            {
                // With a five-second receive time-out, a service that stops sending fails the test
                // instead of blocking Receive forever.
                device.Client.ReceiveTimeout = 5000;
                // getFile blocks until the transfer ends, so it runs on a background thread while
                // this thread plays the device; got is read only after Join.
                Thread get = new Thread(() => got = new trivialFileTransferProtocolService(4).getFile(ADDRESS, back, "DRVA")) { IsBackground = true };
                get.Start();
                IPEndPoint host = null;
                // Waits for the service's first datagram, which also fills host with the endpoint
                // the service sends from; every reply goes there.
                device.Receive(ref host);
                // Answered with opcode 4 (ACK) for block 0 before any data is sent.
                device.Send(new byte[] { 0, 4, 0, 0 }, 4, host);
                // Block 1 comes twice, as when its acknowledgement was lost, then the short last block.
                foreach (byte[] block in new[] { block1, block1, block2 })
                {
                    device.Send(block, block.Length, host);
                    // The service's reply to each block is read before the next one goes out.
                    device.Receive(ref host);
                }
                Assert.True(get.Join(BOUND));
            }
            Assert.True(got);
            // The file must hold 512 bytes of 7 followed by 9, 9, 9, 515 bytes in all; writing the
            // repeated block twice would give 1027.
            Assert.Equal(block1.Skip(4).Concat(block2.Skip(4)), File.ReadAllBytes(back));
        }

        [Fact]
        public void FileGroup_SizeCountsEachHeaderOnce()
        {
            mineTix.Common.DriverFile.tvFileGroup group = new mineTix.Common.DriverFile.tvFileGroup();
            group.FileAdd("device.dcc", Bytes(40, 1));
            group.FileAdd("device.inf", Bytes(30, 2));
            // The image adds the signature and the end byte to the headers and the data.
            Assert.Equal(group.ToBytes().Length - 5, group.FileSize);

            // An HTML page named with its server path also gets the HTTP header.
            string page = Path.Combine(Drivers(), "index.htm");
            File.WriteAllText(page, "<html/>");
            // An item built straight from a local file gets data that starts with the HTTP status
            // line.
            Assert.StartsWith("HTTP/1.1 200", System.Text.Encoding.ASCII.GetString(new mineTix.Common.DriverFile.tvFileItem(page, "index.htm").FileData));
            // An item made with an empty local path and given its file afterwards must get the
            // same header.
            mineTix.Common.DriverFile.tvFileItem later = new mineTix.Common.DriverFile.tvFileItem("", "index.htm");
            later.SetFileOnLocalPC(page);
            Assert.StartsWith("HTTP/1.1 200", System.Text.Encoding.ASCII.GetString(later.FileData));
        }

        [Fact]
        public void Control_OpensWithTheRightPassCodeAndGivesItsUpdates()
        {
            ControlStandIn control = new ControlStandIn(ADDRESS, 0, SERIAL, PASSCODE);
            control.Start();
            // Sent as given; the same bytes must come back unchanged on the second connection.
            byte[] record = { 0x44, 0x01, 0x02, 0x00, 0x01, 0x01, 0x05 };
            try
            {
                tvCommunicationServiceTCP channel = Channel(control.Port, PASSCODE);
                Assert.True(Within(channel.ConnectionOpen));
                channel.CommandSet(record);
                Assert.True(Until(() => control.Updates.Length == 1));
                channel.ConnectionClose();

                // A new connection is given the update kept.
                tvCommunicationServiceTCP again = Channel(control.Port, PASSCODE);
                byte[] update = null;
                // Subscribed before ConnectionOpen so the kept update, delivered during the
                // session, is caught before ConnectionClose and the check.
                again.updateReceived += (sender, e) => update = e.CommandAndValue;
                Assert.True(Within(again.ConnectionOpen));
                again.ConnectionClose();
                Assert.Equal(record, update);
            }
            finally
            {
                control.Stop();
            }
        }

        [Fact]
        public void Control_IsRefusedWithAWrongPassCodeOrSerial()
        {
            ControlStandIn control = new ControlStandIn(ADDRESS, 0, SERIAL, PASSCODE);
            control.Start();
            try
            {
                // A refusal must show as ConnectionOpen returning false; an exception would fail
                // the test through Within.
                Assert.False(Within(Channel(control.Port, 1234).ConnectionOpen));
                Assert.False(Within(Channel(control.Port, PASSCODE, "TCA0002").ConnectionOpen));
            }
            finally
            {
                control.Stop();
            }
        }

        [Fact]
        public void Tek2_TransfersTheRomRecordsToTheTpu()
        {
            const int lid = 0x0102;
            string rom = Path.Combine(Drivers(), "Tek2.cry");
            // 72 bytes, three records of 24, which the TPU must receive in order.
            byte[] records = Bytes(3 * 24, 0xA0);
            File.WriteAllBytes(rom, records);
            TpuStandIn tpu = new TpuStandIn(lid, ADDRESS);
            tpu.Start();
            tvTek2Loader loader = new tvTek2Loader();
            try
            {
                // Status is asked for first, then the LID is looked up and the unit put in
                // capture, the order the checks below rely on.
                loader.tvTek2GetStatus(lid);
                Assert.True(loader.tvFindLID(lid));
                loader.tvTek2SetCapture(lid);
                Assert.Equal(0x4000, loader.Status & 0x4000);   // loader mode
                Assert.True(Within(() => loader.ROMTransfer(rom, lid, SERIAL)));
                // The records the TPU received, joined together, must equal the ROM file byte for
                // byte.
                Assert.Equal(records, tpu.Records.SelectMany(r => r).ToArray());
                // The unit is reset after the transfer.
                Assert.True(Until(() => tpu.Resets == 1));
                // A ROM file that can't be read fails the transfer, and the unit is reset.
                Assert.False(Within(() => new tvTek2Loader().ROMTransfer(rom + ".missing", lid, SERIAL)));
                // Resets keeps counting from the first transfer, so the second reset brings it to
                // 2.
                Assert.True(Until(() => tpu.Resets == 2));
            }
            finally
            {
                tpu.Stop();
            }
        }

        [Fact]
        public void MonitorLoader_LoadsTheDriverAndTemplateIntoTheMonitor()
        {
            string drivers = Drivers();
            File.WriteAllBytes(Path.Combine(drivers, "Tek2.cry"), Bytes(48, 1));
            // With LoadPrimaryDriver the driver list holds a single empty name; the Tek2.cry
            // written above is in the drivers folder.
            tvMonitorLoadEventArgs loaded = Load(drivers, new[] { string.Empty }, tvMonitorLoader.LoadOption.LoadPrimaryDriver, out TftpStandIn tftp, null);
            Assert.True(loaded.IsSuccess, loaded.ErrorMessage);
            Assert.NotNull(tftp.File("WEB2"));      // device.dcc, device.inf, command.mon
            Assert.NotNull(tftp.File("WEB7"));      // monitor.tmp, device.tmp
            // The unit reads back the host settings it was sent.
            Assert.Equal("Lobby", loaded.Active.Name);
        }

        [Fact]
        public void MonitorLoader_ReportsAMissingDriverFile()
        {
            string drivers = Drivers();
            File.WriteAllBytes(Path.Combine(drivers, "Tek2.cry"), Bytes(48, 1));
            // Named but never written, so the load must stop at this file.
            string driver = Path.Combine(drivers, "Lobby.drv");
            System.Collections.Generic.List<string> boxes = new System.Collections.Generic.List<string>();
            tvMonitorLoadEventArgs loaded = Load(drivers, new[] { driver }, tvMonitorLoader.LoadOption.LoadSerialDriver1, out TftpStandIn tftp, boxes);
            Assert.False(loaded.IsSuccess);
            Assert.Equal("File " + driver + " does not exist", loaded.ErrorMessage);
            // The retry question is answered Cancel.
            Assert.Equal(new[] { "Load failure encountered for driver: 2 - Retry?" }, boxes);
            Assert.Null(tftp.File("SEG1"));
        }

        /// <summary>
        /// Runs a model 2 load as the wizard starts one (MonitorLoadSet, MonitorLoadTemplateSet,
        /// MonitorLoadStart on a thread of its own) against the patrol and TFTP stand-ins, and
        /// gives back what MonitorLoaded raised.
        /// </summary>
        private static tvMonitorLoadEventArgs Load(string drivers, string[] driverFiles, tvMonitorLoader.LoadOption option, out TftpStandIn tftp, System.Collections.Generic.List<string> boxes)
        {
            MonitorStandIn monitor = new MonitorStandIn(ADDRESS, 0, PASSCODE) { SerialNumber = SERIAL, ModelNumber = 2 };
            tftp = new TftpStandIn(ADDRESS, TftpStandIn.DEFAULT_PORT_TFTP, 2);
            monitor.Start();
            tftp.Start();
            try
            {
                tvMonitorSettings monitorSettings = new tvMonitorSettings();
                tvDeviceSettings deviceSettings = new tvDeviceSettings { ModelNumber = 2 };
                tvMonitorActive active = new tvMonitorActive { SerialNumber = SERIAL, IPAddress = ADDRESS, PortPatrol = monitor.Port, PassCode = PASSCODE, ModelNumber = 2, SoftwareVersion = "4.05", TimeOut = 5 };
                // The phantom holds the host settings the unit is sent and later reads back; its
                // Name is what the success test checks.
                tvMonitorPhantom phantom = new tvMonitorPhantom(ref monitorSettings, ref deviceSettings) { SerialNumber = "PH00001", Name = "Lobby", IPAddress = ADDRESS, PassCode = PASSCODE, DHCPEnabled = false };
                tvMonitorLoader loader = new tvMonitorLoader();
                tvMonitorLoadEventArgs loaded = null;
                // The outcome is taken from this event, not from a return value of
                // MonitorLoadStart.
                loader.MonitorLoaded += (sender, e) => loaded = e;
                loader.MonitorLoadSet(ref active, ref phantom, drivers, string.Empty, string.Empty, driverFiles, option, false, false, false);
                loader.MonitorLoadTemplateSet(ref monitorSettings, ref deviceSettings);
                // Run inside Within so a retry question it shows is closed (answered Cancel) and
                // its text kept; the true returned is unused.
                Within(() => { loader.MonitorLoadStart(); return true; }, boxes);
                // MonitorLoaded must have been raised by the time MonitorLoadStart returns.
                Assert.NotNull(loaded);
                return loaded;
            }
            finally
            {
                tftp.Stop();
                monitor.Stop();
            }
        }

        private static tvCommunicationServiceTCP Channel(int port, int passCode, string serial = SERIAL)
        {
            tvMonitorActive monitor = new tvMonitorActive();
            monitor.SerialNumber = serial;
            monitor.IPAddress = ADDRESS;
            monitor.PortControl = port;
            monitor.TimeOut = 5;        // 1 s receive time-out
            monitor.PassCode = passCode;
            tvCommunicationServiceTCP channel = new tvCommunicationServiceTCP();
            channel.ConnectionSet(ref monitor);
            return channel;
        }

        private static string Drivers()
        {
            // A GUID folder per call keeps each test's files apart; the Drivers folder inside it
            // is what the loader is pointed at.
            string drivers = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Drivers");
            Directory.CreateDirectory(drivers);
            return drivers;
        }

        private static byte[] Bytes(int count, int first)
        {
            // Consecutive values from first, each cast to byte: Bytes(72, 0xA0) gives 0xA0 up to
            // 0xE7.
            return Enumerable.Range(first, count).Select(i => (byte)i).ToArray();
        }

        private static int FreeUdpPort()
        {
            // Binding port 0 lets the system choose; the socket closes on return, so the port is
            // free but nothing listens on it.
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                return ((IPEndPoint)udp.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// Runs the call on a thread of its own and fails the test when it has not returned
        /// within the bound. Message boxes the call shows are closed (an OK/Cancel question is
        /// so answered Cancel), their texts kept in boxes.
        /// </summary>
        private static bool Within(Func<bool> call, System.Collections.Generic.List<string> boxes = null)
        {
            bool result = false;
            Exception error = null;
            // The worker writes result and error; they are read only after Join has seen it end.
            Thread run = new Thread(() =>
            {
                try { result = call(); }
                catch (Exception ex) { error = ex; }
            }) { IsBackground = true };
            // STA, so message boxes shown by the call can be created on this thread.
            run.SetApartmentState(ApartmentState.STA);
            run.Start();
            DateTime end = DateTime.Now + BOUND;
            System.Collections.Generic.List<Form> closed = new System.Collections.Generic.List<Form>();
            // Joining for 100 ms at a time wakes the loop to check the bound and to look for new
            // message boxes.
            while (!run.Join(100))
            {
                // Fails the test once BOUND has passed; the worker is a background thread, so it
                // cannot keep the process alive.
                Assert.True(DateTime.Now < end, "no return within " + BOUND);
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Matched by the type name of the message box form; closed keeps a box from
                    // being recorded and closed twice while its Close is still pending.
                    if (box.IsHandleCreated && box.Visible && box.GetType().Name == "MessageBoxForm" && !closed.Contains(box))
                    {
                        closed.Add(box);
                        if (boxes != null)
                            boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        // BeginInvoke runs Close on the thread that owns the box, not on this one.
                        box.BeginInvoke((Action)box.Close);
                    }
                }
            }
            // An exception thrown by the call fails the test here instead of being lost on the
            // worker thread.
            Assert.Null(error);
            return result;
        }

        private static bool Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // Polls every 50 ms for up to 10 s; the condition is checked once more at the end, so
            // a state reached during the last sleep still counts.
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(50);
            return condition();
        }
    }
}
