/*
 * Splits a received TCP packet into a communication status, a control command and a data payload,
 * or holds a socket with a 512-byte buffer. Callers read the parts through read-only accessors;
 * only DataBuffer and socket can be replaced.
 */
using System;
using System.Net.Sockets;

namespace mineTix.Common.CommunicationService
{
    public class tvTCPPacketServer
    {
   
    //Data Members
        private Socket _socket;
        private int _packetSize;
        private int _comStat;
        private int _command;
        private byte[] _data;

    //Methods
    #region Constructors
        public tvTCPPacketServer()
        {
            _data = new byte[512];	
        }

        public tvTCPPacketServer(byte[] buffer, int dataLength)
        {
            _packetSize = dataLength;
            // A packet of 3 bytes or fewer leaves _data null and both the status and the command
            // at 0. Byte 0 is never read. A 10-byte packet yields 7 data bytes, taken from index 3
            // on.
            if (_packetSize > 3)
            {
                _comStat = buffer[1];
                _command = buffer[2];
                _data = new byte[_packetSize - 3];
                Array.Copy(buffer, 3, _data, 0, _packetSize - 3);
            }
        }

        public tvTCPPacketServer(Socket socket)
        {
            _socket = socket;
            _data = new byte[512];
        }

    #endregion

    #region Accessors
        public Socket socket
        {
            get { return _socket; }
            set { _socket = value; }
        }

        public byte[] DataBuffer
        {
            get { return _data; }
            set { _data = value; }
        }

        public int PacketSize
        {
            get { return _packetSize; }
        }

        public int CommunicationStatus
        {
            get { return _comStat; }
        }

        public int ControlCommand
        {
            get { return _command; }
        }

    #endregion
    }
}
