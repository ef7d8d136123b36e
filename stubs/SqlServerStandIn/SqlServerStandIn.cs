/*
 * Serves TDS on the loopback address with one background thread per connection, and runs each
 * request against the MariaDB database named at login, through ODBC. A Session reads one message,
 * writes its reply tokens into a buffer and flushes them as reply packets before it reads the
 * next. Unlike SQL Server, it does not parse T-SQL: text is either an exec call or statement text
 * in which it rewrites @parameters, bracketed names and dbo. prefixes for MariaDB. Tables and
 * procedures are MariaDB's own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace mineTix.StandIns
{
	/// <summary>
	/// A plain SQL Server stand-in: a TDS 7.4 endpoint on 127.0.0.1 that Mono's SqlClient logs into
	/// (SQL or integrated login; the SSPI token is taken as it comes) and that runs each batch,
	/// procedure call and sp_executesql it receives against the MariaDB database of the same name,
	/// through ODBC. Only what the mineTix callers send: procedure calls bound by parameter name,
	/// "exec name @a, @b" texts and plain SELECTs with @parameters; rows, the return status,
	/// affected-row counts and errors come back as SqlClient expects them.
	/// Settings (environment): MINETIX_STANDIN_PORT (1433), MINETIX_DB_HOST (127.0.0.1),
	/// MINETIX_DB_USER / MINETIX_DB_PASSWORD (minetix / minetix), MINETIX_ODBC_DRIVER (MariaDB Unicode).
	/// </summary>
	public static class SqlServerStandIn
	{
		#region settings
		static string Setting(string name, string fallback)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(value) ? fallback : value;
		}

		static readonly string DbHost = Setting("MINETIX_DB_HOST", "127.0.0.1");
		static readonly string DbUser = Setting("MINETIX_DB_USER", "minetix");
		static readonly string DbPassword = Setting("MINETIX_DB_PASSWORD", "minetix");
		static readonly string OdbcDriver = Setting("MINETIX_ODBC_DRIVER", "MariaDB Unicode");
		#endregion

		public static int Main(string[] args)
		{
			int port = int.Parse(Setting("MINETIX_STANDIN_PORT", "1433"));
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + port + ", MariaDB at " + DbHost);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Thread thread = new Thread(() => new Session(client).Run());
				thread.IsBackground = true;
				thread.Start();
			}
		}

		internal static string OdbcConnectionString(string database)
		{
			// OPTION=2 reports matched rows as affected, as SQL Server counts them.
			return "DRIVER={" + OdbcDriver + "};SERVER=" + DbHost + ";DATABASE=" + database + ";USER=" + DbUser
				+ ";PASSWORD=" + DbPassword + ";OPTION=2;";
		}
	}

	/// <summary>
	/// Raised for errors that go back to the client as an ERROR token.
	/// </summary>
	class SqlError : Exception
	{
		public readonly int Number;
		public SqlError(int number, string message) : base(message) { Number = number; }
	}

	class Parameter
	{
		public string Name;
		public object Value;
	}

	class Session
	{
		#region TDS constants
		const byte PacketSqlBatch = 0x01, PacketRpc = 0x03, PacketReply = 0x04, PacketAttention = 0x06,
			PacketLogin7 = 0x10, PacketPreLogin = 0x12;
		const byte TokenColMetadata = 0x81, TokenError = 0xAA, TokenLoginAck = 0xAD, TokenRow = 0xD1,
			TokenEnvChange = 0xE3, TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF,
			TokenReturnStatus = 0x79;
		const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
		const ushort CmdSelect = 0xC1, CmdUpdate = 0xC5, CmdExec = 0xE0;
		const byte TypeIntN = 0x26, TypeBitN = 0x68, TypeFltN = 0x6D, TypeDateTimeN = 0x6F, TypeNVarChar = 0xE7,
			TypeVarChar = 0xA7, TypeNChar = 0xEF, TypeChar = 0xAF, TypeDateTime2N = 0x2A, TypeDateN = 0x28,
			TypeDecimalN = 0x6A, TypeNumericN = 0x6C, TypeMoneyN = 0x6E, TypeGuid = 0x24, TypeBigVarBinary = 0xA5,
			TypeBigBinary = 0xAD;
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		const int PacketSize = 4096;
		#endregion

		readonly TcpClient _client;
		readonly NetworkStream _stream;
		OdbcConnection _db;
		string _database = string.Empty;
		Dictionary<string, string> _tables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		MemoryStream _reply = new MemoryStream();

		public Session(TcpClient client)
		{
			_client = client;
			_stream = client.GetStream();
		}

		public void Run()
		{
			try
			{
				byte type;
				byte[] message;
				while (ReadMessage(out type, out message))
				{
					_reply.SetLength(0);
					switch (type)
					{
						case PacketPreLogin:
							SendPreLogin();
							continue;
						case PacketLogin7:
							Login(message);
							break;
						case PacketSqlBatch:
							Batch(message);
							break;
						case PacketRpc:
							Rpc(message);
							break;
						case PacketAttention:
							Done(TokenDone, DoneAttention, 0, 0);
							break;
						default:
							return;
					}
					Flush();
				}
			}
			catch (IOException)
			{
			}
			catch (SocketException)
			{
			}
			finally
			{
				if (_db != null)
				{
					_db.Close();
				}
				_client.Close();
			}
		}

		#region packets
		bool ReadMessage(out byte type, out byte[] message)
		{
			MemoryStream body = new MemoryStream();
			type = 0;
			message = null;
			byte[] header = new byte[8];
			while (true)
			{
				if (!ReadExactly(header, 8))
				{
					return false;
				}
				type = header[0];
				int length = (header[2] << 8) | header[3];
				byte[] data = new byte[length - 8];
				if (!ReadExactly(data, data.Length))
				{
					return false;
				}
				body.Write(data, 0, data.Length);
				if ((header[1] & 0x01) != 0)
				{
					break;
				}
			}
			message = body.ToArray();
			return true;
		}

		bool ReadExactly(byte[] buffer, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = _stream.Read(buffer, read, count - read);
				if (n <= 0)
				{
					return false;
				}
				read += n;
			}
			return true;
		}

		void Flush()
		{
			byte[] data = _reply.ToArray();
			int offset = 0;
			byte packetId = 1;
			do
			{
				int chunk = Math.Min(PacketSize - 8, data.Length - offset);
				bool last = offset + chunk >= data.Length;
				byte[] packet = new byte[chunk + 8];
				packet[0] = PacketReply;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)((chunk + 8) >> 8);
				packet[3] = (byte)(chunk + 8);
				packet[6] = packetId++;
				Buffer.BlockCopy(data, offset, packet, 8, chunk);
				_stream.Write(packet, 0, packet.Length);
				offset += chunk;
			}
			while (offset < data.Length);
			_reply.SetLength(0);
		}

		void SendPreLogin()
		{
			// VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS
			byte[][] values = { new byte[] { 15, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
			// Encryption is answered as not supported (0x02), so the session is never encrypted,
			// where SQL Server can offer encryption.
			byte[] tokens = { 0, 1, 2, 3, 4 };
			int offset = tokens.Length * 5 + 1;
			for (int i = 0; i < tokens.Length; i++)
			{
				_reply.WriteByte(tokens[i]);
				WriteUInt16BE(offset);
				WriteUInt16BE(values[i].Length);
				offset += values[i].Length;
			}
			_reply.WriteByte(0xFF);
			foreach (byte[] value in values)
			{
				_reply.Write(value, 0, value.Length);
			}
			Flush();
		}
		#endregion

		#region login
		void Login(byte[] login)
		{
			string user = LoginString(login, 40);
			string database = LoginString(login, 68);
			// No password is checked here either: the ODBC login always uses the MINETIX_DB_USER
			// credentials, whereas SQL Server authenticates the login itself.
			int sspiLength = BitConverter.ToUInt16(login, 80);
			if (sspiLength > 0)
			{
				// Integrated login: the client got its Kerberos ticket from the local realm; the
				// stand-in takes the token as it comes.
				user = Environment.UserName;
			}
			try
			{
				OdbcConnection db = new OdbcConnection(SqlServerStandIn.OdbcConnectionString(database));
				db.Open();
				_db = db;
				_database = database;
				LoadTableNames();
			}
			catch (OdbcException)
			{
				Error(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
				Error(18456, 14, "Login failed for user '" + user + "'.");
				Done(TokenDone, DoneError, 0, 0);
				return;
			}

			// ENVCHANGE database, collation, packet size
			EnvChange(1, database, "master");
			byte[] collation = new byte[] { 7, 5 }.Concat(Collation);
			WriteToken(TokenEnvChange, collation.Concat(new byte[] { 0 }));
			// The packet size is fixed at 4096, with the old value given as the same, whatever
			// size the client asked for in its login; SQL Server takes the size from the request.
			EnvChange(4, PacketSize.ToString(), PacketSize.ToString());

			MemoryStream ack = new MemoryStream();
			ack.WriteByte(1);
			ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
			WriteBVarChar(ack, "Microsoft SQL Server");
			ack.Write(new byte[] { 15, 0, 0, 0 }, 0, 4);
			WriteToken(TokenLoginAck, ack.ToArray());
			Done(TokenDone, 0, 0, 0);
		}

		static string LoginString(byte[] login, int position)
		{
			int offset = BitConverter.ToUInt16(login, position);
			int length = BitConverter.ToUInt16(login, position + 2);
			return Encoding.Unicode.GetString(login, offset, length * 2);
		}

		void LoadTableNames()
		{
			_tables.Clear();
			OdbcCommand command = new OdbcCommand("SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = ?", _db);
			command.Parameters.AddWithValue("schema", _database);
			using (OdbcDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					_tables[reader.GetString(0)] = reader.GetString(0);
				}
			}
		}
		#endregion

		#region requests
		void Batch(byte[] message)
		{
			int position = SkipAllHeaders(message);
			string text = Encoding.Unicode.GetString(message, position, message.Length - position);
			try
			{
				Statement(text, new List<Parameter>());
				Done(TokenDone, 0, 0, 0);
			}
			catch (SqlError ex)
			{
				Error(ex.Number, 16, ex.Message);
				Done(TokenDone, DoneError, 0, 0);
			}
		}

		void Rpc(byte[] message)
		{
			int position = SkipAllHeaders(message);
			string procedure;
			int nameLength = BitConverter.ToUInt16(message, position);
			position += 2;
			if (nameLength == 0xFFFF)
			{
				int procId = BitConverter.ToUInt16(message, position);
				position += 2;
				// Only procedure ID 10 is mapped. Any other well-known procedure ID, which SQL
				// Server would run, becomes a name such as "#12", and CallProcedure then reports
				// it as not found.
				procedure = procId == 10 ? "sp_executesql" : "#" + procId;
			}
			else
			{
				procedure = Encoding.Unicode.GetString(message, position, nameLength * 2);
				position += nameLength * 2;
			}
			position += 2; // option flags

			List<Parameter> parameters = new List<Parameter>();
			while (position < message.Length)
			{
				Parameter parameter = new Parameter();
				int length = message[position++];
				parameter.Name = Encoding.Unicode.GetString(message, position, length * 2);
				position += length * 2;
				// The flags are skipped, so output parameters are taken as inputs and no values
				// are sent back for them, unlike SQL Server, which returns them after the call.
				position++; // status flags
				parameter.Value = ReadValue(message, ref position);
				parameters.Add(parameter);
			}

			try
			{
				if (procedure == "sp_executesql")
				{
					string text = (string)parameters[0].Value;
					// The second parameter, the declaration list, is ignored: parameters are found
					// by name only, and types come from the values as sent.
					Statement(text, parameters.GetRange(2, parameters.Count - 2));
					ReturnStatus(0);
					Done(TokenDoneProc, 0, CmdExec, 0);
				}
				else
				{
					// The counts went out with the DONEINPROC tokens; SqlClient adds up every count.
					CallProcedure(procedure, parameters, null);
					// The return status is always 0 on success, where SQL Server sends the
					// procedure's RETURN value.
					ReturnStatus(0);
					Done(TokenDoneProc, 0, CmdExec, 0);
				}
			}
			catch (SqlError ex)
			{
				Error(ex.Number, 16, ex.Message);
				ReturnStatus(-6);
				Done(TokenDoneProc, DoneError, CmdExec, 0);
			}
		}

		static int SkipAllHeaders(byte[] message)
		{
			return BitConverter.ToInt32(message, 0);
		}

		/// <summary>
		/// Runs one statement: "exec name args" becomes a procedure call, anything else runs as
		/// MariaDB text with the @parameters bound by position.
		/// </summary>
		void Statement(string text, List<Parameter> parameters)
		{
			Match exec = Regex.Match(text, @"^\s*exec(?:ute)?\s+([\w\.\[\]]+)\s*(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (exec.Success)
			{
				List<object> arguments = new List<object>();
				foreach (string argument in exec.Groups[2].Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					arguments.Add(Argument(argument.Trim(), parameters));
				}
				CallProcedure(exec.Groups[1].Value, null, arguments);
				return;
			}

			List<object> values = new List<object>();
			string sql = Regex.Replace(text, @"@(\w+)|\[(\w+)\]|\bdbo\.|\b\w+\b", m =>
			{
				if (m.Groups[1].Success)
				{
					values.Add(Lookup(parameters, m.Groups[1].Value).Value);
					return "?";
				}
				if (m.Groups[2].Success)
				{
					return TableName(m.Groups[2].Value);
				}
				if (m.Value.Equals("dbo.", StringComparison.OrdinalIgnoreCase))
				{
					return string.Empty;
				}
				return TableName(m.Value);
			});
			OdbcCommand command = new OdbcCommand(sql, _db);
			foreach (object value in values)
			{
				command.Parameters.Add(OdbcValue(value));
			}
			Execute(command);
		}

		object Argument(string argument, List<Parameter> parameters)
		{
			if (argument.StartsWith("@"))
			{
				return Lookup(parameters, argument.Substring(1)).Value;
			}
			if (argument.Equals("null", StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			if (argument.StartsWith("'") || argument.StartsWith("N'"))
			{
				return argument.Substring(argument.IndexOf('\'') + 1).TrimEnd('\'').Replace("''", "'");
			}
			return long.Parse(argument, CultureInfo.InvariantCulture);
		}

		static Parameter Lookup(List<Parameter> parameters, string name)
		{
			foreach (Parameter parameter in parameters)
			{
				if (parameter.Name.TrimStart('@').Equals(name, StringComparison.OrdinalIgnoreCase))
				{
					return parameter;
				}
			}
			throw new SqlError(137, "Must declare the scalar variable \"@" + name + "\".");
		}

		string TableName(string word)
		{
			string table;
			return _tables.TryGetValue(word, out table) ? table : word;
		}

		/// <summary>
		/// Calls a MariaDB procedure. Named parameters are matched to the procedure's parameters by
		/// name, positional arguments by position; parameters left out are passed as NULL.
		/// Returns the affected-row count, or -1 when the call only returned rows.
		/// </summary>
		int CallProcedure(string name, List<Parameter> named, List<object> positional)
		{
			name = name.Replace("[", string.Empty).Replace("]", string.Empty);
			if (name.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase))
			{
				name = name.Substring(4);
			}

			List<string> declaredNames = new List<string>();
			List<string> declaredTypes = new List<string>();
			OdbcCommand lookup = new OdbcCommand("SELECT PARAMETER_NAME, DATA_TYPE FROM information_schema.PARAMETERS "
				+ "WHERE SPECIFIC_SCHEMA = ? AND SPECIFIC_NAME = ? AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", _db);
			lookup.Parameters.AddWithValue("schema", _database);
			lookup.Parameters.AddWithValue("name", name);
			bool found = false;
			using (OdbcDataReader reader = lookup.ExecuteReader())
			{
				while (reader.Read())
				{
					declaredNames.Add(reader.GetString(0));
					declaredTypes.Add(reader.GetString(1));
				}
			}
			OdbcCommand exists = new OdbcCommand("SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = ? AND ROUTINE_NAME = ?", _db);
			exists.Parameters.AddWithValue("schema", _database);
			exists.Parameters.AddWithValue("name", name);
			found = Convert.ToInt32(exists.ExecuteScalar()) > 0;
			if (!found)
			{
				throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
			}

			object[] values = new object[declaredNames.Count];
			if (named != null)
			{
				foreach (Parameter parameter in named)
				{
					int index = declaredNames.FindIndex(n => n.Equals(parameter.Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
					if (index < 0)
					{
						throw new SqlError(8145, parameter.Name + " is not a parameter for procedure " + name + ".");
					}
					values[index] = parameter.Value;
				}
			}
			else
			{
				if (positional.Count > declaredNames.Count)
				{
					throw new SqlError(8144, "Procedure or function " + name + " has too many arguments specified.");
				}
				positional.CopyTo(values);
			}

			StringBuilder call = new StringBuilder("{call " + name + "(");
			OdbcCommand command = new OdbcCommand();
			command.Connection = _db;
			for (int i = 0; i < values.Length; i++)
			{
				call.Append(i == 0 ? "?" : ",?");
				object value = values[i];
				// SQL Server converts a string argument to a datetime parameter itself (us_english).
				if (value is string && (declaredTypes[i] == "datetime" || declaredTypes[i] == "date"))
				{
					value = DateTime.Parse((string)value, CultureInfo.GetCultureInfo("en-US"));
				}
				command.Parameters.Add(OdbcValue(value));
			}
			call.Append(")}");
			command.CommandText = call.ToString();
			int affected = Execute(command);
			Console.WriteLine(_database + ": " + name + " (" + affected + " rows affected)");
			return affected;
		}

		static OdbcParameter OdbcValue(object value)
		{
			OdbcParameter parameter = new OdbcParameter();
			if (value == null)
			{
				parameter.Value = DBNull.Value;
			}
			else if (value is DateTime)
			{
				parameter.OdbcType = OdbcType.DateTime;
				parameter.Value = value;
			}
			else
			{
				parameter.Value = value;
			}
			return parameter;
		}

		/// <summary>
		/// Sends every result set of the command, each closed by a DONEINPROC token with its row
		/// count, and returns the affected-row count of the statements that changed rows (-1 if none).
		/// </summary>
		int Execute(OdbcCommand command)
		{
			// Every MariaDB error comes back as number 50000 with severity 16 (set in Batch and
			// Rpc), not the number SQL Server would give for the same fault.
			int affected = -1;
			try
			{
				using (OdbcDataReader reader = command.ExecuteReader())
				{
					do
					{
						if (reader.FieldCount > 0)
						{
							SendResultSet(reader);
						}
					}
					while (reader.NextResult());
					affected = reader.RecordsAffected;
				}
			}
			catch (OdbcException ex)
			{
				// The driver's "[ma-x][server]" prefixes are not part of the server's message.
				throw new SqlError(50000, Regex.Replace(ex.Errors.Count > 0 ? ex.Errors[0].Message : ex.Message, @"^(\[[^\]]*\])+", string.Empty));
			}
			if (affected >= 0)
			{
				Done(TokenDoneInProc, DoneMore | DoneCount, CmdUpdate, affected);
			}
			return affected;
		}
		#endregion

		#region result sets
		void SendResultSet(OdbcDataReader reader)
		{
			int count = reader.FieldCount;
			Type[] types = new Type[count];
			MemoryStream meta = new MemoryStream();
			meta.WriteByte(TokenColMetadata);
			WriteUInt16(meta, count);
			for (int i = 0; i < count; i++)
			{
				types[i] = reader.GetFieldType(i);
				WriteUInt32(meta, 0);       // user type
				WriteUInt16(meta, 0x0009);  // nullable, updateable unknown
				Type type = types[i];
				if (type == typeof(int) || type == typeof(uint) || type == typeof(ushort))
				{
					meta.WriteByte(TypeIntN); meta.WriteByte(4);
				}
				else if (type == typeof(short) || type == typeof(sbyte))
				{
					meta.WriteByte(TypeIntN); meta.WriteByte(2);
				}
				else if (type == typeof(byte))
				{
					meta.WriteByte(TypeIntN); meta.WriteByte(1);
				}
				else if (type == typeof(long) || type == typeof(ulong))
				{
					meta.WriteByte(TypeIntN); meta.WriteByte(8);
				}
				else if (type == typeof(bool))
				{
					meta.WriteByte(TypeBitN); meta.WriteByte(1);
				}
				else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
				{
					// Decimal columns are sent as 8-byte floats, so a value beyond a double's
					// precision is rounded, where SQL Server sends a decimal type.
					meta.WriteByte(TypeFltN); meta.WriteByte(8);
				}
				else if (type == typeof(DateTime))
				{
					meta.WriteByte(TypeDateTimeN); meta.WriteByte(8);
				}
				else
				{
					// Any type not listed above goes out as nvarchar(max) text made by
					// Convert.ToString, whatever the column's real type.
					types[i] = typeof(string);
					meta.WriteByte(TypeNVarChar);
					WriteUInt16(meta, 0xFFFF);
					meta.Write(Collation, 0, Collation.Length);
				}
				WriteBVarChar(meta, reader.GetName(i));
			}
			byte[] metaBytes = meta.ToArray();
			_reply.Write(metaBytes, 0, metaBytes.Length);

			int rows = 0;
			while (reader.Read())
			{
				rows++;
				_reply.WriteByte(TokenRow);
				for (int i = 0; i < count; i++)
				{
					WriteColumnValue(types[i], reader.IsDBNull(i) ? null : reader.GetValue(i));
				}
			}
			Done(TokenDoneInProc, DoneMore | DoneCount, CmdSelect, rows);
		}

		void WriteColumnValue(Type type, object value)
		{
			if (type == typeof(string))
			{
				if (value == null)
				{
					WriteUInt64(_reply, ulong.MaxValue);
					return;
				}
				byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
				WriteUInt64(_reply, (ulong)text.Length);
				if (text.Length > 0)
				{
					WriteUInt32(_reply, (uint)text.Length);
					_reply.Write(text, 0, text.Length);
				}
				WriteUInt32(_reply, 0);
				return;
			}
			if (value == null)
			{
				_reply.WriteByte(0);
				return;
			}
			byte[] data;
			if (type == typeof(int) || type == typeof(uint) || type == typeof(ushort))
			{
				data = BitConverter.GetBytes(Convert.ToInt32(value));
			}
			else if (type == typeof(short) || type == typeof(sbyte))
			{
				data = BitConverter.GetBytes(Convert.ToInt16(value));
			}
			else if (type == typeof(byte))
			{
				data = new[] { (byte)value };
			}
			else if (type == typeof(long) || type == typeof(ulong))
			{
				data = BitConverter.GetBytes(Convert.ToInt64(value));
			}
			else if (type == typeof(bool))
			{
				data = new[] { (byte)((bool)value ? 1 : 0) };
			}
			else if (type == typeof(DateTime))
			{
				DateTime time = (DateTime)value;
				int days = (time.Date - new DateTime(1900, 1, 1)).Days;
				uint ticks = (uint)Math.Round(time.TimeOfDay.TotalMilliseconds * 0.3);
				data = new byte[8];
				Buffer.BlockCopy(BitConverter.GetBytes(days), 0, data, 0, 4);
				Buffer.BlockCopy(BitConverter.GetBytes(ticks), 0, data, 4, 4);
			}
			else
			{
				data = BitConverter.GetBytes(Convert.ToDouble(value));
			}
			_reply.WriteByte((byte)data.Length);
			_reply.Write(data, 0, data.Length);
		}
		#endregion

		#region parameter values
		/// <summary>
		/// Reads TYPE_INFO and the value of one RPC parameter.
		/// </summary>
		static object ReadValue(byte[] m, ref int p)
		{
			byte type = m[p++];
			switch (type)
			{
				case TypeIntN:
				case TypeBitN:
				case TypeFltN:
				case TypeDateTimeN:
				case TypeMoneyN:
				case TypeGuid:
				{
					p++; // max length
					int length = m[p++];
					if (length == 0)
					{
						return null;
					}
					object value = FixedValue(type, m, p, length);
					p += length;
					return value;
				}
				case TypeDecimalN:
				case TypeNumericN:
				{
					p++;
					p++; // precision
					int scale = m[p++];
					int length = m[p++];
					if (length == 0)
					{
						return null;
					}
					bool positive = m[p] == 1;
					decimal value = 0;
					for (int i = length - 1; i >= 1; i--)
					{
						value = value * 256 + m[p + i];
					}
					p += length;
					value = value / (decimal)Math.Pow(10, scale);
					return positive ? value : -value;
				}
				case TypeDateN:
				{
					int length = m[p++];
					if (length == 0)
					{
						return null;
					}
					int days = m[p] | (m[p + 1] << 8) | (m[p + 2] << 16);
					p += 3;
					return new DateTime(1, 1, 1).AddDays(days);
				}
				case TypeDateTime2N:
				{
					int scale = m[p++];
					int length = m[p++];
					if (length == 0)
					{
						return null;
					}
					long time = 0;
					for (int i = length - 4; i >= 0; i--)
					{
						time = time * 256 + m[p + i];
					}
					int days = m[p + length - 3] | (m[p + length - 2] << 8) | (m[p + length - 1] << 16);
					p += length;
					return new DateTime(1, 1, 1).AddDays(days).AddTicks(time * (long)Math.Pow(10, 7 - scale));
				}
				case TypeNVarChar:
				case TypeVarChar:
				case TypeNChar:
				case TypeChar:
				case TypeBigVarBinary:
				case TypeBigBinary:
				{
					int maxLength = BitConverter.ToUInt16(m, p);
					p += 2;
					bool text = type != TypeBigVarBinary && type != TypeBigBinary;
					if (text)
					{
						p += 5; // collation
					}
					byte[] data;
					if (maxLength == 0xFFFF)
					{
						ulong total = BitConverter.ToUInt64(m, p);
						p += 8;
						if (total == ulong.MaxValue)
						{
							return null;
						}
						MemoryStream chunks = new MemoryStream();
						while (true)
						{
							int chunk = BitConverter.ToInt32(m, p);
							p += 4;
							if (chunk == 0)
							{
								break;
							}
							chunks.Write(m, p, chunk);
							p += chunk;
						}
						data = chunks.ToArray();
					}
					else
					{
						int length = BitConverter.ToUInt16(m, p);
						p += 2;
						if (length == 0xFFFF)
						{
							return null;
						}
						data = new byte[length];
						Buffer.BlockCopy(m, p, data, 0, length);
						p += length;
					}
					if (!text)
					{
						return data;
					}
					return type == TypeNVarChar || type == TypeNChar ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(1252).GetString(data);
				}
				default:
					throw new SqlError(50000, "The stand-in does not take parameters of TDS type 0x" + type.ToString("X2") + ".");
			}
		}

		static object FixedValue(byte type, byte[] m, int p, int length)
		{
			switch (type)
			{
				case TypeIntN:
					switch (length)
					{
						case 1: return m[p];
						case 2: return BitConverter.ToInt16(m, p);
						case 4: return BitConverter.ToInt32(m, p);
						default: return BitConverter.ToInt64(m, p);
					}
				case TypeBitN:
					return m[p] != 0;
				case TypeFltN:
					return length == 4 ? (double)BitConverter.ToSingle(m, p) : BitConverter.ToDouble(m, p);
				case TypeDateTimeN:
					if (length == 4)
					{
						return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, p)).AddMinutes(BitConverter.ToUInt16(m, p + 2));
					}
					return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, p + 4) / 0.3));
				case TypeMoneyN:
					if (length == 4)
					{
						return BitConverter.ToInt32(m, p) / 10000m;
					}
					return (((long)BitConverter.ToInt32(m, p) << 32) | BitConverter.ToUInt32(m, p + 4)) / 10000m;
				default:
					byte[] guid = new byte[16];
					Buffer.BlockCopy(m, p, guid, 0, 16);
					return new Guid(guid).ToString();
			}
		}
		#endregion

		#region tokens
		void Done(byte token, ushort status, ushort command, long count)
		{
			_reply.WriteByte(token);
			WriteUInt16(_reply, status);
			WriteUInt16(_reply, command);
			WriteUInt64(_reply, (ulong)Math.Max(count, 0));
		}

		void ReturnStatus(int status)
		{
			_reply.WriteByte(TokenReturnStatus);
			WriteUInt32(_reply, (uint)status);
		}

		void Error(int number, byte severity, string message)
		{
			MemoryStream error = new MemoryStream();
			WriteUInt32(error, (uint)number);
			error.WriteByte(1);
			error.WriteByte(severity);
			WriteUInt16(error, message.Length);
			byte[] text = Encoding.Unicode.GetBytes(message);
			error.Write(text, 0, text.Length);
			// The server name, procedure name and line number are fixed (localhost, empty, 1), not
			// those of the failing statement as SQL Server reports them.
			WriteBVarChar(error, "localhost");
			WriteBVarChar(error, string.Empty);
			WriteUInt32(error, 1);
			WriteToken(TokenError, error.ToArray());
		}

		void EnvChange(byte type, string newValue, string oldValue)
		{
			MemoryStream change = new MemoryStream();
			change.WriteByte(type);
			WriteBVarChar(change, newValue);
			WriteBVarChar(change, oldValue);
			WriteToken(TokenEnvChange, change.ToArray());
		}

		void WriteToken(byte token, byte[] data)
		{
			_reply.WriteByte(token);
			WriteUInt16(_reply, data.Length);
			_reply.Write(data, 0, data.Length);
		}

		static void WriteBVarChar(Stream stream, string value)
		{
			stream.WriteByte((byte)value.Length);
			byte[] text = Encoding.Unicode.GetBytes(value);
			stream.Write(text, 0, text.Length);
		}

		void WriteUInt16BE(int value)
		{
			_reply.WriteByte((byte)(value >> 8));
			_reply.WriteByte((byte)value);
		}

		static void WriteUInt16(Stream stream, int value)
		{
			stream.Write(BitConverter.GetBytes((ushort)value), 0, 2);
		}

		static void WriteUInt32(Stream stream, uint value)
		{
			stream.Write(BitConverter.GetBytes(value), 0, 4);
		}

		static void WriteUInt64(Stream stream, ulong value)
		{
			stream.Write(BitConverter.GetBytes(value), 0, 8);
		}
		#endregion
	}

	static class ByteArrayExtensions
	{
		public static byte[] Concat(this byte[] first, byte[] second)
		{
			byte[] result = new byte[first.Length + second.Length];
			Buffer.BlockCopy(first, 0, result, 0, first.Length);
			Buffer.BlockCopy(second, 0, result, first.Length, second.Length);
			return result;
		}
	}
}
