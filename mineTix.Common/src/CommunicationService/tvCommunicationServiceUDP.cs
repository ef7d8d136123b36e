/*
 * Queues transmit requests for networked monitors, runs each one on a thread-pool worker over UDP,
 * and hands the replies to a dispatcher. A dedicated transmit thread dequeues items while fewer
 * than ACTIVETHREADLIMIT are in flight. Each pool work item records its target IP as committed,
 * calls TransmitToMonitor, puts any rxQueItem on the receive queue and lowers the active count. A
 * receive thread drains that queue into tvMessageDispatchManager.Notify. The synchronous Monitor*
 * and Get* helpers build command messages and call GetMessageMonitorBase, which claims the address
 * in a static list so exchanges through it never overlap per IP across instances, then retries
 * packets through SendReceiveUDP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using mineTix.Common.Helpers;
using mineTix.Common.DataService;

namespace mineTix.Common.CommunicationService
{
    public class tvCommunicationServiceUDP
    {
        #region Class Members...

        /// <summary>
        /// Read by both worker loops and set by QueueShutDown; once true, each loop exits after
        /// finishing its current pass.
        /// </summary>
        private volatile bool _shutDown;
        /// <summary>
        /// Raised on the transmit thread and lowered on pool threads, always under the transmit
        /// queue lock.
        /// </summary>
        private int _activeXMTThreads;
        /// <summary>
        /// Incremented on the transmit thread, outside any lock, each time the pool accepts a work
        /// item.
        /// </summary>
        private int _totalQueue;
        /// <summary>
        /// One-based ordinal of this instance, taken from the static counter when the constructor
        /// runs.
        /// </summary>
        private int _instanceIndex;

        /// <summary>
        /// Caps how many transmit work items may be in flight at once, and is also passed to the
        /// thread pool as the minimum worker count.
        /// </summary>
        private const int ACTIVETHREADLIMIT = 50;
        /// <summary>
        /// Milliseconds each worker loop sleeps between polls of its queue.
        /// </summary>
        private const int SLEEPTIMER = 1;

        /// <summary>
        /// IP strings of transmissions currently running on pool threads; the same address may
        /// appear more than once if two queued items target it, and each finished item removes one
        /// occurrence.
        /// </summary>
        private ArrayList _committedIPs;
        private Thread _comRcvThread;
        private Thread _comXmtThread;
        /// <summary>
        /// Replies waiting for the receive thread; guarded by its ICollection.SyncRoot.
        /// </summary>
        private Queue<rxQueItem> _rxQue;
        /// <summary>
        /// Requests waiting for the transmit thread; its SyncRoot also guards _activeXMTThreads.
        /// </summary>
        private Queue<txQueItem> _txQue;

        private const int LOCATION_MAX_SIZE = 2400;
        private const int DEVNAMES_MAX_SIZE = 1024;
        private const int MAX_PACKET_SIZE = 512;
        private const int HEADER_SIZE = 15;
        private const int CHECKSUM_SIZE = 1;
        /// <summary>
        /// WRAPPER_SIZE equals HEADER_SIZE plus CHECKSUM_SIZE (15 + 1), and MAX_DATA_SIZE is
        /// MAX_PACKET_SIZE minus that wrapper (512 - 16 = 496).
        /// </summary>
        private const int WRAPPER_SIZE = 16;
        private const int MAX_DATA_SIZE = 496;
        private const int MAX_RETRY_COUNT = 2;
        /// <summary>
        /// Seeds maxPackRetry in GetMessageMonitorBase, the number of overrun recoveries allowed
        /// within one call.
        /// </summary>
        private const int MAX_MULTIPACKET_RETRY = 3;
        private const int MAX_TIMEOUT = 16;
        /// <summary>
        /// Socket error codes compared with SocketException.ErrorCode values that SendReceiveUDP
        /// passes back in ErrorNo.
        /// </summary>
        private const int CONN_TIMEOUT = 10060;
        private const int CONN_TERMINATED = 10054;

        /// <summary>
        /// Incremented in each constructor to number instances; shared by every instance.
        /// </summary>
        private static int _instanceCount = 0;
        /// <summary>
        /// Addresses with an exchange in progress in GetMessageMonitorBase, shared by every
        /// instance so two instances cannot talk to the same address at once through that method.
        /// </summary>
        private static ArrayList IPsInUse = new ArrayList();
        /// <summary>
        /// Shared by all instances through the DriverInfo property; a set replaces the table for
        /// every instance.
        /// </summary>
        private static Hashtable _driverInfo = new Hashtable();
        private static object transmitLock = new object();

        #endregion

        #region Class Constructors...

        /// <summary>
        /// Creates and starts both worker threads, so queued work is picked up as soon as the
        /// constructor returns. Threads built with new Thread are foreground threads by default, so
        /// the process keeps running until QueueShutDown(true) lets both loops end.
        /// </summary>
        public tvCommunicationServiceUDP()
        {
            _comRcvThread = new Thread(new ThreadStart(this.ProcessRcvQue));
            _comXmtThread = new Thread(new ThreadStart(this.ProcessXmtQue));
            _rxQue = new Queue<rxQueItem>();
            _txQue = new Queue<txQueItem>();

            // build thread pool
            _activeXMTThreads = 0;
            int workerThreads = tvCommunicationServiceUDP.ACTIVETHREADLIMIT;
            int compThreads = 4;
            // Raises the process-wide pool minimum so up to 50 work items can start without
            // waiting for the pool to grow; every new instance sets it again.
            ThreadPool.SetMinThreads(workerThreads, compThreads);

            _instanceCount++;
            // With the static counter, the first instance gets index 1, the second 2, and so on.
            _instanceIndex = _instanceCount;
            _committedIPs = new ArrayList();
            _comRcvThread.Start();
            _comXmtThread.Start();
        }

        #endregion

        #region Outbound Communication 
        /// <summary>
        /// Null items are ignored; others wait in first-in, first-out order until the transmit
        /// thread has a free slot for them.
        /// </summary>
        public void AddToXmtQue(txQueItem xmtItem)
        {
            if (xmtItem != null)
            {
                lock (((ICollection)_txQue).SyncRoot)
                {
                    _txQue.Enqueue(xmtItem);
                }
            }
        }
        /// <summary>
        /// Returns a snapshot taken under the lock; QueueShutDown polls it to see whether pool work
        /// is still running.
        /// </summary>
        public int GetCommittedXMTs()
        {
            int count;
            lock (_committedIPs)
            {
                count = _committedIPs.Count;
            }
            return count;
        }
        /// <summary>
        /// Busy workers are the pool maximum minus those available, e.g. a maximum of 1000 with 990
        /// available gives 10; only the worker figures go into the result.
        /// </summary>
        private int GetThreadPoolUsage()
        {
            int workerThreadsAvailable;
            int completionThreadsAvailable;
            ThreadPool.GetAvailableThreads(out workerThreadsAvailable,
                out completionThreadsAvailable);
            int workerThreads;
            int compThreads;
            ThreadPool.GetMaxThreads(out workerThreads, out compThreads);
            return workerThreads - workerThreadsAvailable;
        }
        /// <summary>
        /// Read without taking the queue lock, so the value may already be stale when the caller
        /// uses it.
        /// </summary>
        public int GetActiveThreadCount()
        {
            return _activeXMTThreads;
        }
        /// <summary>
        /// Drops every waiting request and zeroes the in-flight count. Items already on pool
        /// threads keep running; their later decrements are guarded by a greater-than-zero check,
        /// so the counter stays at zero or above, though it can read low until they finish.
        /// </summary>
        public void AbortXMTQueue()
        {
            lock (((ICollection)_txQue).SyncRoot)
            {
                _txQue.Clear();
                _activeXMTThreads = 0;
            }
        }
        /// <summary>
        /// Body of the transmit thread: moves one request per pass from the queue onto a pool
        /// worker while the in-flight count is below the limit, until _shutDown is set.
        /// </summary>
        public void ProcessXmtQue()
        {
            txQueItem xmtItem = null;

            do
            {
                lock (((ICollection)_txQue).SyncRoot)
                {
                    // Dequeue only when a slot is free, so requests beyond the limit stay queued
                    // rather than piling up in the pool.
                    if (_txQue.Count > 0 && _activeXMTThreads < tvCommunicationServiceUDP.ACTIVETHREADLIMIT)
                    {
                        xmtItem = _txQue.Dequeue();
                    }
                    else
                    {
                        xmtItem = null;
                    }
                } 
                // The in-flight count is re-read here outside the lock; pool threads can only
                // lower it in the meantime.
                if (xmtItem != null && _activeXMTThreads < tvCommunicationServiceUDP.ACTIVETHREADLIMIT)
                {
                    lock (((ICollection)_txQue).SyncRoot)
                    {
                        // Counted before the item is handed to the pool so the worker's decrement
                        // can never run ahead of this increment.
                        _activeXMTThreads++;
                    }
                    // QueueUserWorkItem hands the item to processXmtItem on a pool thread; a false
                    // return means the pool refused it.
                    if (ThreadPool.QueueUserWorkItem(new WaitCallback(processXmtItem), xmtItem) == true)
                    {
                        _totalQueue++;
                    }
                    else
                    {
                        // no thread available. Put object back on queue
                        lock (((ICollection)_txQue).SyncRoot)
                        {
                            // Undoes the increment and puts the refused item at the tail, so it is
                            // retried after any requests queued since.
                            if (_activeXMTThreads > 0)
                                _activeXMTThreads--;
                            _txQue.Enqueue(xmtItem);
                        }
                    }
                }
                try
                {
                    // A 1 ms pause after each pass; when an item was just dispatched the second
                    // sleep is skipped, so a busy queue is drained at about one item per
                    // millisecond and an idle one is polled every 2 ms.
                    Thread.Sleep(SLEEPTIMER);
                }
                catch (ThreadInterruptedException)
                {
                    // waiting thread interrupted
                }
                // if there were still things to transmit, loop back immeidately
                if (xmtItem != null && !_shutDown)
                {
                    // In a do-while, continue jumps to the loop condition, so a pending shutdown
                    // still ends the loop here.
                    if (_activeXMTThreads <= tvCommunicationServiceUDP.ACTIVETHREADLIMIT)
                        continue;
                }
                try
                {
                    Thread.Sleep(SLEEPTIMER);
                }
                catch (ThreadInterruptedException)
                {
                    // waiting thread interrupted
                }
            } while (!_shutDown);
        }
        /// <summary>
        /// Runs on a pool thread for each dispatched request: marks its IP committed, performs the
        /// exchange, releases the IP, queues the reply for the receive thread, then frees its slot.
        /// </summary>
        private void processXmtItem(Object xmtData)
        {
            rxQueItem rxItem = null;
            txQueItem txItem = (txQueItem)xmtData;
            lock (_committedIPs)
            {
                // Recorded before transmitting so QueueShutDown can see that this address is still
                // busy.
                _committedIPs.Add(txItem.IPAddress);
            }
            // processing

            rxItem = TransmitToMonitor(ref txItem);
            // finish up (dequeue from committed threads)
            lock (_committedIPs)
            {
                if (_committedIPs.Contains(txItem.IPAddress))
                    _committedIPs.Remove(txItem.IPAddress);
            }
            if (rxItem != null)
            {
                // Reply objects reach the dispatcher only through this queue, so dispatch happens
                // on the receive thread rather than on pool threads.
                lock (((ICollection)_rxQue).SyncRoot)
                {
                    _rxQue.Enqueue(rxItem);
                }
            }
            lock (((ICollection)_txQue).SyncRoot)
            {
                // The guard keeps the count from going below zero when AbortXMTQueue has reset it
                // while this item was running.
                if (_activeXMTThreads > 0)
                    _activeXMTThreads--;
            }
        }
        /// <summary>
        /// With false, only the queues are cleared and both loops keep running; with true, the
        /// loops also stop. Pending requests go first, then the method waits up to ten one-second
        /// polls (10 s) for committed transmissions to finish, clears the committed list whatever
        /// remains, and finally empties the receive queue. Pool items still running after the wait
        /// may enqueue replies after that last clear.
        /// </summary>
        public void QueueShutDown(Boolean threadShutdown)
        {
            int loopCnt = 0;
            _shutDown = threadShutdown;
            // clear out any pending transmissions
            AbortXMTQueue();
            // allow a [max] of 10 seconds for the existing threads to complete
            while (GetCommittedXMTs() > 0 && loopCnt < 10)
            {
                Thread.Sleep(1000);
                loopCnt++;
            }
            lock (_committedIPs)
            {
                _committedIPs.Clear();
            }
            // clear out the RCV queue
            AbortRCVQueue();
        }
        #endregion

        #region Inbound Communications
        /// <summary>
        /// Discards replies that the receive thread has not yet passed to the dispatcher.
        /// </summary>
        public void AbortRCVQueue()
        {
            lock (((ICollection)_rxQue).SyncRoot)
            {
                _rxQue.Clear();
            }
        }
        /// <summary>
        /// Body of the receive thread: takes one reply per pass and passes it to a dispatcher
        /// created once for the thread's lifetime. Notify runs outside the queue lock so pool
        /// threads can keep enqueuing during dispatch.
        /// </summary>
        public void ProcessRcvQue()
        {
            rxQueItem rxItem = null;
            int itemCount = 0;
            tvMessageDispatchManager dispatcher = new tvMessageDispatchManager();

            do
            {
                rxItem = null;
                lock (((ICollection)_rxQue).SyncRoot)
                {
                    // The count is taken before the dequeue, so a nonzero value means an item was
                    // taken on this pass and the loop goes round again without sleeping.
                    itemCount = _rxQue.Count;
                    if (itemCount > 0)
                    {
                        rxItem = _rxQue.Dequeue();
                    }
                }
                if (rxItem != null)
                {
                    dispatcher.Notify(rxItem);
                }
                if (itemCount > 0)
                {
                    // During shutdown the loop exits even if replies remain queued.
                    if (!_shutDown)
                        continue;
                }
                try
                {
                    Thread.Sleep(SLEEPTIMER);
                }
                catch (ThreadInterruptedException)
                {
                    // waiting thread interrupted
                }
            } while (!_shutDown);
        }
        #endregion

        #region Get/Set...

        /// <summary>
        /// Backed by the static table, so a value set through any instance is seen by all of them;
        /// this class only checks it for serial-number keys.
        /// </summary>
        public Hashtable DriverInfo
        {
            set
            {
                _driverInfo = value;
            }
            get
            {
                return _driverInfo;
            }
        }

        #endregion

        #region Individual Functions

        /// <summary>
        /// Builds a request item only; nothing is sent until the caller passes the result to
        /// AddToXmtQue.
        /// </summary>
        public txQueItem ProcessMonitorFind(string ipAddress, int portNumber, int timeOut, int passCode, tvTransmitRequest request)
        {
            tvMonitorActive monitorActive = new tvMonitorActive();
            monitorActive.IPAddress = ipAddress;
            monitorActive.PortPatrol = portNumber;
            monitorActive.TimeOut = timeOut;
            monitorActive.PassCode = passCode;
            monitorActive.SerialNumber = String.Empty;
            return txQueItemBuilder.GetQueItem(request, ref monitorActive);
        }
        /// <summary>
        /// Interprets the first message of a queued reply as a find result and returns null if it
        /// is incomplete or carries any error other than the two configuration messages. For those
        /// two, a monitor is built from the info bytes with no further queries. On success it then
        /// queries devices and locations synchronously on the caller's thread, and for a serial
        /// containing "TCA" that is not yet in the driver table it also fetches driver info (slot
        /// 0) into driverInfo.
        /// </summary>
        public tvMonitorActive ProcessMonitorFound(rxQueItem rxItem, ref byte[] driverInfo)
        {
            tvUDPMessageServer udpMessage = rxItem.ServerMessages[0];
            tvMonitorActive monitor = null;
            // Cleared first so driverInfo is null on every path except the driver-info fetch.
            driverInfo = null;
            if (rxItem.ServerMessages[0].ReceiveComplete == false)
                return null;
            if (udpMessage.HasError)
            {
                // These texts are the ones GetMessageMonitorBase writes for the
                // configurationChanged and configurationError operational states.
                if (udpMessage.ErrorMessage == "Not Configured" || udpMessage.ErrorMessage == "Configuration Error")
                {
                    monitor = tvMessageHelper.Instance.GetMonitorFromInfoMessage(udpMessage.ToBytes());
                    monitor.IPAddress = rxItem.IPAddress;
                    monitor.PortPatrol = rxItem.PortNumber;
                    monitor.PassCode = rxItem.PassCode;
                }
            }
            else
            {
                monitor = tvMessageHelper.Instance.GetMonitorFromInfoMessage(udpMessage.ToBytes());
                monitor.IPAddress = rxItem.IPAddress;
                monitor.PortPatrol = rxItem.PortNumber;
                monitor.PassCode = rxItem.PassCode;
                monitor.HasNoDeviceInfo = false;
                // Device failure is recorded in Errors and HasNoDeviceInfo, but the location query
                // still runs.
                if (GetDevice(ref monitor, true) == false)
                {
                    monitor.Errors.Add(new tvError("Unable to get Device Information"));
                    monitor.HasNoDeviceInfo = true;
                }
                if (GetMonitor(ref monitor) == false)
                {
                    monitor.Errors.Add(new tvError("Unable to get Location Information"));
                }
                if(monitor.SerialNumber.Contains("TCA") && !_driverInfo.ContainsKey(monitor.SerialNumber))
                {
                    tvUDPMessageClient msgClient01 = new tvUDPMessageClient(tvServerOperationalCommand.getDriverInfo,
                       new byte[] { 0 });
                    tvUDPMessageServer msgServer01 = GetMessageMonitor(monitor.IPAddress,
                        monitor.PortPatrol, monitor.TimeOut, monitor.PassCode, ref msgClient01);
                   // The reply bytes are handed back whatever its error state; the caller decides
                   // whether to store them in DriverInfo.
                   driverInfo = msgServer01.ToBytes();
                 }
            }
            return monitor;
        }
        /// <summary>
        /// Writes serial number and hardware version to a device at fixed port 5070 and pass code
        /// 2005 with timeout 2 (200 ms socket waits in SendReceiveUDP). Both writes are sent even
        /// if the first fails. Only when both replies are free of errors does it find the device
        /// and send SaveAndReset; the return is true exactly when that reset was sent, and the
        /// reset's reply is not checked.
        /// </summary>
        public bool MonitorInitialize(string ipAddress, string serialNumber, string hardwareVersion)
        {
            int portNumber = 5070;
            int passCode = 2005;
            int timeOut = 2;
            bool retVal = false;
            tvUDPMessageClient msgClient01 =
                tvMessageHelper.Instance.GetMessageClientSpecial("Serial Number", serialNumber);
            tvUDPMessageServer msgSvrServer01 = GetMessageMonitor(ipAddress,
                portNumber, timeOut, passCode, ref msgClient01);
            tvUDPMessageClient msgClient02 =
                tvMessageHelper.Instance.GetMessageClientSpecial("Hardware Version", hardwareVersion);
            tvUDPMessageServer msgSvrServer02 = GetMessageMonitor(ipAddress,
                portNumber, timeOut, passCode, ref msgClient02);
            if (msgSvrServer01.HasError == false && msgSvrServer02.HasError == false)
            {
                // If the device does not answer this find, the monitor is null and no reset is
                // sent.
                tvMonitorActive monitor = MonitorFind(ipAddress, portNumber, timeOut, passCode, false);
                if (monitor != null)
                {
                    MonitorReset(ref monitor, true);
                    retVal = true;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Finds a monitor by address with an empty serial and protocol 0. "Not Configured" still
        /// yields a monitor built from the info bytes, but here "Configuration Error" does not,
        /// unlike ProcessMonitorFound. On success it queries locations before devices and records
        /// any failure in Errors; any other error returns null.
        /// </summary>
        public tvMonitorActive MonitorFind(string ipAddress, int portNumber, int timeOut, int passCode,
            bool raiseEvent)
        {
            tvMonitorActive monitor = null;
            tvUDPMessageServer udpMessage = GetMessageMonitor("", ipAddress,
                portNumber, timeOut, passCode, tvServerOperationalCommand.getServerInfo);
            if (udpMessage.HasError)
            {
                if (udpMessage.ErrorMessage == "Not Configured")
                {
                    monitor = tvMessageHelper.Instance.GetMonitorFromInfoMessage(udpMessage.ToBytes());
                    monitor.IPAddress = ipAddress;
                    monitor.PortPatrol = portNumber;
                    monitor.PassCode = passCode;
                }
            }
            else
            {
                monitor = tvMessageHelper.Instance.GetMonitorFromInfoMessage(udpMessage.ToBytes());
                monitor.IPAddress = ipAddress;
                monitor.PortPatrol = portNumber;
                monitor.PassCode = passCode;
                if (GetMonitor(ref monitor) == false)
                {
                    monitor.Errors.Add(new tvError("Unable to get Server Information"));
                }
                if (GetDevice(ref monitor, true) == false)
                {
                    monitor.Errors.Add(new tvError("Unable to get Device Information"));
                }
            }
            return monitor;
        }
        /// <summary>
        /// Sends a single getOpstat packet straight through SendReceiveUDP, so there are no retries
        /// and no claim on the address in IPsInUse; the result is the packet's Success flag.
        /// </summary>
        public bool MonitorTest(ref tvMonitorActive monitor)
        {
            tvUDPMessageClient msgClient02 = new tvUDPMessageClient(tvServerOperationalCommand.getOpstat, null);
            tvUDPPacketClient tvUDPPackClient = new tvUDPPacketClient(ref monitor, ref msgClient02);
            tvUDPPacketServer svrPacket = SendReceiveUDP(null, monitor.IPAddress,
               monitor.PortPatrol, monitor.TimeOut, tvUDPPackClient.ToBytes());
            return svrPacket.Success;
        }
        /// <summary>
        /// refreshAll queries everything through getAllMonitorInfo; otherwise only the areas
        /// flagged by the monitor's operational status are fetched.
        /// </summary>
        public bool MonitorRefresh(ref tvMonitorActive monitor, bool refreshAll, bool statusOnly)
        {
            bool isSuccess = false;
            if (refreshAll)
            {
                isSuccess = getAllMonitorInfo(ref monitor, statusOnly);
            }
            else
            {
                isSuccess = getChangedMonitorInfo(ref monitor);
            }
            return isSuccess;
        }
        /// <summary>
        /// Writes the phantom's host stream, appending a 16-byte MD5 hash for newer monitors. Each
        /// GetMessageMonitor call sends packets until the message is fully sent or a reply reports
        /// an error, and the loop repeats until SendComplete; the first error stops it and returns
        /// false.
        /// </summary>
        public bool MonitorSet(ref tvMonitorActive monitor, ref tvMonitorPhantom phantom, uint softwareVersion)
        {
            byte[] hostStream = tvMessageHelper.Instance.GetHostStream(ref phantom);
            // && binds tighter than ||: model 2 needs software version 400 or above, any model 3
            // or higher always gets the hash. E.g. model 2 at 399 sends no hash; model 3 at 100
            // does.
            if (monitor.ModelNumber == 2 && softwareVersion >= 400 || monitor.ModelNumber >= 3)
            {
                byte[] tmpStream = new byte[hostStream.Length + 16];
                tvCryptography crypto = new tvCryptography((byte)monitor.ModelNumber);
                hostStream.CopyTo(tmpStream, 0);
                crypto.GetMD5Hash(ref hostStream).CopyTo(tmpStream, hostStream.Length);
                hostStream = tmpStream;
            }
            tvUDPMessageClient msgClient = new tvUDPMessageClient(tvServerOperationalCommand.setServerFile, hostStream);
            bool success = true;
            while (!msgClient.SendComplete && success)
            {
                tvUDPMessageServer msgServer = GetMessageMonitor(ref monitor, ref msgClient);
                if (msgServer.HasError)
                {
                    success = false;
                }
            }
            return success;
        }
        /// <summary>
        /// Repeats exchanges until the message is fully sent or a reply carries an error; the
        /// result reflects only the last reply.
        /// </summary>
        public bool MonitorSet(ref tvMonitorActive source)
        {
            byte[] hostStream = tvMessageHelper.Instance.GetHostStream(ref source);
            tvUDPMessageClient msgClient = new tvUDPMessageClient(tvServerOperationalCommand.setServerFile, hostStream);
            tvUDPMessageServer msgServer = null;
            bool success = true;
            while (!msgClient.SendComplete && (msgServer == null || !msgServer.HasError))
            {
                msgServer = GetMessageMonitor(ref source, ref msgClient);
            }
            if (msgServer.HasError)
            {
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Same exchange loop as the source-only overload, but the full host stream is logged under
        /// logFileName before anything is sent.
        /// </summary>
        public bool MonitorSet(ref tvMonitorActive monitor, ref tvMonitorPhantom phantom, string logFileName)
        {
            byte[] hostStream = tvMessageHelper.Instance.GetHostStream(ref phantom);
            tvUDPMessageClient msgClient = new tvUDPMessageClient(tvServerOperationalCommand.setServerFile, hostStream);
            tvUDPMessageServer msgServer = null;
            bool success = true;
            tvDataServiceLogger.LogEvent(logFileName, "Location/Server File", hostStream);
            while (!msgClient.SendComplete && (msgServer == null || !msgServer.HasError))
            {
                msgServer = GetMessageMonitor(ref monitor, ref msgClient);
            }
            if (msgServer.HasError)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// The helper builds one message per change between source and target; they are sent in
        /// order to target, and the first error stops the loop so later messages are not sent.
        /// </summary>
        public bool MonitorSet(ref tvMonitorActive target, ref tvMonitorActive source)
        {
            bool success = true;
            bool isDSSave = false; 
            tvUDPMessageClientCollection msgClientCol = tvMessageHelper.Instance.GetMessageClientCollection(ref target, ref source, ref isDSSave);
            for (int i = 0; i < msgClientCol.Count; i++)
            {
                tvUDPMessageClient client = msgClientCol[i];
                tvUDPMessageServer msgServer = GetMessageMonitor(ref target, ref client);
                if (msgServer.HasError)
                {
                    success = false;
                    break;
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the monitor settings file and parses it into a settings object, returning null
        /// when the file is empty or parsing throws.
        /// </summary>
        public tvMonitorSettings MonitorSettingsGet(ref tvMonitorActive active)
        {
            string[] arry = active.SoftwareVersion.Split('.');
            uint swVers;
            try
            {
                // "4.05" gives 4 * 100 + 5 = 405, and so does "4.5". A version with no dot throws
                // on arry[1] and, like a non-numeric part, falls back to 0.
                swVers = (uint.Parse(arry[0]) * 100) + uint.Parse(arry[1]);
            }
            catch
            {
                swVers = 0;
            }

            // The DS-file command is used for model 2 at version 405 or above, and for every model
            // above 2.
            byte[] response = MonitorFileGet(ref active, "monitor.tmp", ((swVers >= 405) && (active.ModelNumber == 2)) || (active.ModelNumber > 2));
            // MonitorFileGet returns an empty array on a reply error, so that case also ends here
            // with null.
            if (response == null || response.Length == 0)
                return null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream(response);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            // The first four bytes of the file are skipped before the settings parser starts
            // reading.
            reader.ReadByte();
            reader.ReadByte();
            reader.ReadByte();
            reader.ReadByte();
            tvMonitorSettings monitor = null;
            try
            {
                // Any exception from the parser is turned into a null result after both readers
                // are closed.
                monitor = tvMonitorSettings.MonitorSettingsGet(ref reader);
            }
            catch
            {
                reader.Close();
                stream.Close();
                return null;
            }
            reader.Close();
            stream.Close();
            return monitor;
        }
        /// <summary>
        /// Same version check, file fetch, four-byte skip and null-on-failure handling as
        /// MonitorSettingsGet, applied to "device.tmp" and the device settings parser.
        /// </summary>
        public tvDeviceSettings DeviceSettingsGet(ref tvMonitorActive active)
        {
            string[] arry = active.SoftwareVersion.Split('.');
            uint swVers;
            try
            {
                swVers = (uint.Parse(arry[0]) * 100) + uint.Parse(arry[1]);
            }
            catch
            {
                swVers = 0;
            }

            byte[] response = MonitorFileGet(ref active, "device.tmp", ((swVers >= 405) && (active.ModelNumber == 2)) || (active.ModelNumber > 2));
            if (response == null || response.Length == 0)
                return null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream(response);
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            reader.ReadByte();
            reader.ReadByte();
            reader.ReadByte();
            reader.ReadByte();
            tvDeviceSettings device = null;
            try
            {
                device = tvDeviceSettings.DeviceSettingsGet(ref reader);
            }
            catch
            {
                reader.Close();
                stream.Close();
                return null;
            }
            reader.Close();
            stream.Close();
            return device;

        }
        /// <summary>
        /// The reply is discarded, so the returned value is true regardless of how the monitor
        /// answers.
        /// </summary>
        public bool MonitorSet(ref tvMonitorActive monitor, string commandName, int commandValue)
        {
            bool success = true;
            tvUDPMessageClient client =
                tvMessageHelper.Instance.GetMessageClient(commandName, commandValue);
            GetMessageMonitor(ref monitor, ref client);
            return success;
        }
        /// <summary>
        /// Sends a named special command with no value; the reply is discarded and true is
        /// returned.
        /// </summary>
        public bool MonitorSpecialCommandSet(ref tvMonitorActive monitor, string commandName)
        {
            bool success = true;
            tvUDPMessageClient client =
                tvMessageHelper.Instance.GetMessageClientSpecial(commandName);
            GetMessageMonitor(ref monitor, ref client);
            return success;
        }
        /// <summary>
        /// Unlike the named-command setters, the result here reflects the reply's error state.
        /// </summary>
        public bool MonitorCommandSet(ref tvMonitorActive monitor, tvDeviceCommand command)
        {
            tvUDPMessageClient client = tvMessageHelper.Instance.GetMessageClient(ref command);
            tvUDPMessageServer server = GetMessageMonitor(ref monitor, ref client);
            return !(server.HasError);
        }
        /// <summary>
        /// dataStream must hold at least one byte, since its first element is read unconditionally.
        /// </summary>
        public bool MonitorCommandSet(ref tvMonitorActive monitor, byte[] dataStream)
        {
            tvUDPMessageClient msgClient = null;
            // A first byte of 0x44 selects setControlOne; any other first byte selects
            // setLocationOne.
            if (dataStream[0] == 0x44)
            {
                msgClient = new tvUDPMessageClient(tvServerOperationalCommand.setControlOne, dataStream);
            }
            else
            {
                msgClient = new tvUDPMessageClient(tvServerOperationalCommand.setLocationOne, dataStream);
            }
            tvUDPMessageServer server = GetMessageMonitor(ref monitor, ref msgClient);
            return !(server.HasError);
        }
        /// <summary>
        /// Sends by address with protocol 0 and an empty serial, and returns the reply itself so
        /// the caller can inspect its error fields; TransmitNonRefresh uses this for setLocationOne
        /// items.
        /// </summary>
        public tvUDPMessageServer MonitorCommandSet(string ipAddress, int portPatrol, int timeOut,
            int passCode, byte[] dataStream)
        {
            tvUDPMessageClient msgClient = null;
            tvMonitorActive activeMonitor = new tvMonitorActive();
            activeMonitor.IPAddress = ipAddress;
            activeMonitor.PortPatrol = portPatrol;
            activeMonitor.TimeOut = timeOut;
            activeMonitor.PassCode = passCode;
            if (dataStream[0] == 0x44)
            {
                msgClient = new tvUDPMessageClient(tvServerOperationalCommand.setControlOne, dataStream);
            }
            else
            {
                msgClient = new tvUDPMessageClient(tvServerOperationalCommand.setLocationOne, dataStream);
            }
            return GetMessageMonitor(ipAddress, portPatrol, timeOut, passCode, ref msgClient);
        }
        /// <summary>
        /// Converts the given time for the monitor and sends it; the reply is discarded and the
        /// method returns true.
        /// </summary>
        public bool MonitorTimeSet(ref tvMonitorActive monitor, DateTime time)
        {
            bool isDaylight = TimeZone.CurrentTimeZone.IsDaylightSavingTime(time);
            // Adds the monitor's UTC offset plus one hour when it adjusts for daylight saving and
            // the local zone is in daylight time at that moment, e.g. offset -5 in summer gives
            // -4. The shifted value then goes through ToUniversalTime, which converts Local or
            // Unspecified values from local time and leaves Utc values unchanged.
            DateTime dt = time.AddHours(monitor.UTCOffset + (monitor.AdjustForDaylightSavings && isDaylight ? 1 : 0));
            tvUDPMessageClient client =
                tvMessageHelper.Instance.GetMessageClientSpecial("Time", dt.ToUniversalTime());
            GetMessageMonitor(ref monitor, ref client);
            return true;
        }
        /// <summary>
        /// Triggers the normal mail entry at index; the reply is discarded.
        /// </summary>
        public bool MonitorMailNormalSend(ref tvMonitorActive monitor, int index)
        {
            tvUDPMessageClient client = tvMessageHelper.Instance.GetMessageClientMailSend(index);
            GetMessageMonitor(ref monitor, ref client);
            return true;
        }
        /// <summary>
        /// Triggers the security mail entry at index; the reply is discarded.
        /// </summary>
        public bool MonitorMailSecuritySend(ref tvMonitorActive monitor, int index)
        {
            tvUDPMessageClient client = tvMessageHelper.Instance.GetMessageClientMailSend(true, index);
            GetMessageMonitor(ref monitor, ref client);
            return true;
        }
        /// <summary>
        /// Executes the macro at index; the reply is discarded.
        /// </summary>
        public bool MonitorMacroExecute(ref tvMonitorActive monitor, int index)
        {
            tvUDPMessageClient client = tvMessageHelper.Instance.GetMessageClientMacroExecute(index);
            GetMessageMonitor(ref monitor, ref client);
            return true;
        }
        public bool MonitorReset(ref tvMonitorActive monitor, bool save, bool hold)
        {
            bool success = true;
            string command = save ? "SaveAndReset" : "Reset";
            // hold overrides save: (save, hold) of (false, false) sends Reset, (true, false)
            // SaveAndReset, and any call with hold true sends SaveAndHold. The reply is discarded.
            command = hold ? "SaveAndHold" : command;
            tvUDPMessageClient client =
                tvMessageHelper.Instance.GetMessageClientSpecial(command);
            GetMessageMonitor(ref monitor, ref client);
            return success;
        }
        public bool MonitorReset(ref tvMonitorActive monitor)
        {
            return MonitorReset(ref monitor, false, false);
        }
        public bool MonitorReset(ref tvMonitorActive monitor, bool save)
        {
            return MonitorReset(ref monitor, save, false);
        }
        /// <summary>
        /// Sends the clear-errors message; the reply is not examined.
        /// </summary>
        public void MonitorErrorsClear(ref tvMonitorActive monitor)
        {
            tvUDPMessageClient client = tvMessageHelper.Instance.GetMessageErrorsClear();
            GetMessageMonitor(ref monitor, ref client);
        }
        /// <summary>
        /// Sends the switcher pass-through special command; the reply is discarded and true is
        /// returned.
        /// </summary>
        public bool MonitorSwitcherPassThru(ref tvMonitorActive monitor)
        {
            bool success = true;
            string command = "Switcher PassThru";
            tvUDPMessageClient client =
                tvMessageHelper.Instance.GetMessageClientSpecial(command);
            GetMessageMonitor(ref monitor, ref client);
            return success;
        }
        /// <summary>
        /// Sends the 1201-MV pass-through special command; the reply is discarded and true is
        /// returned.
        /// </summary>
        public bool Monitor1201MVPassThru(ref tvMonitorActive monitor)
        {
            bool success = true;
            string command = "1201-MV PassThru";
            tvUDPMessageClient client =
                tvMessageHelper.Instance.GetMessageClientSpecial(command);
            GetMessageMonitor(ref monitor, ref client);
            return success;
        }
        /// <summary>
        /// Sends the clear-drivers special command; the reply is discarded and true is returned.
        /// </summary>
        public bool MonitorClearDrivers(ref tvMonitorActive monitor)
        {
            bool success = true;
            string command = "Clear Drivers";
            tvUDPMessageClient client =
                tvMessageHelper.Instance.GetMessageClientSpecial(command);
            GetMessageMonitor(ref monitor, ref client);
            return success;
        }

        /// <summary>
        /// Uses fixed port 5070, timeout 5 (500 ms socket waits), pass code 2005 and an empty
        /// serial, and returns the reply bytes whether or not the reply carries an error.
        /// </summary>
        public byte[] MonitorBytesGet(string ipAddress, tvServerOperationalCommand command)
        {
            tvUDPMessageServer msgServer = GetMessageMonitor("", ipAddress, 5070, 5, 2005, command);
            return msgServer.ToBytes();
        }
        public byte[] MonitorFileGet(ref tvMonitorActive monitor, string fileName, bool isDSFile)
        {
            tvServerOperationalCommand cmd01 = tvServerOperationalCommand.getFile;
            if (isDSFile)
            {
                cmd01 = tvServerOperationalCommand.getDSFile;
            }
            byte[] byteFileName = Encoding.ASCII.GetBytes(fileName);
            // The name is sent as null-terminated ASCII: "monitor.tmp" has 11 characters, so
            // params01 is 12 bytes ending in 0.
            byte[] params01 = new byte[(byteFileName.Length + 1)];
            Array.Copy(byteFileName, params01, byteFileName.Length);
            params01[byteFileName.Length] = 0;
            tvUDPMessageClient MsgClient = new tvUDPMessageClient(cmd01, params01);
            tvUDPMessageServer msgServer = GetMessageMonitor(ref monitor, ref MsgClient);
            // On a reply error an empty array is returned, not null.
            if (!msgServer.HasError)
                return msgServer.ToBytes();
            else
                return new byte[] { };
        }
        public string MonitorGetDriverName(ref tvMonitorActive monitor, int slotNumber)
        {
            // The slot number is cast to a byte, so values wrap modulo 256 (e.g. 257 requests slot
            // 1).
            tvUDPMessageClient msgClient = new tvUDPMessageClient(tvServerOperationalCommand.getDriverInfo, new byte[] { (byte)slotNumber });
            tvUDPMessageServer msgServer = GetMessageMonitor(ref monitor, ref msgClient);
            // Decoded with the system default encoding; an error reply yields an empty string.
            if (!msgServer.HasError)
                return (Encoding.Default.GetString(msgServer.ToBytes()));
            else
                return String.Empty;
        }

        #endregion

        #region Support Functions
        /// <summary>
        /// Queries server info, then devices, then locations, each only if everything before it
        /// succeeded. A failed server-info step therefore adds both "Did not receive" errors
        /// without querying further, and a failed device step also adds the host-data error.
        /// </summary>
        private bool getAllMonitorInfo(ref tvMonitorActive monitor, bool statusOnly)
        {
            bool success = true;
            bool validCommInfo = true;
            success = GetMonitorInfo(ref monitor);
            validCommInfo = success;
            if (success == false || GetDevice(ref monitor, true) == false)
            {
                monitor.Errors.Add(new tvError("Did not receive Device Status"));
                success = false;
            }
            if (success == false || GetMonitor(ref monitor) == false)
            {
                monitor.Errors.Add(new tvError("Did not receive Host data"));
                success = false;
            }
            // statusOnly callers get only whether the server-info step succeeded, ignoring device
            // and location failures.
            if (statusOnly)
            {
                return validCommInfo;
            }
            return success;
        }
        /// <summary>
        /// Polls operational status and fetches only what its flags ask for: location data for a
        /// configuration change or new location data, devices and controls for new device data.
        /// After the first failed fetch the later ones are skipped, and a configuration error adds
        /// "Not Configured" without changing the result.
        /// </summary>
        private bool getChangedMonitorInfo(ref tvMonitorActive monitor)
        {
            bool success = true;
            tvServerStatusOperational statusOperational =
                NeedsRefresh(ref monitor);
            // NeedsRefresh marks the monitor offline only after repeated socket failures, so a
            // single failure still continues here with status ok and no fetches.
            if (monitor.IsOnline == false)
            {
                return false;
            }
            if (success && (statusOperational & tvServerStatusOperational.configurationChanged) ==
                tvServerStatusOperational.configurationChanged)
            {
                success = GetMonitor(ref monitor);
            }
            if (success && (statusOperational & tvServerStatusOperational.newDeviceData) ==
                tvServerStatusOperational.newDeviceData)
            {
                success = GetDevice(ref monitor, false);
                if (success)
                {
                    tvMessageHelper.Instance.SetPortHost(ref monitor);
                }
            }
            if (success && (statusOperational & tvServerStatusOperational.newLocationData) ==
                tvServerStatusOperational.newLocationData)
            {
                if (!GetMonitor(ref monitor))
                {
                    success = false;
                }
            }
            if (success && (statusOperational & tvServerStatusOperational.configurationError) ==
                tvServerStatusOperational.configurationError)
            {
                monitor.Errors.Add(new tvError("Not Configured"));
            }
            return success;
        }
        /// <summary>
        /// Clears Errors, polls getOpstat and returns the first reply byte as status flags.
        /// Connection reset, timeout and code 10065 raise RetryCount and take the monitor offline
        /// at the fifth consecutive one; other errors only record their message. A good reply
        /// resets RetryCount and sets IsOnline. On any error the status returned is ok. LastPolled
        /// is stamped on every call.
        /// </summary>
        private tvServerStatusOperational NeedsRefresh(ref tvMonitorActive monitor)
        {
            tvServerStatusOperational status = tvServerStatusOperational.ok;
            monitor.Errors.Clear();
            tvUDPMessageServer msgServer =
                GetMessageMonitor(ref monitor, tvServerOperationalCommand.getOpstat);
            if (msgServer.HasError == true)
            {
                monitor.Errors.Add(new tvError(msgServer.ErrorMessage));
                switch (msgServer.ErrorNumber)
                {
                    case CONN_TERMINATED:
                    case CONN_TIMEOUT:
                    case 10065:
                        monitor.RetryCount++;
                        if (monitor.RetryCount >= 5)
                        {
                            monitor.IsOnline = false;
                        }
                        break;
                }
            }
            else
            {
                monitor.RetryCount = 0;
                monitor.IsOnline = true;
                status = (tvServerStatusOperational)msgServer.ToBytes()[0];
            }
            monitor.LastPolled = DateTime.Now;
            return status;
        }
        /// <summary>
        /// Goes through the string overload, which sends protocol 0 even though the monitor carries
        /// its own ProtocolVersion. Success reloads the monitor from the info reply and marks it
        /// online.
        /// </summary>
        private bool GetMonitorInfo(ref tvMonitorActive monitor)
        {
            bool success = true;
            tvUDPMessageServer msgServer = null;
            msgServer = GetMessageMonitor(monitor.SerialNumber, monitor.IPAddress, monitor.PortPatrol, 
                monitor.TimeOut, monitor.PassCode, tvServerOperationalCommand.getServerInfo);
            if (msgServer.HasError == false)
            {
                tvMessageHelper.Instance.SetMonitorFromInfoMessage(ref monitor, msgServer.ToBytes());
                monitor.IsOnline = true;
                monitor.RetryCount = 0;
            }
            else
            {
                monitor.Errors.Add(new tvError(msgServer.ErrorMessage));
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Queries all location data. Only a reply error returns false; a decode failure or an
        /// exception while applying the data adds an error but still returns true.
        /// </summary>
        public bool GetMonitor(ref tvMonitorActive monitor)
        {
            bool success = true;
            tvUDPMessageServer msgServer =
                GetMessageMonitor(ref monitor, tvServerOperationalCommand.getLocationAll);
            if (msgServer.HasError == false)
            {
                try
                {
                    if (!tvMessageHelper.Instance.GetMonitor(ref monitor, msgServer.ToBytes()))
                    {
                        monitor.Errors.Add(new tvError("Unable to decipher monitor message"));
                    }
                    else
                    {
                        tvMessageHelper.Instance.SetPortHost(ref monitor);
                    }
                }
                catch (Exception ex)
                {
                    monitor.Errors.Add(new tvError(ex.Message));
                }
            }
            else
            {
                monitor.Errors.Add(new tvError(msgServer.ErrorMessage));
                success = false;
            }
            return success;
        }
        /// <summary>
        /// With deviceInformation false the device query is skipped and only control status is
        /// refreshed. Exceptions in the device step are caught and recorded; the control step is
        /// not inside that try.
        /// </summary>
        public bool GetDevice(ref tvMonitorActive monitor, bool deviceInformation)
        {
            bool success = true;
            if (deviceInformation == true)
            {
                try
                {
                    tvUDPMessageServer msgServer =
                        GetMessageMonitor(ref monitor, tvServerOperationalCommand.getDeviceAll);
                    if (msgServer.HasError == false)
                    {
                        if (tvMessageHelper.Instance.SetPorts(ref monitor, msgServer.ToBytes()) == true)
                        {
                            tvMessageHelper.Instance.SetPortHost(ref monitor);
                        }
                        else
                        {
                            monitor.Errors.Add(new tvError("Unable To Interpret Device Information"));
                            success = false;
                        }
                    }
                    else
                    {
                        monitor.Errors.Add(new tvError(msgServer.ErrorMessage));
                        success = false;
                    }
                }
                catch
                {
                    monitor.Errors.Add(new tvError("Error Reading Device Information"));
                    success = false;
                }
            }
            if (success == true)
            {
                tvUDPMessageServer msgServer2 = GetMessageMonitor(ref monitor, tvServerOperationalCommand.getControlAll);
                if (msgServer2.HasError == false)
                {
                    tvMessageHelper.Instance.SetCommandsStatus(ref monitor, msgServer2.ToBytes());
                }
                else
                {
                    monitor.Errors.Add(new tvError(msgServer2.ErrorMessage));
                    success = false;
                }
            }
            return success;
        }
        /// <summary>
        /// Control-status query on its own, without the device list.
        /// </summary>
        public bool GetDeviceStatus(ref tvMonitorActive monitor)
        {
            bool success = true;
            tvUDPMessageServer msgServer =
                GetMessageMonitor(ref monitor, tvServerOperationalCommand.getControlAll);
            if (msgServer.HasError == false)
            {
                tvMessageHelper.Instance.SetCommandsStatus(ref monitor, msgServer.ToBytes());
            }
            else
            {
                monitor.Errors.Add(new tvError(msgServer.ErrorMessage));
                success = false;
            }
            return success;
        }
        /// <summary>
        /// Entry point for pool workers and direct callers alike: Refresh and RefreshAll requests
        /// run the status-driven read sequence, every other action sends the request's own
        /// messages.
        /// </summary>
        public rxQueItem TransmitToMonitor(ref txQueItem txItem)
        {
            rxQueItem rxItem = null;
            switch (txItem.Action)
            {
                case tvTransmitRequest.Refresh:
                case tvTransmitRequest.RefreshAll:
                    rxItem = TransmitRefresh(ref txItem);
                    break;
                default: 
                    rxItem = TransmitNonRefresh(ref txItem);
                    break;
            }
            return rxItem;
        }
        /// <summary>
        /// Returns true for any reply error and sets rxItem.Error from the number. A timeout maps
        /// to timeout; the listed small codes and anything unlisted, including a connection reset,
        /// map to monitorError. The four 0x80xx values match the 0x8000 | status form that
        /// GetMessageMonitorBase gives operational errors; they leave Error unchanged but still
        /// return true.
        /// </summary>
        private bool ProcessErrors(ref rxQueItem rxItem, tvUDPMessageServer udpMessage)
        {
            if (udpMessage.HasError)
            {
                switch (udpMessage.ErrorNumber)
                {
                    case CONN_TIMEOUT:
                        rxItem.Error = tvTransmitError.timeout;
                        break;
                    case 1:
                    case 2:
                    case 4:
                    case 5:
                    case 6:
                    case 8:
                    case 9:
                    case 11:
                        rxItem.Error = tvTransmitError.monitorError;
                        break;
                    case 0x8002:
                        break;
                    case 0x8004:
                        break;
                    case 0x8008:
                        break;
                    case 0x8010:
                        break;
                    default:
                        rxItem.Error = tvTransmitError.monitorError;
                        break;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Polls status, then adds one reply per query to the returned item in send order. An error
        /// on the status poll returns with that single message. Later queries run even if earlier
        /// ones fail; their errors stay inside their message objects. E.g. a Refresh whose status
        /// shows only newLocationData yields status, locations and controls, plus a driver-info
        /// reply for an unrecorded "TCA" serial.
        /// </summary>
        private rxQueItem TransmitRefresh(ref txQueItem txItem)
        {
            rxQueItem rxItem = new rxQueItem(txItem);
            // refresh
            tvUDPMessageServer msgServer01 = GetMessageMonitor(txItem.SerialNumber,
                txItem.IPAddress, txItem.PortNumber, txItem.TimeOut, txItem.PassCode,
                tvServerOperationalCommand.getOpstat);
            // Operational status comes from the packet header recorded by GetMessageMonitorBase,
            // not from the message body.
            tvServerStatusOperational statusOperational = msgServer01.LastOperationalStatus;
            rxItem.ServerMessages.Add(msgServer01);
            if (ProcessErrors(ref rxItem, msgServer01))
            {
                return rxItem;
            }
            if (txItem.Action == tvTransmitRequest.RefreshAll ||
                (statusOperational & tvServerStatusOperational.configurationChanged) ==
                tvServerStatusOperational.configurationChanged)
            {
                tvUDPMessageServer msgServer02 = GetMessageMonitor(txItem.SerialNumber,
                    txItem.IPAddress, txItem.PortNumber, txItem.TimeOut, txItem.PassCode,
                    tvServerOperationalCommand.getServerInfo);
                rxItem.ServerMessages.Add(msgServer02);
                // Promoting the action makes the device and location queries below run as well,
                // and the caller sees RefreshAll through the ref parameter.
                txItem.Action = tvTransmitRequest.RefreshAll;
            }
            if (txItem.Action == tvTransmitRequest.RefreshAll ||
                (statusOperational & tvServerStatusOperational.configurationChanged) ==
                tvServerStatusOperational.configurationChanged)
            {
                tvUDPMessageServer msgServer03 = GetMessageMonitor(txItem.SerialNumber,
                    txItem.IPAddress, txItem.PortNumber, txItem.TimeOut, txItem.PassCode,
                    tvServerOperationalCommand.getDeviceAll);
                rxItem.ServerMessages.Add(msgServer03);
            }
            if (txItem.Action == tvTransmitRequest.RefreshAll ||
                (statusOperational & tvServerStatusOperational.newLocationData) ==
                tvServerStatusOperational.newLocationData)
            {
                tvUDPMessageServer msgServer04 = GetMessageMonitor(txItem.SerialNumber,
                    txItem.IPAddress, txItem.PortNumber, txItem.TimeOut, txItem.PassCode,
                    tvServerOperationalCommand.getLocationAll);
                rxItem.ServerMessages.Add(msgServer04);
            }

            // Driver info is fetched by address with an empty serial and protocol 0, and only
            // while the serial is not a key of the shared driver table.
            if (txItem.SerialNumber.Contains("TCA") && !_driverInfo.ContainsKey(txItem.SerialNumber))
            {
                tvUDPMessageClient msgClient = new tvUDPMessageClient(tvServerOperationalCommand.getDriverInfo,
                new byte[] { 0 });
                tvUDPMessageServer msgServer = GetMessageMonitor(txItem.IPAddress,
                    txItem.PortNumber, txItem.TimeOut, txItem.PassCode, ref msgClient);
                rxItem.ServerMessages.Add(msgServer);
            } 
            // Control status is fetched on every refresh that got past the status poll.
            tvUDPMessageServer msgServer05 = GetMessageMonitor(txItem.SerialNumber,
                txItem.IPAddress, txItem.PortNumber, txItem.TimeOut, txItem.PassCode,
                tvServerOperationalCommand.getControlAll);
            rxItem.ServerMessages.Add(msgServer05);
            return rxItem;

        }
        /// <summary>
        /// Sends each message of the request in turn until it reports SendComplete; only the last
        /// reply is kept and checked for errors. If the request is already complete on entry
        /// nothing is sent and the returned item holds no messages.
        /// </summary>
        private rxQueItem TransmitNonRefresh(ref txQueItem txItem)
        {
            tvUDPMessageServer msgServer01 = null;
            rxQueItem rxItem = null;
            while (!txItem.SendComplete)
            {
                // setLocationOne items go through MonitorCommandSet, which uses protocol 0 and an
                // empty serial and chooses the command again from the first data byte.
                if (txItem.GetOperationalCommand() == tvServerOperationalCommand.setLocationOne)
                {
                    msgServer01 = MonitorCommandSet(txItem.IPAddress,
                        txItem.PortNumber, txItem.TimeOut, txItem.PassCode, 
                        txItem.GetMessageStream());
                }
                else
                {
                    msgServer01 = GetMessageMonitorBase(txItem.IPAddress,
                        txItem.PortNumber, txItem.TimeOut, txItem.PassCode, txItem.ProtocolVersion,
                        txItem.SerialNumber, txItem.GetOperationalCommand(), txItem.GetCurrentMessage());
                } 
                // Advances the request to its next message; without this the loop would resend the
                // same message.
                txItem.NextMessage();
            }
            rxItem = new rxQueItem(txItem);
            if (msgServer01 != null)
            {
                rxItem.ServerMessages.Add(msgServer01);
                ProcessErrors(ref rxItem, msgServer01);
                // update serial number for possible status refresh events that occur it not watching particular serialNumber 
                string serialNumber = tvMessageHelper.Instance.GetSerialNumberFromMessage(msgServer01.ToBytes());
                // A serial number found in the reply replaces the one on the returned item, so
                // status events can be matched to the monitor that answered.
                if (serialNumber != "")
                {
                    rxItem.SerialNumber = serialNumber;
                }
            }
            return rxItem;
        }
        /// <summary>
        /// Adds 8 to the timeout while it is 16 or less, e.g. 2 becomes 10, then 18, after which it
        /// stays at 18 (1800 ms socket waits in SendReceiveUDP). It calls ClearBytesSent on the
        /// message and returns a fresh packet built with the new timeout.
        /// </summary>
        private byte[] IncreaseTimeout(string serialNumber, int passCode, int protocol,
            ref int timeOut, tvUDPMessageClient msgClient)
        {
            if (timeOut <= 16)
            {
                timeOut += 8;
            }
            msgClient.ClearBytesSent();
            tvUDPPacketClient svrPacketClient = 
                new tvUDPPacketClient(serialNumber, passCode, protocol, 
                timeOut, ref msgClient);
            return svrPacketClient.ToBytes();
        }
        /// <summary>
        /// The monitor-based overloads pass the monitor's ProtocolVersion and SerialNumber; the
        /// address-based ones below use protocol 0, and the last one also an empty serial.
        /// </summary>
        private tvUDPMessageServer GetMessageMonitor(ref tvMonitorActive monitor,
            tvServerOperationalCommand command)
        {
            tvUDPMessageClient msgClient = new tvUDPMessageClient(command, null);
            return GetMessageMonitorBase(monitor.IPAddress, monitor.PortPatrol, monitor.TimeOut,
                monitor.PassCode, monitor.ProtocolVersion, monitor.SerialNumber, command, msgClient);
        }
        private tvUDPMessageServer GetMessageMonitor(ref tvMonitorActive monitor, ref tvUDPMessageClient message)
        {
            return GetMessageMonitorBase(monitor.IPAddress, monitor.PortPatrol, monitor.TimeOut,
                monitor.PassCode, monitor.ProtocolVersion, monitor.SerialNumber, message.OperationalCommand, message);
        }
        private tvUDPMessageServer GetMessageMonitor(string serialNumber, string ipAddress,
            int portNumber, int timeOut, int passCode, tvServerOperationalCommand operationalCommand)
        {
            tvUDPMessageClient msgClient01 = new tvUDPMessageClient(operationalCommand, null);
            int protocolVersion = 0;
            return GetMessageMonitorBase(ipAddress, portNumber, timeOut, passCode, protocolVersion,
                serialNumber, operationalCommand, msgClient01);
        }
        private tvUDPMessageServer GetMessageMonitor(string ipAddress,
            int portNumber, int timeOut, int passCode, ref tvUDPMessageClient message)
        {
            int protocolVersion = 0;
            return GetMessageMonitorBase(ipAddress, portNumber, timeOut, passCode, protocolVersion, string.Empty, message.OperationalCommand, message);
        }
        /// <summary>
        /// Performs a whole request/reply exchange with one address: claims the address, sends the
        /// message packet by packet with up to two attempts each, and releases the claim. Each
        /// round is retried until its reply is complete or attempts run out. A multi-packet message
        /// is followed by an extra dataEnd round. The loop stops when everything is sent and the
        /// final round is read, or when attempts are exhausted.
        /// </summary>
        private tvUDPMessageServer GetMessageMonitorBase(string ipAddress, int portNumber, int origTimeOut,
            int passCode, int protocol, string serialNumber, tvServerOperationalCommand operationalCommand, tvUDPMessageClient msgClient)
        {
            tvUDPMessageServer msgSvrServer01 = null;
            tvUDPPacketClient svrPacketClient = null;
            tvUDPPacketServer svrPacketServer = null;
            // Two attempts per packet; the counter is reset to 2 after every accepted reply, so
            // two consecutive failures end the whole exchange.
            int retryCount = 2;
            int timeOut = origTimeOut;
            int maxPackRetry = tvCommunicationServiceUDP.MAX_MULTIPACKET_RETRY;
            byte[] dataTX;
            bool isLocked;
            bool finalRead = false;
            bool finalWrite = false;
            // gain exclusive control of this monitor (determined by IP Address) 
            // or interrupt service
            do
            {
                lock (IPsInUse)
                {
                    // Polls every 20 ms with no time limit until no other exchange holds this
                    // address; code that already holds the claim for an address must not call in
                    // again for the same one, or it would wait forever. RemoveIPInUse can release
                    // a claim from outside.
                    isLocked = IPsInUse.Contains(ipAddress);
                    if (!isLocked)
                    {
                        IPsInUse.Add(ipAddress);
                        break;
                    }
                }
                Thread.Sleep(20);
            } while (isLocked);
            Socket sock;
            sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            sock.ReceiveTimeout = timeOut * 100;
            sock.SendTimeout = timeOut * 100;
            do
            {
                // A new reply object is created for each round, so the object returned holds only
                // the final round's data and error state.
                msgSvrServer01 = new tvUDPMessageServer(msgClient.OperationalCommand);
                if (finalWrite == false)
                {
                    svrPacketClient = new tvUDPPacketClient(serialNumber, passCode, 
                        protocol, timeOut, ref msgClient);
                }
                else
                {
                    // After the last data packet of a multi-packet message, this round sends a
                    // dataEnd packet instead and marks the exchange as reaching its final read.
                    svrPacketClient = new tvUDPPacketClient(serialNumber, passCode, 
                        protocol, timeOut, tvServerOperationalCommand.dataEnd);
                    finalRead = true;
                }
                dataTX = svrPacketClient.ToBytes();
                /* The message.Message will be declared null if there
                 * is nothing left to send. But we must send at
                 * least one CR even if there is nothing to send
                 * so first message will bypass the null declaration
                 */
                if (msgClient.Message == null)
                {
                    msgClient.Message = dataTX;
                }
                // Retries the current packet until its reply is complete or the attempts run out.
                while (!msgSvrServer01.ReceiveComplete && retryCount > 0)
                {
                    svrPacketServer = SendReceiveUDP(null, ipAddress, portNumber,
                        timeOut, dataTX);
                    // Header statuses are copied on every attempt, even failed ones, so callers
                    // see the latest values.
                    msgSvrServer01.LastCommunicationStatus = svrPacketServer.StatusCommunication;
                    msgSvrServer01.LastOperationalStatus = svrPacketServer.StatusOperational;
                    if (svrPacketServer.Success)
                    {
                        switch (svrPacketServer.StatusCommunication)
                        {
                            case tvServerStatusCommunication.ok:
                            case tvServerStatusCommunication.dataEnd:
                                msgSvrServer01.Append(svrPacketServer.ServerData);
                                // On an overrun, up to three times per call, the data gathered so
                                // far is dropped, this packet's data kept, and the packet rebuilt
                                // with a longer timeout for the next send.
                                if (maxPackRetry > 0 && msgSvrServer01.OverRunError)
                                {
                                    maxPackRetry--;
                                    msgSvrServer01.Clear();
                                    msgSvrServer01.Append(svrPacketServer.ServerData);
                                    dataTX =
                                        IncreaseTimeout(serialNumber, passCode, protocol, ref timeOut,
                                                        msgClient);
                                }
                                // A bad operational state turns into an error numbered 0x8000 |
                                // status, while the received data stays appended.
                                switch (svrPacketServer.StatusOperational)
                                {
                                    case tvServerStatusOperational.configurationChanged:
                                        msgSvrServer01.ErrorNumber =
                                            (0x8000 | (ushort)(svrPacketServer.StatusOperational));
                                        msgSvrServer01.ErrorMessage = "Not Configured";
                                        break;
                                    case tvServerStatusOperational.configurationError:
                                        msgSvrServer01.ErrorNumber =
                                            (0x8000 | (ushort)(svrPacketServer.StatusOperational));
                                        msgSvrServer01.ErrorMessage = "Configuration Error";
                                        break;
                                    case tvServerStatusOperational.ioError:
                                        msgSvrServer01.ErrorNumber =
                                            (0x8000 | (ushort)(svrPacketServer.StatusOperational));
                                        msgSvrServer01.ErrorMessage = "I/O Error";
                                        break;
                                    case tvServerStatusOperational.timerError:
                                        msgSvrServer01.ErrorNumber =
                                            (0x8000 | (ushort)(svrPacketServer.StatusOperational));
                                        msgSvrServer01.ErrorMessage = "Timer Error";
                                        break;
                                }
                                retryCount = 2; //reset retry counter
                                break;
                            case tvServerStatusCommunication.deviceLocked:
                            case tvServerStatusCommunication.busy:
                                // Waits 200 ms before retrying; when both attempts end this way
                                // the loop stops without setting an error number or message.
                                Thread.Sleep(200);
                                retryCount--;
                                break;
                            case tvServerStatusCommunication.checkSumError:
                                retryCount--;
                                if (retryCount == 0)
                                {
                                    // Error 4 is one of the codes ProcessErrors maps to
                                    // monitorError.
                                    msgSvrServer01.ErrorNumber = 4;
                                    msgSvrServer01.ErrorMessage = "Comm Checksum Error";
                                }
                                break;
                            case tvServerStatusCommunication.invalidData:
                            case tvServerStatusCommunication.invalidCommand:
                            case tvServerStatusCommunication.tooMuchData:
                            case tvServerStatusCommunication.invalidSerialNumber:
                            case tvServerStatusCommunication.responseTimeOut:
                                retryCount--;
                                if (retryCount == 0)
                                {
                                    // The communication status byte becomes the error number once
                                    // both attempts have failed.
                                    msgSvrServer01.ErrorNumber = (byte)(svrPacketServer.StatusCommunication);
                                    msgSvrServer01.ErrorMessage = "Hard Comm Error";
                                }
                                break;
                            default:
                                retryCount--;
                                if (retryCount == 0)
                                {
                                    msgSvrServer01.ErrorNumber =
                                        (byte)(svrPacketServer.StatusCommunication);
                                    msgSvrServer01.ErrorMessage = "Unknown Error";
                                }
                                break;
                        }
                    }
                    else
                    {
                        // No reply was received. A connection reset ends the exchange at once; any
                        // other socket failure uses up one attempt.
                        if (svrPacketServer.ErrorNo == CONN_TERMINATED)
                        {
                            retryCount = 0;
                        }
                        else
                        {
                            retryCount--;
                        }
                        // On a timeout the packet is rebuilt with a longer timeout before it is
                        // retried.
                        if (svrPacketServer.ErrorNo == CONN_TIMEOUT)
                        {
                            dataTX = IncreaseTimeout(serialNumber, passCode, protocol,
                                ref timeOut, msgClient);
                        }
                        // After the last attempt the socket error code and text are copied into
                        // the reply.
                        if (retryCount == 0)
                        {
                            msgSvrServer01.ErrorNumber = svrPacketServer.ErrorNo;
                            msgSvrServer01.ErrorMessage = svrPacketServer.ErrorMessage;
                        }
                    }
                }
                // A single-packet message never sets finalWrite, so its round ends the loop. E.g.
                // with three packets, the round that completes the third sets finalWrite, and the
                // next round sends dataEnd.
                if ((msgClient.Message != null) && (msgClient.GetPacketCount() > 1) &&
                    (msgClient.SendComplete) && (finalWrite == false))
                {
                    finalWrite = true;
                }
                // Ends the exchange after this round when the message has nothing to send or a
                // single-packet message is complete; multi-packet messages reach finalRead through
                // the dataEnd round instead.
                if ((msgClient.Message == null) || (msgClient.SendComplete && finalWrite == false))
                {
                    finalRead = true;
                }
            } while (msgClient.Message != null && !(msgClient.SendComplete & finalRead) && retryCount > 0);
            sock.Close();
            // Releases the claim so exchanges waiting on this address can proceed.
            lock (IPsInUse)
            {
                IPsInUse.Remove(ipAddress);
            }
            return msgSvrServer01;
        }
        /// <summary>
        /// Sends one datagram and waits for one reply, returning a failure packet with the socket's
        /// error code and text if either step fails. Every call in this class passes a null socket,
        /// so each call opens its own socket with send and receive timeouts of timeOut × 100 ms
        /// (e.g. 2 gives 200 ms) and closes it.
        /// </summary>
        private tvUDPPacketServer SendReceiveUDP(Socket oldSocket, string ipAddress, 
            int port, int timeOut, byte[] dataTX)
        {
            byte[] dataRx = new byte[MAX_PACKET_SIZE];
            bool validIP = true;
            tvUDPPacketServer retPacketServer = null;
            int rxLength = 0;
            bool success = true;
            IPAddress monitorIpAddress = null;
            Socket sock = oldSocket;
            try
            {
                // An address that does not parse yields a failure packet with error 0 and an empty
                // message, and nothing is sent.
                monitorIpAddress = IPAddress.Parse(ipAddress);
            }
            catch
            {
                validIP = false;
                success = false;
                retPacketServer = new tvUDPPacketServer(
                        false, 0, "");
            }
            IPEndPoint monitorEndPoint = null;
            if (validIP == true)
            {
                if (sock == null)
                {
                    sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    sock.ReceiveTimeout = timeOut * 100;
                    sock.SendTimeout = timeOut * 100;
                }
                monitorEndPoint = new IPEndPoint(monitorIpAddress, port);
            }
            if (validIP == true)
            {
                try
                {
                    rxLength = sock.SendTo(dataTX, monitorEndPoint);
                }
                catch (SocketException sockEx)
                {
                    success = false;
                    validIP = false;
                    retPacketServer = new tvUDPPacketServer(
                        false, sockEx.ErrorCode, sockEx.Message);
                }
            }
            EndPoint tmpHost = null;
            if (validIP == true)
            {
                try
                {
                    tmpHost = monitorEndPoint;
                    // The buffer is MAX_PACKET_SIZE (512) bytes; on success rxLength is the
                    // received length, which tvUDPPacketServer is given to parse the reply.
                    rxLength = sock.ReceiveFrom(dataRx, dataRx.Length, SocketFlags.None, ref tmpHost);
                    success = true;
                }
                catch (SocketException sockEx)
                {
                    retPacketServer = new tvUDPPacketServer(
                        false, sockEx.ErrorCode, sockEx.Message);
                    success = false;
                }
                finally
                {
                    // Only a socket created here is closed; a socket passed in stays open for the
                    // caller.
                    if (oldSocket == null)
                        sock.Close();
                }
            }
            if (success)
            {
                retPacketServer = new tvUDPPacketServer(dataRx, rxLength);
            }
            return retPacketServer;
        }
        /// <summary>
        /// Releases a claim from outside an exchange; a GetMessageMonitorBase call waiting on that
        /// address then proceeds even if the original holder is still running.
        /// </summary>
        public static void RemoveIPInUse(string ipAddress)
        {
            lock (IPsInUse)
            {
                if (IPsInUse.Contains(ipAddress))
                    IPsInUse.Remove(ipAddress);
            }
        }
        #endregion

    }
}
