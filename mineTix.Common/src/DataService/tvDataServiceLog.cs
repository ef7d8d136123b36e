/*
 * Writes transmit and receive entries for monitor commands to a text log file that is opened in
 * append mode and later flushed and closed. The writer is shared static state, so EventLogOpen has
 * to succeed before either EventLogTransmit or EventLogReceive is called.
 */
using System.IO;

namespace mineTix.Common.DataService
{
    public class tvDataServiceLog
    {
        private static tvDataServiceLog _instance = null;

        private tvDataServiceLog(){}

        public static tvDataServiceLog Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new tvDataServiceLog();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Stays null if opening fails, because EventLogOpen discards the exception.
        /// </summary>
        private static StreamWriter _streamWriter;

        public void EventLogOpen(string path, string fileName)
        {
            try
            {
                _streamWriter = new StreamWriter(Path.Combine(path, fileName), true);
            
            }
            catch{}
        }

        /// <summary>
        /// Leaves the field pointing at the closed writer, so EventLogOpen must run again before
        /// any further logging.
        /// </summary>
        public void EventLogClose()
        {
            if (_streamWriter != null)
            {
                _streamWriter.Flush();
                _streamWriter.Close();
            }

        }

        /// <summary>
        /// Each entry carries the monitor's serial number, a direction tag of TX or RX, and the
        /// command's name and value, formatted by tvLogItem.
        /// </summary>
        public void EventLogTransmit( tvMonitorActive monitor, tvDeviceCommand command)
        {
            tvLogItem logItem = new tvLogItem(monitor.SerialNumber, "TX", command.Name, command.ValueString);
            _streamWriter.WriteLine(logItem.ToString());
        }

        public void EventLogReceive(tvMonitorActive monitor, tvDeviceCommand command)
        {
            tvLogItem logItem = new tvLogItem(monitor.SerialNumber, "RX", command.Name, command.ValueString);
            _streamWriter.WriteLine(logItem.ToString());
        }


    }

}
