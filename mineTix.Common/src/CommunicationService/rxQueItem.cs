/*
 * Carries one transmit request and what came back for it: the request action, the target's serial
 * number, IP address, protocol version, port, pass code and timeout, plus the collected server
 * messages and the error. It is built from a request and serial number alone, from a txQueItem, or
 * as a copy of another rxQueItem. Success reads true only when Error equals tvTransmitError.ok.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.Sockets;
using System.Net;
using mineTix.Common.DataService;
namespace mineTix.Common.CommunicationService
{
    public class rxQueItem
    {
        private tvTransmitRequest _request;
        private string _serialNumber;
        private int _protocolVersion;
        private int _portNumber;
        private int _timeOut;
        private int _passCode;
        /// <summary>
        /// Starts as an empty collection so callers can add messages without a null check; the
        /// setter can still replace it with any collection, null included.
        /// </summary>
        private Collection<tvUDPMessageServer> _serverMessages = new Collection<tvUDPMessageServer>();
        private tvTransmitError _error;
        /// <summary>
        /// Starts empty rather than null, so an item built from a request and serial number alone
        /// still has a usable address string.
        /// </summary>
        private string _ipAddress = string.Empty;

        /// <summary>
        /// Sets only the request and serial number; protocol version, port, timeout and pass code
        /// stay zero and the error keeps its enum default.
        /// </summary>
        public rxQueItem(tvTransmitRequest request, string serialNumber)
        {
            _request = request;
            _serialNumber = serialNumber;

        }
        public rxQueItem(txQueItem txItem)
        {
            _request = txItem.Action;
            _serialNumber = txItem.SerialNumber;
            _ipAddress = txItem.IPAddress;
            _protocolVersion = txItem.ProtocolVersion;
            _portNumber = txItem.PortNumber;
            _passCode = txItem.PassCode;
            _timeOut = txItem.TimeOut;
        }
        public rxQueItem(rxQueItem rxItem)
        {
            _request = rxItem.Action;
            _serialNumber = rxItem.SerialNumber;
            _ipAddress = rxItem.IPAddress;
            _protocolVersion = rxItem.ProtocolVersion;
            _portNumber = rxItem.PortNumber;
            _passCode = rxItem.PassCode;
            _timeOut = rxItem.TimeOut;
            // Messages are not carried over: the copy gets a fresh, empty collection, while the
            // error is copied from the source.
            _serverMessages = new Collection<tvUDPMessageServer>();

            _error = rxItem.Error;
        }
        public tvTransmitRequest Action
        {
            get { return _request; }
            set { _request = value; }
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
        public Collection<tvUDPMessageServer> ServerMessages
        {
            get { return _serverMessages; }
            set { _serverMessages = value; }
        }
        public tvTransmitError Error
        {
            get { return _error; }
            set { _error = value; }
        }
        public bool Success
        {
            get { return _error == tvTransmitError.ok; }
        }
    }

}
