/*
 * Builds an outgoing TCP frame around a raw message. The byte-array constructor picks an
 * operational command from the message's first byte, and ToBytes puts a three-byte header in
 * front. CommuncationStatus and RetryCount are plain stored values that callers track.
 */
using System;

namespace mineTix.Common.CommunicationService
{
    public class tvTCPMessageClient
    {
     //Data Members

        private byte[] _message;
        private tvControlOperationalCommand _operationalCommand;
        private tvServerStatusCommunication _communicationStatus;
        private int _retryCount;

    //Methods
    #region Constructors
        public tvTCPMessageClient()
        {

        }

        public tvTCPMessageClient(byte[] message)
        {
            _message = message;
            // A first byte of 0x44 selects HereIs1DeviceControl, and any other value selects
            // HereIs1LocationInformation. An empty array throws IndexOutOfRangeException here.
            if(message[0] == 0x44)
                _operationalCommand = tvControlOperationalCommand.HereIs1DeviceControl;
            else
                _operationalCommand = tvControlOperationalCommand.HereIs1LocationInformation;
        }

    #endregion

    #region Accessors

       
        public byte[] Message
        {
            get { return _message; }
        }

        public tvServerStatusCommunication CommuncationStatus
        {
            get { return _communicationStatus; }
            set { _communicationStatus = value; }
        }

        public int RetryCount
        {
          get { return  _retryCount;}
          set { _retryCount = value;}
        }

    #endregion
    
    #region Methods
        /// <summary>
        /// Needs the byte-array constructor, because the default one leaves _message null.
        /// </summary>
        public byte[] ToBytes()
        {
            int msgSize = _message.Length;
            byte[] res = new byte[msgSize + 3];
            // The total length is cast to a byte, which keeps only its low 8 bits: a 5-byte
            // message gives 8, and a 300-byte total gives 44. Byte 1 is left at zero.
            res[0] = (byte)res.Length;
            res[2] = (byte)_operationalCommand;
            Array.Copy(_message, 0, res, 3, _message.Length);
            return res;
        }
        #endregion
    }
}
