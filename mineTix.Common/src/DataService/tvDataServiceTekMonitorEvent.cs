/*
 * Writes monitor events and asset details through stored procedures, turns the last day's event
 * summary into CSV text, mails a report file and appends lines to a local log. The work is in
 * static methods sharing static state: an ODBC-or-SQL Server flag that Save, SaveAssets and
 * SetODBCDataMode set and that SaveInsert, DailySummary and BuildReport read, so the mode must be
 * set first or SQL Server is used. DailySummary runs the summary procedure and then BuildReport,
 * which fills a typed dataset and passes its rows to getCSV. Most database errors are caught and
 * kept in _lastErrorMessage.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Mail;
using mineTix.Common;
using mineTix.Common.CommunicationService;
using System.Data.Odbc;
using System.Text.RegularExpressions;

namespace mineTix.Common.DataService
{
    public class tvDataServiceTekMonitorEvent
    {
        // constructor
        public tvDataServiceTekMonitorEvent()
        {

        }
        #region query funcitons
        /// <summary>
        /// Sets the shared mode flag read by SaveInsert, DailySummary and BuildReport; true picks
        /// the ODBC stored-procedure calls, false the SQL Server ones.
        /// </summary>
        public static void SetODBCDataMode(bool odbcMode)
        {
            _odbcSupport = odbcMode;
        }
        /// <summary>
        /// Saves the items in order and stops at the first one that fails, so later items are not
        /// attempted and the result is false; an empty collection returns true.
        /// </summary>
        public static bool Save(string connectionString, ref tvTekMonitorEventCollection items, bool ODBCMode)
        {
            bool functionReturnValue = true;

            tvTekMonitorEvent item;

            for (int idx = 0; idx < items.Count; idx++)
            {
                item = items[idx];
                if (!Save(connectionString, ref item, ODBCMode))
                {
                    functionReturnValue = false;
                    break;
                }
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Setting the shared flag here changes the mode for every later call that reads it, not
        /// only for this insert.
        /// </summary>
        public static bool Save(string connectionString, ref tvTekMonitorEvent item, bool ODBCMode)
        {
            _odbcSupport = ODBCMode;
            return SaveInsert(connectionString, ref item);
        }
        /// <summary>
        /// Also sets the shared mode flag before choosing which database path writes the assets.
        /// </summary>
        public static void SaveAssets(string connectionString, tvMonitorCollection monitors, string projectName, bool ODBCMode)
        {
            _odbcSupport = ODBCMode;
            if (ODBCMode)
            {
                // mysql update
                MySQLSaveAssets(connectionString, monitors, projectName);
            }
            else
            {
                SQLSaveAssets(connectionString, monitors, projectName);
                // sql update
            }
        }

        /// <summary>
        /// Opens one connection for the whole loop; a failure to open it throws out of the method,
        /// while a failing command only records its message and the loop moves on to the next
        /// monitor.
        /// </summary>
        private static void MySQLSaveAssets(string connectionString, tvMonitorCollection monitors, string projectName)
        {

            OdbcConnection cn = new OdbcConnection(connectionString);
            cn.Open();
            for (int idx = 0; idx < monitors.Count; idx++)
            {
                // Phantom monitors are skipped; every other entry is cast to tvMonitorActive to
                // reach its asset fields, and the cast throws if such an entry is not a
                // tvMonitorActive.
                if (monitors[idx].MonitorType != tvMonitorType.tvMonitorPhantom)
                {
                    tvMonitorActive monitor = (tvMonitorActive)monitors[idx];

                    // ODBC binds the question-mark placeholders by position, not by name, so the
                    // values below must be added in the order the procedure takes its parameters.
                    OdbcCommand cmd = new OdbcCommand("{call TekMonitorAssetUpdate (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)}", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("serialNumber", monitor.SerialNumber);
                    cmd.Parameters.AddWithValue("projectName", projectName);
                    cmd.Parameters.AddWithValue("location", monitor.Location);
                    cmd.Parameters.AddWithValue("building", monitor.Building);
                    cmd.Parameters.AddWithValue("groupName", monitor.Group);
                    cmd.Parameters.AddWithValue("room", monitor.RoomName);
                    cmd.Parameters.AddWithValue("monitorName", monitor.Name);
                    cmd.Parameters.AddWithValue("iPAddress", monitor.IPAddress);
                    cmd.Parameters.AddWithValue("tekMonitorAssetNumber", monitor.MonitorAssetNumber);
                    cmd.Parameters.AddWithValue("deviceManufacturer", monitor.DeviceManufacturer);
                    cmd.Parameters.AddWithValue("deviceModelNumber", monitor.DeviceModelNumber);
                    cmd.Parameters.AddWithValue("deviceSerialNumber", monitor.DeviceSerialNumber);
                    cmd.Parameters.AddWithValue("deviceAssetNumber", monitor.DeviceAssetNumber);
                    cmd.Parameters.AddWithValue("device2Manufacturer", monitor.Device2Manufacturer);
                    cmd.Parameters.AddWithValue("device2ModelNumber", monitor.Device2ModelNumber);
                    cmd.Parameters.AddWithValue("device2SerialNumber", monitor.Device2SerialNumber);
                    cmd.Parameters.AddWithValue("device2AssetNumber", monitor.Device2AssetNumber);
                    cmd.Parameters.AddWithValue("purchaseDate", monitor.PurchaseDate);
                    cmd.Parameters.AddWithValue("installer", monitor.Installer);
                    cmd.Parameters.AddWithValue("installationDate", monitor.InstallDate);
                    cmd.Parameters.AddWithValue("warrantyDate", monitor.WarrantyDate);
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // A failure for one monitor is not rethrown; only the message of the last
                        // failing monitor remains afterwards.
                        _lastErrorMessage = ex.Message;
                    }
                }
            }
            cn.Close();
        }
        private static void SQLSaveAssets(string connectionString, tvMonitorCollection monitors, string projectName)
        {

            // Same loop as the ODBC path, but parameters bind by name, and this path sends no
            // values for the second device's four fields or the installer.
            SqlConnection cn = new SqlConnection(connectionString);
            cn.Open();
            for (int idx = 0; idx < monitors.Count; idx++)
            {
                if (monitors[idx].MonitorType != tvMonitorType.tvMonitorPhantom)
                {
                    tvMonitorActive monitor = (tvMonitorActive)monitors[idx];
                    SqlCommand cmd = new SqlCommand("TekMonitorAssetUpdate", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@SerialNumber", monitor.SerialNumber);
                    cmd.Parameters.AddWithValue("@ProjectName", projectName);
                    cmd.Parameters.AddWithValue("@Location", monitor.Location);
                    cmd.Parameters.AddWithValue("@Building", monitor.Building);
                    cmd.Parameters.AddWithValue("@GroupName", monitor.Group);
                    cmd.Parameters.AddWithValue("@Room", monitor.RoomName);
                    cmd.Parameters.AddWithValue("@MonitorName", monitor.Name);
                    cmd.Parameters.AddWithValue("@IPAddress", monitor.IPAddress);
                    cmd.Parameters.AddWithValue("@TekMonitorAssetNumber", monitor.MonitorAssetNumber);
                    cmd.Parameters.AddWithValue("@DeviceManufacturer", monitor.DeviceManufacturer);
                    cmd.Parameters.AddWithValue("@DeviceModelNumber", monitor.DeviceModelNumber);
                    cmd.Parameters.AddWithValue("@DeviceSerialNumber", monitor.DeviceSerialNumber);
                    cmd.Parameters.AddWithValue("@DeviceAssetNumber", monitor.DeviceAssetNumber);
                    cmd.Parameters.AddWithValue("@PurchaseDate", monitor.PurchaseDate);
                    cmd.Parameters.AddWithValue("@InstallationDate", monitor.InstallDate);
                    cmd.Parameters.AddWithValue("@WarrantyDate", monitor.WarrantyDate);
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        _lastErrorMessage = ex.Message;
                    }
                }
            }
            cn.Close();
        }
        /// <summary>
        /// Picks the path from the shared flag as last set, which is the SQL Server path when
        /// nothing has set it.
        /// </summary>
        public static bool SaveInsert(string connectionString, ref tvTekMonitorEvent item)
        {
            if (_odbcSupport)
            {
                return MySQLSaveInsert(connectionString, ref item);
            }
            else
            {
                return SQLSaveInsert(connectionString, ref item);
            }
        }
        /// <summary>
        /// Inserts one event and writes the id the procedure returns back into item.EventId, which
        /// is why item is passed by ref.
        /// </summary>
        private static bool MySQLSaveInsert(string connectionString, ref tvTekMonitorEvent item)
        {
            OdbcConnection cn = new OdbcConnection(connectionString);
            OdbcCommand cmd = new OdbcCommand("{call TekMonitorEventLogInsert (?,?,?,?,?,?,?,?,?,?)}", cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("serialNumber", item.SerialNumber);
            // The timestamp text is parsed before the try block, so text DateTime.Parse cannot
            // read throws out of this method instead of being recorded. It is then rewritten in a
            // fixed year-month-day, 24-hour layout whatever the machine's culture formatting.
            DateTime gtime = DateTime.Parse(item.TimeStamp);
            string mysqlTime = gtime.ToString("yyyy-MM-dd HH:mm:ss");
            cmd.Parameters.AddWithValue("eventTimeStamp", mysqlTime);
            cmd.Parameters.AddWithValue("portName", item.PortName);
            cmd.Parameters.AddWithValue("commandName", item.CommandName);
            cmd.Parameters.AddWithValue("commandValue", item.CommandValue);
            cmd.Parameters.AddWithValue("headerCommandType", item.HeaderCommandType);
            cmd.Parameters.AddWithValue("headerPort", item.HeaderPort);
            cmd.Parameters.AddWithValue("headerDataType", item.HeaderDataType);
            cmd.Parameters.AddWithValue("headerDataIndex", item.HeaderDataIndex);
            cmd.Parameters.AddWithValue("headerOptionIndex", item.HeaderOptionIndex);
            try
            {
                cn.Open();
                // The first value of the procedure's result becomes the event id; a null result or
                // text that is not an integer throws, and the catch records the message.
                item.EventId = int.Parse(cmd.ExecuteScalar().ToString()); ;
                _lastErrorMessage = string.Empty;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                
            }
            finally
            {
                cn.Close();
            }
            // Success is read from the id alone: an id of zero counts as failure, and on an
            // exception EventId keeps whatever value it had before the call.
            return item.EventId != 0;


        }
        /// <summary>
        /// The lock keeps concurrent callers in this process from interleaving writes. Each line is
        /// the local short date, long time and the event text, ended by a carriage return and line
        /// feed, appended as UTF-8 to log.txt in the MineTix folder under common application data.
        /// Append mode creates the file if missing but not the folder; IO errors are not caught, so
        /// the method either returns true or throws.
        /// </summary>
        public static bool WriteLogData(string logEvent)
        {
            lock (_lock)
            {
                DateTime time = DateTime.Now;
                string desc = time.ToShortDateString() + " " + time.ToLongTimeString() + " " + logEvent + "\r\n";
                byte[] data = Encoding.UTF8.GetBytes(desc);

                using (FileStream fs =
                    File.Open(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MineTix", "log.txt"), FileMode.Append))
                {
                    long fileSize = fs.Length;
                    fs.Write(data, 0, data.Length);
                    fs.Close();
                }
            }
            return true;
        }
        /// <summary>
        /// Same insert through SQL Server; here the timestamp text is passed as is, and the result
        /// is false exactly when an exception was caught.
        /// </summary>
        private static bool SQLSaveInsert(string connectionString, ref tvTekMonitorEvent item)
        {
            bool functionReturnValue = true;
            SqlConnection cn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand("TekMonitorEventLogInsert", cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@SerialNumber", item.SerialNumber);
            cmd.Parameters.AddWithValue("@EventTimeStamp", item.TimeStamp);
            cmd.Parameters.AddWithValue("@PortName", item.PortName);
            cmd.Parameters.AddWithValue("@CommandName", item.CommandName);
            cmd.Parameters.AddWithValue("@CommandValue", item.CommandValue);
            cmd.Parameters.AddWithValue("@HeaderCommandType", item.HeaderCommandType);
            cmd.Parameters.AddWithValue("@HeaderPort", item.HeaderPort);
            cmd.Parameters.AddWithValue("@HeaderDataType", item.HeaderDataType);
            cmd.Parameters.AddWithValue("@HeaderDataIndex", item.HeaderDataIndex);
            cmd.Parameters.AddWithValue("@HeaderOptionIndex", item.HeaderOptionIndex);
            try
            {
                cn.Open();
                item.EventId = int.Parse(cmd.ExecuteScalar().ToString()); ;
                _lastErrorMessage = string.Empty;
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                functionReturnValue = false;
            }
            finally
            {
                cn.Close();
            }
            return functionReturnValue;


        }
        /// <summary>
        /// Returns the CSV text of the last day's summary, or an empty string both when the summary
        /// procedure fails, with the message kept in _lastErrorMessage, and when there are no rows.
        /// </summary>
        public static string DailySummary(string connectionString, string projectName, ref tvProject project)
        {
            if (_odbcSupport)
            {
                return MySQLDailySummary(connectionString, projectName, ref project);
            }
            else
            {
                return SQLDailySummary(connectionString, projectName, ref project);
            }
        }
        /// <summary>
        /// Runs the summary procedure for the project and goes on to BuildReport only on success;
        /// the finally closes this connection before BuildReport opens its own.
        /// </summary>
        private static string MySQLDailySummary(string connectionString, string projectName, ref tvProject project)
        {
            OdbcConnection cn = new OdbcConnection(connectionString);
            OdbcCommand cmd = new OdbcCommand("{call TekMonitorDailySummary (?)}", cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("projectName", projectName);
            try
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return string.Empty;
            }
            finally
            {
                cn.Close();
            }
            return BuildReport(connectionString, projectName, ref project);

        }

        /// <summary>
        /// Same two steps as the ODBC variant, with named SQL Server parameters.
        /// </summary>
        private static string SQLDailySummary(string connectionString, string projectName, ref tvProject project)
        {
            SqlConnection cn = new SqlConnection(connectionString);
            SqlCommand cmd = new SqlCommand("TekMonitorDailySummary", cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@ProjectName", projectName);
            try
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _lastErrorMessage = ex.Message;
                return string.Empty;
            }
            finally
            {
                cn.Close();
            }
            return BuildReport(connectionString, projectName, ref project);

        }
        /// <summary>
        /// Host and port are overridden only when settings give a nonempty server and a nonzero
        /// port; otherwise the client keeps its defaults. Credentials fall back to the process's
        /// default network credentials when either the user name or the password is empty.
        /// </summary>
        public static bool MailReport(tvReportSettings settings, string filename)
        {
            SmtpClient smtpClient = new SmtpClient();
            if (settings.SmtpServer != string.Empty)
            {
                smtpClient.Host = settings.SmtpServer;
            }
            if (settings.SmtpOutgoingPort != 0)
            {
                smtpClient.Port = settings.SmtpOutgoingPort;
            }
            MailAddress toAddress;

            MailMessage msg;
            
            if (settings.EmailUserName == string.Empty || settings.EmailPassword == string.Empty)
            {
                // no username or password exists, use the default network credentials
                // These credentials already make UseDefaultCredentials true; setting it to true
                // throws NotImplementedException under Mono.
                smtpClient.Credentials = CredentialCache.DefaultNetworkCredentials;
            }
            else
            {
                NetworkCredential SMTPUserInfo = new NetworkCredential(settings.EmailUserName, settings.EmailPassword);
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = SMTPUserInfo;
            }
            MailAddress fromAddress = new MailAddress(settings.EmailFrom);
            // MailAddress throws on an empty or malformed address, before any send is tried.
            toAddress = new MailAddress(settings.EmailTo);
            msg = new MailMessage(fromAddress, toAddress);
            // The body names yesterday's date, computed as now minus one day, the same window
            // start that BuildReport queries.
            msg.Body = "Daily PrivaLia Summary Report for " + DateTime.Now.Subtract(TimeSpan.FromDays(1)).ToShortDateString();
            msg.Subject = "Daily PrivaLia Report";
            // The attachment opens the named file, so a missing file throws here rather than being
            // reported through the return value.
            msg.Attachments.Add(new Attachment(filename));
            bool sent = true;
            try
            {
                // Only SmtpException is caught, shown in a message box and turned into false;
                // other exceptions pass to the caller.
                smtpClient.Send(msg);
            }
            catch (SmtpException ex)
            {
                MessageBox.Show(ex.Message);
                sent = false;
            }
            // Disposing the message also disposes its attachment, releasing the report file.
            msg.Dispose();
            return sent;
        }
        
        /// <summary>
        /// Fills the typed summary table for the window from exactly 24 hours ago to now and
        /// converts it to CSV. An empty result returns an empty string early; an exception is
        /// swallowed, so any rows filled before it still go to getCSV, which returns empty when
        /// there are none.
        /// </summary>
        public static string BuildReport(string connectionString, string projectName, ref tvProject project)
        {
            
            dsTekMonitorUsage dsUsage = new dsTekMonitorUsage();
            if (_odbcSupport)
            {
                OdbcDataAdapter usageDataAdapter = new OdbcDataAdapter();
                OdbcCommand usageDataSelectCommand = new OdbcCommand();
                OdbcConnection cn = new OdbcConnection(connectionString);

                // Placeholders are positional, so start date, end date and project name must be
                // added in this order.
                usageDataSelectCommand.CommandText = "{call TekMonitorEventSummary (?,?,?)}";
                usageDataSelectCommand.CommandType = CommandType.StoredProcedure;
                usageDataSelectCommand.Connection = cn;
                usageDataSelectCommand.Parameters.Add( 
                        new OdbcParameter("startDate", OdbcType.DateTime, 4));
                usageDataSelectCommand.Parameters["startDate"].Value = DateTime.Now.Subtract(TimeSpan.FromDays(1));
                usageDataSelectCommand.Parameters.Add(
                        new OdbcParameter("endDate", OdbcType.DateTime, 4));
                usageDataSelectCommand.Parameters["endDate"].Value = DateTime.Now;
                usageDataSelectCommand.Parameters.Add(
                    new OdbcParameter("projectName", OdbcType.VarChar, 80));
                usageDataSelectCommand.Parameters["projectName"].Value = projectName;

                usageDataAdapter.SelectCommand = usageDataSelectCommand;

                try
                {
                    cn.Open();
                    usageDataAdapter.Fill(dsUsage.dbo_TekMonitorEventSummary);
                    if (dsUsage.dbo_TekMonitorEventSummary.Count == 0)
                    {
                        return string.Empty;
                    }
                     
                }
                catch (Exception ex)
                {
                    
                }
                finally
                {
                    cn.Close();
                }
            }
            else
            {
                SqlDataAdapter usageDataAdapter = new SqlDataAdapter();
                SqlCommand usageDataSelectCommand = new SqlCommand();
                SqlConnection cn = new SqlConnection(connectionString);

                usageDataSelectCommand.CommandText = "dbo.[TekMonitorEventSummary]";
                usageDataSelectCommand.CommandType = CommandType.StoredProcedure;
                usageDataSelectCommand.Connection = cn;
                // The SQL Server path also declares a return-value parameter, which this method
                // never reads.
                usageDataSelectCommand.Parameters.Add(
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                usageDataSelectCommand.Parameters.Add(
                        new SqlParameter("@StartDate", SqlDbType.DateTime, 4));
                usageDataSelectCommand.Parameters["@StartDate"].Value = DateTime.Now.Subtract(TimeSpan.FromDays(1));
                usageDataSelectCommand.Parameters.Add(
                        new SqlParameter("@EndDate", SqlDbType.DateTime, 4));
                usageDataSelectCommand.Parameters["@EndDate"].Value = DateTime.Now;
                usageDataSelectCommand.Parameters.Add(
                    new SqlParameter("@ProjectName", SqlDbType.VarChar, 80));
                usageDataSelectCommand.Parameters["@ProjectName"].Value = projectName;

                usageDataAdapter.SelectCommand = usageDataSelectCommand;

                try
                {
                    cn.Open();
                    usageDataAdapter.Fill(dsUsage.dbo_TekMonitorEventSummary);
                    if (dsUsage.dbo_TekMonitorEventSummary.Count == 0)
                    {
                        return string.Empty;
                    }

                }
                catch (Exception ex)
                {
                    
                }
                finally
                {
                    cn.Close();
                }
            }
            // Reads the rows back by table name from the dataset just filled.
            return getCSV(dsUsage.Tables["dbo_TekMonitorEventSummary"].Rows, projectName, ref project);
        }
        /// <summary>
        /// One header line of the table's column names, then one line per row, each ended by
        /// "\r\n". A value holding a comma, a quote or a line break is quoted, with its quotes
        /// doubled. No rows gives an empty string, as BuildReport does.
        /// </summary>
        private static string getCSV(DataRowCollection rows, string projectName, ref tvProject project)
        {
            if (rows.Count == 0)
            {
                return string.Empty;
            }
            // Column names come from the first row's table, which every row of the collection
            // shares.
            DataColumnCollection columns = rows[0].Table.Columns;
            StringBuilder csv = new StringBuilder();
            for (int idx = 0; idx < columns.Count; idx++)
            {
                csv.Append((idx == 0 ? "" : ",") + csvValue(columns[idx].ColumnName));
            }
            csv.Append("\r\n");
            foreach (DataRow row in rows)
            {
                for (int idx = 0; idx < columns.Count; idx++)
                {
                    // A database null becomes an empty field, since DBNull's ToString gives an
                    // empty string.
                    csv.Append((idx == 0 ? "" : ",") + csvValue(row[idx].ToString()));
                }
                csv.Append("\r\n");
            }
            return csv.ToString();
        }
        /// <summary>
        /// Quotes only when needed: abc stays abc, while a,"b" becomes "a,""b""" with the whole
        /// value wrapped and each inner quote doubled.
        /// </summary>
        private static string csvValue(string value)
        {
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        #endregion

        #region private variables
        /// <summary>
        /// Shared by all calls and threads: holds the message of the latest caught exception and is
        /// cleared only by a successful event insert, so a read may reflect an earlier call.
        /// </summary>
        private static string _lastErrorMessage = string.Empty;
        /// <summary>
        /// Defaults to false, the SQL Server path, until Save, SaveAssets or SetODBCDataMode sets
        /// it.
        /// </summary>
        private static bool _odbcSupport = false;
        /// <summary>
        /// Guards only the log file appends in WriteLogData.
        /// </summary>
        private static object _lock = new object();

        #endregion
    }
}
