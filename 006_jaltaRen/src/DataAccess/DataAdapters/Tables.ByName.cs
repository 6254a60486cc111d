using System.Data.SqlClient;
using System.Reflection;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Finds the table's Get_&lt;tableName&gt;Adapter(connection, transaction) factory and builds its
        /// adapter on the given connection and transaction; null when no adapter is written for the table.
        /// </summary>
        public static SqlDataAdapter Get_AdapterByTableName(string tableName, SqlConnection connection, SqlTransaction transaction)
        {
            MethodInfo factory = typeof(Tables).GetMethod("Get_" + tableName + "Adapter", BindingFlags.Public | BindingFlags.Static,
                null, new[] { typeof(SqlConnection), typeof(SqlTransaction) }, null);
            return factory == null ? null : (SqlDataAdapter)factory.Invoke(null, new object[] { connection, transaction });
        }
    }
}
