/*
 * Creates the data adapter for tblConfig_ScoringStopTerm, whose rows hold a Term string plus audit
 * columns, and saves DataTable changes through it. The three-argument Get method builds the
 * select, the shared upsert text for inserts and updates, and the delete by Pkey, all on one
 * connection and transaction. The other Get overloads default the connection and transaction, and
 * the Update overloads choose who owns the connection before calling adapter.Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Returns an adapter on a fresh, closed connection that the caller must dispose together
		/// with the adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ScoringStopTermAdapter()
		{
			return Get_tblConfig_ScoringStopTermAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Passes a null transaction, so the connection must not have an open transaction when the
		/// adapter runs.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ScoringStopTermAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblConfig_ScoringStopTermAdapter(connection, null);
		}
		/// <summary>
		/// A null transaction is allowed. The one connection is set on all four commands, so the
		/// caller's open or closed state carries over to each of them.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ScoringStopTermAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// These eight column names are the ones the parameters below read, so a table filled
			// from this select can be saved through the same adapter.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Term], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_ScoringStopTerm";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Used for Added rows. Checking Pkey first lets a new row whose key already exists
			// update the stored Term and audit columns instead of hitting a duplicate-key error.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ScoringStopTerm] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ScoringStopTerm] SET [Term] = @Term, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ScoringStopTerm] ([Pkey], [Term], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Term, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The fourth argument is the DataTable column feeding each parameter; if a column with
			// that name is missing from the table, Update throws.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Term", System.Data.SqlDbType.NVarChar, 255, "Term"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// Audit user names here are NVarChar, capped at 255 characters per value as sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Used for Modified rows with the insert's text, so a row deleted from the database by
			// someone else after loading is recreated rather than skipped.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ScoringStopTerm] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ScoringStopTerm] SET [Term] = @Term, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ScoringStopTerm] ([Pkey], [Term], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Term, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Term", System.Data.SqlDbType.NVarChar, 255, "Term"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Deletes by Pkey only; a key already gone leaves zero rows affected, which the
			// adapter raises as a DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ScoringStopTerm] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
		/// <summary>
		/// The using blocks dispose the adapter and the shared connection it created, also when
		/// Update throws.
		/// </summary>
		public static void Update_tblConfig_ScoringStopTerm(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_ScoringStopTermAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_ScoringStopTerm(table, adapter);
			}
		}
		/// <summary>
		/// Works inside the caller's transaction and leaves the adapter and connection undisposed,
		/// so the caller commits or rolls back.
		/// </summary>
		public static void Update_tblConfig_ScoringStopTerm(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_ScoringStopTermAdapter(connection, transaction);
			Update_tblConfig_ScoringStopTerm(table, adapter);
		}
		/// <summary>
		/// Applies each changed row with its matching command and accepts the changes that succeed;
		/// the returned row count is ignored.
		/// </summary>
		public static void Update_tblConfig_ScoringStopTerm(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
	}
}
