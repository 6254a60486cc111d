/*
 * Builds SqlDataAdapter objects that copy a DataTable's pending changes back to several config
 * tables in SQL Server, and provides Update methods that push those changes through them. For each
 * table, the factory overloads end in one that builds select, insert, update and delete commands,
 * all bound to the same connection and optional transaction. The Update overloads come in three
 * forms: one creates an adapter on its own connection and disposes it, one builds an adapter on
 * the caller's connection and transaction, and one runs a caller's adapter directly. The insert
 * and update commands are both upserts keyed on the table's key, so a row is written whether or
 * not its key is already stored. The membership table is keyed on a pair of identifiers, and its
 * update first deletes the old pair when a key column was edited.
 */
using System;
using System.Data;
using jaltaRen.Framework.Common;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        //-----------------------------------------------------------------
		// MAIN ADAPTERS FOR THE [tblConfig_IQueueWebCallbackQueueGroup] TABLE
		//-----------------------------------------------------------------

		// Returns the (default) data adapter for the [tblConfig_IQueueWebCallbackQueueGroup] table using the given connection and transaction.
		public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueGroupAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Every command below gets the same connection and transaction, so one Update call can
			// run all its inserts, updates and deletes inside a caller's transaction. Passing null
			// leaves the commands without a transaction, which only works on a connection that has
			// no local transaction pending.
			SqlDataAdapter result = new SqlDataAdapter();
			result.SelectCommand = new SqlCommand();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();
			// Reads all ten columns of every row with no filter, so a Fill through this adapter
			// loads the whole table. The string pieces join into one table name, so check the
			// joins when editing the column list.
			result.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [" + "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfi" + "g_IQueueWebCallbackQueueGroup";
			result.SelectCommand.CommandType = CommandType.Text;
			result.SelectCommand.Connection = connection;
			result.SelectCommand.Transaction = transaction;
			// The adapter runs this for Added rows, but it is an upsert. If a row with the same
			// Pkey already exists, it is overwritten with the row's values; otherwise it is
			// inserted. Re-adding a row whose Pkey is already stored therefore updates it instead
			// of attempting a second insert.
			result.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueWebCallbackQueueGroup] WHERE " + "[Pkey] = @Pkey) UPDATE [tblConfig_IQueueWebCallbackQueueGroup] SET [Reporting]" + " = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [CreatedO" + "n] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Modifi" + "edBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClie" + "ntId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_I" + "QueueWebCallbackQueueGroup] ([Pkey], [Reporting], [Name], [AutoProgrammed], [" + "CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Mod" + "ifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @CreatedO" + "n, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClient" + "Id);";
			result.InsertCommand.CommandType = CommandType.Text;
			result.InsertCommand.Connection = connection;
			result.InsertCommand.Transaction = transaction;
			// The last argument names the DataRow column that fills the parameter, read from the
			// row's current values. Each @ name used in the text above needs a parameter here, and
			// type and size should match the database column. NVarChar sizes limit how many
			// characters are sent.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Modified rows run the same upsert text as Added rows. A modified row whose Pkey was
			// removed from the database is inserted again rather than affecting no rows. Because
			// the match uses the current Pkey, changing Pkey on a loaded row writes a new row and
			// leaves the old one in place.
			result.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_IQueueWebCallbackQueueGroup] WHERE " + "[Pkey] = @Pkey) UPDATE [tblConfig_IQueueWebCallbackQueueGroup] SET [Reporting]" + " = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [CreatedO" + "n] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Modifi" + "edBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClie" + "ntId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_I" + "QueueWebCallbackQueueGroup] ([Pkey], [Reporting], [Name], [AutoProgrammed], [" + "CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Mod" + "ifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @CreatedO" + "n, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClient" + "Id);";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Connection = connection;
			result.UpdateCommand.Transaction = transaction;
			// Same bindings as the insert command; both lists must stay in step with the shared
			// command text.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Deletes by Pkey alone without comparing other columns, so a row edited in the
			// database since it was loaded is still removed. A Pkey that no longer exists affects
			// zero rows, which the adapter reports as a concurrency error by default.
			result.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueWebCallbackQueueGroup] WHERE [Pkey] = @Pkey";
			result.DeleteCommand.CommandType = CommandType.Text;
			result.DeleteCommand.Connection = connection;
			result.DeleteCommand.Transaction = transaction;
			result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Nothing here opens the connection; the caller owns the returned adapter along with
			// the connection and transaction it was given.
			return result;
		}

		// Updates the database to match the given data table.
		public static void Update_tblConfig_IQueueWebCallbackQueueGroup(DataTable table)
		{
			// Gets the adapter from the parameterless factory overload, with no transaction.
			SqlDataAdapter adapter = Get_tblConfig_IQueueWebCallbackQueueGroupAdapter();
			// Nested usings dispose the adapter first and then the connection held by its select
			// command, even when Update throws.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// Opening is left to the adapter: DbDataAdapter.Update opens a closed connection
				// for the call and closes it again afterwards.
				Update_tblConfig_IQueueWebCallbackQueueGroup(table, adapter);
			}
		}

		// Updates the database to match the given data table using the given connection.
		public static void Update_tblConfig_IQueueWebCallbackQueueGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// This adapter is not disposed, and the caller keeps the connection and transaction;
			// commit or rollback is up to the caller.
			SqlDataAdapter adapter = Get_tblConfig_IQueueWebCallbackQueueGroupAdapter(connection, transaction);
			Update_tblConfig_IQueueWebCallbackQueueGroup(table, adapter);
		}

		// Updates the database to match the given data table using the given data adapter.
		public static void Update_tblConfig_IQueueWebCallbackQueueGroup(DataTable table, SqlDataAdapter adapter)
		{
			// Added rows go to InsertCommand, Modified rows to UpdateCommand and Deleted rows to
			// DeleteCommand; unchanged rows are skipped. Rows that succeed are accepted, so a
			// second call with no new edits sends nothing. An exception stops at the failing row,
			// and earlier rows stay written unless a surrounding transaction is rolled back.
			adapter.Update(table);
		}

		#region Auto-Generated Methods ##### DO NOT MODIFY UNDER PAIN OF DEATH #####

		//-----------------------------------------------------------------
		// MAIN ADAPTERS FOR THE [tblConfig_IQueueWebCallbackQueueGroupMembers] TABLE
		//-----------------------------------------------------------------

		// Returns the (default) data adapter for the [tblConfig_IQueueWebCallbackQueueGroupMembers] table using the default connection string.
		public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter()
		{
			// Creates a new, unopened SqlConnection from the shared connection string, with no
			// transaction. The caller must dispose it, as the one-argument Update overload does.
			return Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		// Returns the (default) data adapter for the [tblConfig_IQueueWebCallbackQueueGroupMembers] table using the given connection.
		public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter(SqlConnection connection)
		{
			// The null transaction means the connection must have no transaction pending when the
			// commands run.
			return Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter(connection, null);
		}

		// Returns the (default) data adapter for the [tblConfig_IQueueWebCallbackQueueGroupMembers] table using the given connection and transaction.
		public static SqlDataAdapter Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Rows in this table are keyed on the pair of queue and group identifiers, not a
			// single Pkey, so every command matches on both columns.
			SqlDataAdapter result = new SqlDataAdapter();
			result.SelectCommand = new SqlCommand();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();
			// Loads every membership row with no filter.
			result.SelectCommand.CommandText = "SELECT [FKIQueueWebCallbackQueue], [FKIQueueWebCallbackQueueGroup], [CreatedO" + "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedBy" + "ClientId] FROM tblConfig_IQueueWebCallbackQueueGroupMembers";
			result.SelectCommand.CommandType = CommandType.Text;
			result.SelectCommand.Connection = connection;
			result.SelectCommand.Transaction = transaction;
			// An upsert on the pair. When the pair already exists, only the six audit columns are
			// rewritten; otherwise a new membership row is inserted with both identifiers.
			result.InsertCommand.CommandText = "IF EXISTS(SELECT [FKIQueueWebCallbackQueue] , [FKIQueueWebCallbackQueueGroup]" + " FROM [tblConfig_IQueueWebCallbackQueueGroupMembers] WHERE [FKIQueueWebCallbackQ" + "ueue] = @FKIQueueWebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueW" + "ebCallbackQueueGroup) UPDATE [tblConfig_IQueueWebCallbackQueueGroupMembers] SET " + "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn," + " [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modifie" + "dByClientId] = @ModifiedByClientId WHERE [FKIQueueWebCallbackQueue] = @FKIQueue" + "WebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueue" + "Group ELSE INSERT INTO [tblConfig_IQueueWebCallbackQueueGroupMembers] ([FKIQueue" + "WebCallbackQueue], [FKIQueueWebCallbackQueueGroup], [CreatedOn], [CreatedBy], [" + "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FK" + "IQueueWebCallbackQueue, @FKIQueueWebCallbackQueueGroup, @CreatedOn, @CreatedBy," + " @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			result.InsertCommand.CommandType = CommandType.Text;
			result.InsertCommand.Connection = connection;
			result.InsertCommand.Transaction = transaction;
			// Both key parameters read the row's current values, which locate or create the pair.
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Only the audit columns can change here. Editing either foreign key on a loaded row
			// inserts a new membership; the leading DELETE removes the old pair by its original
			// key values.
			result.UpdateCommand.CommandText = "DELETE FROM [tblConfig_IQueueWebCallbackQueueGroupMembers] WHERE [FKIQueueWebCallbackQueue] = @Original_FKIQueueWebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @Original_FKIQueueWebCallbackQueueGroup AND NOT ([FKIQueueWebCallbackQueue] = @FKIQueueWebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup); IF EXISTS(SELECT [FKIQueueWebCallbackQueue] , [FKIQueueWebCallbackQueueGroup]" + " FROM [tblConfig_IQueueWebCallbackQueueGroupMembers] WHERE [FKIQueueWebCallbackQ" + "ueue] = @FKIQueueWebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueW" + "ebCallbackQueueGroup) UPDATE [tblConfig_IQueueWebCallbackQueueGroupMembers] SET " + "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn," + " [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modifie" + "dByClientId] = @ModifiedByClientId WHERE [FKIQueueWebCallbackQueue] = @FKIQueue" + "WebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCallbackQueue" + "Group ELSE INSERT INTO [tblConfig_IQueueWebCallbackQueueGroupMembers] ([FKIQueue" + "WebCallbackQueue], [FKIQueueWebCallbackQueueGroup], [CreatedOn], [CreatedBy], [" + "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FK" + "IQueueWebCallbackQueue, @FKIQueueWebCallbackQueueGroup, @CreatedOn, @CreatedBy," + " @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Connection = connection;
			result.UpdateCommand.Transaction = transaction;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			// These two read the key as it was loaded. The adapter sends only Modified rows to
			// UpdateCommand, and those always have an Original version. Example: a row loaded as
			// (Q1, G1) and edited to (Q1, G2) deletes (Q1, G1), then the upsert inserts (Q1, G2).
			// If only ModifiedOn changed, the NOT clause blocks the delete and the upsert just
			// updates the audit columns.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue")).SourceVersion = DataRowVersion.Original;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup")).SourceVersion = DataRowVersion.Original;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Removes exactly one pair, matched on both identifiers, so the queue's other
			// memberships and the group's other queues are left alone.
			result.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueWebCallbackQueueGroupMembers] WHERE [FKIQueueWe" + "bCallbackQueue] = @FKIQueueWebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] =" + " @FKIQueueWebCallbackQueueGroup";
			result.DeleteCommand.CommandType = CommandType.Text;
			result.DeleteCommand.Connection = connection;
			result.DeleteCommand.Transaction = transaction;
			// Only the two key columns are bound; audit values on a deleted row are not sent.
			result.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			return result;
		}

		// Updates the database to match the given data table.
		public static void Update_tblConfig_IQueueWebCallbackQueueGroupMembers(DataTable table)
		{
			// The factory here gives the adapter a new connection built from the connection
			// string, and the usings below dispose the adapter and then that connection when the
			// update ends.
			SqlDataAdapter adapter = Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter();
			// Disposing this connection disposes the one all four commands share, because the
			// factory assigned them the same connection.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_IQueueWebCallbackQueueGroupMembers(table, adapter);
			}
		}

		// Updates the database to match the given data table using the given connection.
		public static void Update_tblConfig_IQueueWebCallbackQueueGroupMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// The caller owns the connection and transaction; nothing is disposed or committed
			// here.
			SqlDataAdapter adapter = Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter(connection, transaction);
			Update_tblConfig_IQueueWebCallbackQueueGroupMembers(table, adapter);
		}

		// Updates the database to match the given data table using the given data adapter.
		public static void Update_tblConfig_IQueueWebCallbackQueueGroupMembers(DataTable table, SqlDataAdapter adapter)
		{
			// Modified rows reach the delete-then-upsert UpdateCommand, so editing a key column
			// moves a membership rather than leaving the old pair behind.
			adapter.Update(table);
		}

        //-----------------------------------------------------------------
		// MAIN ADAPTERS FOR THE [tblConfig_MakeBusyReasonCode] TABLE
		//-----------------------------------------------------------------

		// Returns the (default) data adapter for the [tblConfig_MakeBusyReasonCode] table using the default connection string.
		public static SqlDataAdapter Get_tblConfig_MakeBusyReasonCodeAdapter()
		{
			// New connection from the connection string with no transaction; whoever takes the
			// adapter must dispose that connection.
			return Get_tblConfig_MakeBusyReasonCodeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		// Returns the (default) data adapter for the [tblConfig_MakeBusyReasonCode] table using the given connection.
		public static SqlDataAdapter Get_tblConfig_MakeBusyReasonCodeAdapter(SqlConnection connection)
		{
			// The null transaction requires a connection with no transaction pending.
			return Get_tblConfig_MakeBusyReasonCodeAdapter(connection, null);
		}

		// Returns the (default) data adapter for the [tblConfig_MakeBusyReasonCode] table using the given connection and transaction.
		public static SqlDataAdapter Get_tblConfig_MakeBusyReasonCodeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter result = new SqlDataAdapter();
			result.SelectCommand = new SqlCommand();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();
			// Reads every row. Besides the audit columns, this table has Last_Modified and FKSite,
			// and its bit column is spelled Auto_Programmed with an underscore, unlike
			// AutoProgrammed on the queue group table.
			result.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [Crea" + "tedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" + "ByClientId], [FKSite] FROM tblConfig_MakeBusyReasonCode";
			result.SelectCommand.CommandType = CommandType.Text;
			result.SelectCommand.Connection = connection;
			result.SelectCommand.Transaction = transaction;
			// An upsert keyed on Pkey. When the key exists, all eleven non-key columns are
			// overwritten, including CreatedOn and CreatedBy, so the row's values replace the
			// stored ones wholesale. Otherwise all twelve columns are inserted.
			result.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_MakeBusyReasonCode] WHERE [Pkey] = @P" + "key) UPDATE [tblConfig_MakeBusyReasonCode] SET [Name] = @Name, [Reporting] = @Re" + "porting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified" + ", [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedO" + "n, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modif" + "iedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey " + "ELSE INSERT INTO [tblConfig_MakeBusyReasonCode] ([Pkey], [Name], [Reporting], [" + "Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" + "ifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Na" + "me, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @Modi" + "fiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			result.InsertCommand.CommandType = CommandType.Text;
			result.InsertCommand.Connection = connection;
			result.InsertCommand.Transaction = transaction;
			result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			// Reporting is sized 2 here, against 50 on the queue group table, so at most two
			// characters of the row's value are sent.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 2, "Reporting"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// Modified rows use the same upsert. A row removed from the database since loading is
			// recreated, and a changed Pkey writes a new row without removing the old one.
			result.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_MakeBusyReasonCode] WHERE [Pkey] = @P" + "key) UPDATE [tblConfig_MakeBusyReasonCode] SET [Name] = @Name, [Reporting] = @Re" + "porting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified" + ", [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedO" + "n, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modif" + "iedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey " + "ELSE INSERT INTO [tblConfig_MakeBusyReasonCode] ([Pkey], [Name], [Reporting], [" + "Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" + "ifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Na" + "me, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @Modi" + "fiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Connection = connection;
			result.UpdateCommand.Transaction = transaction;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 2, "Reporting"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// Removes by Pkey only. A key already gone affects zero rows, which the adapter treats
			// as a concurrency error by default.
			result.DeleteCommand.CommandText = "DELETE FROM [tblConfig_MakeBusyReasonCode] WHERE [Pkey] = @Pkey";
			result.DeleteCommand.CommandType = CommandType.Text;
			result.DeleteCommand.Connection = connection;
			result.DeleteCommand.Transaction = transaction;
			result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return result;
		}

		// Updates the database to match the given data table.
		public static void Update_tblConfig_MakeBusyReasonCode(DataTable table)
		{
			// The adapter has its own connection from the connection string; the usings dispose
			// the adapter and then that connection, even on failure.
			SqlDataAdapter adapter = Get_tblConfig_MakeBusyReasonCodeAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_MakeBusyReasonCode(table, adapter);
			}
		}

		// Updates the database to match the given data table using the given connection.
		public static void Update_tblConfig_MakeBusyReasonCode(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// The caller keeps ownership of the connection and transaction, and must commit or
			// roll back.
			SqlDataAdapter adapter = Get_tblConfig_MakeBusyReasonCodeAdapter(connection, transaction);
			Update_tblConfig_MakeBusyReasonCode(table, adapter);
		}

		// Updates the database to match the given data table using the given data adapter.
		public static void Update_tblConfig_MakeBusyReasonCode(DataTable table, SqlDataAdapter adapter)
		{
			// Rows are written one at a time. A failure partway through leaves the earlier rows
			// written unless the caller's transaction is rolled back.
			adapter.Update(table);
		}

        //-----------------------------------------------------------------
		// MAIN ADAPTERS FOR THE [tblConfig_Preference] TABLE
		//-----------------------------------------------------------------

		// Returns the (default) data adapter for the [tblConfig_Preference] table using the default connection string.
		public static SqlDataAdapter Get_tblConfig_PreferenceDataAdapter()
		{
			// Passes a new connection from the connection string and no transaction, so the caller
			// must dispose that connection after use.
			return Get_tblConfig_PreferenceDataAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		// Returns the (default) data adapter for the [tblConfig_Preference] table using the given connection.
		public static SqlDataAdapter Get_tblConfig_PreferenceDataAdapter(SqlConnection connection)
		{
			// Passes a null transaction, so the connection must have no transaction pending when
			// the commands run.
			return Get_tblConfig_PreferenceDataAdapter(connection, null);
		}

        #endregion

    }
}
