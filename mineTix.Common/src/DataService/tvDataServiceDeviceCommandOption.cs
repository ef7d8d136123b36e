/*
 * Reads and writes option rows that belong to a device command, in the library database picked by
 * the selector. tvDataServiceDeviceCommand drives it: it reads the options when loading a command,
 * and during a command save it deletes stale options and then saves the rest. Save picks insert or
 * update by whether DeviceCommandOptionID is zero, and delete resets that ID to zero, so saving
 * the same object again inserts it as a new row. Rows are mapped by column ordinal.
 */
using System.Data.SqlClient;
using mineTix.Common.Driver;

namespace mineTix.Common.DataService
{
	public class tvDataServiceDeviceCommandOption
	{
		#region Instantiation
		/// <summary>
		/// The constructor is public, but every member is static, so an instance adds nothing.
		/// </summary>
		public tvDataServiceDeviceCommandOption()
		{

		}
		#endregion

		#region Methods
		/// <summary>
		/// Saves a device command option.
		/// </summary>
		public static bool SQLDeviceCommandOptionSave(int dataSourceSelector, ref tvDeviceCommandSerialOption commandOption)
		{
			var save = false;
			// A zero ID means the option has no row yet. For example, 0 goes to insert and 12 goes
			// to update.
			if (commandOption.DeviceCommandOptionID == 0)
			{
				save = SQLDeviceCommandOptionSaveInsert(dataSourceSelector, ref commandOption);
			}
			else
			{
				save = SQLDeviceCommandOptionSaveUpdate(dataSourceSelector, ref commandOption);
			}
			return save;
		}

		/// <summary>
		/// Deletes a device command option.
		/// </summary>
		public static bool SQLDeviceCommandOptionDelete(int dataSourceSelector, ref tvDeviceCommandSerialOption commandOption)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("DeviceCommandOptionDelete", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			sqlCommand.Parameters.AddWithValue("@DeviceCommandOptionID", commandOption.DeviceCommandOptionID);
			sqlConnection.Open();
			var returnVal = sqlCommand.ExecuteNonQuery();
			sqlConnection.Close();
			// The ID is reset whatever the affected count was, so a later Save treats this object
			// as new and inserts it.
			commandOption.DeviceCommandOptionID = 0;
			// True only when exactly one row was removed.
			return returnVal == 1;
		}

		public static bool SQLDeviceCommandOptionDeleteByCommandID(int dataSourceSelector, int commandID)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("DeviceCommandOptionCollectionDeleteByCommandID", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			sqlCommand.Parameters.AddWithValue("@DeviceCommandID", commandID);
			sqlConnection.Open();
			var returnVal = sqlCommand.ExecuteNonQuery();
			sqlConnection.Close();
			// Removes every option of the command. A command with no options gives false.
			return returnVal > 0;
		}

		/// <summary>
		/// Returns a serial command option.
		/// </summary>
		public static tvDeviceCommandSerialOption SQLDeviceCommandOptionGetByCommandOptionID(int dataSourceSelector, int commandOptionID)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("SELECT * FROM DeviceCommandOptionCollection WHERE DeviceCommandOptionID = " + commandOptionID.ToString(), sqlConnection);
			SqlDataReader sqlReader;
			// Stays null when no row has this ID.
			var deviceCommandOption = default(tvDeviceCommandSerialOption);
			sqlCommand.CommandType = System.Data.CommandType.Text;
			sqlConnection.Open();
			sqlReader = sqlCommand.ExecuteReader(System.Data.CommandBehavior.SingleRow);

			if (sqlReader.Read())
			{
				deviceCommandOption = GetDeviceCommandOptionSerialFromDataReader(ref sqlReader);
			}
			sqlConnection.Close();
			return deviceCommandOption;
		}

		/// <summary>
		/// Returns a collection of command options by command id.
		/// </summary>
		public static tvDeviceCommandOptionCollection SQLDeviceCommandOptionGetByCommandID(int dataSourceSelector, int commandID)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			// There is no ORDER BY, so options come back in whatever order the server returns
			// them.
			SqlCommand sqlCommand = new SqlCommand("SELECT * FROM DeviceCommandOptionCollection WHERE DeviceCommandID = " + commandID.ToString(), sqlConnection);
			SqlDataReader sqlReader;
			var deviceCommandOptionCollection = new tvDeviceCommandOptionCollection();
			sqlCommand.CommandType = System.Data.CommandType.Text;
			sqlConnection.Open();
			sqlReader = sqlCommand.ExecuteReader();

			while (sqlReader.Read())
			{
				// An empty collection is returned when the command has no options.
				deviceCommandOptionCollection.Add(GetDeviceCommandOptionSerialFromDataReader(ref sqlReader));
			}
			sqlConnection.Close();
			return deviceCommandOptionCollection;
		}

		#region Save Helpers
		private static bool SQLDeviceCommandOptionSaveInsert(int dataSourceSelector, ref tvDeviceCommandSerialOption commandOption)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("DeviceCommandOptionSerialAdd", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SetParametersForInsert(ref sqlCommand, ref commandOption);
			sqlConnection.Open();
			// The procedure must select the new identity. A null scalar becomes 0 and makes the
			// method return false, and a SqlException is not caught here, so it reaches the
			// caller.
			commandOption.DeviceCommandOptionID = System.Convert.ToInt32(sqlCommand.ExecuteScalar());
			sqlConnection.Close();

			return commandOption.DeviceCommandOptionID != 0;
		}

		private static bool SQLDeviceCommandOptionSaveUpdate(int dataSourceSelector, ref tvDeviceCommandSerialOption commandOption)
		{
			SqlConnection sqlConnection = new SqlConnection(Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
			SqlCommand sqlCommand = new SqlCommand("DeviceCommandOptionSerialUpdate", sqlConnection);
			sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SetParametersForUpdate(ref sqlCommand, ref commandOption);
			sqlConnection.Open();
			var returnVal = sqlCommand.ExecuteNonQuery();
			sqlConnection.Close();

			// True only when exactly one row was updated.
			return returnVal == 1;
		}

		/// <summary>
		/// Insert leaves out the option ID, which the database assigns, while update sends it to
		/// pick the row.
		/// </summary>
		private static void SetParametersForInsert(ref SqlCommand command, ref tvDeviceCommandSerialOption commandOption)
		{
			command.Parameters.AddWithValue("@DeviceCommandID", commandOption.DeviceCommandID);
			command.Parameters.AddWithValue("@CommandOptionIndex", commandOption.CommandOptionIndex);
			command.Parameters.AddWithValue("@CommandOptionName", commandOption.Name);
			command.Parameters.AddWithValue("@Operation", commandOption.Operation);
			command.Parameters.AddWithValue("@Transmit", commandOption.Transmit);
			command.Parameters.AddWithValue("@Receive", commandOption.Receive);
			command.Parameters.AddWithValue("@Feedback", commandOption.Feedback);
		}

		private static void SetParametersForUpdate(ref SqlCommand command, ref tvDeviceCommandSerialOption commandOption)
		{
			command.Parameters.AddWithValue("@DeviceCommandOptionID", commandOption.DeviceCommandOptionID);
			command.Parameters.AddWithValue("@DeviceCommandID", commandOption.DeviceCommandID);
			command.Parameters.AddWithValue("@CommandOptionIndex", commandOption.CommandOptionIndex);
			command.Parameters.AddWithValue("@CommandOptionName", commandOption.Name);
			command.Parameters.AddWithValue("@Operation", commandOption.Operation);
			command.Parameters.AddWithValue("@Transmit", commandOption.Transmit);
			command.Parameters.AddWithValue("@Receive", commandOption.Receive);
			command.Parameters.AddWithValue("@Feedback", commandOption.Feedback);
		}

		private static tvDeviceCommandSerialOption GetDeviceCommandOptionSerialFromDataReader(ref SqlDataReader dataReader)
		{
			// Reads ordinals 0, 1 and 6 to 11. Columns 2 to 5 are not read.
			return new tvDeviceCommandSerialOption
			{
				DeviceCommandOptionID = dataReader.GetInt32(0),
				DeviceCommandID = dataReader.GetInt32(1),
				CommandOptionIndex = dataReader.GetInt32(6),
				Name = dataReader.GetString(7),
				Operation = dataReader.GetInt32(8),
				Transmit = dataReader.GetString(9),
				Receive = dataReader.GetString(10),
				Feedback = dataReader.GetString(11),
			};
		}
		#endregion
		#endregion
	}
}
