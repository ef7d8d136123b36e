///===========================================================================================================
///tvDataServiceLogger
///===========================================================================================================
using System;
using System.Text;
using mineTix.Common.CommunicationService;

namespace mineTix.Common.DataService
{
    public class tvDataServiceLogger
    {
        /*======================================================================================================
        Data Service Logger
        ======================================================================================================*/
        #region tvDataServiceLogger
        public tvDataServiceLogger()
        {
        }
        #endregion

        #region Logger
        #region LogSave
        /// <summary>
        /// Replaces the whole file with logData. An existing file is truncated to zero length first
        /// and a missing one is created, so nothing from earlier calls survives.
        /// </summary>
        public static void LogSave(string fileName, string logData)
        {
            System.IO.FileStream fs = null;
            //truncate or create the file
            if (System.IO.File.Exists(fileName))
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Truncate);
            }
            else
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Create);
            }
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
            sw.Write(logData);
            sw.Close();
            fs.Close();
        }
        #endregion
        #region LogEvent
        /// <summary>
        /// Appends one line to the file and creates the file if it is absent. The line holds the
        /// sortable timestamp, then the action padded to 30 characters, then data, so data starts
        /// in the same column whenever the action is at most 30 characters.
        /// </summary>
        public static void LogEvent(string fileName, string action, string data)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, true);
            sw.Write(System.DateTime.Now.ToString("u"));
            sw.Write(action.PadRight(30, ' '));
            sw.Write(data);
            sw.WriteLine("");
            sw.Close();
        }
        /// <summary>
        /// Appends a header line of timestamp and padded action, then the buffer as text from
        /// tvMessageHelper on a line of its own.
        /// </summary>
        public static void LogEvent(string fileName, string action, byte[] dataBuffer)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, true);
            sw.Write(System.DateTime.Now.ToString("u"));
            sw.Write(action.PadRight(30, ' '));
            sw.WriteLine("");
            sw.Write(tvMessageHelper.Instance.GetString(dataBuffer));
            sw.WriteLine("");
            sw.Close();
        }
        /// <summary>
        /// Returns one CRLF-terminated entry of timestamp, a space and the buffer text without
        /// touching any file, so the caller decides where the text goes.
        /// </summary>
        public static string LogEventString(string action, byte[] dataBuffer)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(System.DateTime.Now.ToString("u"));
            sb.Append(" ");
            sb.Append(tvMessageHelper.Instance.GetString(dataBuffer));
            sb.Append("\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// Builds the same entry as the returning overload but appends it to the caller's builder,
        /// so many entries can be gathered before one write.
        /// </summary>
        public static void LogEventString(ref StringBuilder sb, string action, byte[] dataBuffer)
        {
            sb.Append(System.DateTime.Now.ToString("u"));
            sb.Append(" ");
            sb.Append(tvMessageHelper.Instance.GetString(dataBuffer));
            sb.Append("\r\n");
        }
        public static void LogEventString(ref StringBuilder sb, string action, byte[] dataBuffer, int dataLength)
        {
            // Only the first dataLength bytes are turned into text. A dataLength larger than the
            // buffer makes Array.Copy throw ArgumentException, and a negative one fails at the
            // array allocation. Example: a 1024-byte buffer with dataLength 12 logs just those 12
            // bytes.
            byte[] temp = new byte[dataLength];
            Array.Copy(dataBuffer, 0, temp, 0, dataLength);
            sb.Append(System.DateTime.Now.ToString("u"));
            sb.Append(" ");
            sb.Append(tvMessageHelper.Instance.GetString(temp));
            sb.Append("\r\n");
        }
        /// <summary>
        /// Text entries use the same layout as the buffer entries (timestamp, space, text, CRLF),
        /// so mixed entries line up.
        /// </summary>
        public static string LogEventString(string comment)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(System.DateTime.Now.ToString("u"));
            sb.Append(" ");
            sb.Append(comment);
            sb.Append("\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// Appends that text entry in place on the caller's builder.
        /// </summary>
        public static void LogEventString(ref StringBuilder sb, string comment)
        {
            sb.Append(System.DateTime.Now.ToString("u"));
            sb.Append(" ");
            sb.Append(comment);
            sb.Append("\r\n");
        }
        /// <summary>
        /// Writes fileData as raw bytes with no timestamp, replacing any existing content the same
        /// way LogSave does.
        /// </summary>
        public static void LogEventFile(string fileName, byte[] fileData)
        {
            System.IO.FileStream fs = null;
            //truncate or create the file
            if (System.IO.File.Exists(fileName))
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Truncate);
            }
            else
            {
                fs = System.IO.File.Open(fileName, System.IO.FileMode.Create);
            }
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
            bw.Write(fileData);
            fs.Close();
        }
        #endregion
        #endregion
    }
}
