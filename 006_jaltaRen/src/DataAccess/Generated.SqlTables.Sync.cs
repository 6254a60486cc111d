/*
 * Builds Sync Framework server adapters for two tables: a group table keyed by Pkey, and a
 * membership table keyed by the pair of its two foreign keys. Each adapter holds eight SQL text
 * commands that either apply client changes or select server changes. The applying commands stamp
 * the calling client's id into the audit columns, and they skip rows changed on the server since
 * the client's last received anchor unless the write is forced. Deletes record the removed key in
 * a shared tracking table, which later delete and conflict queries read. The incremental queries
 * read the window from the last to the new anchor, skip the requesting client's own changes, and
 * share no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;

namespace jaltaRen.DataAccess {
	public partial class SyncAdapters {
		/// <summary>
		/// Returns a new adapter for the groups table, with no connection set on any of its
		/// commands. Each call builds its own commands and parameter objects, so changing one
		/// returned adapter leaves the others alone.
		/// </summary>
		public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_IQueueWebCallbackQueueGroupAdapter() {
			Microsoft.Synchronization.Data.Server.SyncAdapter result = new Microsoft.Synchronization.Data.Server.SyncAdapter();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();
			result.SelectConflictDeletedRowsCommand = new SqlCommand();
			result.SelectConflictUpdatedRowsCommand = new SqlCommand();
			result.SelectIncrementalInsertsCommand = new SqlCommand();
			result.SelectIncrementalDeletesCommand = new SqlCommand();
			result.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The sync runtime uses this name to pair the adapter with the table it serves, so it
			// has to match the synchronized table's name.
			result.TableName = "tblConfig_IQueueWebCallbackQueueGroup";
			// CreatedByClientId comes from @sync_client_id, not from the row, so the inserted row
			// is stamped as created by the client applying it, while ModifiedByClientId keeps the
			// row's own value. The incremental inserts query skips rows whose CreatedByClientId
			// equals the requesting client, so this stamp keeps a row from being sent back to the
			// client that sent it.
			result.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueWebCallbackQueueGroup] ([Pkey], [Reporting], [Name], [AutoProgramm" +
				"ed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [" +
				"ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @Created" +
				"On, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) S" +
				"ET @sync_row_count = @@rowcount;";
			result.InsertCommand.CommandType = CommandType.Text;
			// The fourth argument is the source column. It binds each parameter to the like-named
			// column of the DataRow being applied, with sizes that follow the column types: 16
			// bytes for a uniqueidentifier, 50 characters for Reporting and Name.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// This parameter has no source column, so its value is not read from the row.
			// Parameters with the @sync_ prefix are session values that the sync runtime fills in
			// by name; this one is the id of the client whose changes are being applied.
			result.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// The sync runtime reads this output after the command runs, and 0 means the change
			// did not land. A new SqlParameter is made for each command because one parameter
			// object can belong to only one parameter collection.
			SqlParameter parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			result.InsertCommand.Parameters.Add(parameter);
			// Here the roles flip: CreatedByClientId keeps the row's value and ModifiedByClientId
			// becomes the applying client. The guard lets the write through only when the server
			// row has not changed since the client last received changes, or when
			// @sync_force_write is 1. Example: with the last anchor at 10:00, a server row
			// modified at 10:03 is left alone and @sync_row_count comes back 0. With force write
			// set to 1, the same row is overwritten.
			result.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueWebCallbackQueueGroup] SET [Reporting] = @Reporting, [Name" +
				"] = @Name, [AutoProgrammed] = @AutoProgrammed, [CreatedOn] = @CreatedOn, [Create" +
				"dBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Crea" +
				"tedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHER" +
				"E ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_rec" +
				"eived_anchor)) SET @sync_row_count = @@rowcount";
			result.UpdateCommand.CommandType = CommandType.Text;
			// Pkey appears only in the WHERE clause, so this command can never change a row's key.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// @sync_force_write and @sync_last_received_anchor feed only the WHERE clause guard
			// and are never written to a column.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			result.UpdateCommand.Parameters.Add(parameter);
			// The delete uses the same anchor guard as the update. The tracking step after it is
			// an upsert, so each key keeps at most one tracking row and a repeated delete
			// changes DeletedByClientId and DeletedOn. The IF block runs only when the DELETE removed a
			// row, so a delete that touched 0 rows is not tracked. DeletedOn always comes from the column
			// default here, and the incremental and conflict queries read it.
			result.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueWebCallbackQueueGroup] WHERE ([Pkey] = @Pkey) AND" +
				" (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sy" +
				"nc_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1]" +
				" FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_IQueueWebCallb" +
				"ackQueueGroup\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_D" +
				"eleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'" +
				"tblConfig_IQueueWebCallbackQueueGroup\', @Pkey, @sync_client_id) END ELSE BEGIN U" +
				"PDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE" +
				" ([Tablename] = \'tblConfig_IQueueWebCallbackQueueGroup\') AND ([DeletedRecordId1]" +
				" = @Pkey) END END";
			result.DeleteCommand.CommandType = CommandType.Text;
			// Only the key is read from the row, since the guard and the tracking step need no
			// other column values.
			result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// @sync_row_count is set right after the DELETE and before the tracking statements
			// run. It therefore reports the rows the DELETE removed, not those touched by the
			// tracking insert or update.
			parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			result.DeleteCommand.Parameters.Add(parameter);
			// Looks up the tracking row for one key, so a client change aimed at a row the server
			// already deleted can be detected. The result keeps the tracking column names and is
			// empty when the key was never tracked.
			result.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
				"ename = \'tblConfig_IQueueWebCallbackQueueGroup\') AND ([DeletedRecordId1] = @Pkey" +
				")";
			result.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Returns the current server row for one key, with the same column list as the
			// incremental queries, so it can be set beside the client's version. The result is
			// empty if the row no longer exists.
			result.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [Mo" +
				"difiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig" +
				"_IQueueWebCallbackQueueGroup WHERE ([Pkey] = @Pkey)";
			result.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The window is open at the last anchor and closed at the new one, so back-to-back
			// syncs neither repeat nor miss a row. With windows 10:00 to 10:05 and then 10:05 to
			// 10:10, a row created at exactly 10:05 falls only in the first. The IS NULL test is
			// needed because CreatedByClientId <> @sync_client_id is unknown, not true, when the
			// column is NULL, and such rows would otherwise never be sent.
			result.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [Mo" +
				"difiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig" +
				"_IQueueWebCallbackQueueGroup WHERE (([CreatedOn] > @sync_last_received_anchor AN" +
				"D [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_cl" +
				"ient_id OR [CreatedByClientId] is NULL))";
			result.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			// None of these three parameters names a source column; the sync runtime supplies all
			// of them by name for each query run.
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Reads the tracking table, aliasing DeletedRecordId1 back to Pkey so the result lines
			// up with the table's key column. When @sync_initialized is 0, the whole condition is
			// false and no deletes are returned. When it is 1, deletes in the same half-open
			// window are returned, except those made by the requesting client.
			result.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
				"HERE (Tablename = \'tblConfig_IQueueWebCallbackQueueGroup\') AND ([DeletedByClientId" +
				"] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_rec" +
				"eived_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			result.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// CreatedOn <= @sync_last_received_anchor keeps rows that were both created and edited
			// in this window out of the updates. Those rows are sent once, as inserts. Example:
			// with last 10:00 and new 10:05, a row created at 10:02 and modified at 10:04 is an
			// insert only. A row created at 09:00 and modified at 10:05 is an update, because the
			// upper bound is inclusive.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			result.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [Mo" +
				"difiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig" +
				"_IQueueWebCallbackQueueGroup WHERE (([ModifiedOn] > @sync_last_received_anchor A" +
				"ND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
				"([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is " +
				"NULL))";
			// Rows whose ModifiedByClientId is NULL are still sent, because the explicit IS NULL
			// test covers the case where the <> comparison is unknown.
			result.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Nothing in this method runs SQL; the adapter only holds command definitions until
			// the sync runtime executes them.
			return result;
		}

		/// <summary>
		/// Returns a new adapter for the membership table, whose rows are identified by the pair
		/// FKIQueueWebCallbackQueue and FKIQueueWebCallbackQueueGroup. It follows the groups
		/// adapter step for step, with every key match made on both columns.
		/// </summary>
		public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_IQueueWebCallbackQueueGroupMembersAdapter() {
			Microsoft.Synchronization.Data.Server.SyncAdapter result = new Microsoft.Synchronization.Data.Server.SyncAdapter();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();
			result.SelectConflictDeletedRowsCommand = new SqlCommand();
			result.SelectConflictUpdatedRowsCommand = new SqlCommand();
			result.SelectIncrementalInsertsCommand = new SqlCommand();
			result.SelectIncrementalDeletesCommand = new SqlCommand();
			result.SelectIncrementalUpdatesCommand = new SqlCommand();
			result.TableName = "tblConfig_IQueueWebCallbackQueueGroupMembers";
			// As with the groups insert, CreatedByClientId is the applying client's id and
			// ModifiedByClientId comes from the row. The insert takes no @CreatedByClientId
			// parameter at all.
			result.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueWebCallbackQueueGroupMembers] ([FKIQueueWebCallbac" +
				"kQueue], [FKIQueueWebCallbackQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn]" +
				", [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKIQueueWebCa" +
				"llbackQueue, @FKIQueueWebCallbackQueueGroup, @CreatedOn, @CreatedBy, @ModifiedOn" +
				", @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@row" +
				"count;";
			result.InsertCommand.CommandType = CommandType.Text;
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			SqlParameter parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			result.InsertCommand.Parameters.Add(parameter);
			// Both key columns appear only in the WHERE clause, so this command can change only
			// the audit columns of an existing pair. Moving a queue to another group cannot go
			// through it. The anchor guard works as in the groups update.
			result.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueWebCallbackQueueGroupMembers] SET [CreatedOn] = @Create" +
				"dOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @Modifi" +
				"edBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_clie" +
				"nt_id WHERE ([FKIQueueWebCallbackQueue] = @FKIQueueWebCallbackQueue AND [FKIQueue" +
				"WebCallbackQueueGroup] = @FKIQueueWebCallbackQueueGroup) AND (@sync_force_write =" +
				" 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowco" +
				"unt";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			result.UpdateCommand.Parameters.Add(parameter);
			// Tracking rows for this table fill both DeletedRecordId1 and DeletedRecordId2 and are
			// matched on both. Deleting one pair therefore never touches the tracking row of
			// another pair that shares one of its keys. As in the groups delete, the tracking step
			// runs only when a row was removed, and @sync_row_count holds the DELETE's own count.
			result.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueWebCallbackQueueGroupMembers] WHERE ([FKIQueueWebCa" +
				"llbackQueue] = @FKIQueueWebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @F" +
				"KIQueueWebCallbackQueueGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @syn" +
				"c_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [" +
				"Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking" +
				"] WHERE ([Tablename] = \'tblConfig_IQueueWebCallbackQueueGroupMembers\') AND ([Delet" +
				"edRecordId1] = @FKIQueueWebCallbackQueue) AND ([DeletedRecordId2] = @FKIQueueWebC" +
				"allbackQueueGroup)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [" +
				"DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES (\'tblConfig_IQ" +
				"ueueWebCallbackQueueGroupMembers\', @FKIQueueWebCallbackQueue, @FKIQueueWebCallbac" +
				"kQueueGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SE" +
				"T [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_IQueueWeb" +
				"CallbackQueueGroupMembers\') AND ([DeletedRecordId1] = @FKIQueueWebCallbackQueue)" +
				" AND ([DeletedRecordId2] = @FKIQueueWebCallbackQueueGroup) END END";
			result.DeleteCommand.CommandType = CommandType.Text;
			// Both key parameters bind to the row being deleted; no other row column is needed.
			result.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter.Direction = ParameterDirection.Output;
			result.DeleteCommand.Parameters.Add(parameter);
			// Returns the tracking row for one pair, keeping the tracking column names, or an
			// empty result when the pair was never tracked.
			result.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_Delete" +
				"Tracking WHERE (Tablename = \'tblConfig_IQueueWebCallbackQueueGroupMembers\') AND ([" +
				"DeletedRecordId1] = @FKIQueueWebCallbackQueue) AND ([DeletedRecordId2] = @FKIQueu" +
				"eWebCallbackQueueGroup)";
			result.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			// Returns the current server row for the pair, using the same columns as the
			// incremental queries, or an empty result if the pair is gone.
			result.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKIQueueWebCallbackQueue], [FKIQueueWebCallbackQueueGroup], [CreatedOn], [Cr" +
				"eatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] F" +
				"ROM tblConfig_IQueueWebCallbackQueueGroupMembers WHERE ([FKIQueueWebCallbackQueue" +
				"] = @FKIQueueWebCallbackQueue AND [FKIQueueWebCallbackQueueGroup] = @FKIQueueWebCa" +
				"llbackQueueGroup)";
			result.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueue"));
			result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueWebCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueWebCallbackQueueGroup"));
			// Uses the same half-open CreatedOn window and the same client filter as the groups
			// inserts, including the IS NULL case for rows without a creating client.
			result.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKIQueueWebCallbackQueue], [FKIQueueWebCallbackQueueGroup], [CreatedOn]," +
				" [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId" +
				"] FROM tblConfig_IQueueWebCallbackQueueGroupMembers WHERE (([CreatedOn] > @sync_" +
				"last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedB" +
				"yClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			result.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// DeletedRecordId1 and DeletedRecordId2 are aliased back to the two key column names
			// in the order the delete command wrote them. Swapping that order would report deletes
			// of the wrong pair.
			result.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKIQueueWebCallbackQueue], [DeletedRecordId2] as " +
				"[FKIQueueWebCallbackQueueGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (" +
				"Tablename = \'tblConfig_IQueueWebCallbackQueueGroupMembers\') AND ([DeletedByClientI" +
				"d] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_re" +
				"ceived_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			result.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// This follows the same insert-versus-update split as the groups table. A pair created
			// after the last anchor is reported only by the incremental inserts query.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			result.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKIQueueWebCallbackQueue], [FKIQueueWebCallbackQueueGroup], [CreatedOn]," +
				" [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId" +
				"] FROM tblConfig_IQueueWebCallbackQueueGroupMembers WHERE (([ModifiedOn] > @sync_" +
				"last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
				"([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [M" +
				"odifiedByClientId] is NULL))";
			// Here too, the window on ModifiedOn is open at the last anchor and closed at the new
			// one, so an edit stamped exactly at the new anchor is sent in this sync and not the
			// next.
			result.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The adapter is returned without any SQL having run; the sync runtime executes its
			// commands later.
			return result;
		}

	}
}
