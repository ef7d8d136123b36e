using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace mineTix.StandIns
{
    /// <summary>
    /// TPU stand-in: a plain stand-in for one Tek2/TPU unit's loader as tvTek2Loader talks to it
    /// over multicast 230.10.10.11:16388, not a rebuilt firmware. It joins the group on the
    /// interface the system routes the group through (the loader's multicast comes back to this
    /// machine through the multicast loop) and binds the group address with the port shared,
    /// so the loader's own socket on port 16388 still gets the replies. Requests (5A A5, LID,
    /// sequence, command, record) for its own LID are answered to the sender with the request's
    /// first seven bytes, the LID at bytes 10-11, its IP address at 12-15 and the status word at
    /// 16-17 (big-endian): Status and LoadMode (capture, which sets Loader Mode and Ready to load)
    /// give the status; each NewCode record is kept, in order, and acknowledged with the status,
    /// or with the Checksum Error bits when FailRecords is set; Reset is counted and not answered.
    /// </summary>
    public class TpuStandIn
    {
        public const string GROUP = "230.10.10.11";
        public const int PORT = 16388;
        private const int REPLY_SIZE = 18;
        private const int LDR_MODE = 0x4000;
        private const int NO_CODE = 0x2000;
        private const int LDR_ERR = 0x1000;
        private const int CHKSUM_ERR = 0x0040;
        private const int PRG_RCD_DN = 0x0010;

        private readonly int _lid;
        private readonly byte[] _ipAddress;
        private readonly Socket _socket;
        private readonly Socket _reply;
        private readonly List<byte[]> _records = new List<byte[]>();
        private int _status = NO_CODE;
        private int _resets;
        private Thread _listener;

        public TpuStandIn(int lid, string ipAddress)
        {
            _lid = lid;
            _ipAddress = IPAddress.Parse(ipAddress).GetAddressBytes();
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _socket.Bind(new IPEndPoint(IPAddress.Parse(GROUP), PORT));
            _socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IPAddress.Parse(GROUP)));
            _reply = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }

        /// <summary>
        /// Set to answer every record with a checksum error.
        /// </summary>
        public bool FailRecords { get; set; }

        /// <summary>
        /// The records taken by NewCode, in the order received.
        /// </summary>
        public byte[][] Records
        {
            get { lock (_records) { return _records.ToArray(); } }
        }

        public int Resets
        {
            get { return _resets; }
        }

        private volatile bool _stopped;

        public void Start()
        {
            _listener = new Thread(Listen) { IsBackground = true };
            _listener.Start();
        }

        public void Stop()
        {
            _stopped = true;
            _socket.Close();
            _reply.Close();
            _listener.Join();
        }

        private void Listen()
        {
            try
            {
                Serve();
            }
            catch (Exception) when (_stopped)
            {
            }
        }

        private void Serve()
        {
            byte[] request = new byte[256];
            while (true)
            {
                EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try
                {
                    length = _socket.ReceiveFrom(request, ref sender);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                if (length < 7 || request[0] != 0x5A || request[1] != 0xA5 || (request[2] << 8 | request[3]) != _lid)
                    continue;
                int status = _status;
                switch (request[6])
                {
                    case 0:     // Status
                        break;
                    case 3:     // LoadMode
                        _status = status = LDR_MODE | PRG_RCD_DN;
                        break;
                    case 4:     // NewCode
                        if (FailRecords)
                        {
                            status = _status | LDR_ERR | CHKSUM_ERR;
                            break;
                        }
                        byte[] record = new byte[length - 7];
                        Array.Copy(request, 7, record, 0, record.Length);
                        lock (_records) { _records.Add(record); }
                        break;
                    case 9:     // Reset
                        Interlocked.Increment(ref _resets);
                        continue;
                    default:
                        continue;
                }
                Console.WriteLine("tpu {0} command {1} status {2:X4}", _lid, request[6], status);
                byte[] reply = new byte[REPLY_SIZE];
                Array.Copy(request, reply, 7);
                reply[10] = (byte)(_lid >> 8);
                reply[11] = (byte)_lid;
                _ipAddress.CopyTo(reply, 12);
                reply[16] = (byte)(status >> 8);
                reply[17] = (byte)status;
                _reply.SendTo(reply, sender);
            }
        }
    }
}
