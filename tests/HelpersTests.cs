/*
 * Tests protocol and helper classes: UDP packet round trips between client and server forms,
 * serial driver files and their control bytes, escape-text parsing, pending-discovery states,
 * message dispatch, timing, and the tvMessageHelper reply parsers. The parser tests build replies
 * by hand with infoRecord and withLengthWord, or from the library's own writers such as
 * GetHostStream and ToInformation, then parse them back and compare fields. Reply builds a
 * one-message rxQueItem that the state and dispatch tests share.
 */
using System;
using System.IO;
using System.Linq;
using mineTix.Common;
using mineTix.Common.CommunicationService;
using mineTix.Common.DataService;
using mineTix.Common.Driver;
using mineTix.Common.Helpers;
using Xunit;

namespace mineTix.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void UdpPacket_FromClient_PassesServerChecks()
        {
            // A packet built by the client form must pass every check of the server form when
            // parsed from its own bytes.
            byte[] packet = new tvUDPPacketClient(tvServerOperationalCommand.setControlOne, 6373, new byte[] { 1, 2, 3 }).ToBytes();

            Assert.True(new tvUDPPacketServer(packet, packet.Length).Success);
        }

        [Fact]
        public void UdpPacket_WithWrongChecksum_IsRefused()
        {
            byte[] packet = new tvUDPPacketClient(tvServerOperationalCommand.setControlOne, 6373, new byte[] { 1, 2, 3 }).ToBytes();
            // Changing only the last byte must make the server-side parse fail.
            packet[packet.Length - 1]++;

            Assert.False(new tvUDPPacketServer(packet, packet.Length).Success);
        }

        [Fact]
        public void SerialDriver_SavedAsTvdAndOpened_SendsSameTransmitBytes()
        {
            // The escapes are text, because the doubled backslash keeps them as characters; saving
            // and reopening the driver must turn them into the same bytes.
            tvDeviceSerial driver = tvDeviceBuilder.DeviceSerialDefault();
            ((tvDeviceCommandSerial)driver.Commands[0]).Transmit = "PWR ON\\r";
            ((tvDeviceCommandSerial)driver.Commands[0]).Receive = "\\x06";
            string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".tvd");
            tvDataServiceDevice.DeviceFileSave(fileName, driver);

            IDeviceDriver opened = tvDataServiceDevice.DeviceFileOpen(fileName);

            // Both the reopened driver and the original build control bytes with the same
            // arguments, so a save and open that lose data would change the result.
            byte[] control = opened.Commands[0].ToControl(2, 0);
            Assert.Equal(driver.Commands[0].ToControl(2, 0), control);
            // Transmit length, the seven transmit bytes, receive length and the receive byte.
            Assert.Equal(new byte[] { 7, 0x50, 0x57, 0x52, 0x20, 0x4F, 0x4E, 0x0D, 1, 0x06 }, control.Skip(8).Take(10).ToArray());
        }

        [Fact]
        public void StreamText_WithUnknownEscape_IsRefused()
        {
            // An unknown escape makes IsValid false, and a hex escape with one digit makes
            // GetByteStream throw FormatException.
            Assert.False(tvByteStreamHelper.IsValid("PWR ON\\q"));
            Assert.Throws<FormatException>(() => tvByteStreamHelper.GetByteStream("PWR ON\\x0"));
        }

        [Fact]
        public void PendingFoundItem_ErrorRepliesInAnyOrderGiveTheirState()
        {
            // Each error reply gives the error state that matches its command, whichever one of
            // the three arrives.
            Assert.Equal(tvPendingFoundItem.PendingState.LocationInfoError, new tvPendingFoundItem("TCA0042", "127.0.0.1").UpdatePendingState(Reply(tvServerOperationalCommand.getLocationAll, "Busy")));
            Assert.Equal(tvPendingFoundItem.PendingState.DeviceInfoError, new tvPendingFoundItem("TCA0042", "127.0.0.1").UpdatePendingState(Reply(tvServerOperationalCommand.getDeviceAll, "Busy")));
            Assert.Equal(tvPendingFoundItem.PendingState.ServerInfoError, new tvPendingFoundItem("TCA0042", "127.0.0.1").UpdatePendingState(Reply(tvServerOperationalCommand.getServerInfo, "Busy")));
        }

        [Fact]
        public void DispatchManager_AHandlerThatThrowsLeavesTheNextMessagesDispatched()
        {
            // The item carries two messages, and the handler throws on each of them.
            rxQueItem item = Reply(tvServerOperationalCommand.getLocationAll, string.Empty);
            item.ServerMessages.Add(new tvUDPMessageServer(tvServerOperationalCommand.getDeviceAll));
            System.Collections.Generic.List<tvServerOperationalCommand> dispatched = new System.Collections.Generic.List<tvServerOperationalCommand>();
            tvMessageDispatchManager manager = new tvMessageDispatchManager();
            manager.Attach((sender, e) =>
            {
                dispatched.Add(e.rxData.ServerMessages[0].OperationalCommand);
                throw new InvalidOperationException();
            }, tvServerOperationalCommand.getAllData, "test");

            manager.Notify(item);

            // Both commands are recorded, so the first exception does not stop dispatch; since the
            // handler reads ServerMessages[0], each call gets data whose first message is the one
            // being dispatched.
            Assert.Equal(new[] { tvServerOperationalCommand.getLocationAll, tvServerOperationalCommand.getDeviceAll }, dispatched.ToArray());
        }

        [Fact]
        public void CommunicationMetrics_GiveTheWholeElapsedTime()
        {
            DateTime start = DateTime.Now;
            // Milliseconds gives the whole elapsed span, here 2500, not only the millisecond part
            // of it.
            Assert.Equal(2500, new tvCommunicationMetrics { TimeStart = start, TimeStop = start.AddMilliseconds(2500) }.Milliseconds());
        }

        private static rxQueItem Reply(tvServerOperationalCommand command, string error)
        {
            // Error is set to ok so that only the server message's ErrorMessage decides the
            // outcome.
            rxQueItem item = new rxQueItem(tvTransmitRequest.GetControl, "TCA0042") { Error = tvTransmitError.ok };
            item.ServerMessages.Add(new tvUDPMessageServer(command) { ErrorMessage = error });
            return item;
        }

        [Fact]
        public void ServerInfoReply_ParsesIntoMonitor()
        {
            // Four info records give the serial, the model, the hardware version and the software
            // version; counted through withLengthWord, the reply is 2 + 13 + 7 + 7 + 10 = 39
            // bytes.
            byte[] reply = withLengthWord(
                infoRecord(0, "TCA0042"),
                infoRecord(1, 4),
                infoRecord(2, 0x45),
                infoRecord(3, "4.05"));

            tvMonitorActive monitor = tvMessageHelper.Instance.GetMonitorFromInfoMessage(reply);

            Assert.Equal("TCA0042", monitor.SerialNumber);
            Assert.Equal(4, monitor.ModelNumber);
            Assert.Equal(0x45, monitor.HardwareVersion);
            Assert.Equal("4.05", monitor.SoftwareVersion);
            Assert.Equal("TCA0042", tvMessageHelper.Instance.GetSerialNumberFromMessage(reply));
        }

        [Fact]
        public void HostStream_ReadAsLocationReply_GivesBackTheSettings()
        {
            tvMonitorActive source = new tvMonitorActive();
            source.Location = "North";
            source.PassCode = 2005;
            source.UTCOffset = -5;
            source.EnableSecurity = true;
            source.MessagesNormal[2] = "Lamp out";
            // The host stream written from the source monitor is wrapped with a length word and
            // parsed back by GetMonitor, so every set field must survive the round trip.
            byte[] reply = withLengthWord(tvMessageHelper.Instance.GetHostStream(ref source));

            tvMonitorActive monitor = new tvMonitorActive();
            Assert.True(tvMessageHelper.Instance.GetMonitor(ref monitor, reply));

            Assert.Equal("North", monitor.Location);
            Assert.Equal(2005, monitor.PassCode);
            Assert.Equal(-5, monitor.UTCOffset);
            Assert.True(monitor.EnableSecurity);
            Assert.Equal("Lamp out", monitor.MessagesNormal[2]);
        }

        [Fact]
        public void DeviceReply_OfOutputInformation_GivesPortWithCommandAndOptions()
        {
            // The output's own information bytes, parsed by SetPorts, must give port 29 with a
            // Status command whose options are Off and On.
            byte[] reply = withLengthWord(new tvDeviceOutput(29).ToInformation());

            tvMonitorActive monitor = new tvMonitorActive();
            Assert.True(tvMessageHelper.Instance.SetPorts(ref monitor, reply));

            tvDeviceCommand command = (tvDeviceCommand)monitor.Ports[0].Commands[0];
            Assert.Equal(29, monitor.Ports[0].PortNumber);
            Assert.Equal("Status", command.Name);
            Assert.Equal(new[] { "Off", "On" }, command.Options.Cast<tvDeviceCommandOption>().Select(o => o.Name).ToArray());
        }

        private static byte[] infoRecord(byte field, string text)
        {
            // Record layout: 'I', two zero bytes, the field number, 1, the text length, then the
            // ASCII text; "4.05" makes a 10-byte record.
            return new byte[] { (byte)'I', 0, 0, field, 1, (byte)text.Length }.Concat(System.Text.Encoding.ASCII.GetBytes(text)).ToArray();
        }

        private static byte[] infoRecord(byte field, byte value)
        {
            return new byte[] { (byte)'I', 0, 0, field, 1, 1, value };
        }

        /// <summary>
        /// A reply as the parsers take it: a length word counting the whole reply, then records.
        /// </summary>
        private static byte[] withLengthWord(params byte[][] records)
        {
            // Two blank bytes go in front of the records, and then the whole length, including
            // those two bytes, is written into them.
            byte[] reply = new byte[2].Concat(records.SelectMany(r => r)).ToArray();
            tvByteArrayHelper.SetWordFromInteger(ref reply, reply.Length);
            return reply;
        }
    }
}
