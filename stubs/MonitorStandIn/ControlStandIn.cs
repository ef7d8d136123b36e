using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace mineTix.StandIns
{
    /// <summary>
    /// Control stand-in: a plain stand-in for a monitor's TCP control port (PortControl 5072) as
    /// tvCommunicationServiceTCP talks to it, not a rebuilt firmware. Frames start with their
    /// length byte. A new connection gets the serial banner (length, status, command, serial
    /// number in ASCII), then must send the 5-byte pass code frame (pass code as a big-endian
    /// word at offset 3). The right pass code is answered with the state message: length,
    /// status, command, then a big-endian word counting itself and the records that follow, one
    /// record (5-byte command, length byte, value) per command update kept so far. A wrong pass
    /// code is not answered, so the client's receive times out; the connection is closed once
    /// the client closes it. After the pass code, each command frame (length, zero, operation,
    /// record) is kept under the record's first five bytes, replacing an earlier one, and
    /// acknowledged with the 2-byte frame {0x02, 0x00}; the client's own 2-byte acknowledgements
    /// are read and dropped.
    /// </summary>
    public class ControlStandIn
    {
        public const int DEFAULT_PORT_CONTROL = 5072;
        private const int PASSCODE_FRAME_SIZE = 5;
        private const int COMMAND_SIZE = 5;

        private readonly string _serialNumber;
        private readonly int _passCode;
        private readonly TcpListener _listener;
        private readonly Dictionary<string, byte[]> _updates = new Dictionary<string, byte[]>();
        private readonly List<string> _keys = new List<string>();
        private Thread _acceptor;

        public ControlStandIn(string address, int port, string serialNumber, int passCode)
        {
            _serialNumber = serialNumber;
            _passCode = passCode;
            _listener = new TcpListener(IPAddress.Parse(address), port);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// The command updates kept, each a record (5-byte command, length byte, value), in the
        /// order first received.
        /// </summary>
        public byte[][] Updates
        {
            get
            {
                lock (_updates)
                {
                    List<byte[]> updates = new List<byte[]>();
                    foreach (string key in _keys)
                        updates.Add(_updates[key]);
                    return updates.ToArray();
                }
            }
        }

        public void Start()
        {
            _listener.Start();
            _acceptor = new Thread(Accept) { IsBackground = true };
            _acceptor.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            _acceptor.Join();
        }

        private void Accept()
        {
            while (true)
            {
                Socket client;
                try
                {
                    client = _listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(Socket client)
        {
            try
            {
                byte[] serial = Encoding.ASCII.GetBytes(_serialNumber);
                byte[] banner = new byte[3 + serial.Length];
                banner[0] = (byte)banner.Length;
                Array.Copy(serial, 0, banner, 3, serial.Length);
                client.Send(banner);

                byte[] frame = ReadFrame(client);
                int passCode = frame != null && frame.Length == PASSCODE_FRAME_SIZE ? frame[3] * 256 + frame[4] : -1;
                if (passCode != _passCode)
                {
                    Console.WriteLine("control refused: pass code {0}", passCode);
                    while (ReadFrame(client) != null) { }
                    return;
                }
                Console.WriteLine("control opened");
                client.Send(StateMessage());
                while ((frame = ReadFrame(client)) != null)
                {
                    if (frame.Length < 3 + COMMAND_SIZE + 1)
                        continue;
                    byte[] record = new byte[frame.Length - 3];
                    Array.Copy(frame, 3, record, 0, record.Length);
                    string key = BitConverter.ToString(record, 0, COMMAND_SIZE);
                    lock (_updates)
                    {
                        if (!_updates.ContainsKey(key))
                            _keys.Add(key);
                        _updates[key] = record;
                    }
                    Console.WriteLine("control update {0}", BitConverter.ToString(record));
                    client.Send(new byte[] { 0x02, 0x00 });
                }
            }
            catch (SocketException)
            {
            }
            finally
            {
                client.Close();
            }
        }

        private byte[] StateMessage()
        {
            MemoryStream records = new MemoryStream();
            foreach (byte[] record in Updates)
                records.Write(record, 0, record.Length);
            int count = 2 + (int)records.Length;
            byte[] message = new byte[3 + count];
            message[0] = (byte)message.Length;
            message[3] = (byte)(count >> 8);
            message[4] = (byte)count;
            records.ToArray().CopyTo(message, 5);
            return message;
        }

        /// <summary>
        /// One frame by its length byte, or null once the client has closed.
        /// </summary>
        private static byte[] ReadFrame(Socket client)
        {
            byte[] length = new byte[1];
            if (client.Receive(length) == 0 || length[0] == 0)
                return null;
            byte[] frame = new byte[length[0]];
            frame[0] = length[0];
            int read = 1;
            while (read < frame.Length)
            {
                int count = client.Receive(frame, read, frame.Length - read, SocketFlags.None);
                if (count == 0)
                    return null;
                read += count;
            }
            return frame;
        }
    }
}
