/*
 * Event data for a wizard load that carries a monitor collection and two flags. Every property has
 * a setter, so handlers can replace any of these values after construction.
 */
using System;
using System.Windows.Forms;


namespace mineTix.Common {
    public class tvWizardLoadEventArgs : EventArgs
    {
        private tvMonitorCollection _monitors;
        private bool _isROMLoad;
        private bool _enableMonitorMove;

        public tvWizardLoadEventArgs(
            tvMonitorCollection monitors,
            bool enableMonitorMove)
        {
            this._monitors = monitors;
            this._enableMonitorMove = enableMonitorMove;
            // IsRomLoad always starts false here; only its setter can turn it on.
            this._isROMLoad = false;
        }
        
        public tvMonitorCollection Monitors
        {
            get { return _monitors; }
            set { _monitors = value; }
        }
        public bool IsRomLoad
        {
            get { return _isROMLoad; }
            set { _isROMLoad = value; }
        }
        public bool EnableMonitorMove
        {
            get { return _enableMonitorMove; }
            set { _enableMonitorMove = value; }
        }
    }
}
