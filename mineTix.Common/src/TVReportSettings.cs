/*
 * Holds the settings for report logging, email notification and the reporting database, builds a
 * connection string from them, checks that the database can be reached, and turns the settings to
 * and from a versioned binary layout. ToBytes writes the newest layout. ReportSettingsGet reads a
 * version byte and hands off to a reader for that layout; each reader fills a fresh instance whose
 * field defaults cover values that older layouts lack. After loading, enabled logging triggers
 * TestDataConnection, which sets LastErrorMessage and can switch logging off and show a Windows
 * Forms dialog. OdbcEnabled picks between the ODBC and SqlClient paths in both ConnectionString
 * and TestDataConnection.
 */
using System;
using System.Linq;
using System.Text;

using System.Data.Odbc;
using System.Data.SqlClient;

using System.Windows.Forms;

namespace mineTix.Common
{
    public class tvReportSettings
    {
        /// <summary>
        /// Written by ToBytes and used as the case label for the newest layout in
        /// ReportSettingsGet, so raising it needs a matching new case there.
        /// </summary>
        private const byte VERSION = 4;

        /// <summary>
        /// When true at load time, ReportSettingsGet tests the database connection and may reset
        /// this to false.
        /// </summary>
        private bool _loggingEnabled;
        private bool _notificationsEnabled;
        private string _smtpServer = string.Empty;
        /// <summary>
        /// Stays 0 for version 1 records, which carry no port.
        /// </summary>
        private int _smtpOutgoingPort;
        private string _emailUserName = string.Empty;
        private string _emailPassword = string.Empty;
        private string _emailFrom = string.Empty;
        private string _emailTo = string.Empty;
        private string _databaseServer = string.Empty;
        private string _databaseName = string.Empty;
        /// <summary>
        /// True by default, so a new instance, or one loaded from an unknown version byte, builds
        /// an SSPI connection string.
        /// </summary>
        private bool _useIntegratedSecurity = true;
        /// <summary>
        /// Chooses ODBC over SqlClient for both the connection string and the connection test.
        /// </summary>
        private bool _odbcEnabled;
        /// <summary>
        /// Default ODBC driver name. Older records that lack a driver field keep this value.
        /// </summary>
        private string _databaseDriver = "SQL Server";
        private string _databaseUserName = string.Empty;
        private string _databasePassword = string.Empty;
        /// <summary>
        /// Only the SqlClient form uses this; records of versions 1 to 3 leave it false.
        /// </summary>
        private bool _multiSubnetFailover;

        /// <summary>
        /// Set only by TestDataConnection; holds the message of the last caught connection
        /// exception, or empty after a test that got past the point of clearing it.
        /// </summary>
        private string _lastErrorMessage = string.Empty;

        /// <summary>
        /// Sets nothing beyond the field initializers; the version readers rely on those initial
        /// values for fields their layout lacks.
        /// </summary>
        public tvReportSettings()
        {
        }

        public bool LoggingEnabled
        {
            get { return this._loggingEnabled; }
            set { this._loggingEnabled = value; }
        }
        public bool NotificationsEnabled
        {
            get { return this._notificationsEnabled; }
            set { this._notificationsEnabled = value; }
        }
        public string SmtpServer
        {
            get { return this._smtpServer; }
            set { this._smtpServer = value; }
        }
        public int SmtpOutgoingPort
        {
            get { return this._smtpOutgoingPort; }
            set { this._smtpOutgoingPort = value; }
        }
        public string EmailUserName
        {
            get { return this._emailUserName; }
            set { this._emailUserName = value; }
        }
        public string EmailPassword
        {
            get { return this._emailPassword; }
            set { this._emailPassword = value; }
        }
        public string EmailFrom
        {
            get { return this._emailFrom; }
            set { this._emailFrom = value; }
        }
        public string EmailTo
        {
            get { return this._emailTo; }
            set { this._emailTo = value; }
        }
        public string DatabaseServer
        {
            get { return this._databaseServer; }
            set { this._databaseServer = value; }
        }
        public string DatabaseName
        {
            get { return this._databaseName; }
            set { this._databaseName = value; }
        }
        /// <summary>
        /// Affects only the SqlClient form; the ODBC form always sends user and password.
        /// </summary>
        public bool UseIntegratedSecurity
        {
            get { return this._useIntegratedSecurity; }
            set { this._useIntegratedSecurity = value; }
        }
        public bool OdbcEnabled
        {
            get { return this._odbcEnabled; }
            set { this._odbcEnabled = value; }
        }
        /// <summary>
        /// Placed inside braces after DRIVER= in the ODBC form only.
        /// </summary>
        public string DatabaseDriver
        {
            get { return this._databaseDriver; }
            set { this._databaseDriver = value; }
        }
        public string DatabaseUserName
        {
            get { return this._databaseUserName; }
            set { this._databaseUserName = value; }
        }
        public string DatabasePassword
        {
            get { return this._databasePassword; }
            set { this._databasePassword = value; }
        }

        public bool MultiSubnetFailover
        {
            get { return this._multiSubnetFailover; }
            set { this._multiSubnetFailover = value; }
        }

        /// <summary>
        /// Read-only; callers such as ReportSettingsGet read it after a failed TestDataConnection.
        /// </summary>
        public string LastErrorMessage
        {
            get { return this._lastErrorMessage; }
        }

        /// <summary>
        /// ODBC form example: driver "SQL Server", server "s", database "d" gives "DRIVER={SQL
        /// Server};SERVER=s;DATABASE=d;USER=...;PASSWORD=...;OPTION=0;".
        /// </summary>
        public string ConnectionString
        {
            // Built fresh from the current fields on every read, so property changes apply to the
            // next connection that is opened.
            get
            {
                System.Text.StringBuilder connStr = new System.Text.StringBuilder();
                if (this._odbcEnabled)
                {
                    // Values are concatenated with no quoting. A ';' or '}' inside a value would
                    // change the meaning of the connection string.
                    connStr.Append("DRIVER={" + this._databaseDriver + "};");
                    connStr.Append("SERVER=" + this._databaseServer + ";");
                    connStr.Append("DATABASE=" + this._databaseName + ";");
                    connStr.Append("USER=" + this._databaseUserName + ";");
                    connStr.Append("PASSWORD=" + this._databasePassword + ";");
                    connStr.Append("OPTION=0;");
                }
                else
                {
                    // With server "s", database "d" and integrated security this yields "Data
                    // Source=s;Initial Catalog=d;Integrated Security=SSPI".
                    connStr.Append("Data Source=" + this._databaseServer);
                    connStr.Append(";Initial Catalog=" + this._databaseName);
                    // Integrated security takes precedence, so the stored user name and password
                    // are ignored while it is on.
                    if (this._useIntegratedSecurity)
                    {
                        connStr.Append(";Integrated Security=SSPI");
                    }
                    else
                    {
                        connStr.Append(";User Id=" + this._databaseUserName);
                        connStr.Append(";Password=" + this._databasePassword);
                    }

                    // Appended last, so the example above becomes "...;Integrated
                    // Security=SSPI;MultiSubnetFailover=True". The ODBC form never includes this
                    // setting.
                    if (this._multiSubnetFailover)
                    {
                        connStr.Append(";MultiSubnetFailover=True");
                    }
                }

                return connStr.ToString();
            }
        }
        /// <summary>
        /// Opens and closes one connection only to check reachability. The error message is cleared
        /// first, so it keeps only the latest failure. Only OdbcException or SqlException is caught
        /// here; any other exception, such as a malformed connection string, passes to the caller.
        /// </summary>
        public bool TestDataConnection()
        {
            bool success = false;
                // The same flag also chose the connection string format, so the connection class
                // always matches the string it is given.
                if (this._odbcEnabled)
                {
                    OdbcConnection con = new OdbcConnection(this.ConnectionString);
                    try
                    {
                        this._lastErrorMessage = String.Empty;
                        con.Open();
                        success = true;
                    }
                    catch (OdbcException excpt)
                    {
                        this._lastErrorMessage = excpt.Message;
                    }
                    finally
                    {
                        // Close runs whether or not Open succeeded; closing a connection that
                        // never opened is allowed.
                        con.Close();
                    }
                }
                else
                {
                    SqlConnection con = new SqlConnection(this.ConnectionString);
                    try
                    {
                        this._lastErrorMessage = String.Empty;
                        con.Open();
                        success = true;
                    }
                    catch (SqlException excpt)
                    {
                        this._lastErrorMessage = excpt.Message;
                    }
                    finally
                    {
                        con.Close();
                    }
                }

            // True only when Open returned without throwing.
            return success;
        }

        public byte[] ToBytes()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
            // Version 4 layout: version 3's, then MultiSubnetFailover. The field order must match
            // ReportSettingsGetFromBinaryReaderV3 exactly, because the reader has no field markers.
            bw.Write((short)24128);
            // ReportSettingsGet begins by reading this version byte, not the two-byte value
            // written before it, so whoever loads these bytes has to consume that value first.
            bw.Write(VERSION);
            bw.Write(this._loggingEnabled);
            bw.Write(this._notificationsEnabled);
            // BinaryWriter prefixes each string with its length, which is what the readers'
            // ReadString calls rely on to find the next field.
            bw.Write(this._smtpServer);
            // Written as a four-byte Int32, matching ReadInt32 in the version 2 and version 3
            // readers.
            bw.Write(this._smtpOutgoingPort);
            bw.Write(this._emailUserName);
            bw.Write(this._emailPassword);
            bw.Write(this._emailFrom);
            bw.Write(this._emailTo);
            bw.Write(this._databaseServer);
            bw.Write(this._databaseName);
            bw.Write(this._useIntegratedSecurity);
            bw.Write(this._odbcEnabled);
            bw.Write(this._databaseDriver);
            bw.Write(this._databaseUserName);
            bw.Write(this._databasePassword);
            bw.Write(this._multiSubnetFailover);
            // ToArray copies every byte written so far, whatever the stream position, before the
            // writer and stream are closed.
            byte[] b = ms.ToArray();

            bw.Close();
            ms.Close();

            return b;
        }
        /// <summary>
        /// Reads from the reader's current position and advances it past the record; the reference
        /// itself is not replaced.
        /// </summary>
        public static tvReportSettings ReportSettingsGet(ref System.IO.BinaryReader br)
        {
            tvReportSettings settings = new tvReportSettings();
            // A byte of 2, for example, selects the version 2 reader, which reads the notification
            // flag and port but no ODBC fields.
            switch (br.ReadByte())
            {
                case 1:
                    {
                        settings = ReportSettingsGetFromBinaryReaderV1(ref br);
                        break;
                    }
                case 2:
                    {
                        settings = ReportSettingsGetFromBinaryReaderV2(ref br);
                        break;
                    }
                // A version byte outside 1 to 4 leaves default settings and reads no further
                // fields.
                case 3:
                    {
                        settings = ReportSettingsGetFromBinaryReaderV3(ref br);
                        break;
                    }
                // VERSION is 4, so current records go through the version 3 reader and then one
                // trailing boolean.
                case VERSION:
                    {
                        settings = ReportSettingsGetFromBinaryReaderV3(ref br);
                        // Read only after all version 3 fields, matching the position ToBytes
                        // writes it at.
                        settings.MultiSubnetFailover = br.ReadBoolean();
                        break;
                    }
            }
            // Runs every time settings are loaded. A failed connection shows a dialog and switches
            // logging off in memory, so a later save stores it as off.
            if (settings.LoggingEnabled)
            {
                if (!settings.TestDataConnection())
                {
                    // The dialog blocks until it is dismissed, so loading pauses here.
                    MessageBox.Show(settings.LastErrorMessage, "Logging Disabled");
                    settings.LoggingEnabled = false;
                }
            }
            return settings;
        }

        /// <summary>
        /// Version 1 has no notification flag and no SMTP port, so those stay false and 0. ODBC
        /// stays off and the driver stays "SQL Server".
        /// </summary>
        private static tvReportSettings ReportSettingsGetFromBinaryReaderV1(ref System.IO.BinaryReader br)
        {
            tvReportSettings settings = new tvReportSettings();
            // Field order must match version 1 records byte for byte, since nothing marks where
            // one field ends and the next begins.
            settings.LoggingEnabled = br.ReadBoolean();
            settings.SmtpServer = br.ReadString();
            settings.EmailUserName = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailTo = br.ReadString();
            settings.DatabaseServer = br.ReadString();
            settings.DatabaseName = br.ReadString();
            // Read before the user name and password, as in every later layout.
            settings.UseIntegratedSecurity = br.ReadBoolean();
            settings.DatabaseUserName = br.ReadString();
            settings.DatabasePassword = br.ReadString();

            return settings;
        }
        /// <summary>
        /// Version 2 adds the notification flag and the SMTP port, but ODBC stays off and the
        /// driver stays at its default.
        /// </summary>
        private static tvReportSettings ReportSettingsGetFromBinaryReaderV2(ref System.IO.BinaryReader br)
        {
            tvReportSettings settings = new tvReportSettings();
            settings.LoggingEnabled = br.ReadBoolean();
            settings.NotificationsEnabled = br.ReadBoolean();
            settings.SmtpServer = br.ReadString();
            // Assigned to the field directly, which has the same effect as the property setter.
            settings._smtpOutgoingPort = br.ReadInt32();
            settings.EmailUserName = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailTo = br.ReadString();
            settings.DatabaseServer = br.ReadString();
            settings.DatabaseName = br.ReadString();
            // Unlike version 3, no ODBC flag or driver follows this value, so user name and
            // password come next.
            settings.UseIntegratedSecurity = br.ReadBoolean();
            settings.DatabaseUserName = br.ReadString();
            settings.DatabasePassword = br.ReadString();

            return settings;
        }
        /// <summary>
        /// Reads the version 3 layout, which adds the ODBC flag and driver between integrated
        /// security and the user name. ReportSettingsGet also uses it for version 4 and then reads
        /// the trailing failover flag itself, so MultiSubnetFailover stays false here.
        /// </summary>
        private static tvReportSettings ReportSettingsGetFromBinaryReaderV3(ref System.IO.BinaryReader br)
        {
            tvReportSettings settings = new tvReportSettings();
            settings.LoggingEnabled = br.ReadBoolean();
            settings.NotificationsEnabled = br.ReadBoolean();
            settings.SmtpServer = br.ReadString();
            settings._smtpOutgoingPort = br.ReadInt32();
            settings.EmailUserName = br.ReadString();
            settings.EmailPassword = br.ReadString();
            settings.EmailFrom = br.ReadString();
            settings.EmailTo = br.ReadString();
            settings.DatabaseServer = br.ReadString();
            settings.DatabaseName = br.ReadString();
            settings.UseIntegratedSecurity = br.ReadBoolean();
            // These two fields sit between UseIntegratedSecurity and DatabaseUserName, the same
            // spot where ToBytes writes them.
            settings.OdbcEnabled = br.ReadBoolean();
            settings.DatabaseDriver = br.ReadString();
            settings.DatabaseUserName = br.ReadString();
            // The last field of this layout; for version 4 the reader is left just before the
            // failover flag.
            settings.DatabasePassword = br.ReadString();

            return settings;
        }
    }
}
