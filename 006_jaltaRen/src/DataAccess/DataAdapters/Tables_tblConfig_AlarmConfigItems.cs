/*
 * Overloads that obtain the tblConfig_AlarmConfigItems adapter, either on a new unopened
 * connection from the configured connection string or on a given connection, always passing a null
 * transaction.
 */
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		public static SqlDataAdapter Get_tblConfig_AlarmConfigItemsAdapter()
		{
			return Get_tblConfig_AlarmConfigItemsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		public static SqlDataAdapter Get_tblConfig_AlarmConfigItemsAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblConfig_AlarmConfigItemsAdapter(connection, null);
		}
	}
}
