/*
 * Reads and saves state-group rows, each a GUID key with a display name of up to 50 characters.
 * The adapter builder wires select, upsert and delete commands to one shared connection and
 * transaction. The Update overloads save a DataTable's changes either on a new connection they
 * then dispose or on a caller's connection and transaction. The parameterless and connection-only
 * builders pass a null transaction.
 */
using System.Data;

using System.Data.Common;

using System.Data.SqlClient;



namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		public static SqlDataAdapter Get_tblCCS_SA_StateGroupAdapter()
		{
			return Get_tblCCS_SA_StateGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblCCS_SA_StateGroupAdapter(SqlConnection connection)
		{
			return Get_tblCCS_SA_StateGroupAdapter(connection, null);
		}

		public static SqlDataAdapter Get_tblCCS_SA_StateGroupAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			adapter.SelectCommand.CommandText = "SELECT [StateGroupID], [DisplayName] FROM tblCCS_SA_StateGroup";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// This is an upsert keyed on StateGroupID: an Added row whose id is already stored
			// overwrites that row's DisplayName instead of adding a row, so inserting the same id
			// twice leaves one row holding the later name.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [StateGroupID] FROM [tblCCS_SA_StateGroup] WHERE [StateGroupID] = @" +
				"StateGroupID) UPDATE [tblCCS_SA_StateGroup] SET [DisplayName] = @DisplayName WHERE" +
				" [StateGroupID] = @StateGroupID ELSE INSERT INTO [tblCCS_SA_StateGroup] ([StateGr" +
				"oupID], [DisplayName]) VALUES (@StateGroupID, @DisplayName);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));
			// With Size 50, a longer DisplayName is cut to 50 characters when it is sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
			// This is the same text as the insert, keyed on the row's current StateGroupID. If a
			// Modified row's id was changed to one that is not stored yet, a new row is inserted
			// and the row under the old id stays.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [StateGroupID] FROM [tblCCS_SA_StateGroup] WHERE [StateGroupID] = @" +
				"StateGroupID) UPDATE [tblCCS_SA_StateGroup] SET [DisplayName] = @DisplayName WHERE" +
				" [StateGroupID] = @StateGroupID ELSE INSERT INTO [tblCCS_SA_StateGroup] ([StateGr" +
				"oupID], [DisplayName]) VALUES (@StateGroupID, @DisplayName);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
			// Deletes by the id the row held before it was deleted.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SA_StateGroup] WHERE [StateGroupID] = @StateGroupID";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));
			return adapter;
		}

		public static void Update_tblCCS_SA_StateGroup(DataTable table)
		{
			// Creates a fresh connection from ConnectionUtilty.GetConnectionString on each call,
			// and both the adapter and that connection are disposed when the save ends.
			SqlDataAdapter adapter = Get_tblCCS_SA_StateGroupAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblCCS_SA_StateGroup(table, adapter);
			}
		}

		public static void Update_tblCCS_SA_StateGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblCCS_SA_StateGroupAdapter(connection, transaction);
			Update_tblCCS_SA_StateGroup(table, adapter);
		}

		public static void Update_tblCCS_SA_StateGroup(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
	}
}
