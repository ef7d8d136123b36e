/*
 * Event data that passes two monitors, a success flag and an error message from a monitor load to
 * its handlers. Each value can be set only through a constructor and is exposed read-only.
 */
using System;


namespace mineTix.Common
{
    public class tvMonitorLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Temporary in-memory monitor used to load until the monitor is persisted to disk.
        /// </summary>
        private IMonitor _monitorPhantom;

        /// <summary>
        /// Temporary in-memory monitor being passed in to wizard validation and settings.
        /// Usually a clone of Phantom.
        /// </summary>
        private IMonitor _monitorActive;

        private bool _isSuccess;
        private string _errorMessage;

        /// <summary>
        /// Leaves both monitors and ErrorMessage null, and IsSuccess false.
        /// </summary>
        public tvMonitorLoadEventArgs()
        {
        }

        /// <summary>
        /// Assumes success: IsSuccess is true and ErrorMessage stays null.
        /// </summary>
        public tvMonitorLoadEventArgs(IMonitor monitorPhantom, IMonitor monitorActive)
        {
            this._monitorPhantom = monitorPhantom;
            this._monitorActive = monitorActive;
            this._isSuccess = true;
        }

        public tvMonitorLoadEventArgs(IMonitor monitorPhantom, IMonitor monitorActive, bool success)
        {
            this._monitorPhantom = monitorPhantom;
            this._monitorActive = monitorActive;
            this._isSuccess = success;
        }

        /// <summary>
        /// The only constructor that sets ErrorMessage; the others leave it null even when success
        /// is false.
        /// </summary>
        public tvMonitorLoadEventArgs(IMonitor monitorPhantom, IMonitor monitorActive, bool success, string errorMessage)
        {
            this._monitorPhantom = monitorPhantom;
            this._monitorActive = monitorActive;
            this._isSuccess = success;
            this._errorMessage = errorMessage;
        }
        public IMonitor Phantom
        {
            get { return _monitorPhantom; }
        }
        public IMonitor Active
        {
            get { return _monitorActive; }
        }
        public bool IsSuccess
        {
            get { return _isSuccess; }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }
    }
}
