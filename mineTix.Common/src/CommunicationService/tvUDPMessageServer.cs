/*
 * Gathers the bytes of a UDP reply for one operational command and decides when the reply is
 * complete. For some commands the constructor fixes the expected byte count. For the rest, Append
 * takes the count from the leading word of the first packet received. Each Append writes the whole
 * packet, counts bytes and packets and sets OverRunError. The caller then reads ReceiveComplete
 * and HasError, and Clear resets the counters for a new reply.
 */
using System.Linq;
using System.IO;
using mineTix.Common.Helpers;


namespace mineTix.Common.CommunicationService
{
    public class tvUDPMessageServer
    {
    //Data Members
        private tvServerOperationalCommand _serverCommand;
        private MemoryStream _memoryStream = new MemoryStream();
        private int _errorNumber;
        private string _errorMessage = string.Empty;
        private bool _calculateBytesExpected;
        private int _bytesExpected;
        private int _bytesReceived;
        private int _packetsReceived;
        private bool _endOfDataReceived;
        private bool _overRunError;
        private tvServerStatusCommunication _lastComStat;
        private tvServerStatusOperational _lastOpStat;

    //Methods
    #region Constructors
        
        public tvUDPMessageServer(tvServerOperationalCommand operationalCommand)
        {
            _serverCommand = operationalCommand;
            // this needed to be done or parsing the  return messages was not working for
            // requesting monitor data
            switch ( operationalCommand)
            {
                case tvServerOperationalCommand.getServerInfo:
                    _calculateBytesExpected = false;
                _bytesExpected = 11; break;
                case tvServerOperationalCommand.getOpstat:
                    _calculateBytesExpected = false;
                _bytesExpected = 1; break;
                case tvServerOperationalCommand.getDriverInfo:
                                 _calculateBytesExpected = true;
                _bytesExpected = 0 ; break;
                case tvServerOperationalCommand.setServerFile:
                case tvServerOperationalCommand.setLocationOne:
                case tvServerOperationalCommand.setControlOne:
                    _calculateBytesExpected = false;
                _bytesExpected = 1; break;
                default:
                _calculateBytesExpected = true; break;
            }

        }

    #endregion

    #region Accessors

        /// <summary>
        /// This property represent the id byte send by the
        /// updater.  
        /// </summary>
        public tvServerOperationalCommand OperationalCommand
        {
          get { return _serverCommand; }
          set { _serverCommand = value; }
        }

        public int PacketsReceived
        {
          get { return  _packetsReceived;}
        }

        public int BytesExpected
        {
          get { return  _bytesExpected;}
        }

        public int BytesReceived
        {
          get { return  _bytesReceived;}
        }

        public bool OverRunError
        {
          get { return  _overRunError;}
        }

        public bool EndOfDataReceived
        {
          get { return  _endOfDataReceived;}
          set { _endOfDataReceived = value;}
        }

        public bool ReceiveComplete
        {
          get {
            bool receiveComplete = false;
            if (this._errorMessage == string.Empty)
            {
              // && binds tighter than ||. So, with no error, the reply is complete when a nonzero
              // count is met exactly or when more bytes than expected have arrived. With an
              // expected count of 0, nothing received means incomplete, but any byte received
              // means complete. With 11 expected, 11 or 12 received is complete and 10 is not.
              receiveComplete = (this._bytesExpected != 0) && (this._bytesExpected == this._bytesReceived) ||
                                this._bytesReceived > this._bytesExpected;
            } 
            else 
            { 
              // Any error message ends the receive, so a caller waiting on ReceiveComplete stops
              // waiting.
              receiveComplete = true;
            }

            return receiveComplete;
          }
        }

        public int ErrorNumber
        {
          get { return  _errorNumber;}
          set { _errorNumber = value;}
        }

        public string ErrorMessage
        {
          get { return  _errorMessage;}
          set { _errorMessage = value;}
        }

        public tvServerStatusCommunication LastCommunicationStatus
        {
            get { return _lastComStat; }
            set { _lastComStat = value; }
        }

        public tvServerStatusOperational LastOperationalStatus
        {
            get { return _lastOpStat; }
            set { _lastOpStat = value; }
        }

        public bool HasError
        {
          get { return (_errorMessage != string.Empty); }
        }

        public int Length
        {
          get { return (int)_memoryStream.Length;}
        }

    #endregion
    
    #region Methods

        /// <summary>
        /// Leaves _errorMessage, _overRunError and the command unchanged. A fixed-count command is
        /// left with _bytesExpected at 0 and no count to calculate, so after Clear its reply
        /// becomes complete on the first byte.
        /// </summary>
        public void Clear()
        {
            this._memoryStream.Close();
            this._memoryStream = new MemoryStream();
            this._bytesExpected = 0;
            this._bytesReceived = 0;
            this._packetsReceived = 0;
            this._endOfDataReceived = false;
        }

        System.Collections.ArrayList appendLengthList = new System.Collections.ArrayList();
        System.Collections.ArrayList bytesExpectedList = new System.Collections.ArrayList();

        public void Append(byte[] append)
        {
            // The writer is never disposed, because disposing it would also close the shared
            // _memoryStream.
            BinaryWriter writer = new BinaryWriter(_memoryStream);
            int newByteExpected = 0;
            appendLengthList.Add(append.Length);
            if (append.Length > 1)
            {
                // The leading word of every packet longer than one byte is read, whether or not it
                // is used as the count. A one-byte packet leaves newByteExpected at 0.
                newByteExpected = tvByteArrayHelper.GetIntegerFromWord(ref append);
                bytesExpectedList.Add(newByteExpected);
            }

            //this is a case where the original data packet was a string
            // the first two bytes were the lengh of the data being sent.
            // the conversion produced an integer value which the master protocol
            // thought was the length of the packet when in fact the length is just the
            // length of 50 chars.  lengh = 33832.. ten packets from now will showup.
            // so in this case keep the length from the first data packet.
            if (_bytesExpected == 0 && _calculateBytesExpected)
            {
                if (append.Length >= 2)
                {
                    _bytesExpected = tvByteArrayHelper.GetIntegerFromWord(ref append);
                }
                else
                {
                    _errorMessage = "Invalid Packet Received";
                }
            }

            // The first packet is exempt, because its leading word may just have set
            // BytesExpected. A later packet whose leading word repeats that count sets the flag,
            // and each Append works the flag out again.
            if (_packetsReceived > 0 && BytesExpected == newByteExpected)
            {
                _overRunError = true;
            }
            else
            {
                _overRunError = false;
            }
            writer.Write(append);

            // The count includes every byte of every packet, leading words too, so the length
            // taken from the first word is compared with the full total.
            _bytesReceived += append.Length;
            _packetsReceived++;
        }

        public byte[] ToBytes()
        {
            return this._memoryStream.ToArray();
        }
   
        #endregion
    }
}
