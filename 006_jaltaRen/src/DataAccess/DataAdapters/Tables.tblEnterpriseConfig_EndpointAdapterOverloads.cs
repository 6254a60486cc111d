/*
 * Shorter overloads for the endpoint-table adapter: one creates a new, unopened connection from
 * the configured connection string, the other takes the caller's connection. Both pass a null
 * transaction.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_EndpointAdapter()
        {
            return Get_tblEnterpriseConfig_EndpointAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_EndpointAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblEnterpriseConfig_EndpointAdapter(connection, null);
        }
    }
}
