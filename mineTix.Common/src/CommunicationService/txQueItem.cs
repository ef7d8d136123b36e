/*
 * Queues a batch of outgoing UDP messages for one monitor. It copies the monitor's serial number,
 * address, patrol port, timeout, protocol version and pass code, and keeps the messages in order.
 * A sender steps through them with _messageIndex. While SendComplete is false, the sender works on
 * the current message through GetCurrentMessage, GetMessageStream or ToBytes, and NextMessage
 * moves on to the next one.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections.ObjectModel;
using mineTix.Common.Helpers;

namespace mineTix.Common.CommunicationService
{
    public class txQueItem
    {
        private const int MAX_PACKET_SIZE = 512;   // Maximum Datagram Payload Size
        private const int HEADER_SIZE = 15;    // Packet header size
        private const int CHECKSUM_SIZE = 1;   // Checksum size
        private const int WRAPPER_SIZE = 16;   // Packet "wrapper" to allow: packet + operation + checksum
        /// <summary>
        /// Used by GetMessageStream as the slice size.
        /// </summary>
        private const int MAX_DATA_SIZE = 496; // MAX_PACKET_SIZE - DEFAULT WRAPPER SIZE 
        private const int DEFAULT_TIMEOUT = 5;

    //Data Members
        private tvTransmitRequest _request;
        private string _serialNumber = string.Empty;
        private string _ipAddress = string.Empty;
        private int _portNumber;
        private int _timeOut;
        private int _passCode;
        private int _protocolVersion;

        private Collection<tvUDPMessageClient> _clientMessages;
        private int _messageIndex;
        private int _currentPacketIndex;
    //Methods
        #region Constructors

        public txQueItem(tvTransmitRequest request, ref tvMonitorActive monitor, Collection<tvUDPMessageClient> messages)
        {
            // A null monitor returns before anything is set, leaving _clientMessages null, so
            // SendComplete then throws NullReferenceException.
            if (monitor == null) { return; }
            _request = request;
            _serialNumber = monitor.SerialNumber;
            _ipAddress = monitor.IPAddress;
            _protocolVersion = monitor.ProtocolVersion;
            // The port stored is PortPatrol, not PortControl.
            _portNumber = monitor.PortPatrol;
            _timeOut = monitor.TimeOut;
            _passCode = monitor.PassCode;
            //clientMessages is a 1..* collection. 
            //clientMessages needs to be split into packets which are up to 496 bytes
            _clientMessages = messages;
        }

        public txQueItem(tvTransmitRequest request, ref tvMonitorActive monitor, tvUDPMessageClientCollection messages)
        {
            Collection<tvUDPMessageClient> clientMessages = new Collection<tvUDPMessageClient>();
            _request = request;
            _serialNumber = monitor.SerialNumber;
            _ipAddress = monitor.IPAddress;
            _protocolVersion = monitor.ProtocolVersion;
            _portNumber = monitor.PortPatrol;
            _timeOut = monitor.TimeOut;
            _passCode = monitor.PassCode;

            // Items are copied in order into a new Collection, so the caller's collection object
            // is not shared, though the message objects themselves are.
            foreach (tvUDPMessageClient message in messages)
            {
                tvUDPPacketClient packet = new tvUDPPacketClient(tvServerOperationalCommand.setLocationOne, _passCode, message.Message);
                clientMessages.Add(message);
              }

            //clientMessages is a 1..* collection. 
            //clientMessages needs to be split into packets which are up to 496 bytes
            _clientMessages = clientMessages;
        }
     #endregion
    #region Accessors

        public tvTransmitRequest Action
        {
          get { return  _request;}
          set { _request = value;}
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        public int ProtocolVersion
        {
            get { return _protocolVersion; }
            set { _protocolVersion = value; }
        }

        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }

        public int TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        public int PassCode
        {
            get { return _passCode; }
            set { _passCode = value; }
        }
        
        public bool SendComplete
        {
            // Starts false for a non-empty list and true for an empty one, since _messageIndex
            // starts at 0.
            get { return _messageIndex == _clientMessages.Count; }
        }

        public bool MessageSendComplete
        {
            // Valid only while SendComplete is false. Past the end of the list the index is out of
            // range and Collection throws ArgumentOutOfRangeException; the same holds for every
            // member that reads the current message.
            get { return _clientMessages[_messageIndex].SendComplete; }
        }

        public Collection<tvUDPMessageClient> ClientMessages
        {
            get { return _clientMessages; }
            set { _clientMessages = value; }
        }

    #endregion
    #region Methods
        public int GetPacketCount()
        {
            return _clientMessages[_messageIndex].GetPacketCount();
        }  
        
        /// <summary>
        /// Has no bounds check, so calling it past the end makes each current-message member throw.
        /// </summary>
        public void NextMessage()
        {
            _messageIndex++;
        }

        public void NextPacket()
        {
            _currentPacketIndex++;
        }

        public tvUDPMessageClient GetCurrentMessage()
        {
            return _clientMessages[_messageIndex];
        }

        public tvServerOperationalCommand GetOperationalCommand()
        {
            return _clientMessages[_messageIndex].OperationalCommand;
        }

        /// <summary>
        /// Returns the current message's next slice of 496 bytes or fewer and moves its send cursor
        /// forward, so each call yields new data. After the last slice it returns an empty array.
        /// </summary>
        public byte[] GetMessageStream()
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);
            writer.Write(_clientMessages[_messageIndex].GetMessageStream(MAX_DATA_SIZE));
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Writes the same header as tvUDPPacketClient.ToBytes up to the serial number, with the
        /// client type fixed at 1. No operation byte and no trailing zero byte follow, and the
        /// whole current message is written rather than one slice.
        /// </summary>
        public byte[] ToBytes()
        {
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter buffer = new BinaryWriter(memoryStream);
            buffer.Write(false);                                      // EncryptionType
            buffer.Write(false);                                      // LengthByte
            buffer.Write(tvByteArrayHelper.GetWordFromInteger(_passCode));   // 2 bytes // packet 2
            buffer.Write((byte)_protocolVersion);                                  // 1 byte
            buffer.Write((byte)1);           // 1 byte
            buffer.Write((byte)_timeOut);                                 // 1 byte
            // Only the empty string takes the single 0 byte; any other serial is written as ASCII,
            // one byte per character.
            if (_serialNumber != string.Empty)
            {
                buffer.Write(System.Text.Encoding.ASCII.GetBytes(_serialNumber));  // serial number 17 bytes
            }
            else
            {
	            buffer.Write(false); // Serial Number
            }
            buffer.Write(_clientMessages[_messageIndex].Message);
            byte[] result = memoryStream.ToArray();
            buffer.Close();
            memoryStream.Close();	
            // With a 17-character serial and a 30-byte message, the length passed here is 2 + 2 +
            // 3 + 17 + 30 = 54.
            tvByteArrayHelper.SetWordFromInteger(ref result, result.Length);
            tvByteArrayHelper.SetChecksum(ref  result);
            return result;
        }       
    #endregion
    }
}
