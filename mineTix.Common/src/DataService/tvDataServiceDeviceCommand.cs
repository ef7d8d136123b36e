/*
 * Reads and writes serial device command rows, and their option rows, in a SQL Server driver
 * library chosen by a data source selector. Save picks insert or update by whether DeviceCommandID
 * is zero. Both paths then bring the stored options in line with the in-memory list: stored
 * options whose IDs are not in the list are deleted, then every listed option is stamped with the
 * command's ID and saved. Reads map columns by ordinal position, and each loaded command fetches
 * its options with a further query, so loading N commands costs N+1 queries. The SQLDriver*
 * methods call separate stored procedures keyed by manufacturer, driver name and version.
 */
using System.Data.SqlClient;
using mineTix.Common.Driver;

namespace mineTix.Common.DataService
{
	/// <summary>
	/// The private constructor leaves only the static members usable. Each method opens its own
	/// connection and closes it before returning.
	/// </summary>
	public class tvDataServiceDeviceCommand
	{
		#region Constructor
		private tvDataServiceDeviceCommand()
		{
		}
		#endregion

		/// <summary>
		/// A DeviceCommandID of zero marks a command not yet stored. For example, ID 0 goes to
		/// insert, which writes the new identity back into deviceCommand through ref, while ID 42
		/// goes to update.
		/// </summary>
		public static bool SQLDeviceCommandSave(int dataSourceSelector, ref tvDeviceCommandSerial deviceCommand)
		{
			var save = false;
			if (deviceCommand.DeviceCommandID == 0)
			{
				save = SQLDriverSaveInsert(dataSourceSelector, ref deviceCommand);
			}
			else
			{
				save = SQLDriverSaveUpdate(dataSourceSelector, ref deviceCommand);
			}
			return save;
		}

		public static bool SQLDeviceCommandDelete(int dataSourceSelector, ref tvDeviceCommandSerial deviceCommand)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("DataServiceDeviceCommandDelete", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			// Only the ID is sent. The result is true when at least one row was affected, so an ID
			// that no longer exists gives false.
			sqlCommand.Parameters.AddWithValue("@DeviceCommandID", deviceCommand.DeviceCommandID);
			sqlConnection.Open();
			var returnVal = sqlCommand.ExecuteNonQuery();
			sqlConnection.Close();
			return returnVal > 0;
		}

		public static tvDeviceCommandSerial SQLGetDeviceCommandSerialByID(int dataSourceSelector, int deviceCommandID)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			// The ID is an int, so its text goes straight into the query. The columns come back in
			// table order, which GetDeviceCommandSerialFromDataReader reads by ordinal.
			SqlCommand sqlCommand = new SqlCommand("select * from DeviceCommandCollection where DeviceCommandID = " + deviceCommandID.ToString(), sqlConnection);
			SqlDataReader sqlReader;
			// Stays null when no row matches, so callers get null for an unknown ID.
			var deviceCommand = default(tvDeviceCommandSerial);
			sqlCommand.CommandType = System.Data.CommandType.Text;
			sqlConnection.Open();
			sqlReader = sqlCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);

			if (sqlReader.Read())
			{
				// The mapping runs a second query for the options on a separate connection while
				// this reader is still open.
				deviceCommand = GetDeviceCommandSerialFromDataReader(dataSourceSelector, ref sqlReader);
			}
			sqlConnection.Close();
			return deviceCommand;
		}

		public static tvDeviceCommandCollection SQLGetDeviceCommandCollectionByDeviceBaseID(int dataSourceSelector, int deviceBaseID)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			// Ordering by CommandDataType and then CommandIndex groups the commands of one type
			// together in index order.
			SqlCommand sqlCommand = new SqlCommand("select * from DeviceCommandCollection where DeviceBaseID = " + deviceBaseID.ToString() + " ORDER BY CommandDataType, CommandIndex", sqlConnection);
			SqlDataReader sqlReader;
			// An empty collection, not null, is returned when the device base has no commands.
			var deviceCommandCollection = new tvDeviceCommandCollection();
			sqlCommand.CommandType = System.Data.CommandType.Text;
			sqlConnection.Open();
			sqlReader = sqlCommand.ExecuteReader();
			while (sqlReader.Read())
			{
				deviceCommandCollection.Add(GetDeviceCommandSerialFromDataReader(dataSourceSelector, ref sqlReader));
			}
			sqlConnection.Close();
			return deviceCommandCollection;
		}

		#region DriverSave
		private static bool SQLDriverSaveInsert(int dataSourceSelector, ref tvDeviceCommandSerial deviceCommand)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("DataServiceDeviceCommandSerialAdd", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SetParametersForInsert(ref sqlCommand, ref deviceCommand);
			sqlConnection.Open();
			try
			{
				// ExecuteScalar returns the first column of the first row, so the procedure must
				// select the new identity. A null result converts to 0, which makes this method
				// return false.
				deviceCommand.DeviceCommandID = System.Convert.ToInt32(sqlCommand.ExecuteScalar());
			}
			catch (SqlException)
			{
				// A SqlException ends the insert here, before any options are written, and the ID
				// keeps the value it had before the call.
				sqlConnection.Close();
				return false;
			}

			sqlConnection.Close();

			// Options are saved only after the parent ID is known, because each option is stamped
			// with it. Whether the option saves succeed does not change the return value.
			SQLDeviceCommandSaveCommandOptions(dataSourceSelector, ref deviceCommand);

			return deviceCommand.DeviceCommandID != 0;
		}

		private static bool SQLDriverSaveUpdate(int dataSourceSelector, ref tvDeviceCommandSerial deviceCommand)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("DataServiceDeviceCommandSerialUpdate", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SetParametersForUpdate(ref sqlCommand, ref deviceCommand);
			sqlConnection.Open();
			var returnValue = 0;
			try
			{
				// A SqlException is swallowed, so returnValue stays 0 and the options below are
				// still saved.
				returnValue = sqlCommand.ExecuteNonQuery();
			}
			catch (SqlException)
			{
			}
			sqlConnection.Close();

			SQLDeviceCommandSaveCommandOptions(dataSourceSelector, ref deviceCommand);

			// Success means the procedure reported exactly two affected rows. For example, a count
			// of 1 returns false even though a row changed.
			return returnValue == 2;
		}

		/// <summary>
		/// The insert sends DeviceBaseID, which the update parameters leave out, so an update never
		/// moves a command to another device base.
		/// </summary>
		private static void SetParametersForInsert(ref SqlCommand command, ref tvDeviceCommandSerial deviceCommand)
		{
			command.Parameters.AddWithValue("@DeviceBaseID", deviceCommand.DeviceBaseID);
			// CommandChar goes into CommandDataType, the column that
			// GetDeviceCommandSerialFromDataReader later reads back as a single character.
			command.Parameters.AddWithValue("@CommandDataType", deviceCommand.CommandChar);
			command.Parameters.AddWithValue("@CommandIndex", deviceCommand.CommandIndex);
			command.Parameters.AddWithValue("@CommandName", deviceCommand.Name);
			command.Parameters.AddWithValue("@Transmit", deviceCommand.Transmit);
			command.Parameters.AddWithValue("@Receive", deviceCommand.Receive);
			command.Parameters.AddWithValue("@Operation", deviceCommand.Operation);
			command.Parameters.AddWithValue("@IntegerOperation", deviceCommand.IntegerOperation);
			command.Parameters.AddWithValue("@IntegerTransmit", deviceCommand.IntegerTransmit);
			command.Parameters.AddWithValue("@IntegerOperational", deviceCommand.IntegerOperational);
		}

		private static void SetParametersForUpdate(ref SqlCommand command, ref tvDeviceCommandSerial deviceCommand)
		{
			command.Parameters.AddWithValue("@DeviceCommandID", deviceCommand.DeviceCommandID);
			command.Parameters.AddWithValue("@CommandDataType", deviceCommand.CommandChar);
			command.Parameters.AddWithValue("@CommandIndex", deviceCommand.CommandIndex);
			command.Parameters.AddWithValue("@CommandName", deviceCommand.Name);
			command.Parameters.AddWithValue("@Transmit", deviceCommand.Transmit);
			command.Parameters.AddWithValue("@Receive", deviceCommand.Receive);
			command.Parameters.AddWithValue("@Operation", deviceCommand.Operation);
			command.Parameters.AddWithValue("@IntegerOperation", deviceCommand.IntegerOperation);
			command.Parameters.AddWithValue("@IntegerTransmit", deviceCommand.IntegerTransmit);
			command.Parameters.AddWithValue("@IntegerOperational", deviceCommand.IntegerOperational);
		}

		private static bool SQLDeviceCommandSaveCommandOptions(int dataSourceSelector, ref tvDeviceCommandSerial deviceCommand)
		{
			// Deleting first means the comparison sees only options that were stored before this
			// save. The method returns true whatever the two steps do.
			SQLDeviceCommandSaveChildrenDelete(dataSourceSelector, ref deviceCommand);
			SQLDeviceCommandSaveChildrenSave(dataSourceSelector, ref deviceCommand);
			return true;
		}

		private static bool SQLDeviceCommandSaveChildrenDelete(int dataSourceSelector, ref tvDeviceCommandSerial deviceCommand)
		{
			// The stored options are read fresh from the database, not taken from the in-memory
			// command.
			var oldDeviceCommandOptionCollection = tvDataServiceDeviceCommandOption.SQLDeviceCommandOptionGetByCommandID(dataSourceSelector, deviceCommand.DeviceCommandID);
			var shouldDelete = true;
			foreach (tvDeviceCommandSerialOption oldDeviceCommandOption in oldDeviceCommandOptionCollection)
			{
				// A stored option is kept if any in-memory option has the same ID. For example,
				// stored IDs 5, 6, 7 against in-memory IDs 5, 7, 0 delete only 6; the 0 is a new
				// option inserted in the next step.
				shouldDelete = true;
				foreach (tvDeviceCommandSerialOption newDeviceCommandOption in deviceCommand.Options)
				{
					if (oldDeviceCommandOption.DeviceCommandOptionID == newDeviceCommandOption.DeviceCommandOptionID)
					{
						shouldDelete = false;
						break;
					}
				}
				if (shouldDelete)
				{
					// A foreach iteration variable cannot be passed by ref, so it is copied into a
					// local first.
					tvDeviceCommandSerialOption oldDeviceCommandOption1 = oldDeviceCommandOption;
					tvDataServiceDeviceCommandOption.SQLDeviceCommandOptionDelete(dataSourceSelector, ref oldDeviceCommandOption1);
				}
			}
			return true;
		}

		private static void SQLDeviceCommandSaveChildrenSave(int dataSourceSelector, ref tvDeviceCommandSerial deviceCommand)
		{
			for (int i = 0; i < deviceCommand.Options.Count; i++)
			{
				// The cast converts each element to the serial option type that the option save
				// expects.
				var commandOption = (tvDeviceCommandSerialOption)deviceCommand.Options[i];
				// Stamping the parent ID here is what ties options to a command that was just
				// inserted and had no ID before.
				commandOption.DeviceCommandID = deviceCommand.DeviceCommandID;
				// An option with ID 0 is inserted and any other is updated. The result of each
				// save is ignored.
				tvDataServiceDeviceCommandOption.SQLDeviceCommandOptionSave(dataSourceSelector, ref commandOption);
			}
		}

		/// <summary>
		/// Ordinals used: 0 is the command ID, 1 the device base, 5 the type character, 6 the
		/// index, 7 the string given to the constructor, 8 and 9 transmit and receive, 10 the
		/// operation, and 11 to 13 the nullable integer fields. Columns 2 to 4 are not read.
		/// </summary>
		private static tvDeviceCommandSerial GetDeviceCommandSerialFromDataReader(int dataSourceSelector, ref SqlDataReader dataReader)
		{
			var commandType = new char[] { ' ' };
			var opMode = string.Empty;
			// One character from column 5 is copied into the buffer. Its code, cast to byte,
			// becomes the tvDeviceCommandType; for example 'A' gives 65.
			dataReader.GetChars(5, 0, commandType, 0, 1);
			byte commandDataType = (byte)(commandType[0]);
			opMode = dataReader.GetString(7);
			tvDeviceCommandSerial deviceCommand = new tvDeviceCommandSerial((tvDeviceCommandType)commandDataType, opMode);
			deviceCommand.DeviceCommandID = dataReader.GetInt32(0);
			deviceCommand.DeviceBaseID = dataReader.GetInt32(1);
			deviceCommand.CommandIndex = dataReader.GetInt32(6);
			deviceCommand.Transmit = dataReader.GetString(8);
			deviceCommand.Receive = dataReader.GetString(9);
			deviceCommand.Operation = dataReader.GetInt32(10);
			// NULL in these three columns becomes 0 or an empty string instead of throwing.
			deviceCommand.IntegerOperation = dataReader.IsDBNull(11) ? 0 : dataReader.GetInt32(11);
			deviceCommand.IntegerTransmit = dataReader.IsDBNull(12) ? string.Empty : dataReader.GetString(12);
			deviceCommand.IntegerOperational = dataReader.IsDBNull(13) ? string.Empty : dataReader.GetString(13);
			// This is the extra per-command query that loads the options.
			deviceCommand.Options = tvDataServiceDeviceCommandOption.SQLDeviceCommandOptionGetByCommandID(dataSourceSelector, deviceCommand.DeviceCommandID);
			return deviceCommand;
		}
		#endregion

		public static bool SQLGetCollection(int dataSourceSelector, ref tvDeviceCommandCollection deviceCommandCollection)
		{
			// Empty strings stand in for the filters the caller did not give. All of these
			// overloads return true.
			SQLGetCollection(dataSourceSelector, ref deviceCommandCollection, string.Empty, string.Empty, string.Empty);
			return true;
		}

		public static bool SQLGetCollection(int dataSourceSelector, ref tvDeviceCommandCollection deviceCommandCollection, string manufacturer)
		{
			SQLGetCollection(dataSourceSelector, ref deviceCommandCollection, manufacturer, string.Empty, string.Empty);
			return true;
		}

		public static bool SQLGetCollection(int dataSourceSelector, ref tvDeviceCommandCollection deviceCommandCollection, string manufacturer, string driverName)
		{
			SQLGetCollection(dataSourceSelector, ref deviceCommandCollection, manufacturer, driverName, string.Empty);
			return true;
		}

		/// <summary>
		/// Appends the commands of every driver matching the filters, and the shorter overloads all
		/// end here.
		/// </summary>
		public static bool SQLGetCollection(int dataSourceSelector, ref tvDeviceCommandCollection deviceCommandCollection, string manufacturer, string driverName, string version)
		{
			// Results are appended without clearing, so items already in the caller's collection
			// stay.
			var deviceBaseCollection = new tvDeviceBaseCollection();
			tvDataServiceDevice.SQLGetCollection(dataSourceSelector, ref deviceBaseCollection, manufacturer, driverName, version);
			foreach (tvDeviceBase deviceBase in deviceBaseCollection)
			{
				// Each matching device base costs one command query plus one option query per
				// command.
				foreach (IDeviceCommand deviceCommand in SQLGetDeviceCommandCollectionByDeviceBaseID(dataSourceSelector, deviceBase.DeviceBaseID))
				{
					deviceCommandCollection.Add(deviceCommand);
				}
			}
			return true;
		}

		public static bool SQLDriverAdd(int dataSourceSelector, string manufacturer, string driverName, string version, tvDeviceCommandSerial deviceCommandSerial)
		{
			SqlConnection sqlConnection = new SqlConnection();
			sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			// Unlike the methods above, these driver methods open the connection before building
			// the command. Any exception reaches the caller, and on success they return true.
			sqlConnection.Open();
			SqlCommand sqlCommand = new SqlCommand("DataServiceDeviceCommandAdd", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SetParametersForAdd(ref sqlCommand, manufacturer, driverName, version, deviceCommandSerial);
			sqlCommand.ExecuteNonQuery();
			sqlConnection.Close();

			return true;
		}

		/// <summary>
		/// PortType is sent as the short 0, and all eight flags are sent as false. The integer
		/// fields, the device base and the options are not sent.
		/// </summary>
		private static void SetParametersForAdd(ref SqlCommand addCommandSerial, string manufacturer, string driverName, string version, tvDeviceCommandSerial deviceCommandSerial)
		{
			addCommandSerial.Parameters.AddWithValue("@Manufacturer", manufacturer);
			addCommandSerial.Parameters.AddWithValue("@DriverName", driverName);
			addCommandSerial.Parameters.AddWithValue("@Version", version);
			addCommandSerial.Parameters.AddWithValue("@PortType", (short)0);
			addCommandSerial.Parameters.AddWithValue("@CommandDataType", deviceCommandSerial.CommandChar);
			addCommandSerial.Parameters.AddWithValue("@CommandIndex", deviceCommandSerial.CommandIndex);
			addCommandSerial.Parameters.AddWithValue("@CommandName", deviceCommandSerial.Name);
			addCommandSerial.Parameters.AddWithValue("@AllowTransmit", false);
			addCommandSerial.Parameters.AddWithValue("@CheckForReturn", false);
			addCommandSerial.Parameters.AddWithValue("@AllowDuringPowerOff", false);
			addCommandSerial.Parameters.AddWithValue("@UseReturnLengthValue", false);
			addCommandSerial.Parameters.AddWithValue("@DataConvert", false);
			addCommandSerial.Parameters.AddWithValue("@ReportError", false);
			addCommandSerial.Parameters.AddWithValue("@ReturnReceivedValue", false);
			addCommandSerial.Parameters.AddWithValue("@IncludeChecksum", false);
			addCommandSerial.Parameters.AddWithValue("@Transmit", deviceCommandSerial.Transmit);
			addCommandSerial.Parameters.AddWithValue("@Receive", deviceCommandSerial.Receive);
			addCommandSerial.Parameters.AddWithValue("@Operation", deviceCommandSerial.Operation);
		}

		public static bool SQLDriverUpdate(int dataSourceSelector, string manufacturer, string driverName, string version, tvDeviceCommandSerial deviceCommandSerial)
		{
			// Passes false for test.
			return SQLDriverUpdate(dataSourceSelector, manufacturer, driverName, version, deviceCommandSerial, false);
		}

		public static bool SQLDriverUpdate(int dataSourceSelector, string manufacturer, string driverName, string version, tvDeviceCommandSerial deviceCommandSerial, bool test)
		{
			SqlConnection sqlConnection = new SqlConnection();
			sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			sqlConnection.Open();
			SqlCommand sqlCommand = new SqlCommand("DataServiceDeviceCommandUpdate", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SetParametersForUpdate(dataSourceSelector, ref sqlCommand, manufacturer, driverName, version, deviceCommandSerial);
			sqlCommand.ExecuteNonQuery();
			sqlConnection.Close();

			return true;
		}

		/// <summary>
		/// This overload differs from the one SQLDriverSaveUpdate uses by its leading int. It sends
		/// DeviceCommandID plus the same fixed PortType and flag values as the add.
		/// </summary>
		private static void SetParametersForUpdate(int dataSourceSelector, ref SqlCommand updateCommandSerial, string manufacturer, string driverName, string version, tvDeviceCommandSerial deviceCommandSerial)
		{
			updateCommandSerial.Parameters.AddWithValue("@DeviceCommandID", deviceCommandSerial.DeviceCommandID);
			updateCommandSerial.Parameters.AddWithValue("@Manufacturer", manufacturer);
			updateCommandSerial.Parameters.AddWithValue("@DriverName", driverName);
			updateCommandSerial.Parameters.AddWithValue("@Version", version);
			updateCommandSerial.Parameters.AddWithValue("@PortType", (short)0);
			updateCommandSerial.Parameters.AddWithValue("@CommandDataType", deviceCommandSerial.CommandChar);
			updateCommandSerial.Parameters.AddWithValue("@CommandIndex", deviceCommandSerial.CommandIndex);
			updateCommandSerial.Parameters.AddWithValue("@CommandName", deviceCommandSerial.Name);
			updateCommandSerial.Parameters.AddWithValue("@AllowTransmit", false);
			updateCommandSerial.Parameters.AddWithValue("@CheckForReturn", false);
			updateCommandSerial.Parameters.AddWithValue("@AllowDuringPowerOff", false);
			updateCommandSerial.Parameters.AddWithValue("@UseReturnLengthValue", false);
			updateCommandSerial.Parameters.AddWithValue("@DataConvert", false);
			updateCommandSerial.Parameters.AddWithValue("@ReportError", false);
			updateCommandSerial.Parameters.AddWithValue("@ReturnReceivedValue", false);
			updateCommandSerial.Parameters.AddWithValue("@IncludeChecksum", false);
			updateCommandSerial.Parameters.AddWithValue("@Operation", deviceCommandSerial.Operation);
			updateCommandSerial.Parameters.AddWithValue("@Transmit", deviceCommandSerial.Transmit);
			updateCommandSerial.Parameters.AddWithValue("@Receive", deviceCommandSerial.Receive);
		}

		public static bool SQLDriverDelete(int dataSourceSelector, string manufacturer, string driverName, string version, tvDeviceCommandSerial deviceCommandSerial)
		{
			SqlConnection sqlConnection = new SqlConnection();
			sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			sqlConnection.Open();
			// Calls the same stored procedure as SQLDeviceCommandDelete, but also sends
			// manufacturer, driver name, version and command name.
			SqlCommand sqlCommand = new SqlCommand("DataServiceDeviceCommandDelete", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SetParametersForDelete(ref sqlCommand, manufacturer, driverName, version, deviceCommandSerial);
			sqlCommand.ExecuteNonQuery();
			sqlConnection.Close();

			return true;
		}

		private static void SetParametersForDelete(ref SqlCommand deleteCommandSerial, string manufacturer, string driverName, string version, tvDeviceCommandSerial deviceCommandSerial)
		{
			deleteCommandSerial.Parameters.AddWithValue("@DeviceCommandID", deviceCommandSerial.DeviceCommandID);
			deleteCommandSerial.Parameters.AddWithValue("@Manufacturer", manufacturer);
			deleteCommandSerial.Parameters.AddWithValue("@DriverName", driverName);
			deleteCommandSerial.Parameters.AddWithValue("@Version", version);
			deleteCommandSerial.Parameters.AddWithValue("@CommandName", deviceCommandSerial.Name);
		}

	}
}
