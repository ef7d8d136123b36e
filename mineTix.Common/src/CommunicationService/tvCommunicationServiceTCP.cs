/*
 * Manages one TCP control connection to a monitor. ConnectionOpen connects, checks that the first
 * packet is the expected serial number, sends the passcode, processes the reply and starts an
 * asynchronous receive loop. Commands queue in _clientMessages, and a worker thread sends them one
 * at a time, waiting for DataReceived to set _transmitReady when a reply or acknowledgement
 * arrives. Incoming data is split into command/value records and raised through updateReceived. A
 * zero-byte read that ConnectionClose did not cause raises connectionClosed.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using mineTix.Common.Helpers;
using System.IO;


namespace mineTix.Common.CommunicationService
{
    /// <summary>
    /// This class provides a way to communicate with the tekServer
    /// using TCP.  This class uses the Server Message object
    /// The Server COmmands are set by the calling class.
    /// </summary>
    public class tvCommunicationServiceTCP
    {
        private Socket _socket;
        private tvMonitorBase _monitorBase;
        private byte[] _dataRX = new byte[512];
        private IAsyncResult _dataReceviedHandle;
        private AsyncCallback _dataReceivedHandler;
        private Thread _workerThread;
        /// <summary>
        /// Set while RunService drains the queue; CommandSet checks it so that only one worker runs
        /// at a time.
        /// </summary>
        private bool _workerIsRunning;
        private tvTCPMessageClientCollection _clientMessages;
        /// <summary>
        /// Flow-control flag: RunService clears it when it sends, and DataReceived sets it again on
        /// a reply or acknowledgement, or RunService does after a timeout.
        /// </summary>
        private bool _transmitReady;
        /// <summary>
        /// Marks a closure started here, so that the zero-byte completion of the pending receive
        /// does not raise connectionClosed.
        /// </summary>
        private bool _initiateDisconnect;
        private bool _keepAliveReceived;

        public event tvEventHandler connectionOpened;
        public event tvEventHandler connectionClosed;
        public event tvCommunicationServiceTCPEventHandler updateReceived;

        public tvCommunicationServiceTCP()
        {
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _clientMessages = new tvTCPMessageClientCollection();
            _transmitReady = true;
            _workerIsRunning = false;
            _initiateDisconnect = false;
        }

        public bool IsConnected
        {
            get
            {
                bool isConnected = false;
                if (_socket != null)
                {
                    isConnected = _socket.Connected;
                }
                return isConnected;
            }
        }

        public bool KeepAliveReceived
        {
            get { return _keepAliveReceived; }
            set { _keepAliveReceived = value; }
        }

        /// <summary>
        /// Must run before ConnectionOpen, which reads the address, port, timeout, passcode and
        /// serial number from _monitorBase.
        /// </summary>
        public void ConnectionSet(ref tvMonitorActive monitor)
        {
            _monitorBase = new tvMonitorBase();

            _monitorBase.SerialNumber = monitor.SerialNumber;
            _monitorBase.IPAddress = monitor.IPAddress;
            _monitorBase.PortControl = monitor.PortControl;
            _monitorBase.TimeOut = monitor.TimeOut;
            _monitorBase.PassCode = monitor.PassCode;
        }
        
        public bool ConnectionOpen()
        {  bool operationComplete = false;

            // A 5-byte frame whose first byte holds its own length (5), with the passcode word
            // written at offset 3 by setWord.
            byte[] passCodeBytes = new byte[5];

            passCodeBytes[0] = (byte)passCodeBytes.Length;
            tvByteArrayHelper.Instance.setWord(_monitorBase.PassCode, 3, ref passCodeBytes);            

           _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // ReceiveTimeout is in milliseconds, so TimeOut 10 gives 2000 ms; this bounds every
            // blocking Receive below.
            _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, _monitorBase.TimeOut * 200);
            // IPAddress.Parse runs outside the try, so a malformed address throws to the caller
            // instead of returning false.
            IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(_monitorBase.IPAddress), _monitorBase.PortControl);

            try
            {
                _socket.Connect(remoteEP);
                operationComplete = true;
            }
            catch (Exception ex)
            { operationComplete = false; }

            if (operationComplete)
            {
                
                // The monitor speaks first: the data of its first packet is read as ASCII text and
                // compared with the expected serial number.
                tvTCPPacketServer packet = Receive();

                if (packet != null)
                {
                    string serialNumber = Encoding.ASCII.GetString(packet.DataBuffer);
                    // A serial mismatch returns false without the passcode being sent.
                    if (serialNumber == _monitorBase.SerialNumber)
                    {
                        // Sends the passcode and acknowledges the first reply packet; null means
                        // no reply arrived before the receive timeout.
                        tvTCPMessageServer message = this.SendReceive(passCodeBytes,true);
                        if (message == null)
                        {
                            _socket.Shutdown(SocketShutdown.Both);
                            operationComplete = false;
                            return operationComplete;
                        }
                        // The receive loop is started before the passcode reply is parsed, so
                        // later updates arrive through DataReceived.
                        WaitForData();
                        ProcessMessage(message.DataBuffer.Length, message.DataBuffer);
                    }
                    else
                        operationComplete = false;
                }
                else
                {
                    _socket.Shutdown(SocketShutdown.Both);
                    operationComplete = false;
                }
            }
            return operationComplete;
        }

        /// <summary>
        /// The flag is set before closing so that DataReceived treats the resulting zero-byte read
        /// as a local closure.
        /// </summary>
        public void ConnectionClose()
        {
            if (_socket != null && _socket.Connected)
            {
                _initiateDisconnect = true;
                _socket.Shutdown(SocketShutdown.Receive);
                _socket.Close();
            }
        }

        /// <summary>
        /// Queues the command and starts a worker only when none is draining; the worker exits once
        /// the queue is empty.
        /// </summary>
        public void CommandSet(byte[] command)
        {
            _clientMessages.Add(new tvTCPMessageClient(command));

          if (!_workerIsRunning)
            {
                _workerThread = new Thread(this.RunService);
                _workerThread.Start();
           }
        }

        /// <summary>
        /// Runs RunConnect on its own thread, so up to five attempts a minute apart do not block
        /// the caller.
        /// </summary>
        public void BeginConnect()
        {
            Thread connect = new Thread(new ThreadStart(this.RunConnect));
            connect.Name = "Reconnect To Tek1";
            connect.Start();
        }

        // SENDING SERVER MESSAGES

        private void Send(Byte[] dataTX)
        {
            // Sends nothing when the socket is not connected and swallows SocketException, so a
            // caller sees failure only as a missing reply.
            if (_socket.Connected)
            {
                try
                {
                    _socket.Send(dataTX, 0, dataTX.Length, SocketFlags.None);
                }
                catch(SocketException ex)
                {}
            }
        }

        /// <summary>
        /// Blocking read of up to 256 bytes; returns null when the read throws SocketException,
        /// which includes a receive timeout.
        /// </summary>
        private tvTCPPacketServer Receive()
        {
            Byte[] _dataRX = new byte[256];
            tvTCPPacketServer packet = null;
            try
            {
                int dataRX = _socket.Receive(_dataRX, 0, _dataRX.Length, SocketFlags.None);
                packet = new tvTCPPacketServer(_dataRX, dataRX);
            }
            catch (SocketException ex)
            { }
            return packet;
        }

        /// <summary>
        /// Sends dataTX and reads the first packet, acknowledging it only when asked. It then
        /// reads, acknowledges and appends packets until ReceiveComplete or a null read. It returns
        /// null only when no first packet arrives.
        /// </summary>
        private tvTCPMessageServer SendReceive(Byte[] dataTX, bool sendAcknowledgement)
        {
            Byte[] acknowledge = { 0x02, 0x00 };
            Byte[] dataRX = new byte[256];
            tvTCPMessageServer message = null;
            
            Send(dataTX);

            tvTCPPacketServer packet = Receive();
            if (sendAcknowledgement)
            { Send(acknowledge); }

            if (packet != null)
            {
                message = new tvTCPMessageServer(packet);
                while (!message.ReceiveComplete)
                {
                    packet = Receive();
                    if (packet == null)
                    { break; }
                    Send(acknowledge);
                    message.Append(packet.DataBuffer);
                }
            }
            return message;
        }

        /// <summary>
        /// Set up the data structure to receive server commands, and
        /// send the first byte array to the calling object.
        /// Called after the connection is opened and after each received packet.
        /// </summary>
        private void WaitForData()
        {
            if (_dataReceivedHandler == null)
            {
                _dataReceivedHandler = new AsyncCallback(DataReceived);
            }
            // Each receive gets a new packet passed as AsyncState, so DataReceived reads both the
            // buffer and the socket from the completed operation.
            tvTCPPacketServer packet = new tvTCPPacketServer(_socket);
            _dataReceviedHandle = _socket.BeginReceive(packet.DataBuffer, 0, packet.DataBuffer.Length,
                                                      SocketFlags.None, _dataReceivedHandler, packet);
        }

        /// <summary>
        /// SEe the wait for data.  This is the call back method that gets the 
        /// actual data from the server.
        /// </summary>
        /// <param name="result"></param>
        private void DataReceived(IAsyncResult result)
        {
            tvTCPPacketServer packet = (tvTCPPacketServer)result.AsyncState;
            int dataRX = 0;
            try
            {
                // A failed EndReceive leaves dataRX at 0, which the switch treats as a closure.
                dataRX = packet.socket.EndReceive(result);
            }
            catch (Exception ex)
            {
            }
            // 0 bytes means a closure and 1 byte is taken as a keep-alive; anything longer starts
            // the next receive before the data is handled.
            switch (dataRX)
            { 
                case 0:     // connection closure 
                    if (_initiateDisconnect)
                    {   _initiateDisconnect = false;
                        break;
                    }
                    OnServerDisconnected();
                    break;
                case 1:     // keep alive broadcast
                    break;
                default:
                    // Starts the next receive first, so the following packet can arrive while this
                    // one is processed.
                    WaitForData();
                    // When byte 1 is 0x00, a two-byte packet acknowledges the last send and
                    // releases RunService; a longer packet is data to acknowledge and parse.
                    if (packet.DataBuffer[1] == 0x00)  // reply byte flag
                    {
                        if (dataRX == 0x02)
                        {
                            _transmitReady = true;
                            break;
                        }
                        Byte[] acknowledge = { 0x02, 0x00 };
                        
                        Send(acknowledge);
                        tvTCPPacketServer packetx = new tvTCPPacketServer(packet.DataBuffer, dataRX);

                        ProcessMessage(packetx.DataBuffer.Length, packetx.DataBuffer);
                    }
                    else
                    {
                        // Otherwise a two-byte buffer removes the head command and releases
                        // RunService.
                        if (packet.DataBuffer.Length == 2)
                        {
                            _clientMessages.RemoveAt(0);
                            _transmitReady = true;
                        }
                    }
                    break;
            }
        }

        private void OnConnectionOpened()
        {
            if (connectionOpened != null)
            { connectionOpened(this, new tvEventArgs()); }
        }
        
        private void OnServerDisconnected()
        {
            if (connectionClosed != null)
            {
                connectionClosed(this, new tvEventArgs());
            }
        }

        /// <summary>
        /// This happens when update has been received from the server
        /// </summary>
        /// <param name="commandAndValue"></param>
        private void OnMonitorUpdate(Byte[] commandAndValue)
        {
            if (updateReceived != null)
            {
                updateReceived(this, new tvCommunicationServiceTCPEventArgs(commandAndValue));
            }
        }

        private bool Poll()
        {
            bool ready = false;
            if (_socket.Poll(-1, SelectMode.SelectWrite))
            {
                ready = true;
            }
            return ready;
        }

        /// <summary>
        /// Sends the head command, then checks _transmitReady every 10 ms up to 50 times (about 500
        /// ms). On a reply the head is removed. The first timeout sets RetryCount to 1 and resends;
        /// a second timeout clears the queue and closes the socket.
        /// </summary>
        private void RunService()
        {

            int noResponseCount = 0;

            // Guards against a second worker reaching the loop.
            if (_workerIsRunning)
            { return; }

            _workerIsRunning = true;

            while (_clientMessages.Count > 0)
            {
                tvTCPMessageClient message = _clientMessages[0];
                if (_transmitReady)
                {
                    _transmitReady = false;
                    Send(message.ToBytes());

                    noResponseCount = 0;
                    while (!_transmitReady)
                    {
                        if (noResponseCount >= 50)
                        {
                            break;
                        }
                        Thread.Sleep(10);
                        noResponseCount++;
                    }
                    // if we have received the device reply remove  
                    // the message from the queue and retry of not.
                    if (_transmitReady)
                    {
                        _clientMessages.RemoveAt(0);
                    }
                    else
                    {   
                        if(message.RetryCount == 0)
                        { message.RetryCount++; }
                        else
                        { // to many fails
                            _clientMessages.Clear();
                            _socket.Close();
                            _transmitReady = true;
                            break;
                        }
                        _transmitReady = true;
                    }
                }
            }
            _workerIsRunning = false;
        }

        /// <summary>
        /// Makes up to five ConnectionOpen attempts, sleeping 60 seconds after each failure;
        /// connectionOpened is raised only on success, and nothing is raised if all attempts fail.
        /// </summary>
        private void RunConnect()
        {
            int tryCount = 0;
            bool connectReply = false;

            while (tryCount < 5 && !connectReply)
            {
                connectReply = ConnectionOpen();
                if (connectReply)
                {
                    OnConnectionOpened();
                    break;
                }
                tryCount++;
                System.Threading.Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// Parses records of 5 command bytes, 1 length byte and that many value bytes, and raises
        /// each rejoined record. For example, 12 bytes whose length byte is 6 yield one 5+1+6
        /// record. ReadByte throwing at the end of the stream is absorbed by the catch, which ends
        /// parsing.
        /// </summary>
        private void ProcessMessage(int dataRX, Byte[] dataBuffer)
        {

            MemoryStream msIn = new MemoryStream(dataBuffer);
            BinaryReader br = new BinaryReader(msIn);  

            try
            {
               // 5'Command' + 1 'DataLength'
                while (msIn.Position < dataRX)
                {
                    Byte[] command = br.ReadBytes(5);
                    byte commandLength = br.ReadByte();
                    Byte[] value = br.ReadBytes(commandLength);

                    // COmbine the command and value into one byte  cast
                    MemoryStream msOut = new MemoryStream();  
                    BinaryWriter bw = new BinaryWriter(msOut);
                    bw.Write(command);
                    bw.Write(commandLength);
                    bw.Write(value);
                    Byte[] commandAndValue = msOut.ToArray();
                    OnMonitorUpdate(commandAndValue);
                    bw.Close();
                    msOut.Close();
                }
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// Carries one command-and-value record to updateReceived handlers; the parameterless
    /// constructor leaves it null.
    /// </summary>
    public class tvCommunicationServiceTCPEventArgs : EventArgs
    {
        private Byte[] _commandAndValue;

        public tvCommunicationServiceTCPEventArgs()
        {
        }

        public tvCommunicationServiceTCPEventArgs(Byte[] commandAndValue)
        {
            _commandAndValue = commandAndValue;
        }

        public Byte[] CommandAndValue
        {
            get { return _commandAndValue; }
        }
    }
}
