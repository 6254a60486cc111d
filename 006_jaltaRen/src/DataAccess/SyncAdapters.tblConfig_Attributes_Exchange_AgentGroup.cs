/*
 * Builds the Sync Services server adapter for tblConfig_Attributes_Exchange_AgentGroup, with one
 * SqlCommand for each role the sync runtime calls. The insert, update and delete commands apply a
 * client's changes and report @sync_row_count. The update and delete refuse rows changed since the
 * client's last received anchor unless a forced write is asked for. Deletes leave tombstones in
 * tblConfig_DeleteTracking, which the incremental delete query and the deleted-row conflict query
 * read back. The incremental select queries return changes stamped after the last anchor and up to
 * the new one, skipping changes stamped with the requesting client's id.
 */
namespace jaltaRen.DataAccess
{
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    public partial class SyncAdapters
    {
        /// <summary>
        /// Each call creates a new adapter and new commands, so no state is shared between callers.
        /// The command texts all use the same table name literal as TableName at the end, so
        /// renaming the table means changing every string here.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Attributes_Exchange_AgentGroupAdapter() {
            // **********
            //  ADAPTER
            // **********
            SyncAdapter tblConfig_Attributes_Exchange_AgentGroupAdapter = new SyncAdapter();
            
            // **********
            //  Insert Command
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand = new SqlCommand();
            // CreatedByClientId is written from @sync_client_id rather than from the row, so the
            // applying client becomes the creator. The incremental insert query later filters on
            // that id, which keeps the row from being sent back to that same client. The trailing
            // SET copies @@rowcount into the output parameter, which is 1 when the row went in.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_Attributes_Exchange_AgentGroup] ([Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicFolderName, @BackOfficeURL, @FKAgentGroup, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Parameters built with a source column take their value from that column of the
            // incoming row. For NVarChar the size of 255 caps how many characters SqlClient sends.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 255, "PublicFolderName"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The @sync_ parameters have no source column, so their values come from the sync
            // session rather than from the row.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            SqlParameter tblConfig_Attributes_Exchange_AgentGroupAdapter_insertparameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            // This must be an output parameter, or the count set by the statement never reaches
            // the runtime that reads it.
            tblConfig_Attributes_Exchange_AgentGroupAdapter_insertparameter1.Direction = ParameterDirection.Output;
            tblConfig_Attributes_Exchange_AgentGroupAdapter.InsertCommand.Parameters.Add (tblConfig_Attributes_Exchange_AgentGroupAdapter_insertparameter1);
           
            // **********
            //  Update Command
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand = new SqlCommand();
            // CreatedOn and ModifiedOn are written from the incoming row's values, so later anchor
            // comparisons use timestamps supplied with the change. Example: the client's last
            // anchor is 10:00 and the server row has ModifiedOn 10:02. With @sync_force_write 0
            // the WHERE clause matches nothing, @@rowcount is 0, and the update is reported as a
            // conflict. With @sync_force_write 1 the timestamp check is skipped and the row is
            // overwritten.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_Attributes_Exchange_AgentGroup] SET [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [FKAgentGroup] = @FKAgentGroup, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 255, "PublicFolderName"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // This mirrors the insert. The creator id comes from the row as sent, and
            // ModifiedByClientId is taken from @sync_client_id so that the applying client's own
            // edit is filtered out of its next update download.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // This anchor is compared with the stored ModifiedOn, so the two must be on the same
            // clock for the guard to be meaningful.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter tblConfig_Attributes_Exchange_AgentGroupAdapter_updateparameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblConfig_Attributes_Exchange_AgentGroupAdapter_updateparameter1.Direction = ParameterDirection.Output;
            // A count of 0 here is what separates a skipped update from an applied one, because
            // the statement itself never raises an error when no row matches.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.UpdateCommand.Parameters.Add (tblConfig_Attributes_Exchange_AgentGroupAdapter_updateparameter1);
           
            // **********
            //  Delete Command
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand = new SqlCommand();
            // The delete uses the same anchor and force-write guard as the update, so a row
            // changed here after the client's last anchor gives a row count of 0 and becomes a
            // conflict. The tracking step keeps only one tombstone per table name and Pkey.
            // Deleting the same key again restamps DeletedByClientId and DeletedOn and never adds a
            // duplicate.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Attributes_Exchange_AgentGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Attributes_Exchange_AgentGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_Exchange_AgentGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_Exchange_AgentGroup') AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the key and the session values are bound. The tombstone is written from @Pkey
            // and @sync_client_id, so no other column of the deleted row is kept.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand.Parameters.Add (new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand.Parameters.Add (new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand.Parameters.Add (new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // This uses the same guard values as the update, so a forced delete bypasses the
            // ModifiedOn check in the same way.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand.Parameters.Add (new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter tblConfig_Attributes_Exchange_AgentGroupAdapter_deleteparameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblConfig_Attributes_Exchange_AgentGroupAdapter_deleteparameter1.Direction = ParameterDirection.Output;
            tblConfig_Attributes_Exchange_AgentGroupAdapter.DeleteCommand.Parameters.Add (tblConfig_Attributes_Exchange_AgentGroupAdapter_deleteparameter1);
           
            // **********
            //  Select Conflict Deleted Row
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            // This looks up the tombstone left by the delete command for one key. It returns no
            // row if the key was never deleted through this adapter, and at most one row because
            // the delete command restamps an existing tombstone instead of adding a second.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_Exchange_AgentGroup') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            // The key is bound from the Pkey column of the conflicting row, the same way as in the
            // write commands.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictDeletedRowsCommand.Parameters.Add (new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
           
            // **********
            //  Select Conflict Updated Row
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            // This returns the server's current copy of one row, with the same column list as the
            // incremental queries, so it can be compared with the client's version when a write
            // reports 0 rows.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_Exchange_AgentGroup WHERE ([Pkey] = @Pkey)";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add (new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
           
            // **********
            //  Select Incremental Insert
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            // The window is open at the last anchor and closed at the new one. With last 10:00 and
            // new 10:05, a row created at 10:00 is skipped and one created at 10:05 is included,
            // so when each new anchor becomes the next last anchor, each row falls into exactly
            // one window. A NULL CreatedByClientId fails the <> test, so the IS NULL branch is
            // what lets rows created outside any sync client through.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_Exchange_AgentGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add (new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add (new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // The new anchor is the upper bound, so rows stamped after it wait for the next sync.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add (new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
           
            // **********
            //  Select Incremental Deletes
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            // Deletes are returned only when @sync_initialized is 1, so a client's first sync gets
            // no tombstones. There is an IS NULL branch, so a tombstone whose DeletedByClientId is
            // NULL, which fails the <> test, is still returned. The Pkey alias lets the deleted id
            // line up with the table's key column.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_Exchange_AgentGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add (new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // This is a bit, and the query compares it with 1, so a NULL value also returns no
            // tombstones.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add (new SqlParameter("@sync_initialized", SqlDbType.Bit));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add (new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // The window test reads DeletedOn. Because a repeated delete resets DeletedOn to the
            // column default, an old tombstone can move into a later window and be sent again to
            // clients that had already received it.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add (new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
           
            // **********
            //  Select Incremental Updates
            // **********
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // Only rows modified inside the window that already existed at the last anchor count
            // as updates. CreatedOn <= @sync_last_received_anchor keeps a row that was created and
            // then edited in the same window out of this query, so it is sent once, through the
            // insert query. As with inserts, the client's own changes are filtered out, and NULL
            // ModifiedByClientId is tested explicitly.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [PublicFolderName], [BackOfficeURL], [FKAgentGroup], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_Exchange_AgentGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // Example with last 10:00 and new 10:05: a row created at 09:00 and edited by client B
            // at 10:03 goes to client A but not to client B. A row created by A at 10:01 and
            // edited by B at 10:04 is left out of A's inserts because A created it, and it reaches
            // A through the OR branch here.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add (new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add (new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // Both anchors bound ModifiedOn here, while CreatedOn is compared only with the last
            // anchor.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add (new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The runtime matches the adapter to a sync table by this name, so it has to agree
            // with the name used when that table is set up on the client side.
            tblConfig_Attributes_Exchange_AgentGroupAdapter.TableName = "tblConfig_Attributes_Exchange_AgentGroup";
            return tblConfig_Attributes_Exchange_AgentGroupAdapter;
        }
    }
}
