/*
 * Uploads and downloads files to a device over UDP using TFTP-style packets, with logging, resends
 * and progress events. Every putFile overload ends in localPutFile. It can wrap the data with its
 * length and a hash, then sends a write request, waits for an acknowledgement and sends 512-byte
 * data blocks one at a time, resending a block whose reply times out. Each upload replaces the log
 * that TranferLog returns. A missing source file or a socket error sets LastError, and RetryCount
 * keeps adding up across uploads. getFile sends a read request, writes in-order data blocks to a
 * local file and acknowledges each one until a short block arrives, while uploads report progress
 * through the tftpProgress event at ten-percent checkpoints.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Text;

namespace mineTix.Common.CommunicationService
{
    /// <summary>
    /// Transfers share the log, error and retry fields of the instance, so two transfers running at
    /// once on one instance would mix their logs and counts.
    /// </summary>
    public class trivialFileTransferProtocolService
    {
        private const int ACK_HEADER_SIZE = 4;
        private const int DATA_HEADER_SIZE = 4;
        /// <summary>
        /// Payload bytes per data block; a block shorter than this ends a transfer in both
        /// directions.
        /// </summary>
        private const int DATA_BUFFER_SIZE = 512;
        private const int ERROR_MESSAGE_SIZE = 96;
        /// <summary>
        /// Port used by the overloads without a port argument and by getFile.
        /// </summary>
        private const int PORT_NUMBER = 5073;

        //tftp logging string builder
        private StringBuilder _sb;

        //last tftp error
        private String _lastError;

        /// <summary>
        /// Consecutive resends of the current block; reset to 0 when an upload starts and whenever
        /// a reply arrives.
        /// </summary>
        private int _retryCount;
        /// <summary>
        /// Resends summed over every upload on this instance; nothing shown resets it, and
        /// RetryCount returns it.
        /// </summary>
        private int _totalRetries;

        //Progress update
        private int[] _checkPoints = new int[10] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Serial number and header text only feed the progress event message.
        /// </summary>
        private string _serialNumber;
        private string _header;

        /// <summary>
        /// In a validated upload, model 3 and above put the length before the data and lower models
        /// put it after.
        /// </summary>
        private byte _modelNumber;
        /// <summary>
        /// When true, the upload loop sleeps 2 ms after each pass.
        /// </summary>
        private bool _throttleEnabled;

        public trivialFileTransferProtocolService(byte modelNumber)
        {
            _modelNumber = modelNumber;
            _throttleEnabled = false;
        }

        //setting to enable the 2ms delay during the put
        public bool ThrottleEnabled
        {
            set
            {
                _throttleEnabled = value;
            }
        }

        //Progress update properties
        public string SerialNumber
        {
            set { _serialNumber = value; }
        }

        public string Header
        {
            set { _header = value; }
        }

        #region Data
        /// <summary>
        /// Values are the TFTP wire opcodes, written into byte 1 of each packet and compared with
        /// byte 1 of each reply; byte 0 is always zero in packets built here.
        /// </summary>
        enum opCode
        {
            readRequest = 1,
            writeRequest = 2,
            data = 3,
            acknowledgement = 4,
            error = 5,
            optionAcknowledgment = 6,
        }
        /// <summary>
        /// Request packets write the mode as the literal text octet rather than from this enum.
        /// </summary>
        enum mode
        {
            netascii,
            octet
        }
        /// <summary>
        /// Members take the values 0 through 8 in declaration order.
        /// </summary>
        enum opCodeError
        {
            notDefined,
            fileNotFound,
            accessViolation,
            diskFull,
            illegalOperation,
            unknownTransferId,
            fileAlreadyExists,
            noSuchUser,
            unacceptableOption
        }
        #endregion

        #region Methods

        #region public methods

        /// <summary>
        /// Send a file to an arbitrary TFTP server.
        /// </summary>
        /// <param name="ipAddress">
        /// The IP address of the target device for the tftp copy.
        /// </param>
        /// <param name="remoteFileName">
        /// The name of the file to create on the target device.
        /// </param>
        /// <param name="localFileName">
        /// The name of the local source file.
        /// </param>
        /// <param name="portNumber">
        /// The socket port to use for the transfer.
        /// </param>
        /// <returns>
        /// true = file copied successfully
        /// </returns>
        public bool putFile(string ipAddress, string remoteFileName, string localFileName, int portNumber)
        {
            byte[] fileBuffer = null;

            // A missing file fails here with a message in LastError before any socket is opened.
            if (System.IO.File.Exists(localFileName) == false)
            {
                _lastError = "File " + localFileName + " does not exist";
                return false;
            }

            fileBuffer = getBufferFromFile(localFileName);

            // Uploads given an explicit port never add the length and hash.
            return localPutFile(ipAddress, remoteFileName, fileBuffer, portNumber, false);
        }

        /// <summary>
        /// Uses the default port and lets the caller choose whether to add the length and hash.
        /// </summary>
        public bool putFile(string ipAddress, string remoteFileName, string localFileName, bool validate)
        {
            byte[] fileBuffer = null;

            if (System.IO.File.Exists(localFileName) == false)
            {
                _lastError = "File " + localFileName + " does not exist";
                return false;
            }

            fileBuffer = getBufferFromFile(localFileName);

            return localPutFile(ipAddress, remoteFileName, fileBuffer, PORT_NUMBER, validate);
        }

        /// <summary>
        /// Sends an in-memory buffer to the default port, optionally wrapped with length and hash.
        /// </summary>
        public bool putFile(string ipAddress, string remoteFileName, byte[] dataBuffer, bool validate)
        {
            return localPutFile(ipAddress, remoteFileName, dataBuffer, PORT_NUMBER, validate);
        }

        /// <summary>
        /// Sends an in-memory buffer unwrapped to the given port.
        /// </summary>
        public bool putFile(string ipAddress, string remoteFileName, byte[] dataBuffer, int portNumber)
        {
            return localPutFile(ipAddress, remoteFileName, dataBuffer, portNumber, false);
        }

        /// <summary>
        /// Runs the whole upload and returns true only when the loop ends on a short block without
        /// an error reply. It returns false when the first receive fails, when byte 1 of the first
        /// reply is not the acknowledgement opcode, after ten consecutive timeouts on one block, or
        /// when an error opcode arrives.
        /// </summary>
        public bool localPutFile(string ipAddress, string remoteFileName, byte[] dataBuffer, int portNumber, bool validate)
        {
            //Progress update percentage check use this to ensure percentages are accurate
            ArrayList percentageCheck = new ArrayList();
            // A fresh copy of the checkpoints for each upload lets UpdateProgress strike each one
            // off as it is reported, so each percentage is announced at most once per upload.
            foreach (int checkpoint in _checkPoints)
                percentageCheck.Add(checkpoint);

            //Some older product models don't support integrity checking,
            //that's the reason we require a "validate" parameter here.
            if (validate == true)
            {
                // The wrapped buffer holds the 4-byte length from BitConverter, the data and 16
                // bytes reserved for the hash, so a 1000-byte payload becomes 1020 bytes.
                byte[] tmpBuf = new byte[dataBuffer.Length + 4 + 16];

                //Compute MD5 checksum for the original data
                tvCryptography auth = new tvCryptography(_modelNumber);
                byte[] md5 = auth.GetMD5Hash(ref dataBuffer);

                // BitConverter writes the int in the machine's byte order, which is little-endian
                // on x86 and x64.
                byte[] bytebuffer = BitConverter.GetBytes(dataBuffer.Length);
                if (_modelNumber >= 3)
                {
                    // Model 3 and above: length, then data, then hash; for 1000 bytes these start
                    // at offsets 0, 4 and 1004.
                    Array.Copy(bytebuffer, tmpBuf, bytebuffer.Length);
                    Array.Copy(dataBuffer, 0, tmpBuf, bytebuffer.Length, dataBuffer.Length);
                    Array.Copy(md5, 0, tmpBuf, dataBuffer.Length + bytebuffer.Length, md5.Length);
                }
                else
                {
                    // Older models: data, then length, then hash; for 1000 bytes these start at
                    // offsets 0, 1000 and 1004.
                    Array.Copy(dataBuffer, 0, tmpBuf, 0, dataBuffer.Length);
                    Array.Copy(bytebuffer, 0, tmpBuf, dataBuffer.Length, bytebuffer.Length);
                    Array.Copy(md5, 0, tmpBuf, dataBuffer.Length + bytebuffer.Length, md5.Length);
                }
            
                // From here the wrapped buffer is both what gets sent and what the progress
                // percentage is measured against.
                dataBuffer = tmpBuf;

            }

            // Counts whole 512-byte blocks only and is used just for the log; a 1300-byte buffer
            // logs 2 although three data packets go out.
            int totalPackets = dataBuffer.Length / DATA_BUFFER_SIZE;

            // IPAddress.Parse needs a literal address; a host name throws FormatException here,
            // whereas getFile resolves names.
            IPEndPoint sendEndPoint = new IPEndPoint(IPAddress.Parse(ipAddress), portNumber);
            Socket client = new Socket(sendEndPoint.Address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);

            bool retry = false;
            bool fileSendSuccess = true;      //Default to success
            _retryCount = 0;

            _sb = new StringBuilder();
            _sb.Append(DateTime.Now.ToString("u"));
            _sb.Append(" txBlocks " + totalPackets.ToString());
            _sb.Append("\r\n");

            _sb.Append("Set Socket Receive Timeout to 1000ms");
            _sb.Append("\r\n");
            // Every ReceiveFrom on this socket throws a SocketException after 2000 ms without a
            // datagram, and that exception is what drives the resend path.
            client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);


            //safety check
            if (dataBuffer == null)
            {
                _sb.Append(DateTime.Now.ToString("u"));
                _sb.Append(" ");
                _sb.Append("null data stream");
                _sb.Append("\r\n");
                return false;

            }
            MemoryStream txStream = new MemoryStream(dataBuffer);

            // Replies are read into 100 bytes; only byte 1 is examined and the rest is only
            // logged.
            byte[] received = new byte[100];
            // Reused for every data packet: 4 header bytes, then up to 512 payload bytes; a resend
            // sends it unchanged.
            byte[] writeBuffer = new byte[4 + DATA_BUFFER_SIZE];
            int readByteCount = 0;
            int txByteCount = 0;
            int blockNumber = 1;
            bool lastWritePacket = false;

            _sb.Append(DateTime.Now.ToString("u"));
            _sb.Append(" ");
            _sb.Append("Send Request To Write");
            _sb.Append("\r\n");

            // ReceiveFrom overwrites this with the sender of the reply.
            EndPoint recvEndPoint = sendEndPoint;
            // The write request is sent once; if its reply times out, the upload fails rather than
            // repeating the request.
            sendRequestPacket(opCode.writeRequest, remoteFileName, client, sendEndPoint);

            try
            {
                readByteCount = client.ReceiveFrom(received, ref recvEndPoint);

                _sb.Append(DateTime.Now.ToString("u"));
                _sb.Append(" ");
                _sb.Append("Receive Reply");
                _sb.Append("\r\n");

                _sb.Append(DateTime.Now.ToString("u"));
                _sb.Append(" ");
                for (int i = 0; i < readByteCount; i++)
                {
                    _sb.Append("[");
                    _sb.Append(((byte)received[i]).ToString());
                    _sb.Append("]");
                }
            }
            catch (SocketException socketException)
            {
                _sb.Append(DateTime.Now.ToString("u"));
                _sb.Append(" ");
                _sb.Append(socketException.Message);
                _sb.Append("\r\n");
                txStream.Close();
                return false;
            }

            _sb.Append(DateTime.Now.ToString("u"));
            _sb.Append(" ");
            // Only the opcode byte of the first reply is checked; its block number is not read.
            if (received[1] != (byte)opCode.acknowledgement)
            {
                _sb.Append("Not Acknowledged");
                txStream.Close();
                return false;
            }
            else
            {
                _sb.Append("Acknowledgement Received");
                _sb.Append("\r\n");
            }


            // Each pass sends the next block, or resends the current one when the previous receive
            // timed out, so only one data packet awaits a reply at a time.
            while (lastWritePacket == false)
            {
                if (retry == false)
                {
                    writeBuffer[0] = (byte)0;
                    writeBuffer[1] = (byte)opCode.data;
                    // Block numbers start at 1 and are written big-endian into bytes 2 and 3.
                    setBlockNumber(blockNumber, ref writeBuffer, 2);

                    // Read returns fewer than 512 bytes only at the end of the stream. A 1024-byte
                    // buffer sends full blocks 1 and 2 and then block 3 with no payload, so the
                    // receiver still sees a short final block.
                    txByteCount = txStream.Read(writeBuffer, 4, DATA_BUFFER_SIZE);

                    if (txByteCount < DATA_BUFFER_SIZE)
                    {
                        lastWritePacket = true;
                    }

                    _sb.Append(DateTime.Now.ToString("u"));
                    _sb.Append(" Sending Block ");
                    _sb.Append(blockNumber.ToString());
                    _sb.Append(" txByteCount " + txByteCount.ToString());
                    _sb.Append("\r\n");

                    recvEndPoint = sendEndPoint;
                    // Data always goes to the address and port the caller gave, not to the port
                    // the reply came from.
                    client.SendTo(writeBuffer, 0, txByteCount + 4, SocketFlags.None, recvEndPoint);

                    _sb.Append(DateTime.Now.ToString("u"));
                    _sb.Append(" ");
                    _sb.Append("Send ");
                    for (int i = 0; i < 4; i++)
                    {
                        _sb.Append("[");
                        _sb.Append(((byte)writeBuffer[i]).ToString());
                        _sb.Append("]");
                    }

                    try
                    {
                        _sb.Append(DateTime.Now.ToString("u"));
                        _sb.Append(" ");
                        _sb.Append("Receive Reply ");
                        // Any datagram that arrives in time counts as the reply to this block; its
                        // block number is only logged.
                        readByteCount = client.ReceiveFrom(received, ref recvEndPoint);
                        for (int i = 0; i < readByteCount; i++)
                        {
                            _sb.Append("[");
                            _sb.Append(((byte)received[i]).ToString());
                            _sb.Append("]");
                        }
                        _sb.Append("\r\n");

                        // The block advances only after a reply, so a timeout leaves writeBuffer
                        // and blockNumber ready for the resend.
                        blockNumber++;
                        // The progress call below computes blockNumber * 512 * 100 / length after
                        // the increment: with a 10240-byte buffer, the reply to block 1 gives 2 *
                        // 51200 / 10240 = 10 percent.
                        _retryCount = 0;

                        //Progress update
                        UpdateProgress((blockNumber * 51200 / dataBuffer.Length), percentageCheck);
                    }
                    catch (SocketException socketException)
                    {
                        _sb.Append("\r\n");
                        _lastError = socketException.Message;
                        _sb.Append(DateTime.Now.ToString("u"));
                        _sb.Append(" ");
                        _sb.Append(_lastError);
                        _sb.Append("\r\n");
                        // Makes the next pass take the resend branch for the same block.
                        retry = true;
                    }
                }
                else
                {
                    _sb.Append(DateTime.Now.ToString("u"));
                    _sb.Append(" ");
                    _sb.Append(_retryCount.ToString());
                    _sb.Append(" Resending Block ");
                    _sb.Append(blockNumber.ToString());
                    _sb.Append("\r\n");

                    retry = false;
                    // The count rises before the check, so the tenth consecutive entry here gives
                    // up: one send plus at most nine resends per block.
                    _retryCount++;
                    _totalRetries++;
                    if (_retryCount >= 10)
                    {
                        _sb.Append(DateTime.Now.ToString("u"));
                        _sb.Append(" ");
                        _sb.Append("Resend Failed " + _lastError + "\r\n");
                        txStream.Close();
                        return false;
                    }
                    {
                        recvEndPoint = sendEndPoint;
                        // Resends the packet exactly as last built, with the same block number and
                        // length.
                        client.SendTo(writeBuffer, 0, txByteCount + 4, SocketFlags.None, recvEndPoint);

                        _sb.Append(DateTime.Now.ToString("u"));
                        _sb.Append(" ");
                        _sb.Append("Resend ");
                        for (int i = 0; i < 4; i++)
                        {
                            _sb.Append("[");
                            _sb.Append(((byte)writeBuffer[i]).ToString());
                            _sb.Append("]");
                        }

                        try
                        {
                            _sb.Append(DateTime.Now.ToString("u"));
                            _sb.Append(" ");
                            _sb.Append("Receive Reply ");
                            readByteCount = client.ReceiveFrom(received, ref recvEndPoint);
                            for (int i = 0; i < readByteCount; i++)
                            {
                                _sb.Append("[");
                                _sb.Append(((byte)received[i]).ToString());
                                _sb.Append("]");
                            }
                            _sb.Append("\r\n");

                            // A reply to a resend advances the block like a normal reply but
                            // raises no progress event; the next normal reply reports progress.
                            blockNumber++;
                            _retryCount = 0;

                        }
                        catch (SocketException socketException)
                        {
                            _sb.Append("\r\n");
                            _lastError = socketException.Message;
                            _sb.Append(DateTime.Now.ToString("u"));
                            _sb.Append(" ");
                            _sb.Append(_lastError);
                            _sb.Append("\r\n");
                            retry = true;
                        }

                    }
                }

                // received still holds the last reply that came in. An error opcode from the
                // device leaves the loop and fails the upload.
                if ((received[1] == (byte)opCode.error)
                    || (fileSendSuccess == false))
                {
                    _sb.Append(DateTime.Now.ToString("u"));
                    _sb.Append(" ");
                    _sb.Append("Error Code ");
                    _sb.Append(received[1].ToString());
                    _sb.Append("\r\n");

                    // Inside this branch byte 1 is the error opcode, so this test holds and the
                    // loop ends with fileSendSuccess false.
                    if (received[1] != (byte)opCode.acknowledgement)
                    {
                        fileSendSuccess = false;
                        break;
                    }
                    else
                        return false;

                }
                // The 2 ms pause follows every pass, including passes whose receive timed out.
                if (_throttleEnabled == true)
                    Thread.Sleep(2);          //Give it some idle time

            }

            // Reached after the reply to the short final block, or through the break on an error
            // reply.
            txStream.Close();

            _sb.Append(DateTime.Now.ToString("u"));
            _sb.Append(" ");
            _sb.Append("Send Complete ");
            _sb.Append("\r\n");

            // True only if no error reply was seen.
            return fileSendSuccess;

        }

        /// <summary>
        /// Raises one event for each checkpoint at or below percentDone that has not been reported
        /// yet, and removes it from percentageCheck. A jump from 5 to 32 percent raises three
        /// events, for 10, 20 and 30, each showing 32%. With no subscriber nothing is removed, so a
        /// handler attached during an upload still gets each earlier checkpoint once.
        /// </summary>
        private void UpdateProgress(int percentDone, ArrayList percentageCheck)
        {
            if (tftpProgress != null)
            {
                // The formula can exceed 100 on the last block; for a 1024-byte buffer the second
                // reply gives 3 * 51200 / 1024 = 150.
                if (percentDone > 100)
                    percentDone = 100;

                foreach (int i in _checkPoints)
                {
                    if (percentageCheck.Contains(i) && (percentDone >= i))
                    {
                        percentageCheck.Remove(i);
                        try
                        {
                            // Exceptions from handlers are swallowed, so a subscriber that throws
                            // does not end the upload.
                            tftpProgress(this, new tvProgressEventArgs(_serialNumber, "TekMonitor Loading: ",
                            _header + " Loading - " + percentDone.ToString() + "%"));
                        }
                        catch (Exception) { }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads a remote file into localFileName, which is created or truncated before any
        /// network traffic and keeps whatever blocks were written if the download fails. Returns
        /// false on a timeout, a wrong first reply or a packet that is not data.
        /// </summary>
        public bool getFile(string ipAddress, string localFileName, string remoteFileName)
        {

            FileStream writeStream = new FileStream(localFileName, FileMode.Create);

            // ipAddress may be a host name here; the first address DNS returns is used.
            IPEndPoint sendEndPoint = new IPEndPoint(Dns.GetHostEntry(ipAddress).AddressList[0], PORT_NUMBER);
            Socket client = new Socket(sendEndPoint.Address.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            // As in putFile, a receive that gets nothing for 2000 ms gives up.
            client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 2000);

            // Sized for one full data packet, 516 bytes.
            byte[] received = new byte[4 + DATA_BUFFER_SIZE];
            int receivedByteCount = 0;
            int blockNumber = 1;
            bool lastReadPacket = false;

            sendRequestPacket(opCode.readRequest, remoteFileName, client, sendEndPoint);

            //Just to find out the remote EndPoint
            EndPoint recvEndPoint = sendEndPoint;
            // The device is expected to answer the read request with an acknowledgement opcode
            // before any data; any other reply, or none within the timeout, fails the download.
            receivedByteCount = receiveFromHost(client, received, sendEndPoint, ref recvEndPoint);

            if (receivedByteCount < 2 || received[1] != (byte)opCode.acknowledgement)
            {
                writeStream.Close();
                client.Close();
                return false;
            }

            while (lastReadPacket != true)
            {
                //read
                recvEndPoint = sendEndPoint;
                // receiveFromHost gives 0 on a timeout, which fails the check below.
                receivedByteCount = receiveFromHost(client, received, sendEndPoint, ref recvEndPoint);
                // Anything other than a data packet of at least the 4-byte header fails the
                // download.
                if (receivedByteCount < DATA_HEADER_SIZE || received[1] != (byte)opCode.data)
                {
                    writeStream.Close();
                    client.Close();
                    return false;
                }
                else if (getBlockNumber(ref received, 2) != blockNumber)
                {
                    // A block sent again because its acknowledgement was lost is acknowledged
                    // again and not written a second time.
                    sendAcknowledgementPacket(client, recvEndPoint, getBlockNumber(ref received, 2));
                }
                else
                {
                    // Bytes 4 onward are payload; receivedByteCount - 4 leaves out the header.
                    writeStream.Write(received, 4, receivedByteCount - 4);	//Write received on file
                    // Acknowledgements go to the endpoint the data came from, so they reach the
                    // server's transfer port.
                    sendAcknowledgementPacket(client, recvEndPoint, blockNumber);

                    //3.7.2 if (data packet length is < 512 data OCTETS) then 
                    //		This is the last packet of file transfer
                    if (receivedByteCount != 4 + DATA_BUFFER_SIZE)
                    {
                        // A packet shorter than 516 bytes ends the transfer; a 300-byte final
                        // payload arrives as 304 bytes.
                        lastReadPacket = true;
                    }
                    else
                    {
                        // Only a full block advances the expected block number.
                        blockNumber++;
                    }
                }
            }
            writeStream.Close();
            client.Close();
            return true;
        }

        #endregion

        #region helper functions
        /// <summary>
        /// Returns null for a missing file; the putFile overloads check existence before calling,
        /// so they never get that null.
        /// </summary>
        private byte[] getBufferFromFile(String fileName)
        {
            if (System.IO.File.Exists(fileName) == false)
                return null;

            System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            int size = (int)fs.Length;
            Byte[] fileBuffer = new Byte[size];
            fs.Read(fileBuffer, 0, size);

            fs.Close();
            return fileBuffer;
        }

        /// <summary>
        /// Datagrams from any other address are discarded and the receive is repeated. Only the
        /// address is compared, so replies from any port on the host are accepted. A receive that
        /// times out or fails gives 0.
        /// </summary>
        private int receiveFromHost(Socket client, byte[] buffer, IPEndPoint host, ref EndPoint remoteEndPoint)
        {
            int count;
            do
            {
                // Reset on each pass because ReceiveFrom replaces it with the sender's endpoint.
                remoteEndPoint = host;
                try { count = client.ReceiveFrom(buffer, ref remoteEndPoint); }
                catch (SocketException) { return 0; }
            } while (!((IPEndPoint)remoteEndPoint).Address.Equals(host.Address));
            return count;
        }

        /// <summary>
        /// Builds opcode, file name, a zero byte, octet and a zero byte; the zero bytes come from
        /// the new array being all zero. A 6-character name gives 2 + 7 + 6 = 15 bytes. The name
        /// must be at most 91 ASCII characters to fit in 100 bytes with the other 9, otherwise
        /// GetBytes throws.
        /// </summary>
        private void sendRequestPacket(opCode code, string fileName, Socket client, EndPoint epStart)
        {
            //Request PACKET 2 bytes string one byte string one byte
            //opcode	 Filename	 0	 Mode	 0
            byte[] buffer = new byte[100];
            int bufferSize = 0;

            buffer[0] = 0;
            buffer[1] = (byte)code;
            bufferSize = 2;
            System.Text.Encoding.ASCII.GetBytes(fileName, 0, fileName.Length, buffer, bufferSize);

            // The extra 1 skips the zero byte after the name.
            bufferSize += fileName.Length + 1;
            System.Text.Encoding.ASCII.GetBytes("octet", 0, 5, buffer, bufferSize);

            // Five bytes of octet plus its terminating zero.
            bufferSize += 6;
            client.SendTo(buffer, bufferSize, SocketFlags.None, epStart);
        }
        /// <summary>
        /// Sends the 4-byte acknowledgement: zero, the acknowledgement opcode, then the block
        /// number big-endian.
        /// </summary>
        private void sendAcknowledgementPacket(Socket client, EndPoint endPoint, int blockNumber)
        {
            byte[] buffer = new byte[4];
            buffer[0] = 0;
            buffer[1] = (byte)opCode.acknowledgement;	//2 bytes

            setBlockNumber(blockNumber, ref buffer, 2);

            client.SendTo(buffer, buffer.Length, SocketFlags.None, endPoint);
        }
        /// <summary>
        /// Acknowledges block 0.
        /// </summary>
        private void sendAcknowledgementPacket(Socket client, EndPoint endPoint)
        {
            sendAcknowledgementPacket(client, endPoint, 0);
        }
        /// <summary>
        /// Writes the value big-endian into two bytes. For 300, buffer[offset] gets 1 and
        /// buffer[offset + 1] gets 300 - 256 = 44. Values above 65535 keep only their low 16 bits,
        /// so 65537 is written as 0 and 1.
        /// </summary>
        private void setBlockNumber(int length, ref byte[] buffer, int offset)
        {
            if (length < 256)
            {
                buffer[offset] = (byte)0;
                buffer[offset + 1] = (byte)length;
            }
            else
            {
                buffer[offset] = (byte)(length / 256);
                buffer[offset + 1] = (byte)(length - (buffer[offset] * 256));
            }
        }

        /// <summary>
        /// Inverse of setBlockNumber: bytes 1 and 44 give 300, and the result never exceeds 65535.
        /// </summary>
        private int getBlockNumber(ref byte[] buffer, int offset)
        {
            return (int)(buffer[offset] * 256 + buffer[offset + 1]);
        }


        #endregion

        #endregion


        #region properties

        /// <summary>
        /// Last Trivial FTP error
        /// </summary>
        public String LastError
        {
            // Holds the last message from a missing source file or a socket exception; other
            // failures leave it unchanged.
            get
            {
                return _lastError;
            }

        }

        /// <summary>
        /// add a tftp logging info (optional)
        /// </summary>
        public String TranferLog
        {
            get
            {
                String log = String.Empty;
                // Empty until the first upload starts; getFile adds nothing to the log.
                if (_sb != null)
                {
                    log = _sb.ToString();
                }
                return log;
            }
        }

        /// <summary>
        /// Retry Count
        /// </summary>       
        public int RetryCount
        {
            // Total resends across all uploads on this instance, not just the last one.
            get
            {
                return _totalRetries;
            }
        }
        #endregion

        #region TFTP Progress

        /// <summary>
        /// Raised only during uploads, at most once per checkpoint per upload.
        /// </summary>
        public event tvProgressEventHandler tftpProgress;
        #endregion
    }
}
