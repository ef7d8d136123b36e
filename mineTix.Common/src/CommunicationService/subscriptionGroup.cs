/*
 * Holds a subscription filter that pairs a server operational command with an optional serial
 * number and a source name, and decides whether an incoming UDP server message and its received
 * item match that filter. Equality compares only the command and the serial number. Matching
 * treats getAllData as a wildcard for any command, and also requires the item's serial number to
 * match when one is set.
 */
namespace mineTix.Common.CommunicationService
{
    public class subscriptionGroup
    {
        private tvServerOperationalCommand _serverCommand;
        private string _serialNumber;
        private string _sourceName;

        public subscriptionGroup(tvServerOperationalCommand serverCommand, 
                                 string serialNumber, string sourceName)
        {
            _serverCommand = serverCommand;
            _serialNumber = serialNumber;
            _sourceName = sourceName;
        }

        /// <summary>
        /// Leaves the serial number empty, so isEqual then checks only the command and accepts a
        /// message from any device.
        /// </summary>
        public subscriptionGroup(tvServerOperationalCommand serverCommand,
                                  string sourceName)
        {
            _serverCommand = serverCommand;
            _sourceName = sourceName;
            _serialNumber = "";
        }

        public tvServerOperationalCommand serverCommand
        {
            get { return _serverCommand; }
            set { _serverCommand = value; }
        }

        public string serialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string sourceName
        {
            get { return _sourceName; }
            set { _sourceName = value; }
        }

        /// <summary>
        /// Two groups are equal when their command and serial number agree; sourceName plays no
        /// part, so groups that differ only by source compare equal.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            subscriptionGroup otherSG = (subscriptionGroup)otherObject;

            return _serverCommand == otherSG._serverCommand &&
                   _serialNumber == otherSG._serialNumber;

        }

        //  A class that overrides Equals should also override GetHashCode          
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// rxItem is read only when a serial number is set. For example, a getOpstat group with
        /// serial "A1" matches a getOpstat message only when rxItem.SerialNumber is "A1", while a
        /// getAllData group with no serial number matches every message.
        /// </summary>
        public bool isEqual(tvUDPMessageServer tvUDPMsg, rxQueItem rxItem)
        {
            // No serial number: the command test alone decides the result.
            if(_serialNumber == "")
                { 
                    return (_serverCommand == tvServerOperationalCommand.getAllData || 
                             tvUDPMsg.OperationalCommand == _serverCommand);
                } 
             else
                { 
                    // With a serial number, both the command test and the serial match must hold.
                    return ((_serverCommand == tvServerOperationalCommand.getAllData ||
                          _serverCommand == tvUDPMsg.OperationalCommand) 
                         && _serialNumber == rxItem.SerialNumber);
                }
        }  
    }
}
