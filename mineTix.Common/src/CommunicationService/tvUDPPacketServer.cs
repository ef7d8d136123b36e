/*
 * Parses one UDP reply datagram into an operational status byte, a communication status byte and a
 * data payload, and records whether its length and checksum match. A second constructor carries
 * only a success flag and an error. Success is false when the length word differs from the number
 * of bytes received or when the checksum differs.
 */
namespace mineTix.Common.CommunicationService
{
    using System;
    using System.Linq;
    using System.Net.Sockets;
    using mineTix.Common.Helpers;


    public class tvUDPPacketServer
    {
    //Data Members
        #region Private Variables
        private int _bytesExpected;
        private int _statusOperational;
        private int _statusCommunication;
        private byte[] _serverData;
        private int _checkSum;
        private bool _validLength;
        private bool _validChecksum;
        private bool _success;
        private int _errorNo;
        private string _errorMessage;
        #endregion
    //Methods
    #region Constructors
        public tvUDPPacketServer(bool success, int errorNo, string errorMessage)
        {
            // Leaves ServerData null and both statuses at 0.
            _success = success;
            _errorNo = errorNo;
            _errorMessage = errorMessage;                 
        }
        
        /// <summary>
        /// The packet arrives in the server form: S S A B C D ... ZZ CS
        /// S - packet size
        /// A - status operational
        /// B - status communication
        /// C ... ZZ  serverData
        /// CS - checksum
        /// </summary>
        /// <param name="dataRX">The packet read from the socket</param>
        /// <param name="iRx">The number of bytes in the packet</param>
        public tvUDPPacketServer(byte[] dataRX, int iRx)
        {         
            // Five bytes are left out: the two length bytes, the two status bytes and the
            // checksum. A 10-byte packet gives 5 data bytes at indices 4 to 8, with the checksum
            // at index 9.
            int dataSize = iRx - 5;       //only interested in bytes C ... ZZ            
            _bytesExpected = tvByteArrayHelper.GetIntegerFromWord(ref dataRX);       
            _validLength = (iRx == _bytesExpected);
            if (!_validLength)
            {
                _success = false;
                // On a length mismatch the method stops here, so ServerData stays null and both
                // statuses read as 0.
                return;
            }           
            _checkSum = dataRX[iRx - 1];
            _validChecksum = (tvByteArrayHelper.GetChecksum(ref dataRX, iRx) == _checkSum);
            _statusOperational = dataRX[2];           
            _statusCommunication = dataRX[3];
            if (dataSize > 0)
            {                 
                _serverData = new byte[dataSize];
                Array.Copy(dataRX, 4, _serverData, 0, dataSize);
            }
            else
            {
                // With 5 or fewer bytes there is no data, so ServerData holds a copy of the
                // operational status byte instead.
                _serverData = new byte[1];
                _serverData[0] = dataRX[2];
            }
            // A valid checksum is the only condition left, since the length was checked above.
            _success = (_validChecksum);
        }  
       
    #endregion
    #region Accessors
                            
       
        public int BytesExpected
        {
          get { return  _bytesExpected;}
        }

        public tvServerStatusOperational StatusOperational
        {
          get { return (tvServerStatusOperational)(byte)_statusOperational;}          
        }

        public tvServerStatusCommunication StatusCommunication
        {
          get { return (tvServerStatusCommunication)(byte)_statusCommunication;}                  
        }

        public byte[] ServerData
        {
          get { return  _serverData;}
        }

        public bool Success
        {
            get { return _success; }
        }

        public int ErrorNo
        {
            get { return _errorNo; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }
    #endregion
    }
}
