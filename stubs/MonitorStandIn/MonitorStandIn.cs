using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using mineTix.Common;
using mineTix.Common.CommunicationService;
using mineTix.Common.Driver;
using mineTix.Common.Helpers;
using mineTix.Common.MonitorConfiguration;

namespace mineTix.StandIns
{
    /// <summary>
    /// Monitor stand-in: a plain stand-in for a monitor on its UDP patrol port, not a rebuilt
    /// firmware. It takes requests as tvUDPPacketClient writes them (length word, pass code,
    /// protocol, client type, time-out, serial number or one zero byte, operation, data,
    /// checksum) and answers in tvUDPPacketServer's reply layout (length word, operational
    /// status, communication status, data, checksum), with tvByteArrayHelper's words and
    /// checksum. A wrong length, checksum or pass code is refused with the matching
    /// communication status. setControlOne and setLocationOne are stored and acknowledged;
    /// getControlOne and getLocationOne give back what was stored under the same first four
    /// bytes, getControlAll and getLocationAll all of it (see Table); getFile and getDSFile give
    /// a file put to the TFTP stand-in under that name (see Tftp). What tvMonitorLoader waits for
    /// is answered too (see Answer): the status poll, the server information, a device table
    /// with the first serial port of a default device configuration, and the host settings
    /// file. Any other operation is answered invalidCommand. Each request is printed. A reply
    /// with more than MAX_DATA_SIZE bytes of data goes out in parts, the next part each time the
    /// same request comes again, as tvCommunicationServiceUDP asks for one until it has the
    /// length given at the start of the first part.
    ///
    /// Start: mono MonitorStandIn.exe [address [port [passcode [serial [model [lid]]]]]], by
    /// default 127.0.0.1, the patrol port 5070 and pass code 6373 (tvMonitorBase's defaults),
    /// serial number TCA0001 and model 4. Port 0 takes a free port. The TFTP endpoint (5073) and
    /// the control port (5072) start with it; a TPU LID in hex adds the TPU stand-in.
    /// </summary>
    public class MonitorStandIn : UdpStandIn
    {
        public const string DEFAULT_ADDRESS = "127.0.0.1";
        public const int DEFAULT_PORT_PATROL = 5070;
        public const int DEFAULT_PASSCODE = 6373;
        public const string DEFAULT_SERIAL_NUMBER = "TCA0001";
        public const byte DEFAULT_MODEL = 4;
        // Length word, pass code, protocol, client type, time-out, one zero serial byte,
        // operation and checksum.
        private const int MIN_REQUEST_SIZE = 10;
        private const int MAX_PACKET_SIZE = 512;
        private const int MAX_DATA_SIZE = 496;
        // A serial number is 7 bytes, so the operation is at offset 14 instead of 8
        // (tvUDPPacketClient.ToBytes).
        private const int SERIAL_NUMBER_SIZE = 7;
        private const int KEY_SIZE = 4;
        private const int HEADER_SIZE = 5;
        private const int DIGEST_SIZE = 16;

        private readonly int _passCode;
        private readonly Dictionary<string, byte[]> _stored = new Dictionary<string, byte[]>();
        private readonly List<tvServerOperationalCommand> _received = new List<tvServerOperationalCommand>();
        // The reply being sent in parts: its request, its data and how much of it is sent.
        private byte[] _partRequest;
        private byte[] _partData;
        private int _partSent;
        // The host settings file coming in with setServerFile, and its last packet, so that a
        // packet sent again is taken once.
        private readonly MemoryStream _serverFile = new MemoryStream();
        private byte[] _serverFilePacket;

        public MonitorStandIn(string address, int port, int passCode)
            : base(address, port)
        {
            _passCode = passCode;
        }

        /// <summary>
        /// What getServerInfo gives: serial number, model, hardware and software version.
        /// </summary>
        public string SerialNumber = DEFAULT_SERIAL_NUMBER;
        public byte ModelNumber = DEFAULT_MODEL;
        public byte HardwareVersion = 0;
        public string SoftwareVersion = "4.05";

        /// <summary>
        /// The TFTP endpoint of the same monitor, whose files getFile and getDSFile give; none
        /// without it.
        /// </summary>
        public TftpStandIn Tftp;

        /// <summary>
        /// The operations of the requests that passed the length, checksum and pass code checks,
        /// in the order received.
        /// </summary>
        public tvServerOperationalCommand[] Received
        {
            get { lock (_received) { return _received.ToArray(); } }
        }

        protected override byte[] Answer(byte[] packet, IPEndPoint client)
        {
            return Answer(packet);
        }

        public byte[] Answer(byte[] request)
        {
            int length = request.Length;
            if (length < MIN_REQUEST_SIZE || length > MAX_PACKET_SIZE ||
                tvByteArrayHelper.GetIntegerFromWord(ref request) != length)
            {
                Console.WriteLine("refused: length {0}", length);
                return Reply(tvServerStatusCommunication.invalidData, null);
            }
            if (tvByteArrayHelper.GetChecksum(ref request, length) != request[length - 1])
            {
                Console.WriteLine("refused: checksum");
                return Reply(tvServerStatusCommunication.checkSumError, null);
            }
            int passCode = tvByteArrayHelper.Instance.getInteger(ref request, 2);
            if (passCode != _passCode)
            {
                Console.WriteLine("refused: pass code {0}", passCode);
                return Reply(tvServerStatusCommunication.invalidPassCode, null);
            }
            if (_partRequest != null && request.SequenceEqual(_partRequest))
                return NextPart();
            int operationIndex = request[7] == 0x00 ? 8 : 7 + SERIAL_NUMBER_SIZE;
            if (operationIndex >= length - 1)
            {
                Console.WriteLine("refused: no operation");
                return Reply(tvServerStatusCommunication.invalidData, null);
            }
            tvServerOperationalCommand operation = (tvServerOperationalCommand)request[operationIndex];
            byte[] data = new byte[length - operationIndex - 2];
            Array.Copy(request, operationIndex + 1, data, 0, data.Length);
            Console.WriteLine("{0} {1}", operation, BitConverter.ToString(data));
            lock (_received) { _received.Add(operation); }

            switch (operation)
            {
                case tvServerOperationalCommand.setControlOne:
                case tvServerOperationalCommand.setLocationOne:
                    if (data.Length < HEADER_SIZE)
                        return Reply(tvServerStatusCommunication.invalidData, null);
                    lock (_stored) { _stored[Key(operation, data)] = data; }
                    return Reply(tvServerStatusCommunication.ok, null);
                case tvServerOperationalCommand.getControlOne:
                case tvServerOperationalCommand.getLocationOne:
                    byte[] value = null;
                    if (data.Length >= KEY_SIZE)
                        lock (_stored) { _stored.TryGetValue(Key(operation, data), out value); }
                    if (value == null)
                        return Reply(tvServerStatusCommunication.invalidData, null);
                    // The data starts with its own length word, as tvUDPMessageServer reads it.
                    return Reply(tvServerStatusCommunication.ok, WithLength(value));
                // What tvMonitorLoader waits for while loading (the other endpoints of its
                // load are TftpStandIn's): the status poll, the server information, the
                // device table (see DeviceAll), the status and location tables (see Table), and
                // the host settings file (see ServerFileKeep), which ends with a packet shorter
                // than a full one or with a dataEnd packet. The special commands (clear errors,
                // reset) come as setControlOne or setLocationOne above.
                case tvServerOperationalCommand.setServerFile:
                    if (_serverFilePacket == null || !request.SequenceEqual(_serverFilePacket))
                        _serverFile.Write(data, 0, data.Length);
                    _serverFilePacket = request;
                    if (data.Length < MAX_DATA_SIZE)
                        ServerFileKeep();
                    return Reply(tvServerStatusCommunication.ok, new byte[] { (byte)tvServerStatusOperational.ok });
                case tvServerOperationalCommand.dataEnd:
                    ServerFileKeep();
                    return Reply(tvServerStatusCommunication.ok, new byte[] { (byte)tvServerStatusOperational.ok });
                case tvServerOperationalCommand.getOpstat:
                    return Reply(tvServerStatusCommunication.ok, new byte[] { (byte)tvServerStatusOperational.ok });
                case tvServerOperationalCommand.getServerInfo:
                    return Reply(tvServerStatusCommunication.ok, ServerInfo());
                case tvServerOperationalCommand.getDeviceAll:
                    return Reply(tvServerStatusCommunication.ok, DeviceAll());
                case tvServerOperationalCommand.getControlAll:
                case tvServerOperationalCommand.getLocationAll:
                    return FirstPart(request, Table(operation == tvServerOperationalCommand.getControlAll));
                // The file name ends with a zero byte (MonitorFileGet). A name not kept is
                // refused, which MonitorFileGet gives back as an empty array.
                case tvServerOperationalCommand.getFile:
                case tvServerOperationalCommand.getDSFile:
                    int end = Array.IndexOf(data, (byte)0);
                    byte[] file = Tftp == null ? null : Tftp.File(System.Text.Encoding.ASCII.GetString(data, 0, end < 0 ? data.Length : end));
                    if (file == null)
                        return Reply(tvServerStatusCommunication.invalidData, null);
                    return FirstPart(request, WithLength(file));
                default:
                    return Reply(tvServerStatusCommunication.invalidCommand, null);
            }
        }

        /// <summary>
        /// The getServerInfo reply in tvMessageHelper's Server Info Layout: a length word, then
        /// 'I', 0, 0, field, 1 records with a length byte and the value (serial number, model
        /// number, hardware version, software version, protocol version).
        /// </summary>
        private byte[] ServerInfo()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            writer.Write((short)0);
            byte[][] values = {
                System.Text.Encoding.ASCII.GetBytes(SerialNumber), new[] { ModelNumber }, new[] { HardwareVersion },
                System.Text.Encoding.ASCII.GetBytes(SoftwareVersion), new byte[] { 0 } };
            for (byte field = 0; field < values.Length; field++)
            {
                writer.Write(new byte[] { (byte)'I', 0, 0, field, 1, (byte)values[field].Length });
                writer.Write(values[field]);
            }
            byte[] info = stream.ToArray();
            tvByteArrayHelper.SetWordFromInteger(ref info, info.Length);
            return info;
        }

        /// <summary>
        /// The getDeviceAll reply: a length word, then the device information records of the
        /// first serial port of a new device configuration carrying the default serial driver,
        /// as tvPlatformConfiguration.ToINF writes a port (the driver's records, then each
        /// command's). A monitor reports at least this port; the host port is added by the
        /// client. Commands are numbered by position, so each command header is its own.
        /// </summary>
        private static byte[] DeviceAll()
        {
            tvPortConfiguration serial = new tvPortConfiguration(tvPortType.Serial, tvDeviceBase.PRI_PORT);
            serial.SetDriver(tvDeviceBuilder.DeviceSerialDefault());
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            writer.Write((short)0);
            writer.Write(serial.Driver.ToInformation());
            for (int i = 0; i < serial.Commands.Count; i++)
                writer.Write(serial.Commands[i].ToInformation(serial.PortNumber, i));
            byte[] device = stream.ToArray();
            tvByteArrayHelper.SetWordFromInteger(ref device, device.Length);
            return device;
        }

        /// <summary>
        /// The getControlAll or getLocationAll reply in tvMessageHelper's layout: a length word,
        /// then each control or location value kept as a record (5-byte header, length byte,
        /// value), in the order first set. A value set as a bare header has length 0.
        /// </summary>
        private byte[] Table(bool control)
        {
            MemoryStream stream = new MemoryStream();
            lock (_stored)
            {
                foreach (KeyValuePair<string, byte[]> stored in _stored)
                {
                    if (stored.Key[0] != (control ? 'C' : 'L'))
                        continue;
                    int length = Math.Max(0, stored.Value.Length - HEADER_SIZE - 1);
                    stream.Write(stored.Value, 0, HEADER_SIZE);
                    stream.WriteByte((byte)length);
                    stream.Write(stored.Value, stored.Value.Length - length, length);
                }
            }
            return WithLength(stream.ToArray());
        }

        /// <summary>
        /// Keeps each record of the host settings file received (5-byte header, length byte,
        /// value) as a location value, as setLocationOne keeps one. A tvCryptography digest of
        /// the records after them (the loader's form from model 3 on) is not a record.
        /// </summary>
        private void ServerFileKeep()
        {
            byte[] file = _serverFile.ToArray();
            _serverFile.SetLength(0);
            _serverFilePacket = null;
            int length = file.Length;
            byte[] records = file.Take(Math.Max(0, length - DIGEST_SIZE)).ToArray();
            if (length >= DIGEST_SIZE && new tvCryptography(ModelNumber).GetMD5Hash(ref records).SequenceEqual(file.Skip(records.Length)))
                length = records.Length;
            for (int pos = 0; pos + HEADER_SIZE < length; pos += HEADER_SIZE + 1 + file[pos + HEADER_SIZE])
            {
                byte[] record = file.Skip(pos).Take(HEADER_SIZE + 1 + file[pos + HEADER_SIZE]).ToArray();
                lock (_stored) { _stored[Key(tvServerOperationalCommand.setLocationOne, record)] = record; }
            }
        }

        /// <summary>
        /// The data after a length word counting itself and the data.
        /// </summary>
        private static byte[] WithLength(byte[] data)
        {
            byte[] answer = new byte[2 + data.Length];
            tvByteArrayHelper.SetWordFromInteger(ref answer, answer.Length);
            Array.Copy(data, 0, answer, 2, data.Length);
            return answer;
        }

        private byte[] FirstPart(byte[] request, byte[] data)
        {
            _partRequest = request;
            _partData = data;
            _partSent = 0;
            return NextPart();
        }

        private byte[] NextPart()
        {
            int size = Math.Min(MAX_DATA_SIZE, _partData.Length - _partSent);
            byte[] part = new byte[size];
            Array.Copy(_partData, _partSent, part, 0, size);
            _partSent += size;
            if (_partSent == _partData.Length)
                _partRequest = null;
            return Reply(tvServerStatusCommunication.ok, part);
        }

        /// <summary>
        /// Control and location values are kept apart, each under its first four bytes (kind,
        /// item, index); the rest is the value, so a later set of the same item replaces it.
        /// </summary>
        private static string Key(tvServerOperationalCommand operation, byte[] data)
        {
            bool control = operation == tvServerOperationalCommand.setControlOne ||
                           operation == tvServerOperationalCommand.getControlOne;
            return (control ? "C" : "L") + BitConverter.ToString(data, 0, KEY_SIZE);
        }

        private static byte[] Reply(tvServerStatusCommunication status, byte[] data)
        {
            int dataLength = data == null ? 0 : data.Length;
            byte[] reply = new byte[5 + dataLength];
            reply[2] = (byte)tvServerStatusOperational.ok;
            reply[3] = (byte)status;
            if (data != null)
                Array.Copy(data, 0, reply, 4, dataLength);
            tvByteArrayHelper.SetWordFromInteger(ref reply, reply.Length);
            tvByteArrayHelper.SetChecksum(ref reply);
            return reply;
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DEFAULT_ADDRESS;
            int port = args.Length > 1 ? int.Parse(args[1]) : DEFAULT_PORT_PATROL;
            int passCode = args.Length > 2 ? int.Parse(args[2]) : DEFAULT_PASSCODE;
            MonitorStandIn monitor = new MonitorStandIn(address, port, passCode);
            string serialNumber = args.Length > 3 ? args[3] : DEFAULT_SERIAL_NUMBER;
            byte model = args.Length > 4 ? byte.Parse(args[4]) : DEFAULT_MODEL;
            monitor.SerialNumber = serialNumber;
            monitor.ModelNumber = model;
            monitor.Tftp = new TftpStandIn(address, TftpStandIn.DEFAULT_PORT_TFTP, model);
            Console.WriteLine("monitor stand-in on {0}:{1}, pass code {2}", address, monitor.Port, passCode);
            monitor.Start();
            // The other endpoints of the same monitor: TFTP (5073) and the control port (5072),
            // and with a LID a TPU on the multicast group (TftpStandIn, ControlStandIn, TpuStandIn).
            monitor.Tftp.Start();
            new ControlStandIn(address, ControlStandIn.DEFAULT_PORT_CONTROL, serialNumber, passCode).Start();
            Console.WriteLine("tftp on {0}:{1} (model {2}), control on {0}:{3} (serial {4})", address,
                TftpStandIn.DEFAULT_PORT_TFTP, model, ControlStandIn.DEFAULT_PORT_CONTROL, serialNumber);
            if (args.Length > 5)
            {
                int lid = Convert.ToInt32(args[5], 16);
                new TpuStandIn(lid, address).Start();
                Console.WriteLine("tpu {0:X4} on {1}:{2}", lid, TpuStandIn.GROUP, TpuStandIn.PORT);
            }
            monitor.Wait();
        }
    }
}
