///===========================================================================================================
///tvDataServiceManufacturer
///===========================================================================================================
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace mineTix.Common.DataService
{
    public class tvDataServiceManufacturer
    {
        /*======================================================================================================
        Data Service Manufacturer
        ======================================================================================================*/
        #region tvDataService
        private tvDataServiceManufacturer()
        {
        }
        #endregion

        #region GetManufacturer

        #region SQL Server Methods
        /// <summary>
        /// Opens a connection chosen by dataSourceSelector, runs the manufacturer procedure and
        /// appends one tvManufacturer per row to the caller's collection. Existing entries are
        /// kept, so calling twice adds each row twice.
        /// </summary>
        public static bool SQLGetCollection(int dataSourceSelector, ref tvManufacturerCollection manufacturers)
        {
            SqlConnection connection;
            connection = new SqlConnection(mineTix.Common.Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            connection.Open();
            SqlCommand cmd = new SqlCommand("exec DataServiceGetManufacturerCollection", connection);
            cmd.CommandType = CommandType.Text;
            SqlDataReader dataReader = cmd.ExecuteReader();
            while (dataReader.Read())
            {
                // Column 0 must be a smallint, read with GetInt16, and column 1 a string. A NULL
                // or another column type throws, which leaves the method before true is returned.
                manufacturers.Add(new tvManufacturer(dataReader.GetInt16(0), dataReader.GetString(1)));
            }
            dataReader.Close();
            connection.Close();
            // True is returned whenever the loop finishes, including for zero rows; failures show
            // up only as exceptions.
            return true;
        }
        #endregion
        #endregion
    }
}
