using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using mineTix.Common;

namespace mineTix.StandIns
{
    /// <summary>
    /// TFTP stand-in: a plain stand-in for a monitor's TFTP endpoint (UDP 5073) as
    /// trivialFileTransferProtocolService talks to it, not a rebuilt firmware. Everything goes
    /// through the one port: a write request is acknowledged with block 0 and its 512-byte data
    /// blocks each with their number; a read request is acknowledged with block 0, then the data
    /// blocks follow, each sent when the one before is acknowledged. What is put is kept in memory
    /// under its target name and nothing is loaded. Targets other than X2, WEB1, RSET and JSN1-4
    /// (the ones tvMonitorLoader puts without validation) must end in the integrity trailer as the
    /// service writes it for the stand-in's model number: the length of the data (BitConverter)
    /// in front of the data from model 3 on, after it before, then tvCryptography's digest of
    /// the data. Such a target is kept without its trailer; a wrong trailer is answered with an
    /// error packet and nothing is kept. A read of a target not kept is answered with an error
    /// packet (file not found).
    /// </summary>
    public class TftpStandIn : UdpStandIn
    {
        public const int DEFAULT_PORT_TFTP = 5073;
        private const int BLOCK_SIZE = 512;
        private const int LENGTH_SIZE = 4;
        private const int DIGEST_SIZE = 16;
        private static readonly string[] UNVALIDATED = { "X2", "WEB1", "RSET", "JSN1", "JSN2", "JSN3", "JSN4" };

        private readonly byte _modelNumber;
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, Transfer> _transfers = new Dictionary<string, Transfer>();
        private readonly List<string> _refused = new List<string>();

        private class Transfer
        {
            public string Name;
            public bool Write;
            public int Block;
            public MemoryStream Data = new MemoryStream();
            public byte[] ReadData;
            public int LastSize;
        }

        public TftpStandIn(string address, int port, byte modelNumber)
            : base(address, port)
        {
            _modelNumber = modelNumber;
        }

        /// <summary>
        /// What was put under the target name, without its trailer, or null.
        /// </summary>
        public byte[] File(string name)
        {
            byte[] data;
            lock (_files) { _files.TryGetValue(name, out data); }
            return data;
        }

        /// <summary>
        /// The targets whose put was refused for a wrong trailer, in the order received.
        /// </summary>
        public string[] Refused
        {
            get { lock (_files) { return _refused.ToArray(); } }
        }

        protected override byte[] Answer(byte[] packet, IPEndPoint endPoint)
        {
            string client = endPoint.ToString();
            if (packet.Length < 4)
                return null;
            int opCode = packet[1];
            int block = packet[2] * 256 + packet[3];
            Transfer transfer;
            _transfers.TryGetValue(client, out transfer);
            switch (opCode)
            {
                case 1:     // read request
                case 2:     // write request
                    string name = Encoding.ASCII.GetString(packet, 2, Array.IndexOf(packet, (byte)0, 2) - 2);
                    Console.WriteLine("tftp {0} {1}", opCode == 1 ? "get" : "put", name);
                    transfer = new Transfer { Name = name, Write = opCode == 2 };
                    if (opCode == 1)
                    {
                        transfer.ReadData = File(name);
                        if (transfer.ReadData == null)
                            return Error(1, "File not found");
                    }
                    _transfers[client] = transfer;
                    if (opCode == 2)
                        return Acknowledgement(0);
                    // A read is acknowledged too before its first block follows.
                    byte[] acknowledgement = Acknowledgement(0);
                    _udp.Send(acknowledgement, acknowledgement.Length, endPoint);
                    return NextBlock(transfer);
                case 3:     // data
                    if (transfer == null || !transfer.Write)
                        return Error(5, "Unknown transfer ID");
                    // A block sent again (its acknowledgement was late) is acknowledged again
                    // and not kept twice.
                    if (block == transfer.Block + 1)
                    {
                        transfer.Data.Write(packet, 4, packet.Length - 4);
                        transfer.Block = block;
                        if (packet.Length - 4 < BLOCK_SIZE)
                        {
                            _transfers.Remove(client);
                            if (!Keep(transfer.Name, transfer.Data.ToArray()))
                                return Error(2, "Integrity check failed");
                        }
                    }
                    return Acknowledgement(block);
                case 4:     // acknowledgement of a block sent by a read
                    if (transfer == null || transfer.Write || block != transfer.Block)
                        return null;
                    // A block shorter than 512 bytes (an empty one after a full last block) ends
                    // the read.
                    if (transfer.LastSize < BLOCK_SIZE)
                    {
                        _transfers.Remove(client);
                        return null;
                    }
                    return NextBlock(transfer);
                default:
                    return null;
            }
        }

        private static byte[] NextBlock(Transfer transfer)
        {
            int offset = transfer.Block * BLOCK_SIZE;
            int size = Math.Min(BLOCK_SIZE, transfer.ReadData.Length - offset);
            byte[] data = new byte[4 + size];
            data[1] = 3;
            transfer.Block++;
            transfer.LastSize = size;
            data[2] = (byte)(transfer.Block / 256);
            data[3] = (byte)(transfer.Block % 256);
            Array.Copy(transfer.ReadData, offset, data, 4, size);
            return data;
        }

        /// <summary>
        /// Checks the trailer where the target must carry one, and keeps the data without it.
        /// </summary>
        private bool Keep(string name, byte[] received)
        {
            byte[] data = received;
            if (Array.IndexOf(UNVALIDATED, name) < 0)
            {
                data = null;
                if (received.Length >= LENGTH_SIZE + DIGEST_SIZE)
                {
                    int dataLength = received.Length - LENGTH_SIZE - DIGEST_SIZE;
                    int lengthOffset = _modelNumber >= 3 ? 0 : dataLength;
                    byte[] candidate = new byte[dataLength];
                    Array.Copy(received, _modelNumber >= 3 ? LENGTH_SIZE : 0, candidate, 0, dataLength);
                    byte[] digest = new tvCryptography(_modelNumber).GetMD5Hash(ref candidate);
                    bool digestMatches = true;
                    for (int i = 0; i < DIGEST_SIZE; i++)
                        digestMatches &= digest[i] == received[LENGTH_SIZE + dataLength + i];
                    if (BitConverter.ToInt32(received, lengthOffset) == dataLength && digestMatches)
                        data = candidate;
                }
            }
            lock (_files)
            {
                if (data == null)
                {
                    Console.WriteLine("tftp refused: {0} (trailer)", name);
                    _refused.Add(name);
                    return false;
                }
                _files[name] = data;
            }
            Console.WriteLine("tftp kept {0}: {1} bytes", name, data.Length);
            return true;
        }

        private static byte[] Acknowledgement(int block)
        {
            return new byte[] { 0, 4, (byte)(block / 256), (byte)(block % 256) };
        }

        private static byte[] Error(int code, string message)
        {
            byte[] text = Encoding.ASCII.GetBytes(message);
            byte[] packet = new byte[5 + text.Length];
            packet[1] = 5;
            packet[3] = (byte)code;
            Array.Copy(text, 0, packet, 4, text.Length);
            return packet;
        }
    }
}
