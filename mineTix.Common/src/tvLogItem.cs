/*
 * Records one logged command exchange: serial number, direction, command name and value. The
 * four-argument constructor stamps it with the local time at which it runs. ToString joins the
 * timestamp, serial number, name and value with commas and leaves out the direction.
 */
using System;
using System.Linq;
using System.Text;

namespace mineTix.Common
{
    public class tvLogItem
    {
        /// <summary>
        /// Holds DateTime.Now as text in the current culture's format. There is no setter, so an
        /// item built with the parameterless constructor keeps this null.
        /// </summary>
        private string _timeStamp;

        private string _transmitReceive;
        private string _serialNumber;
        private string _commandName;
        private string _commandValue;

        public tvLogItem()
        {}

        public tvLogItem(string serialNumber, string transmitReceive, string commandName, string commandValue)
        {
            _timeStamp = System.DateTime.Now.ToString();
            _serialNumber = serialNumber;
            _transmitReceive = transmitReceive;
            _commandName = commandName;
            _commandValue = commandValue;
        }

        #region properties
        public string TimeStamp
        {
            get
            {
                return _timeStamp;
            }
        }

        public string TransmitReceive
        {
            get
            {
                return _transmitReceive;
            }
            set
            {
                _transmitReceive = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }

        public string CommandName
        {
            get
            {
                return _commandName;
            }
            set
            {
                _commandName = value;
            }
        }

        public string CommandValue
        {
            get
            {
                return _commandValue;
            }
            set
            {
                _commandValue = value;
            }
        }
        #endregion


        #region public methods
        /// <summary>
        /// Null fields append as nothing, so an item from the parameterless constructor prints as
        /// ",,,".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(_timeStamp);
            sb.Append(",");
            sb.Append(_serialNumber);
            sb.Append(",");
            sb.Append(_commandName);
            sb.Append(",");
            sb.Append(_commandValue);
            
            return sb.ToString();
        }
        #endregion
    }
}
