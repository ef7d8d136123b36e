/*
 * Holds one outgoing UDP message and its operational command, and hands the message out in slices.
 * GetMessageStream returns the next slice and moves a send cursor forward. RollBackBytesSent moves
 * the cursor back by the last slice, and ClearBytesSent starts over. A sender can loop on
 * SendComplete and the packet counters until the whole message is out.
 */
using System;


namespace mineTix.Common.CommunicationService
{
    public class tvUDPMessageClient
    {
        

    //Data Members
        private const int LOCATION_MAX_SIZE = 2400;
        private const int DEVNAMES_MAX_SIZE = 1024;
        private const int PACKET_MAX_SIZE = 496;
        
        private tvServerOperationalCommand _operation;
        private byte[] _message;
        private int _bytesSent;
        private int _lastBytesSent;
        private int _packetsSent;

    //Methods
    #region Constructors
        public tvUDPMessageClient()
        {

        }

        public tvUDPMessageClient(tvServerOperationalCommand operation, byte[] message)
        {
            _operation = operation;
            _message = message;
        }

    #endregion

    #region Accessors
        
        public byte[] Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public bool SendComplete
        {
            // An empty message counts as complete before anything is sent.
            get { return _bytesSent == _message.Length; }
        }

        public tvServerOperationalCommand OperationalCommand
        {
          get { return _operation; }
        }
        #endregion
    #region Methods

        /// <summary>
        /// For a 1000-byte message and a maxLength of 496, successive calls return 496, 496 and
        /// then 8 bytes. Once the message is complete, further calls return an empty array but
        /// still count a packet.
        /// </summary>
        public byte[] GetMessageStream(int maxLength)
        {
            int bytesLeft = _message.Length - _bytesSent;
            int TxLength;
            if (bytesLeft > maxLength)
                TxLength = maxLength;
            else
                TxLength = bytesLeft;

            byte[] TxBuffer = new byte[TxLength];
            Array.Copy(_message, _bytesSent, TxBuffer, 0, TxLength); 
            _lastBytesSent = _bytesSent;
            _bytesSent += TxLength;
            _packetsSent++;
            return TxBuffer;
        }

        public int RollBackBytesSent()
        {
            // Only one step can be undone: a second call in a row returns 0. The packet count is
            // not lowered.
            int iRet = _bytesSent - _lastBytesSent;
            _bytesSent = _lastBytesSent;
            return iRet;
        }

        public void ClearBytesSent()
        {
            _lastBytesSent = 0;
            _bytesSent = 0;
            _packetsSent = 0;
        }
        public int GetPacketCount()
        {
            // Always divides by 496, whatever maxLength GetMessageStream was given: 1000 bytes
            // gives ceil(2.02) = 3.
            return Convert.ToInt32(Math.Ceiling((double)_message.Length / PACKET_MAX_SIZE));          
        }
        
        public int GetPacketsSent()
        {
            return _packetsSent;
        }
        #endregion
    }
}
