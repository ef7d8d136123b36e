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
        /// Runs the model-group query with a null argument; the collection passed in is not filled
        /// by this method.
        /// </summary>
        public static bool SQLGetCollection(int dataSourceSelector, ref tvDeviceManufacturerModelCollection deviceManufacturerModels)
        {
            SqlConnection connection;
            connection = new SqlConnection(mineTix.Common.Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            connection.Open();
            SqlCommand cmd = new SqlCommand("exec DataServiceGetManufacturerModelGroups null", connection);
            cmd.CommandType = CommandType.Text;
            SqlDataReader dataReader = cmd.ExecuteReader();
	        // Rows are read and discarded, so the reader is drained before it is closed.
	        while (dataReader.Read())	        {
		
	        }
            dataReader.Close();
            connection.Close();
            // Returns true whenever the query runs without throwing.
            return true;
        }
        #endregion
        #endregion
    }
}
