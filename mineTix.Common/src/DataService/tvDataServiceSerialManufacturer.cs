///===========================================================================================================
///tvDataServiceSerialManufacturer
///===========================================================================================================
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace mineTix.Common.DataService
{
    public class tvDataServiceSerialManufacturer
    {
        /*======================================================================================================
        Data Service Serial Manufacturer
        ======================================================================================================*/
        #region tvDataService
        private tvDataServiceSerialManufacturer()
        {
        }
        #endregion

        #region GetSerialManufacturer
        #region SQL Server Methods
        /// <summary>
        /// Loads serial manufacturers from the database chosen by dataSourceSelector and appends
        /// one tvSerialManufacturer per row, built from a smallint in column 0 and a string in
        /// column 1. The caller's collection is not cleared first.
        /// </summary>
        public static bool SQLGetCollection(int dataSourceSelector, ref tvSerialManufacturerCollection serialManufacturers)
        {
            SqlConnection connection;
            connection = new SqlConnection(mineTix.Common.Helpers.tvMineTixDriverLibraryConnectionHelper.MineTixDriverLibraryDataSourceSelector(dataSourceSelector));
            connection.Open();
            // The procedure is run as a text batch, which is why CommandType is Text rather than
            // StoredProcedure.
            SqlCommand cmd = new SqlCommand("exec DataServiceGetSerialManufacturerCollection", connection);
            cmd.CommandType = CommandType.Text;
            SqlDataReader dataReader = cmd.ExecuteReader();
            while (dataReader.Read())
            {
                // A NULL or differently typed value in either column throws here, ending the
                // method with an exception.
                serialManufacturers.Add(new tvSerialManufacturer(dataReader.GetInt16(0), dataReader.GetString(1)));
            }
            dataReader.Close();
            connection.Close();
            // True means the reader was read to the end, possibly with zero rows; errors throw
            // rather than return false.
            return true;
        }
        #endregion
        #endregion
    }
}
