/*
 * Builds the byte form of one UDP request to a monitor. Each constructor takes the pass code,
 * serial number, protocol version, timeout and operational command from a monitor, a queue item or
 * plain values. Some constructors also pull the next slice of a tvUDPMessageClient as the payload.
 * ToBytes either passes an already framed single-packet payload through unchanged, or wraps the
 * payload in a header and a trailing byte. In the wrapped case it then passes the result to
 * tvByteArrayHelper's SetWordFromInteger and SetChecksum.
 */
namespace mineTix.Common.CommunicationService
{
    using System.Linq;
    using System.Text;
    using System.IO;
    using mineTix.Common.Helpers;

    public class tvUDPPacketClient
    {
     //Data Members

    #region Private Variables 
        private const int HEADER_SIZE = 15;    
        private const int CHECKSUM_SIZE = 1;   
        private const int WRAPPER_SIZE = 16;  
        private const int MAX_PACKET_SIZE = 512;   
        /// <summary>
        /// Equals MAX_PACKET_SIZE minus WRAPPER_SIZE (512 − 16), and is the largest slice taken
        /// from a tvUDPMessageClient.
        /// </summary>
        private const int MAX_DATA_SIZE = 496;   
        /// <summary>
        /// Constructors that set a lower bound on the timeout raise any value at or below this one
        /// to it.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 5;

        private int _passCode;  
        private string _serialNumber;   
        private int _protocolVersion;   
        private int _clientType;   
        private int _timeOut;   

        private tvServerOperationalCommand _operation;
        private bool _writeHeader;
        private byte[] _header;
        private bool _writeValue;
        private byte[] _value;
        private bool _writeMessage;
        private byte[] _message;
        private int _packetsSent;
        private int _packetCount;

    #endregion

    //Methods
    #region Constructors
        //This constructor is used for sending bulk monitor information
        
        public tvUDPPacketClient(tvServerOperationalCommand opCommand, ref txQueItem txItem)
        {
            // Takes its settings from the queue item but carries no payload, so ToBytes writes no
            // message. The timeout is copied without the lower bound.
            _passCode = txItem.PassCode;
            _serialNumber = txItem.SerialNumber;
            _protocolVersion = txItem.ProtocolVersion;
            _clientType = 1;
            _timeOut = txItem.TimeOut;
            _operation = opCommand;
            _packetsSent = 1;
            _packetCount = 1;
        }

        public tvUDPPacketClient(tvServerOperationalCommand command, int passCode)
        {
            _passCode = passCode;
            _serialNumber = string.Empty;
            _protocolVersion = 0;
            _clientType = 1;
            _timeOut = DEFAULT_TIMEOUT;
            _operation = command;
            _writeHeader = false;
            _writeValue = false;
            _writeMessage = false;
            _packetsSent = 1;
            _packetCount = 1;
        }

        /// <summary>
        /// The payload is used whole, not sliced, and counts as one packet, so ToBytes may pass it
        /// through unchanged.
        /// </summary>
        public tvUDPPacketClient(tvServerOperationalCommand command, int passCode, byte[] dataTX)
        {
            _passCode = passCode;
            _serialNumber = string.Empty;
            _protocolVersion = 0;
            _clientType = 1;
            _timeOut = DEFAULT_TIMEOUT;
            _operation = command;
            _writeHeader = false;
            _writeValue = false;
            _writeMessage = true;
            _message = dataTX;
            _packetsSent = 1;
            _packetCount = 1;
        }

        public tvUDPPacketClient(ref tvMonitorActive monitor, tvServerOperationalCommand command)
        {
            // A null monitor returns before any field is set, leaving the pass code at 0, the
            // serial number null and the timeout at 0.
            if (monitor == null) { return; }
            _passCode = monitor.PassCode;
            _serialNumber = monitor.SerialNumber;
            _protocolVersion = monitor.ProtocolVersion;
            _clientType = 1;
            // Timeouts of 5 or less become 5: 3 gives 5, and 8 stays 8.
            if (monitor.TimeOut > DEFAULT_TIMEOUT)
            {
                _timeOut = monitor.TimeOut;
            }
            else
            {
                _timeOut = DEFAULT_TIMEOUT;
            }
            _operation = command;
            _writeHeader = false;
            _writeValue = false;
            _writeMessage = false;
            _packetsSent = 1;
            _packetCount = 1;
        }

        public tvUDPPacketClient(string serialNumber, int passCode, int protocol, int timeOut, tvServerOperationalCommand command)
        {
            _passCode = passCode;
            _serialNumber = serialNumber;
            _protocolVersion = protocol;
            _clientType = 1;
            if (timeOut > DEFAULT_TIMEOUT)
            {
                _timeOut = timeOut;
            }
            else
            {
                _timeOut = DEFAULT_TIMEOUT;
            }
            _operation = command;
            _writeHeader = false;
            _writeValue = false;
            _writeMessage = false;
            _packetsSent = 1;
            _packetCount = 1;
        }

        public tvUDPPacketClient(ref tvUDPMessageClient message, int passCode)
        {      
            _passCode = passCode;
            _serialNumber = string.Empty;
            _protocolVersion = 0;
            _clientType = 1;
            _timeOut = DEFAULT_TIMEOUT;
            _operation = message.OperationalCommand;
            // Taking the slice moves the message's send cursor forward. Each packet built this way
            // carries the next 496 bytes or fewer, and a second packet moves on to the following
            // slice unless RollBackBytesSent is called in between.
            _message = message.GetMessageStream(MAX_DATA_SIZE);           
            _writeHeader = false;
            _writeValue = false;
            _writeMessage = true;
            // Read after the slice is taken, so the first packet reports 1. A packet count above 1
            // turns off pass-through in ToBytes.
            _packetsSent = message.GetPacketsSent();
            _packetCount = message.GetPacketCount();
        }

        /// <summary>
        /// Unlike the first monitor constructor, this one does not check monitor for null and does
        /// not raise its timeout to the default.
        /// </summary>
        public tvUDPPacketClient(ref tvMonitorActive monitor, ref tvUDPMessageClient message)
        {
            _passCode = monitor.PassCode;
            _serialNumber = monitor.SerialNumber;
            _protocolVersion = monitor.ProtocolVersion;
            _clientType = 1;
            _timeOut = monitor.TimeOut;
            _operation = message.OperationalCommand;
            _writeHeader = false;
            _writeValue = false;
            // With no message text, the packet carries no payload and counts as a single packet.
            if (message.Message != null)
            {
                _writeMessage = true;
                _message = message.GetMessageStream(MAX_DATA_SIZE);
                _packetsSent = message.GetPacketsSent();
                _packetCount = message.GetPacketCount();
            }
            else
            {
                _writeMessage = false;
                _packetsSent = 1;
                _packetCount = 1;
            }
        }

        /// <summary>
        /// Uses the given timeout as it is, with no lower bound, and takes the next slice from the
        /// message as the other message constructors do.
        /// </summary>
        public tvUDPPacketClient(string serialNumber, int passCode, int protocol, int timeout, ref tvUDPMessageClient message)
        {
            _passCode = passCode;
            _serialNumber = serialNumber;
            _protocolVersion = protocol;
            _clientType = 1;
            _timeOut = timeout;
            _operation = message.OperationalCommand;
            _writeHeader = false;
            _writeValue = false;
            
            if (message.Message != null)
            {
                _writeMessage = true;
                _message = message.GetMessageStream(MAX_DATA_SIZE);
                _packetsSent = message.GetPacketsSent();
                _packetCount = message.GetPacketCount();
            }
            else
            {
                _writeMessage = false;
                _packetsSent = 1;
                _packetCount = 1;
            }
        }
    #endregion
    #region Accessors
        /// <summary>
        /// This is was added to support a getserverFile operation which needs to 
        /// know the serial number of the device which is stored in the snapshot data
        /// and is required to get a data cassette specific changes dump
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public int TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        public tvServerOperationalCommand Operation
        {
          get { return  _operation;}
        }

        public byte[] HeaderStream
        {
          get { return  _header;}
          set { _header = value;}
        }

        public byte[] ValueStream
        {
          get { return  _value;}
          set { _value = value;}
        }

    #endregion
    #region Methods

        public byte[] ToBytes()
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter buffer = new BinaryWriter(memoryStream);
            // Just write the message if it is only one packet from the server
            if (_writeMessage == true && _packetCount <= 1 
                && _message.Length > 8)
            {
                // Pass-through needs the payload itself to carry the operation byte. It must sit
                // at index 8 when index 7 is 0, or at index 14 when index 7 is nonzero and the
                // payload is longer than 14 bytes. Any other payload is wrapped.
                if (_message[7] == 0x00 && _message[8] == (byte)_operation ||
                    _message.Length > 14 && _message[7] != 0x00 && _message[14] == (byte)_operation)
                {
                    buffer.Write(_message);
                    byte[] returnTest = memoryStream.ToArray();
                    buffer.Close();
                    memoryStream.Close();
                    // Returned exactly as written, without the length and checksum helpers used
                    // below.
                    return returnTest;
                }
            }
            // BinaryWriter writes a bool as one byte, so each Write(false) here adds a single 0
            // byte.
            buffer.Write(false);                                                 // EncryptionType
            buffer.Write(false);                                                 // LengthByte
            buffer.Write(tvByteArrayHelper.GetWordFromInteger(_passCode));       // 2 bytes // packet 2
            buffer.Write((byte)_protocolVersion);         // 1 byte
            buffer.Write((byte)_clientType);              // 1 byte
            // Casting to a byte keeps the low 8 bits, so a timeout of 300 is written as 44.
            buffer.Write((byte)_timeOut);                 // 1 byte

            // packet 4
            if (_serialNumber == null || _serialNumber == string.Empty)         // 17 Bytes
            {
                // An empty or null serial number takes one 0 byte instead of its ASCII text, so
                // the header length depends on the serial.
                buffer.Write(false);
            }
            else
            {
                buffer.Write(System.Text.Encoding.ASCII.GetBytes(_serialNumber));
            }

            buffer.Write((byte)_operation);         // 1 byte
            if (_writeHeader) { buffer.Write(_header); } // 13 bytes
            if (_writeValue)
            {
                buffer.Write((byte)_value.Length);
                buffer.Write(_value); 
            }
            if (_writeMessage) { buffer.Write(_message); }
            // A final 0 byte closes the packet. With no serial, header or value and a 10-byte
            // payload, the size is 2 + 2 + 3 + 1 + 1 + 10 + 1 = 20 bytes; a 17-character serial
            // makes it 36.
            buffer.Write(false);
            byte[] result = memoryStream.ToArray();
            buffer.Close();
            memoryStream.Close();
            // The length passed is that of the whole array, including the leading and trailing
            // zero bytes.
            tvByteArrayHelper.SetWordFromInteger(ref result, result.Length);
            tvByteArrayHelper.SetChecksum(ref  result);
            return result;
        }               
       
        #endregion
    }
}
