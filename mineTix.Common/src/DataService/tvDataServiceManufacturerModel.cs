///===========================================================================================================
///tvDataServiceManufacturerModel
///===========================================================================================================
using System.Data;
using System.Data.SqlClient;

namespace mineTix.Common.DataService
{
    public class tvDataServiceManufacturerModel
    {
        /*======================================================================================================
        Data Service Manufacturer Model
        ======================================================================================================*/
        #region tvDataService
        private tvDataServiceManufacturerModel()
        {
        }
        #endregion

        #region GetManufacturer

        #region SQL Server Methods
        /// <summary>
        /// Runs the model-group query with a null argument (every manufacturer) and appends one
        /// model group per row (manufacturer name and model group) to the given collection.
        /// </summary>
        public static bool SQLGetCollection(int dataSourceSelector, ref tvDeviceManufacturerModelCollection deviceManufacturerModels)
        {
            SqlConnection connection;
            // The connection string comes from the helper keyed by dataSourceSelector, the same
            // lookup the other SQL collection loaders here use.
            connection = new SqlConnection(mineTix.Common.Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            connection.Open();
            SqlCommand cmd = new SqlCommand("exec DataServiceGetManufacturerModelGroups null", connection);
            cmd.CommandType = CommandType.Text;
            SqlDataReader dataReader = cmd.ExecuteReader();
	        while (dataReader.Read())	        {
		        // Column 0 is skipped. Columns 1 and 2 must be non-NULL strings or GetString
		        // throws. Each entry gets tvDeviceType.DefaultConfiguration as its device type
		        // whatever the row holds.
		        deviceManufacturerModels.Add(new tvDeviceManufacturerModel(tvDeviceType.DefaultConfiguration, dataReader.GetString(1), dataReader.GetString(2)));
	        }
            dataReader.Close();
            connection.Close();
            // Returns true for any result set that reads through, even an empty one. A connection
            // or query failure throws instead, so false is never returned.
            return true;
        }
        #endregion
        #endregion
    }
}
