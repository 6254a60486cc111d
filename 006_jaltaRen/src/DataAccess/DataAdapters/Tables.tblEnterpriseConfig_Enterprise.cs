/*
 * Writes the pending changes in a DataTable back to SQL Server through a SqlDataAdapter, and
 * builds adapters for a related table. All three Update overloads end in the adapter overload.
 * They differ only in who owns the connection: the table-only overload disposes it, while the
 * connection-and-transaction overload leaves both to the caller.
 */
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        #region public static void Update(System.Data.DataTable table)
        public static void Update_tblEnterpriseConfig_Enterprise(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblEnterpriseConfig_EnterpriseAdapter();
            // Disposing the select command's connection and then the adapter releases what the
            // adapter factory created, even if Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblEnterpriseConfig_Enterprise(table, adapter);
            }
        }
        #endregion Update(System.Data.DataTable table)

        #region public static void Update(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        public static void Update_tblEnterpriseConfig_Enterprise(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblEnterpriseConfig_EnterpriseAdapter(connection, transaction);
            // No using here, so the caller's connection and transaction stay open for more work
            // and for commit or rollback.
            Update_tblEnterpriseConfig_Enterprise(table, adapter);
        }
        #endregion Update(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)

        #region public static void Update(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        public static void Update_tblEnterpriseConfig_Enterprise(DataTable table, SqlDataAdapter adapter)
        {
            // Sends an insert, update or delete for each changed row according to its RowState;
            // unchanged rows send nothing.
            adapter.Update(table);
        }
        #endregion public static void Update(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)

        #region public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_NodeAdapter()
        public static SqlDataAdapter Get_tblEnterpriseConfig_NodeAdapter()
        {
            // Opens a new connection from the configured string with no transaction, which the
            // caller must dispose.
            return Get_tblEnterpriseConfig_NodeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        #endregion public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_NodeAdapter()

        #region public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_NodeAdapter(System.Data.SqlClient.SqlConnection connection)
        public static SqlDataAdapter Get_tblEnterpriseConfig_NodeAdapter(SqlConnection connection)
        {
            return Get_tblEnterpriseConfig_NodeAdapter(connection, null);
        }
        #endregion public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_NodeAdapter(System.Data.SqlClient.SqlConnection connection)
    }
}
