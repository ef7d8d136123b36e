/*
 * Runs a blocking load of one monitor over a UDP communication service and reports each stage
 * through LoadProgress. Callers set SourceMonitor and TargetMonitor, then call LoadMonitor. It
 * points the service at both monitors, polls until the source answers, refreshes it and raises
 * LoadComplete on success. A static list of serial numbers, shared by every loader instance,
 * tracks active loads so monitorLoaded is raised only when the last one ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using mineTix.Common.CommunicationService;

namespace mineTix.Common.WinControls
{
    public class LocalLoader
    {
        /// <summary>
        /// Amount of milliseconds to wait
        /// </summary>
        private const int WAIT_TWO_SECONDS = 2000;
        private const int WAIT_THREE_SECONDS = 3000;
        private const int WAIT_FOR_RETRY = 500;
        private const int MAX_RETRIES = 20;
        private const int MAX_CMD_RETRIES = 2;
        private tvMonitorActive _sourceMonitor;
        private tvMonitorActive _targetMonitor;
        private mineTix.Common.CommunicationService.tvCommunicationServiceUDP _udpService;
        /// <summary>
        /// Static, so the count covers loads started by any LocalLoader instance, not just this
        /// one.
        /// </summary>
        private static System.Collections.ArrayList _loadsInProgress = new System.Collections.ArrayList();

        public event tvProgressEventHandler LoadProgress;
        public event tvProgressEventHandler monitorLoaded;
        public event tvMonitorLoadEventHandler LoadComplete;
 
        /// <summary>
        /// Creates the loader and its UDP communication service
        /// </summary>
        public LocalLoader()
        {
            _udpService = new tvCommunicationServiceUDP();
            _udpService.QueueShutDown(true);
        }
        /// <summary>
        /// Returns the amount of loads currently being performed
        /// </summary>
        public int LoadsInProgress
        {
            get { return _loadsInProgress.Count; }
        }
        public tvMonitorActive SourceMonitor
        {
            set { _sourceMonitor = value; }
        }
        public tvMonitorActive TargetMonitor
        {
            set { _targetMonitor = value; }
        }
        public void LoadMonitor()
        {
            // SourceMonitor must be set before this call, because every step reads its
            // SerialNumber.
            _loadsInProgress.Add(_sourceMonitor.SerialNumber);
            // Report the load progress
            OnMonitorLoadProgress(_sourceMonitor.SerialNumber, "Server Info Loading");
            // Setup the communication target
            _udpService.MonitorSet(ref _targetMonitor, ref _sourceMonitor);
            // Report the load progress
            OnMonitorLoadProgress(_sourceMonitor.SerialNumber, "Waiting for Server response");

            // Block the local thread until server Init 
            if (!IsMonitorAlive(ref _sourceMonitor, WAIT_TWO_SECONDS))
            {
                // A failed liveness check is only reported; the load still goes on to the refresh
                // step.
                OnMonitorLoadProgress(_sourceMonitor.SerialNumber, "Unit Offline");
            }
            // Report to the view
            OnMonitorLoadProgress(_sourceMonitor.SerialNumber, "Refresh Server Status");

            // Block the local thread until server Init Refresh
            if (_udpService.MonitorRefresh(ref _sourceMonitor, true, true) | _sourceMonitor.DHCPEnabled)
            {
                // Reached when the refresh succeeds or the source has DHCP enabled; the
                // non-short-circuit | means MonitorRefresh runs in both cases.
                OnMonitorLoadProgress(_sourceMonitor.SerialNumber, "Load Complete");
                if (LoadComplete != null)
                {
                    LoadComplete(this, new tvMonitorLoadEventArgs(_sourceMonitor, _sourceMonitor, true,""));
                }
            }
            else
            {
                OnMonitorLoadProgress(_sourceMonitor.SerialNumber, "Unit Offline");
            }
            // ArrayList.Remove drops only the first matching entry, so a serial added twice stays
            // counted once.
            _loadsInProgress.Remove(_sourceMonitor.SerialNumber);
            // Notify load complete using monitorLoaded
            if ( 0 == _loadsInProgress.Count && null != monitorLoaded)
            {
                monitorLoaded(this, new tvProgressEventArgs("","",""));
            }
            
        }
        /// <summary>
        /// Sleeps before every test, including the first, so even a responsive unit costs one tick.
        /// </summary>
        private bool IsMonitorAlive(ref tvMonitorActive monitor, int tick)
        {
            bool result;
            int retries = 0;
                // Wait
            do
            {
                System.Threading.Thread.Sleep(tick);
                result = _udpService.MonitorTest(ref monitor);
                
            } while (retries++ <= MAX_RETRIES && false == result);
            return result;
        }
        private void OnMonitorLoadProgress(string owner, string locationInfo)
        {
            if (LoadProgress != null)
            {
                try
                {
                    // Exceptions from subscribers are swallowed so a failing progress handler
                    // cannot abort the load.
                    LoadProgress(this, new tvProgressEventArgs(owner, "TekMonitor Loading: ", locationInfo));
                }
                catch (Exception )
                {
                }
            }
        }
    }
}
