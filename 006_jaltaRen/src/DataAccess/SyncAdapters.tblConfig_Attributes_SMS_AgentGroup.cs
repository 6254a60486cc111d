/*
 * Builds the server-side sync adapter for the table tblConfig_Attributes_SMS_AgentGroup: one
 * static factory creates eight SQL commands, gives each its text and parameters, and returns the
 * configured adapter. Three commands apply incoming changes (insert, update, and delete with a
 * tombstone row). Two fetch the current server row or tombstone for a key. Three select outgoing
 * changes inside a window between the last and new received anchors. Row values bind through
 * source-column names, while the sync_ parameters have no source column and must be filled from
 * outside the row.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a fresh adapter on every call, so callers share no state. The column list is
        /// repeated in several command strings and the table name also appears as a literal inside
        /// the tombstone queries, so a schema or name change must be made in every one of them.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Attributes_SMS_AgentGroupAdapter()
        {
			// All eight command slots are created up front because the steps below set CommandText
			// and Parameters through these properties, and any slot left null would throw a
			// NullReferenceException there.
			SyncAdapter __Sync__Adapter = new SyncAdapter();
			__Sync__Adapter.InsertCommand = new SqlCommand();
			__Sync__Adapter.UpdateCommand = new SqlCommand();
			__Sync__Adapter.DeleteCommand = new SqlCommand();
			__Sync__Adapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			__Sync__Adapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			__Sync__Adapter.SelectIncrementalInsertsCommand = new SqlCommand();
			__Sync__Adapter.SelectIncrementalDeletesCommand = new SqlCommand();
			__Sync__Adapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// This name is also written as a string literal in the DeleteTracking queries below;
			// renaming the table means changing both places.
			__Sync__Adapter.TableName = "tblConfig_Attributes_SMS_AgentGroup";
			// CreatedByClientId takes @sync_client_id rather than a row value, so the inserting
			// client is recorded as creator; the incremental insert query filters on that column
			// so the row is not sent back to the client that created it. @sync_row_count carries
			// @@rowcount, 1 when the row went in.
			__Sync__Adapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_Attributes_SMS_AgentGroup] ([Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicFolderName, @BackOfficeURL, @FKAgentGroup, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			__Sync__Adapter.InsertCommand.CommandType = CommandType.Text;
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 255, "PublicFolderName"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// ModifiedByClientId is the only client-id column taken from the row here;
			// CreatedByClientId is fed from @sync_client_id instead.
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// No size and no source column: this value does not come from the row being applied.
			__Sync__Adapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Output parameter set by the final SET in the statement, so after execution it holds
			// the affected-row count, 0 meaning the insert did not take effect.
			SqlParameter param__P__19 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			param__P__19.Direction = ParameterDirection.Output;
			__Sync__Adapter.InsertCommand.Parameters.Add(param__P__19);
			// The write happens only when the stored ModifiedOn is not later than the last
			// received anchor, unless @sync_force_write is 1. Example: anchor 10:00, server row
			// modified at 10:05, force_write 0; the WHERE fails, nothing changes and
			// @sync_row_count is 0. ModifiedByClientId is stamped with the session client, while
			// CreatedByClientId is copied from the row.
			__Sync__Adapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_Attributes_SMS_AgentGroup] SET [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [FKAgentGroup] = @FKAgentGroup, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			__Sync__Adapter.UpdateCommand.CommandType = CommandType.Text;
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 255, "PublicFolderName"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// A value of 1 bypasses the ModifiedOn comparison, letting the write through whatever
			// the server row's timestamp is.
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			// Compared against ModifiedOn in the WHERE clause; a DBNull here makes the comparison
			// unknown, so only force_write could let the statement affect a row.
			__Sync__Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter param__P__20 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			param__P__20.Direction = ParameterDirection.Output;
			__Sync__Adapter.UpdateCommand.Parameters.Add(param__P__20);
			// The delete uses the same anchor guard as the update. The tombstone step after it
			// runs only when a row was removed: it inserts a tracking row once per key and,
			// if one already exists, re-stamps DeletedByClientId and DeletedOn. This keeps the pair
			// (Tablename, DeletedRecordId1) unique.
			__Sync__Adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Attributes_SMS_AgentGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Attributes_SMS_AgentGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_SMS_AgentGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_SMS_AgentGroup') AND ([DeletedRecordId1] = @Pkey) END END";
			__Sync__Adapter.DeleteCommand.CommandType = CommandType.Text;
			__Sync__Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			__Sync__Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			__Sync__Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			__Sync__Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter param__P__21 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			param__P__21.Direction = ParameterDirection.Output;
			__Sync__Adapter.DeleteCommand.Parameters.Add(param__P__21);
			// Reads the tombstone for one key from tblConfig_DeleteTracking; a row comes back only
			// if that key has been deleted on the server, and DeletedRecordId1 and DeletedOn come
			// from the tracking table, not the base table.
			__Sync__Adapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_SMS_AgentGroup') AND ([DeletedRecordId1] = @Pkey)";
			__Sync__Adapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			__Sync__Adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Fetches the server's current version of one row by key, with the same columns as the
			// incremental selects; an empty result means the key no longer exists in the base
			// table.
			__Sync__Adapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_AgentGroup WHERE ([Pkey] = @Pkey)";
			__Sync__Adapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			__Sync__Adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The window is open at the last anchor and closed at the new one. Example: last
			// 09:00, new 10:00; a row created at 09:00 is excluded, one at 10:00 is included, and
			// one at 10:00:01 waits for a later pass. Rows the requesting client created are
			// skipped, and the IS NULL test keeps rows whose creator is unknown, since <> is never
			// true for NULL.
			__Sync__Adapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_AgentGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			__Sync__Adapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			__Sync__Adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			__Sync__Adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			__Sync__Adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// When @sync_initialized is not 1, this query returns no tombstones, so a first sync
			// sends no deletes. The <> comparison is never true for a NULL DeletedByClientId, so
			// an explicit IS NULL test still sends such tombstones.
			__Sync__Adapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_SMS_AgentGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			__Sync__Adapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			// The three parameters share names with the insert and update queries.
			__Sync__Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			__Sync__Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			__Sync__Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			__Sync__Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The condition CreatedOn <= last anchor keeps rows created inside this window out of
			// the update set. Those rows are already sent by the insert query, so no row goes out
			// twice in one pass.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			__Sync__Adapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_AgentGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			__Sync__Adapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			// The final filter drops changes last made by the requesting client, so a client's own
			// edit is not returned to it; a NULL ModifiedByClientId still passes through the IS
			// NULL test.
			__Sync__Adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			__Sync__Adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			__Sync__Adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// None of the commands has a connection or transaction assigned here, so one must be
			// attached elsewhere before any of them can run.
			return __Sync__Adapter;
        }
	}
}
