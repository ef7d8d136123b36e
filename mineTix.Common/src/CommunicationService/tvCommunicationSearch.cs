/*
 * Runs UDP monitor discovery in two modes that share one tvCommunicationServiceUDP. In the
 * lost-monitor search, SearchForLostMonitors records monitors and attaches MessageUpdateFilter to
 * the dispatcher, and StartLostMonitorSearch then builds one find request per address for each
 * lost monitor and queues them all. MessageUpdateFilter then removes each answered IP:passcode key
 * and each found monitor, and ends the search when either list runs empty. In the range search,
 * SearchForMonitors queues ranges and drains them on the caller's thread, sending requests for
 * each address and any extra patrol ports. SearchForLostMonitors must come before
 * StartLostMonitorSearch, because the start reads the lists and the filter that it sets up.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace mineTix.Common.CommunicationService
{
    public class tvCommunicationSearch
    {
        private bool _shutDown;
        /// <summary>
        /// Lost monitors (tvMonitorBase copies) still being searched for; every access that walks
        /// or changes it locks its SyncRoot.
        /// </summary>
        private ArrayList _searchLost = new ArrayList();
        /// <summary>
        /// Keys of the form "IP:passcode" for lost-monitor requests still waiting for an answer;
        /// MessageUpdateFilter matches replies against these keys.
        /// </summary>
        private ArrayList _searchLostIPs = new ArrayList();
        /// <summary>
        /// Requests built by SearchRangeForLostMonitor and held until RunLostMonitorSearch hands
        /// them to the UDP transmit queue.
        /// </summary>
        private ArrayList  _searchLostItems = new ArrayList();

        private tvMessageDispatchManager _dispatcher = new tvMessageDispatchManager();
        public tvCommunicationServiceUDP _udpService;

        /// <summary>
        /// Addresses passed to StartLostMonitorSearch; lost-monitor requests are not sent to them,
        /// and the field must be non-null before requests are built.
        /// </summary>
        private ArrayList _activeIPs;
        /// <summary>
        /// FIFO queue of ranges that SearchForMonitors drains through GetFirstRange.
        /// </summary>
        private ArrayList _searchRange = new ArrayList();
        /// <summary>
        /// Every address that received a range-search request; SearchAbort clears it.
        /// </summary>
        public ArrayList _searchIP = new ArrayList();

        private bool _isSearchingForLostMonitor;
        private bool _searchForLostMonitorRunning;
        private int _searchItemCount;

        private bool _isSearchingRange;
        /// <summary>
        /// Addresses that SearchRangeForMonitors skips when the range spans more than one address;
        /// null disables the skip.
        /// </summary>
        private ArrayList _activeSearchIPs;
        
        public event LocalUpdateHandler LostMonitorFoundEvent;
        public event LocalUpdateHandler LostMonitorSearchComplete;

        public tvCommunicationSearch()
        {
            _udpService = new tvCommunicationServiceUDP();
        }
        
        public bool GetShutdown
        { get { return _shutDown; } }

        public void ShutDown(bool threadShutdown)
        {
            _udpService.QueueShutDown(threadShutdown);
        }

        /// <summary>
        /// Stops pending transmissions and forgets the range-search addresses; the lost-monitor
        /// lists are left unchanged.
        /// </summary>
        public void SearchAbort()
        {
            _udpService.AbortXMTQueue();
            _searchIP.Clear();
        }

        /// <summary>
        /// Reports the UDP service's active thread count as the number of responses still
        /// outstanding.
        /// </summary>
        public int SearchResponseCount()
        {
            return _udpService.GetActiveThreadCount();
        }

        /// <summary>
        /// Invokes LostMonitorFoundEvent without a null check, so a handler must be attached before
        /// this is called.
        /// </summary>
        public void FireMonitorFoundEvent(Object obj, rxQueItemArgs e)
        {
            LostMonitorFoundEvent(obj, e);
        }

        private void AddRxItemToQue(rxQueItem rxItem)
        {

        }

        public int GetXMTItemCount
        {
            get { return _searchItemCount; }
            set { _searchItemCount = value; }
        }

        public bool IsSearchingForLostMonitors
        { get { return _isSearchingForLostMonitor; } }

        public bool SearchingForLostMonitorRunning
        { get { return _searchForLostMonitorRunning; } }

        /// <summary>
        /// Reacts only to replies whose IP:passcode key is still pending and whose action is
        /// SearchForLostMonitor. The key is removed whether or not the reply succeeded, so each
        /// address is counted once.
        /// </summary>
        public void MessageUpdateFilter(Object sender, rxQueItemArgs e)
        {
            if (_searchLostIPs.Contains(e.rxData.IPAddress + ":" + e.rxData.PassCode.ToString()))
            {
                if (e.rxData.Action == tvTransmitRequest.SearchForLostMonitor)
                {
                    _searchLostIPs.Remove(e.rxData.IPAddress + ":" + e.rxData.PassCode.ToString());
                    // A complete, successful reply marks the monitor with that serial number as
                    // found and takes it off the lost list.
                    if (e.rxData.ServerMessages[0].ReceiveComplete && e.rxData.Success)
                    {
                        RemoveLostMonitor(e.rxData.SerialNumber);
                    }
                    // The search ends when every request has been answered or every lost monitor
                    // has been found. For example, with 3 keys pending and 1 lost monitor, a
                    // successful reply from that monitor ends the search even though 2 keys
                    // remain.
                    if (_searchLostIPs.Count == 0 || _searchLost.Count == 0)
                    {
                        ShutdownLostMonitorSearch();
                        tvEventArgs args = new tvEventArgs();
                        // Passes on the triggering rxQueItemArgs; like FireMonitorFoundEvent, this
                        // needs a subscriber attached.
                        LostMonitorSearchComplete(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// A duplicate serial number is ignored. The filter is attached only while no search is
        /// flagged, so repeated calls do not register the handler twice. No request is sent until
        /// StartLostMonitorSearch runs.
        /// </summary>
        public void SearchForLostMonitors(ref tvMonitorActive monitor)
        {
            AddLostMonitorToList(ref monitor);

            if (!_isSearchingForLostMonitor)
            {
                _isSearchingForLostMonitor = true;
                _dispatcher.Attach(MessageUpdateFilter,
                                    tvServerOperationalCommand.getServerInfo, "LostMonitorSearch");
            }
        }

        /// <summary>
        /// activeIPs must be non-null because SearchRangeForLostMonitor calls Contains on it for
        /// every address.
        /// </summary>
        public void StartLostMonitorSearch(ArrayList activeIPs)
        {
            _activeIPs = activeIPs;

            _searchForLostMonitorRunning = true;
            RunLostMonitorSearch();
        }

        public void SearchCancelFor(tvMonitorActive monitor)
        {
            RemoveLostMonitor(monitor.SerialNumber);
        }

        public void SearchCancelFor(string serialNumber)
        {
            RemoveLostMonitor(serialNumber);
        }

        public int GetLostSearchCount()
        {
            return _searchLostIPs.Count;
        }

        public void AbortLostMonitorSearch()
        {
            ShutdownLostMonitorSearch();
        }

        /// <summary>
        /// Clearing both flags lets the next SearchForLostMonitors attach the filter again. The
        /// method also detaches the handler, shuts down the UDP queue without stopping its thread,
        /// and empties all three lists.
        /// </summary>
        public void ShutdownLostMonitorSearch()
        {
            _isSearchingForLostMonitor = false;
            _searchForLostMonitorRunning = false;
            _dispatcher.Detach(MessageUpdateFilter);
            _udpService.QueueShutDown(false);
            _searchLost.Clear();
            _searchLostIPs.Clear();
            _searchLostItems.Clear();
        }

        /// <summary>
        /// Returns true when the monitor was added. A DHCP-enabled monitor is stored with an empty
        /// IPAddress, which makes SearchRangeForLostMonitor scan its BeginAddress..EndAddress range
        /// instead of a single address.
        /// </summary>
        private bool AddLostMonitorToList(ref tvMonitorActive monitor)
        {
            bool noMatch = true;
            lock (_searchLost.SyncRoot)
            {
                for (int i = 0; i < _searchLost.Count; i++)
                {
                    if (monitor.SerialNumber == ((tvMonitorBase)_searchLost[i]).SerialNumber)
                    {   noMatch = false;
                        break;
                    }
                }
                if (noMatch)
                {
                   tvMonitorBase m = monitor.GetMonitorBase();

                    if (monitor.DHCPEnabled)
                    { m.IPAddress = ""; } // send a broadcast

                    _searchLost.Add(m);
                }
            }
            return noMatch;
        }

        private void RunLostMonitorSearch()
        {
            tvMonitorBase monitor = null;
            _searchItemCount = _searchLostItems.Count;

            // Requests for all lost monitors are built before any is queued, so a key shared by
            // two monitors is sent only once.
            for (int i = 0; i < _searchLost.Count; i++)
            {   
                monitor = (tvMonitorBase)_searchLost[i];
                SearchRangeForLostMonitor(monitor);
            }

            foreach (txQueItem item in _searchLostItems)
            {
                _udpService.AddToXmtQue(item);
            }
            // Cleared after queuing so that a later run does not send these requests again.
            _searchLostItems.Clear();
        }

        private tvMonitorBase GetFirstLostMonitor()
        {
            tvMonitorBase range = null;
            lock (_searchLost.SyncRoot)
            {
                if (_searchLost.Count > 0)
                {
                    range = (tvMonitorBase)_searchLost[0];
                    _searchLost.Remove(range);
                }
            }
            return range;
        }

        private void RemoveLostMonitor(string serialNumber)
        {
            lock (_searchLost.SyncRoot)
            {
                for(int i = 0; i < _searchLost.Count; i++)
                {
                    if (((tvMonitorBase)_searchLost[i]).SerialNumber == serialNumber)
                    {
                        _searchLost.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true while the serial number is still on the lost list.
        /// </summary>
        private bool IsMonitorFound(string serialNumber)
        {
            lock (_searchLost.SyncRoot)
            {
                for (int i = 0; i < _searchLost.Count; i++)
                {
                    if (((tvMonitorBase)_searchLost[i]).SerialNumber == serialNumber)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool SearchRangeForLostMonitor(tvMonitorBase searchRange)
        {
            string ipAddressStart;
            tvIPAddress fromIP;
            tvIPAddress toIP;
            txQueItem item = null;

            // if the Ip address of the monitor has be determined, search for that IP address
            if (searchRange.IPAddress != "")
            {
                ipAddressStart = searchRange.IPAddress;
                fromIP = new tvIPAddress(ipAddressStart);
                toIP = new tvIPAddress(ipAddressStart);
            }
            else // search for the IP address wihin a range
            {
                fromIP = new tvIPAddress(searchRange.BeginAddress);
                toIP = new tvIPAddress(searchRange.EndAddress);
            }

            // check to make sure that there are valid IP Addresses to be be search.

            if (fromIP.ipAddressNumber() == 0 || toIP.ipAddressNumber() == 0)
            {
                return true;
            }

            // The bound is compared on ipAddressNumber, which follows fromIP.Add; totalValue does
            // not.
            while (fromIP.ipAddressNumber() <= toIP.ipAddressNumber())
            {
                if (_shutDown)
                {
                    break;
                }
                item = _udpService.ProcessMonitorFind(fromIP.ipAddress, searchRange.PortPatrol,
                                                       searchRange.TimeOut,
                                                       searchRange.PassCode, tvTransmitRequest.SearchForLostMonitor);

                // The key uses the item's IPAddress and PassCode, in the same form that
                // MessageUpdateFilter builds from replies.
                if (!_searchLostIPs.Contains(item.IPAddress + ":" + item.PassCode.ToString()) 
                    && !_activeIPs.Contains(item.IPAddress))
                {
                    _searchLostIPs.Add(item.IPAddress + ":" + item.PassCode.ToString());
                    _searchLostItems.Add(item);
                }
                fromIP.Add();
           }
            return false;
        }

        public ArrayList ActiveSearchIPs
        {
            get { return _activeSearchIPs; }
            set { _activeSearchIPs = value; }
        }

        /// <summary>
        /// The range is queued first. If a drain is already running, the call returns and that
        /// drain picks the range up; otherwise this call drains the queue, including ranges added
        /// meanwhile, until it is empty.
        /// </summary>
        public void SearchForMonitors(tvIPRange rangeToSearch, int defaultPasscode, bool useGivenPasscode=false)
        {
            tvIPRange range = null;
            AddRangeToList(rangeToSearch);
            if (!_isSearchingRange)
            {
                _isSearchingRange = true;
                while ((range = GetFirstRange()) != null)
                {
                    SearchRangeForMonitors(range,defaultPasscode,useGivenPasscode);
                }
                _isSearchingRange = false;
            }
        }

        /// <summary>
        /// Relies on ArrayList.Contains, and so on tvIPRange.Equals, to reject a range already
        /// queued; returns true when the range was added.
        /// </summary>
        public bool AddRangeToList(tvIPRange range)
        {
            bool notInList = false;
            lock (_searchRange.SyncRoot)
            {
                if (!_searchRange.Contains(range))
                {
                    _searchRange.Add(range);
                    notInList = true;
                }
            }
            return notInList;
        }

        private tvIPRange GetFirstRange()
        {
            tvIPRange range = null;
            lock (_searchRange.SyncRoot)
            {
                if (_searchRange.Count > 0)
                {
                    range = (tvIPRange)_searchRange[0];
                    _searchRange.Remove(range);
                }
            }
            return range;
        }

        private void SearchRangeForMonitors(tvIPRange searchRange, int defaultPasscode, bool useGivenPasscode=false)
        {
           string ipAddressStart;
           tvIPAddress fromIP;
           tvIPAddress toIP;
            txQueItem item;

            ipAddressStart = searchRange.BeginAddress;
            fromIP = new tvIPAddress(ipAddressStart);
            ipAddressStart = searchRange.EndAddress;
            toIP = new tvIPAddress(ipAddressStart);

            // Resets the range's cursor to its start; after each step fromIP is rebuilt from
            // GetCurrentIPAddress rather than incremented.
            searchRange.SetCurrentToStart();

            while (fromIP.ipAddressNumber() <= toIP.ipAddressNumber() && !_shutDown)
            {
                // Active addresses are skipped only in multi-address ranges, so a single-address
                // range is always probed.
                if (searchRange.BeginAddress != searchRange.EndAddress && _activeSearchIPs != null && _activeSearchIPs.Contains(fromIP.ipAddress))
                {
                    if (!searchRange.NextCurrentIPAddress())
                        { break; }
                    fromIP = new tvIPAddress(searchRange.GetCurrentIPAddress());
                }
                else
                {
                    int passcode = searchRange.PassCode;

                    // Either flag replaces the range's own passcode with defaultPasscode; the
                    // non-short-circuit | evaluates both operands.
                    if (searchRange.UseDefaultPassCode | useGivenPasscode)
                        { passcode = defaultPasscode; }

                    item = _udpService.ProcessMonitorFind(
                                fromIP.ipAddress,
                                searchRange.PortPatrol,
                                searchRange.TimeOut,
                                passcode, tvTransmitRequest.SearchIPAddressForMonitor);

                    _searchIP.Add(item.IPAddress);

                    _udpService.AddToXmtQue(item);
                    // When both bounds are positive, each address also gets one request per port
                    // in the inclusive range; for example, 5000..5002 adds three requests on top
                    // of PortPatrol.
                    if (searchRange.PatrolPortRangeStart > 0 && searchRange.PatrolPortRangeEnd > 0)
                    {
                        for (int i = searchRange.PatrolPortRangeStart; i <= searchRange.PatrolPortRangeEnd; i++)
                        {
                            txQueItem altUDPSendPort = _udpService.ProcessMonitorFind(
                                fromIP.ipAddress, i, searchRange.TimeOut, passcode, tvTransmitRequest.SearchIPAddressForMonitor);
                            _udpService.AddToXmtQue(altUDPSendPort);
                        }
                    }

                    // The walk stops as soon as the cursor cannot advance, even if fromIP is still
                    // below toIP.
                    if (!searchRange.NextCurrentIPAddress())
                    { break; }
                    fromIP = new tvIPAddress(searchRange.GetCurrentIPAddress());
                }
            }
        }
    }
}
