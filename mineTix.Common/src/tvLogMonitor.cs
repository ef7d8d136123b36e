using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;

namespace mineTix.Common
{
    class tvLogMonitor : IMonitor
    {
        private tvPortCollection _ports;
        private string _serialNumber;
        private string _name;
        private string _ipAddress;
        private int _portPatrol;
        private int _portControl;
        private int _passCode;

        public tvLogMonitor()
        {
            _ports = new tvPortCollection();
            _serialNumber = "";
            _name = "";
            _ipAddress = "0.0.0.0";
            _portControl = 5072;
            _portPatrol = 5070;
            _passCode = 6373;
        }

        /// <summary>
        /// Each source port goes through the tvPort(tvPort) constructor into a new collection, so
        /// adding or removing ports here leaves the source monitor's collection unchanged. Only the
        /// serial number and name are taken from the source.
        /// </summary>
        public tvLogMonitor(tvMonitorActive monitor)
        {
            _ports = new tvPortCollection();
            foreach (tvPort port in monitor.Ports)
            {
                _ports.Add(new tvPort(port));
            }
            _serialNumber = monitor.SerialNumber;
            _name = monitor.Name;
            _ipAddress = "0.0.0.0";
            _portControl = 5072;
            _portPatrol = 5070;
            _passCode = 6373;
        }

        public tvPortCollection Ports
        {
            get { return _ports; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public int PortPatrol
        {
            get { return _portPatrol; }
            set { _portPatrol = value; }
        }

        public int PortControl
        {
            get { return _portControl; }
            set { _portControl = value; }
        }

        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        public int PassCode
        {
            get { return _passCode; }
            set { _passCode = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        #region EventLog definitions

        public string MonitorNameDisplay
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Nothing in this class assigns it, so it stays null unless a caller sets it;
        /// MonitorColumnSet does not store into it.
        /// </summary>
        public tvMonitorColumnCollection MonitorColumns
        { get; set; }

        public bool MonitorColumnSet(tvMonitorColumnCollection columns)
        {
            return true;
        }

        public bool MonitorColumnMap(tvMonitorColumn columnToMap, string mapTo)
        {
            return true;
        }

        public bool MonitorColumnMapClear(string mappedTo)
        {
            return true;
        }
            
        #endregion


        #region monitor checks

        /// <summary>
        /// Returns the tvMonitorType for this monitor.
        /// </summary>
        public tvMonitorType MonitorType
        {
            get
            {
                return tvMonitorType.tvMonitorStub;
            }
        }

        public bool HasError
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when a port named portName has a command named commandName whose
        /// ValueString differs from a non-empty commandValue, and the command is not "Date/Time".
        /// An unknown port or command gives false. Example: stored "5" with incoming "6" gives
        /// true, while incoming "" gives false.
        /// </summary>
        public bool HasDeviceCommandChanged(string portName, string commandName, string commandValue)
        {
            bool found = false;
            bool changed = false;
            foreach (tvPort port in _ports)
            {
                if (port.PortName == portName)
                {
                    found = true;

                    foreach (IDeviceCommand cmd in port.Commands)
                    {
                        if (cmd.Name == commandName)
                        {
                            // An empty incoming value, or the Date/Time command, counts as
                            // unchanged whatever the stored value is.
                            if (cmd.ValueString == commandValue ||
                                commandValue == "" || commandName == "Date/Time")
                            {
                                // not changed
                                break;
                            }
                            changed = true;
                            break;
                        }
                    }
                    // found is always true at this point, so the search stops at the first port
                    // with a matching name, even when none of its commands match.
                    if (found)
                        break;
                }
            }
            return changed;
        }


        #endregion
    }
}
