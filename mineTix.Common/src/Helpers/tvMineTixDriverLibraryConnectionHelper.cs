/*
 * Supplies fixed SqlClient-style connection strings that use Windows integrated authentication.
 * One string is for the MineTix database. Four are for the driver library database and are picked
 * by a numeric selector, which combines main or test database with the shared server or the local
 * default instance.
 */
namespace mineTix.Common.Helpers
{
    public class tvMineTixDriverLibraryConnectionHelper
    {
        public tvMineTixDriverLibraryConnectionHelper()
        {
        }

        public static string MineTixConnectionString()
        {
            return "Persist Security Info=False;Integrated Security=SSPI;database=MineTix;server=dbserver.example";
        }

        /// <summary>
        /// Selector 1 gives the main database on the shared server, 2 the test database on the
        /// shared server, 3 the main database on (local), and 4 the test database on (local).
        /// </summary>
        public static string MineTixDriverLibraryDataSourceSelector(int dataSourceSelector)
        {
            switch (dataSourceSelector)
            {
                case 1:
                {
                    return MineTixDriverLibraryServerConnectionString();
                }
                case 2:
                {
                    return MineTixDriverLibraryTestServerConnectionString();
                }
                case 3:
                {
                    return MineTixDriverLibraryLocalConnectionString();
                }
                case 4:
                {
                    return MineTixDriverLibraryTestLocalConnectionString();
                }
                default:
                {
                    // Any other selector, such as 0 or 5, yields an empty string instead of
                    // throwing, so callers need to check the result before opening a connection.
                    return string.Empty;
                }
            }
        }

        private static string MineTixDriverLibraryServerConnectionString()
        {
            return "Persist Security Info=False;Integrated Security=SSPI;database=MineTixDriverLibrary;server=dbserver.example";
        }
        
        private static string MineTixDriverLibraryTestServerConnectionString()
        {
            return "Persist Security Info=False;Integrated Security=SSPI;database=MineTixDriverLibraryTest;server=dbserver.example";
        }

        private static string MineTixDriverLibraryLocalConnectionString()
        {
            return "Persist Security Info=False;Integrated Security=SSPI;database=MineTixDriverLibrary;server=(local)";
        }

        private static string MineTixDriverLibraryTestLocalConnectionString()
        {
            return "Persist Security Info=False;Integrated Security=SSPI;database=MineTixDriverLibraryTest;server=(local)";
        }
    }
}
