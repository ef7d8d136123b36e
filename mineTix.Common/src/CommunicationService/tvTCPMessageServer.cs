/*
 * Puts a TCP message back together when it arrives over several reads. The constructor takes the
 * first packet, reads a two-byte length from it and buffers its payload. Append adds later reads,
 * and ReceiveComplete compares the running byte count with that length. DataBuffer returns the
 * bytes gathered so far.
 */
using System.Linq;
using System.IO;

namespace mineTix.Common.CommunicationService
{
    public class tvTCPMessageServer
    {
     //Data Members
        private MemoryStream _ms;
        private BinaryWriter _bw;
        private int _bytesExpected;
        private int _bytesReceived;

    //Methods
    #region Constructors
        public tvTCPMessageServer()
        {

        }

        public tvTCPMessageServer(tvTCPPacketServer packet)
        {
            _ms = new MemoryStream();
            _bw = new BinaryWriter(_ms);
            // A null buffer sets both the expected and received counts to 0, so ReceiveComplete is
            // true at once.
            if( packet.DataBuffer == null )
            {
                _bytesExpected = 0;
                _bytesReceived = 0;
            }
            else
            {
                _bytesExpected = GetMessageLength(packet.DataBuffer);
                // The two length bytes are left out of the stream but counted in _bytesReceived. A
                // first buffer of 00 05 a b c stores 3 bytes and counts 5, which meets the
                // expected 5.
                _bw.Write(packet.DataBuffer, 2, packet.DataBuffer.Length - 2);
                _bytesReceived = packet.DataBuffer.Length;
            }
        }

    #endregion

    #region Accessors

        public bool ReceiveComplete
        {
            get { return _bytesReceived >= _bytesExpected; }
        }

        public byte[] DataBuffer
        {
            get { return _ms.ToArray(); }
        }

    #endregion
    
    #region Methods
        public void Append(byte[] buffer)
        {
            if (buffer != null)
            {
                _bw.Write(buffer);
                _bytesReceived += buffer.Length;
            }
        }

        private int GetMessageLength(byte[] buffer)
        {
            // Reads the first two bytes high byte first: 0x01, 0x2C gives 300.
            return (buffer[0] * 256) + buffer[1];           
        }
   
        #endregion
    }
}
