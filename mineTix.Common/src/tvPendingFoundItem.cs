/*
 * Tracks one discovered unit while its server, location and device replies arrive, and builds a
 * tvMonitorActive from them. Each reply is passed to UpdatePendingState, which returns the state
 * that reply leads to. The three validity flags persist across calls, so the item reaches
 * StatusComplete only after all three replies have succeeded. The server-info reply creates the
 * monitor that later replies add to.
 */
#region using


using mineTix.Common.CommunicationService;

#endregion //using

namespace mineTix.Common
{
    public class tvPendingFoundItem
    {
        #region constructors

        public tvPendingFoundItem(string serialNumber, string ipAddress)
        {
            _serialNumber = serialNumber;
            _ipAddress = ipAddress;
        }

        #endregion //constructors

        #region enums

        /// <summary>
        /// Result of handling one reply: StatusPending means more replies are still needed, and
        /// NotConfigured comes with a monitor read from the error reply.
        /// </summary>
        public enum PendingState
        {
            StatusComplete,
            StatusPending,
            ServerInfoError,
            DeviceInfoError,
            LocationInfoError,
            NotConfigured
        }

        #endregion //enums

        #region properties

        /// <summary>
        /// Set by a server-info reply, including a Not Configured one, and passed by reference to
        /// the helper when later replies arrive.
        /// </summary>
        public tvMonitorActive Monitor
        {
            get { return _monitor; }
        }

        #endregion //properties

        #region methods

        /// <summary>
        /// Looks only at the first server message of the reply and branches on its command. A
        /// failed receive counts as a server-info error, whatever was asked. A reply with any other
        /// command changes nothing and falls through to the final check. Errors return at once
        /// without clearing earlier flags, so a later good reply can still complete the item.
        /// </summary>
        public tvPendingFoundItem.PendingState UpdatePendingState(rxQueItem rxItem)
        {
            // check for rx item failure - most likely an activity timeout

            if (rxItem.Success == false)
            {
                return tvPendingFoundItem.PendingState.ServerInfoError;
            }

            // Both the success branch and the Not Configured branch build the monitor from the raw
            // message bytes, then copy the address, port and pass code from the reply onto it.
            if (rxItem.ServerMessages[0].OperationalCommand == tvServerOperationalCommand.getServerInfo)
            {
                if (rxItem.ServerMessages[0].HasError == true)
                {
                    // Not Configured is the one server-info error that still yields a monitor. It
                    // returns without setting the server flag, so the item cannot complete.
                    if (rxItem.ServerMessages[0].ErrorMessage == "Not Configured")
                    {
                        _monitor = tvMessageHelper.Instance.GetMonitorFromInfoMessage(rxItem.ServerMessages[0].ToBytes());
                        _monitor.IPAddress = rxItem.IPAddress;
                        _monitor.PortPatrol = rxItem.PortNumber;
                        _monitor.PassCode = rxItem.PassCode;
                        return tvPendingFoundItem.PendingState.NotConfigured;
                    }
                    return tvPendingFoundItem.PendingState.ServerInfoError;
                }
                else
                {
                    _monitor = tvMessageHelper.Instance.GetMonitorFromInfoMessage(rxItem.ServerMessages[0].ToBytes());
                    _monitor.IPAddress = rxItem.IPAddress;
                    _monitor.PortPatrol = rxItem.PortNumber;
                    _monitor.PassCode = rxItem.PassCode;
                    _validServerInfo = true;
                }
            }
            else
            {
                // location information

                if (rxItem.ServerMessages[0].OperationalCommand == tvServerOperationalCommand.getLocationAll)
                {
                    if (rxItem.ServerMessages[0].HasError == false)
                    {
                        // continue on and populate monitor object 
                        if (tvMessageHelper.Instance.GetMonitor(ref _monitor, rxItem.ServerMessages[0].ToBytes()) == false)
                        {
                            return tvPendingFoundItem.PendingState.LocationInfoError;
                        }
                        // SetPortHost is called after both the location and the device replies,
                        // each time on the monitor as updated so far.
                        tvMessageHelper.Instance.SetPortHost(ref _monitor);
                        _validLocationInfo = true;
                    }
                    else
                    {
                        // The error is recorded on the monitor, once there is one, so the caller
                        // can show why the unit failed to complete.
                        if (_monitor != null) _monitor.Errors.Add(new tvError(rxItem.ServerMessages[0].ErrorMessage));
                        return tvPendingFoundItem.PendingState.LocationInfoError;
                    }
                }
                else
                {
                    // device information

                    if (rxItem.ServerMessages[0].OperationalCommand == tvServerOperationalCommand.getDeviceAll)
                    {
                        if (rxItem.ServerMessages[0].HasError == false)
                        {
                            // continue on and populate monitor object 
                            if (tvMessageHelper.Instance.SetPorts(ref _monitor, rxItem.ServerMessages[0].ToBytes()) == true)
                            {
                                tvMessageHelper.Instance.SetPortHost(ref _monitor);
                                _validDeviceInfo = true;
                            }
                            else 
                            {
                                _monitor.Errors.Add(new tvError("Unable To Interpret Device Information"));
                                return tvPendingFoundItem.PendingState.DeviceInfoError;
                            }
                        }
                        else
                        {
                            if (_monitor != null) _monitor.Errors.Add(new tvError(rxItem.ServerMessages[0].ErrorMessage));
                            return tvPendingFoundItem.PendingState.DeviceInfoError;
                        }
                    }
                }
            }

            // Example: good server, location and device replies in turn give StatusPending,
            // StatusPending, then StatusComplete. A repeated reply only sets its flag again.
            if (_validLocationInfo == true && _validDeviceInfo == true && _validServerInfo == true)
            {
                return PendingState.StatusComplete;
            }

            return PendingState.StatusPending;
        }

        #endregion //methods

        #region members

        private tvMonitorActive _monitor;
        private string _serialNumber;
        private string _ipAddress;
        /// <summary>
        /// Each flag turns true once and is never cleared here, so together they record which
        /// replies have succeeded over the item's life.
        /// </summary>
        private bool _validLocationInfo;
        private bool _validDeviceInfo;
        private bool _validServerInfo;

        #endregion //members
    }
}
