using System;

namespace mineTix.Common
{
    /// <summary>
    /// Event Argumants for a Progress Event
    /// </summary>
    public class tvProgressEventArgs : System.EventArgs
    {
        private string _header;
        private string _trailer;
        private string _serialNumber;

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public tvProgressEventArgs()
        {
            // Empty strings rather than null, so handlers can use the text without null checks.
            _serialNumber = "";
            _header = "";
            _trailer = "";
        }

        /// <summary>
        /// Constructor - Header / Trailer
        /// </summary>
        /// <param name="header">text that is written before the current position</param>
        /// <param name="trailer">text that is written after the current position</param>
        public tvProgressEventArgs(string header, string trailer)
        {
            _header = header;
            _trailer = trailer;
            _serialNumber = "";
        }

        /// <summary>
        /// Constructor typically used when the SnLookup event is done
        /// The Trailer will typically be a characterstring which identifies the virtual configurator
        /// like tekPRO, NETPRO, tekMX, tekVTAdmin
        /// sometimes the sn will be different depending on what products are configured that need DAC SNs
        /// </summary>
        /// <param name="serialNumber">the serial number that the configurator would have looked up</param>
        /// <param name="header"></param>
        /// <param name="trailer"></param>
        public tvProgressEventArgs(string serialNumber, string header, string trailer){
            // The serial number comes first; with three string parameters a swapped argument order
            // would not be caught by the compiler.
            _header = header;
            _trailer = trailer;
            _serialNumber = serialNumber;
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        public string Header
        {
            get { return _header; }
        }

        public string Trailer
        {
            get { return _trailer; }
        }



    }
}
