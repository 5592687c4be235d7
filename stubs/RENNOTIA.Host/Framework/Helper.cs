// Stand-in for the host ERP's database helper (RENNOTIA.Framework.Helper): only the members the parts call.
using System.Data.SqlClient;

namespace RENNOTIA.Framework.Helper
{
    public static class DatabaseHelper
    {
        /// <summary>A new command on the connection, which is not opened here; a timeout of 0 means no limit.</summary>
        public static SqlCommand CreateCommand(SqlConnection connection, int timeout)
        {
            return new SqlCommand { Connection = connection, CommandTimeout = timeout };
        }
    }
}
