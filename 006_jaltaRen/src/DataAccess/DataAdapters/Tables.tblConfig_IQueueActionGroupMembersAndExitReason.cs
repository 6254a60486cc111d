/*
 * Builds SqlDataAdapter objects that read and write a set of configuration tables, and pushes the
 * pending changes of a DataTable to them. For each table, a factory gives one connection and
 * optional transaction to four commands: a select of every row, an insert and an update that both
 * upsert on the table's key, and a delete by key. The Update overloads all end in one
 * adapter.Update call. The overload taking only a table disposes the connection it used; the
 * overload taking a connection and transaction leaves opening, committing and disposing to the
 * caller. Because both write commands upsert, a row's RowState picks the command, but whether the
 * key already exists in the database decides between UPDATE and INSERT.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data.SqlClient;


namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		#region tblConfig_IQueueActionGroupMembers
		/// <summary>
		/// Builds the adapter for the membership table, whose key is the pair FKIQueueVoiceMenu and
		/// FKIQueueVoiceMenuGroup. All four commands share the given connection and transaction, so
		/// the caller owns both and must keep them alive while the adapter is used.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueActionGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			var adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// There is no WHERE clause, so Fill loads the whole table. When Fill creates the
			// DataTable's columns, they follow this column order.
			adapter.SelectCommand.CommandText = "SELECT [FKIQueueVoiceMenu], [FKIQueueVoiceMenuGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
				"FROM tblConfig_IQueueActionGroupMembers";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			// A null transaction runs the commands outside any transaction. A non-null one must
			// belong to this same connection, because SqlClient refuses to run a command on a
			// connection with a pending local transaction unless the command carries that
			// transaction.
			adapter.SelectCommand.Transaction = transaction;

			// Insert and update share one upsert keyed on the pair FKIQueueVoiceMenu and
			// FKIQueueVoiceMenuGroup, so an Added row that duplicates an existing pair overwrites
			// that row rather than failing. The key columns are never in the SET list, so changing
			// either key value on a Modified row inserts a new row; the update command first
			// deletes the old pair.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKIQueueVoiceMenu] , [FKIQueueVoiceMenuGroup] FROM [tblConfig_IQueueActionGroupMembers] WHERE [FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup) " +
				"UPDATE [tblConfig_IQueueActionGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup " +
				"ELSE " +
				"INSERT INTO [tblConfig_IQueueActionGroupMembers] ([FKIQueueVoiceMenu], [FKIQueueVoiceMenuGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKIQueueVoiceMenu, @FKIQueueVoiceMenuGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The last argument is the DataTable column that supplies each value, so the table
			// handed to Update must use these column names. For inserts the values come from the
			// row's current version.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			// A string parameter with a fixed size sends at most that many characters, so a
			// CreatedBy longer than 255 characters is cut to 255.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Example: a row loaded as (A, G1) and edited to (A, G2) makes the DELETE remove (A,
			// G1), since the NOT clause is true, and then the upsert inserts or updates (A, G2).
			// If neither key changed, the NOT clause is false, nothing is deleted, and the
			// existing row is updated. Either branch affects at least one row, so the adapter does
			// not report a concurrency failure.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_IQueueActionGroupMembers] WHERE [FKIQueueVoiceMenu] = @Original_FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @Original_FKIQueueVoiceMenuGroup AND NOT ([FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup); IF EXISTS(SELECT [FKIQueueVoiceMenu] , [FKIQueueVoiceMenuGroup] FROM [tblConfig_IQueueActionGroupMembers] WHERE [FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup) " +
				"UPDATE [tblConfig_IQueueActionGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup " +
				"ELSE " +
				"INSERT INTO [tblConfig_IQueueActionGroupMembers] ([FKIQueueVoiceMenu], [FKIQueueVoiceMenuGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKIQueueVoiceMenu, @FKIQueueVoiceMenuGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));
			// Only these two parameters read the Original version, which holds the keys as loaded
			// or last accepted. The other columns go out from current values without checking what
			// the database now holds, so the last write wins.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKIQueueVoiceMenu", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKIQueueVoiceMenuGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// The delete is matched only on the key pair. If the pair is already gone from the
			// database, the statement affects zero rows, which SqlDataAdapter.Update raises as a
			// DBConcurrencyException, and it stops there unless ContinueUpdateOnError is set.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueActionGroupMembers] WHERE [FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));

			return adapter;
		}

		/// <summary>
		/// All four commands share one connection, so disposing the select command's connection
		/// releases the one the adapter used. The nested usings dispose the adapter first and then
		/// the connection. adapter.Update opens a closed connection for the call and closes it
		/// again afterwards.
		/// </summary>
		public static void Update_tblConfig_IQueueActionGroupMembers(DataTable table)
		{
			var adapter = Get_tblConfig_IQueueActionGroupMembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_IQueueActionGroupMembers(table, adapter);
			}
		}

		/// <summary>
		/// Use this overload to take part in a caller's transaction. If a row fails, the rows
		/// written before it stay inside that transaction, and rolling it back undoes them. With a
		/// null transaction those earlier rows are already committed.
		/// </summary>
		public static void Update_tblConfig_IQueueActionGroupMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			var adapter = Get_tblConfig_IQueueActionGroupMembersAdapter(connection, transaction);
			Update_tblConfig_IQueueActionGroupMembers(table, adapter);
		}

		/// <summary>
		/// The adapter walks the table's rows, sends Added rows to the insert command, Modified
		/// rows to the update command and Deleted rows to the delete command, and skips Unchanged
		/// rows. By default it accepts each row's changes after that row succeeds, so a second call
		/// with the same table sends nothing. An empty table, or one with no changes, runs no
		/// command.
		/// </summary>
		public static void Update_tblConfig_IQueueActionGroupMembers(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		#endregion
		#region tblConfig_IQueueExitReason
		/// <summary>
		/// The new connection is not opened here, and nothing disposes it unless the caller
		/// disposes adapter.SelectCommand.Connection, as
		/// Update_tblConfig_IQueueExitReason(DataTable) does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueExitReasonAdapter()
		{
			return Get_tblConfig_IQueueExitReasonAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Passes a null transaction, so every command runs outside any transaction on the given
		/// connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueExitReasonAdapter(SqlConnection connection)
		{
			return Get_tblConfig_IQueueExitReasonAdapter(connection, null);
		}

		/// <summary>
		/// Same command pattern as the membership adapter, but keyed on the single column Pkey, and
		/// with no Original parameters.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueExitReasonAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			var adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKNode] " +
				"FROM tblConfig_IQueueExitReason";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// An Added row whose Pkey already exists overwrites every other column of that record,
			// CreatedOn and CreatedBy included, with the row's values instead of raising a key
			// violation.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueExitReason] WHERE [Pkey] = @Pkey) " +
				"UPDATE [tblConfig_IQueueExitReason] SET [Reporting] = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKNode] = @FKNode WHERE [Pkey] = @Pkey " +
				"ELSE " +
				"INSERT INTO [tblConfig_IQueueExitReason] ([Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKNode]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKNode);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));

			// This text is the same as the insert command's. A Modified row whose record was
			// removed in the database meanwhile is inserted again rather than reported. Pkey is
			// read from the current version, so changing Pkey on a Modified row writes a record
			// under the new key and leaves the record under the old key in place.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueExitReason] WHERE [Pkey] = @Pkey) " +
				"UPDATE [tblConfig_IQueueExitReason] SET [Reporting] = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKNode] = @FKNode WHERE [Pkey] = @Pkey " +
				"ELSE " +
				"INSERT INTO [tblConfig_IQueueExitReason] ([Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKNode]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKNode);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));

			// Matched on Pkey alone. A record that is already absent affects zero rows, which the
			// adapter reports as a concurrency failure.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueExitReason] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// Owns the connection made by the parameterless factory and disposes it and the adapter
		/// once the update ends, whether it succeeds or throws.
		/// </summary>
		public static void Update_tblConfig_IQueueExitReason(DataTable table)
		{
			var adapter = Get_tblConfig_IQueueExitReasonAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_IQueueExitReason(table, adapter);
			}
		}

		/// <summary>
		/// The caller controls the connection's lifetime and commits or rolls back the transaction;
		/// this method disposes nothing.
		/// </summary>
		public static void Update_tblConfig_IQueueExitReason(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			var adapter = Get_tblConfig_IQueueExitReasonAdapter(connection, transaction);
			Update_tblConfig_IQueueExitReason(table, adapter);
		}

		/// <summary>
		/// Sends each changed row to the command its RowState selects, and accepts each row's
		/// changes once its command succeeds.
		/// </summary>
		public static void Update_tblConfig_IQueueExitReason(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		#endregion
		#region tblConfig_IQueueVoiceCallbackQueue
		/// <summary>
		/// Creates an unopened connection from the configured connection string, with no
		/// transaction. The caller must dispose that connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueAdapter()
		{
			return Get_tblConfig_IQueueVoiceCallbackQueueAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Passes a null transaction, so the adapter's commands run outside any transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueAdapter(SqlConnection connection)
		{
			return Get_tblConfig_IQueueVoiceCallbackQueueAdapter(connection, null);
		}

		/// <summary>
		/// Keyed on Pkey like the exit-reason adapter. This table carries FKMediaServerID where the
		/// exit-reason table has FKNode.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			var adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
				"FROM tblConfig_IQueueVoiceCallbackQueue";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// An Added row whose Pkey already exists updates that record, FKMediaServerID
			// included, instead of failing on the duplicate key.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueVoiceCallbackQueue] WHERE [Pkey] = @Pkey) " +
				"UPDATE [tblConfig_IQueueVoiceCallbackQueue] SET [Reporting] = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey " +
				"ELSE " +
				"INSERT INTO [tblConfig_IQueueVoiceCallbackQueue] ([Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @FKMediaServerID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Same upsert text as the insert, so a Modified row missing from the database is
			// inserted again. An edited Pkey is written as a new record while the record under the
			// old key stays.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueVoiceCallbackQueue] WHERE [Pkey] = @Pkey) " +
				"UPDATE [tblConfig_IQueueVoiceCallbackQueue] SET [Reporting] = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey " +
				"ELSE " +
				"INSERT INTO [tblConfig_IQueueVoiceCallbackQueue] ([Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @FKMediaServerID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// A Pkey that is already absent affects zero rows, and the adapter raises
			// DBConcurrencyException for it.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueVoiceCallbackQueue] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// Disposes the adapter and then the connection it shares with all four commands, even when
		/// the update throws.
		/// </summary>
		public static void Update_tblConfig_IQueueVoiceCallbackQueue(DataTable table)
		{
			var adapter = Get_tblConfig_IQueueVoiceCallbackQueueAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_IQueueVoiceCallbackQueue(table, adapter);
			}
		}

		/// <summary>
		/// Runs on the caller's connection and transaction, so rows written before a failing row
		/// can still be rolled back by the caller.
		/// </summary>
		public static void Update_tblConfig_IQueueVoiceCallbackQueue(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			var adapter = Get_tblConfig_IQueueVoiceCallbackQueueAdapter(connection, transaction);
			Update_tblConfig_IQueueVoiceCallbackQueue(table, adapter);
		}

		/// <summary>
		/// Applies every Added, Modified and Deleted row through the matching command and skips
		/// Unchanged rows.
		/// </summary>
		public static void Update_tblConfig_IQueueVoiceCallbackQueue(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		#endregion

		#region tblConfig_IQueueVoiceCallbackQueueGroup
		/// <summary>
		/// Creates an unopened connection from the configured connection string, passes a null
		/// transaction, and leaves disposing that connection to the caller.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter()
		{
			return Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Forwards with a null transaction, so the commands run on the given connection outside
		/// any transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter(SqlConnection connection)
		{
			return Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter(connection, null);
		}
        #endregion
    }
}
