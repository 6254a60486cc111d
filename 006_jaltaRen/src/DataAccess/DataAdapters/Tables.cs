/*
 * Gets a SqlDataAdapter for a table by name, delegating to a three-argument overload.
 */
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        public static SqlDataAdapter Get_AdapterByTableName(string tableName, SqlConnection connection)
        {
            // Passes null as the third argument; that overload decides how null is handled.
            return Get_AdapterByTableName(tableName, connection, null);
        }

    }
}
