using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace mineTix.StandIns
{
    /// <summary>
    /// Part of the monitor stand-in: the UDP endpoint that MonitorStandIn (patrol port) and
    /// TftpStandIn share. A background thread answers each packet received with what Answer gives
    /// (nothing for null) until Stop closes the socket.
    /// </summary>
    public abstract class UdpStandIn
    {
        protected readonly UdpClient _udp;
        private Thread _listener;
        private volatile bool _stopped;

        protected UdpStandIn(string address, int port)
        {
            _udp = new UdpClient(new IPEndPoint(IPAddress.Parse(address), port));
        }

        public int Port
        {
            get { return ((IPEndPoint)_udp.Client.LocalEndPoint).Port; }
        }

        public void Start()
        {
            _listener = new Thread(Listen) { IsBackground = true };
            _listener.Start();
        }

        public void Stop()
        {
            _stopped = true;
            _udp.Close();
            _listener.Join();
        }

        /// <summary>
        /// Waits until the endpoint is stopped.
        /// </summary>
        public void Wait()
        {
            _listener.Join();
        }

        protected abstract byte[] Answer(byte[] packet, IPEndPoint client);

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
            IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] packet;
                try
                {
                    packet = _udp.Receive(ref client);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                byte[] reply = Answer(packet, client);
                if (reply != null)
                    _udp.Send(reply, reply.Length, client);
            }
        }
    }
}
