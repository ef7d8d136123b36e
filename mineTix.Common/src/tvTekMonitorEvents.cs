/*
 * Turns the commands on an active monitor's ports into event records and saves them through the
 * data service, logging every command the first time a monitor's serial number is seen and
 * afterwards only the commands whose values changed. tvTekMonitorEventLogger keeps a per-run list
 * of snapshot monitors keyed by serial number. LogEvent chooses between the full and the changed
 * path, and the changed path replaces the snapshot whenever something differed. Each event also
 * exposes fields decoded from its command's header bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using mineTix.Common.DataService;

namespace mineTix.Common
{
    #region tvTekMonitorEvent

    public class tvTekMonitorEvent
    {
        #region PRIVATE VARIABLES
        private int _eventId;
        private string _serialNumber;
        private string _timeStamp;
        private string _portName;
        private string _commandName;
        private string _commandValue;
        /// <summary>
        /// Raw command header; the Header accessors below index it directly, so it must hold at
        /// least five bytes before any of them is read.
        /// </summary>
        private byte[] _headerBytes;
        #endregion

        public tvTekMonitorEvent()
        {
        }

        public int EventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }

        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        public string TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        public string CommandValue
        {
            get { return _commandValue; }
            set { _commandValue = value; }
        }

        public byte[] HeaderBytes
        {
            get { return _headerBytes; }
            set { _headerBytes = value; }
        }

        /// <summary>
        /// Byte 0 is turned into a character without the printable check that HeaderDataType
        /// applies.
        /// </summary>
        public string HeaderCommandType
        {
            get { return ((char)_headerBytes[0]).ToString() ; }
        }

        public int HeaderPort
        {
            get { return (int)_headerBytes[1]; }
        }

        /// <summary>
        /// Returns byte 2 as a character only when it is printable ASCII, 32 to 126; anything else
        /// becomes a single space, so 0x41 gives "A" while 0x0A gives " ".
        /// </summary>
        public string HeaderDataType
        {
            get 
            {
                if (_headerBytes[2] > 31 && _headerBytes[2] < 127)
                    return ((char)_headerBytes[2]).ToString();
                return " ";
            }
        }

        public int HeaderDataIndex
        {
            get { return (int)_headerBytes[3]; }
        }

        public int HeaderOptionIndex
        {
            get { return (int)_headerBytes[4]; }
        }
    }

    #endregion

    #region tvTekMonitorEventCollection

    /// <summary>
    /// Typed wrapper over CollectionBase; each member forwards to the inner List and casts items
    /// back to tvTekMonitorEvent.
    /// </summary>
    public class tvTekMonitorEventCollection : CollectionBase
    {
        public tvTekMonitorEventCollection()
        {
        }

        public tvTekMonitorEvent this[int index]
        {
            get { return (tvTekMonitorEvent)List[index]; }
            set { List[index] = value; }
        }

        public int Add(tvTekMonitorEvent item)
        {
            return List.Add(item);
        }

        public void Insert(int index, tvTekMonitorEvent item)
        {
            List.Insert(index, item);
        }

        public void Remove(tvTekMonitorEvent item)
        {
            List.Remove(item);
        }

        public int IndexOf(tvTekMonitorEvent item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(tvTekMonitorEvent item)
        {
            return List.Contains(item);
        }
    }

    #endregion 

    

    #region tvTekMonitorEventFilter

    public class tvTekMonitorEventFilter
    {
        public tvTekMonitorEventFilter()
        {
        }

        public tvTekMonitorEventCollection EventsToLog(ref tvMonitorActive monitor)
        {
            tvTekMonitorEventCollection lst = new tvTekMonitorEventCollection();

            

            return lst;
        }

    }

    #endregion

    #region tvTekMonitorEventLogger

    public class tvTekMonitorEventLogger
    {
        private tvReportSettings _reportSettings;
        /// <summary>
        /// Snapshots of monitors already logged in this run, matched by serial number; cleared only
        /// by EmptyMonitors, after which every monitor is logged in full again.
        /// </summary>
        private tvMonitorCollection _monitors = new tvMonitorCollection();
        private string _lastErrorMessage = string.Empty;

        public tvTekMonitorEventLogger()
        {
        }

        public void SetReportSettings(tvReportSettings settings)
        {
            _reportSettings = settings;
        }

        public void EmptyMonitors()
        {
            _monitors.Clear();
        }

        /// <summary>
        /// Returns the data service's save result for the chosen events; the settings argument, not
        /// the stored report settings, supplies the connection string and ODBC flag. When nothing
        /// changed, an empty collection is still passed to Save.
        /// </summary>
        public bool LogEvent(tvMonitorActive monitor, tvReportSettings settings)
        {
            tvTekMonitorEventFilter f = monitor.ReportFilter;
            tvTekMonitorEventCollection events = null;

            if (!IsInList(ref monitor))
            {//this is a new monitor never logged this run
                // The snapshot is stored before any events are built, so later calls compare
                // against this state.
                tvLogMonitor item = new tvLogMonitor(monitor);
                _monitors.Add(item);
                //log all events
                events = GetAllEventsToLog(monitor);
            }
            else
            {
                //log the changed events
                events = GetChangedEventsToLog(monitor);
            }

            return tvDataServiceTekMonitorEvent.Save(settings.ConnectionString, ref events, settings.OdbcEnabled);
        }

        /// <summary>
        /// Linear scan comparing serial numbers with string equality; LogEvent adds a snapshot only
        /// when this returns false, so each serial number appears at most once.
        /// </summary>
        public bool IsInList(ref tvMonitorActive monitorActive)
        {
            for (int i = 0; i < _monitors.Count; i++)
            {
                if (monitorActive.SerialNumber == _monitors[i].SerialNumber)
                {
                    return true;
                }
            }

            return false;
        }

        private tvTekMonitorEventCollection GetAllEventsToLog(tvMonitorActive monitor)
        {
            tvTekMonitorEventCollection events = new tvTekMonitorEventCollection();

            foreach (tvPort port in monitor.Ports)
            {
                foreach (IDeviceCommand cmd in port.Commands)
                {
                    // Ports named "Sec. LED" are skipped for every command, so none of their
                    // values are logged.
                    if (port.PortName != "Sec. LED")
                    {
                        tvTekMonitorEvent logEvent = new tvTekMonitorEvent();
                        logEvent.SerialNumber = monitor.SerialNumber;
                        // Timestamp is local time formatted with the current culture and stored as
                        // text.
                        logEvent.TimeStamp = System.DateTime.Now.ToString();
                        logEvent.PortName = port.PortName;
                        logEvent.CommandName = cmd.Name;
                        logEvent.CommandValue = cmd.ValueString;
                        logEvent.HeaderBytes = cmd.Header;

                        events.Add(logEvent);
                    }
                }
            }

            return events;
        }

        /// <summary>
        /// Precondition: the monitor's serial number must already be in _monitors, otherwise
        /// loggedMonitor stays null and the first comparison throws. LogEvent guarantees this by
        /// calling it only after IsInList succeeds.
        /// </summary>
        private tvTekMonitorEventCollection GetChangedEventsToLog(tvMonitorActive monitor)
        {
            tvTekMonitorEventCollection events = new tvTekMonitorEventCollection();
            tvTekMonitorEventFilter f = monitor.ReportFilter;

            //needed data
            int loggedIndex = 0;
            tvLogMonitor loggedMonitor = null;

            for (int i = 0; i < _monitors.Count; i++)
            {
                if (monitor.SerialNumber == _monitors[i].SerialNumber)
                {
                    loggedIndex = i;
                    loggedMonitor = (tvLogMonitor)_monitors[i];
                    break;
                }
            }

            foreach (tvPort port in monitor.Ports)
            {
                if (port.PortName != "Sec. LED")
                {
                    foreach (IDeviceCommand devCmd in port.Commands)
                    {
                        // The snapshot is asked, by port name, command name and value string,
                        // whether this command's value differs from what was stored.
                        if (loggedMonitor.HasDeviceCommandChanged(port.PortName, devCmd.Name, devCmd.ValueString))
                        {
                            tvTekMonitorEvent logEvent = new tvTekMonitorEvent();
                            logEvent.SerialNumber = monitor.SerialNumber;
                            logEvent.TimeStamp = System.DateTime.Now.ToString();
                            logEvent.PortName = port.PortName;
                            logEvent.CommandName = devCmd.Name;
                            logEvent.CommandValue = devCmd.ValueString;
                            logEvent.HeaderBytes = devCmd.Header;

                            events.Add(logEvent);
                        }
                    }
                }
            }

            // The snapshot is replaced only when at least one change was found, so the next call
            // compares against the state that was just logged.
            if (events.Count > 0)
            {
                _monitors[loggedIndex] = new tvLogMonitor(monitor);
            }

            return events;
        }
    }

    #endregion 
}
