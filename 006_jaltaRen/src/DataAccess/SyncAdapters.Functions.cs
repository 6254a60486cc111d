/*
 * Builds a Microsoft Sync Framework server SyncAdapter for tblConfig_DeleteTracking, giving each
 * sync operation its own parameterized SQL text command. The sync runtime fills the @sync_*
 * session parameters (client id, anchors, force-write and initialized flags) and reads
 * @sync_row_count back to tell whether an apply took effect. Column parameters are bound by source
 * column name to the row being applied. DateTime anchors are compared with CreatedOn, ModifiedOn
 * and DeletedOn, so those columns drive change detection. The table also holds tombstones for its
 * own deleted rows, marked by Tablename equal to the table's name.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using Microsoft.Synchronization.Data.Server;

    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter on every call, with nothing cached or shared between calls. No
        /// connection or transaction is assigned to any command here.
        /// </summary>
        public static SyncAdapter Get_tblConfig_DeleteTrackingAdapter()
        {
            SyncAdapter adapter = new SyncAdapter();

            // commands
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // The two conflict commands are separate from the apply commands. They read the
            // server's current state of a row after an apply reports zero affected rows.
            adapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            adapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            adapter.SelectIncrementalInsertsCommand = new SqlCommand();
            adapter.SelectIncrementalDeletesCommand = new SqlCommand();
            adapter.SelectIncrementalUpdatesCommand = new SqlCommand();

            // table mapping
            adapter.TableName = "tblConfig_DeleteTracking";

            // command List
            // insert command
            adapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_DeleteTracking] ([Pkey], [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedRecordIdTypeInt1], [DeletedRecordIdTypeInt2], [DeletedRecordIdTypeInt3], [DeletedOn], [DeletedByClientId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Tablename, @DeletedRecordId1, @DeletedRecordId2, @DeletedRecordId3, @DeletedRecordIdTypeInt1, @DeletedRecordIdTypeInt2, @DeletedRecordIdTypeInt3, @DeletedOn, @DeletedByClientId, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // CreatedByClientId is filled from the session's @sync_client_id rather than from the
            // row. The incremental inserts query then excludes rows created by the client that
            // uploaded them.
            adapter.InsertCommand.CommandType = CommandType.Text;
            // Sizes are 16 bytes for uniqueidentifier, 4 for int and 8 for datetime. The 255 on
            // NVarChar caps how many characters are sent for those columns.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Tablename", SqlDbType.NVarChar, 255, "Tablename"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordId1", SqlDbType.UniqueIdentifier, 16, "DeletedRecordId1"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordId2", SqlDbType.UniqueIdentifier, 16, "DeletedRecordId2"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordId3", SqlDbType.UniqueIdentifier, 16, "DeletedRecordId3"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt1", SqlDbType.Int, 4, "DeletedRecordIdTypeInt1"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt2", SqlDbType.Int, 4, "DeletedRecordIdTypeInt2"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt3", SqlDbType.Int, 4, "DeletedRecordIdTypeInt3"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedOn", SqlDbType.DateTime, 8, "DeletedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeletedByClientId", SqlDbType.UniqueIdentifier, 16, "DeletedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The insert takes ModifiedByClientId from the row and CreatedByClientId from the
            // session. The update command below does the opposite.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Has no source column, so its value comes from the sync session and not from the row.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Output parameter that the runtime reads after execution. A value of 0 means the row
            // was not written.
            var parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter.Direction = ParameterDirection.Output;
            adapter.InsertCommand.Parameters.Add(parameter);

            // update command
            adapter.UpdateCommand.CommandText = "UPDATE [tblConfig_DeleteTracking] SET [Tablename] = @Tablename, [DeletedRecordId1] = @DeletedRecordId1, [DeletedRecordId2] = @DeletedRecordId2, [DeletedRecordId3] = @DeletedRecordId3, [DeletedRecordIdTypeInt1] = @DeletedRecordIdTypeInt1, [DeletedRecordIdTypeInt2] = @DeletedRecordIdTypeInt2, [DeletedRecordIdTypeInt3] = @DeletedRecordIdTypeInt3, [DeletedOn] = @DeletedOn, [DeletedByClientId] = @DeletedByClientId, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // Pkey is only the lookup key and is never changed. The row is overwritten only if the
            // server's ModifiedOn is at or before the client's last received anchor, or if the
            // write is forced. For example, with an anchor of 10:00 and a server row modified at
            // 10:05, the WHERE clause matches nothing, @sync_row_count is 0 and a conflict is
            // raised. Retrying with @sync_force_write = 1 then overwrites the row.
            // ModifiedByClientId is set to the session client, so the updates query won't send
            // this change back to that client.
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Tablename", SqlDbType.NVarChar, 255, "Tablename"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordId1", SqlDbType.UniqueIdentifier, 16, "DeletedRecordId1"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordId2", SqlDbType.UniqueIdentifier, 16, "DeletedRecordId2"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordId3", SqlDbType.UniqueIdentifier, 16, "DeletedRecordId3"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt1", SqlDbType.Int, 4, "DeletedRecordIdTypeInt1"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt2", SqlDbType.Int, 4, "DeletedRecordIdTypeInt2"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt3", SqlDbType.Int, 4, "DeletedRecordIdTypeInt3"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedOn", SqlDbType.DateTime, 8, "DeletedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedByClientId", SqlDbType.UniqueIdentifier, 16, "DeletedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Force-write and last-anchor values come from the sync session and carry no column
            // mapping.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter.Direction = ParameterDirection.Output;
            adapter.UpdateCommand.Parameters.Add(parameter);

            // delete command
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DeleteTracking] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_DeleteTracking') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_DeleteTracking', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_DeleteTracking') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete only succeeds when the row is unchanged since the client's last received
            // anchor, unless the write is forced; a zero @sync_row_count reports a conflict. After
            // a successful delete, a tombstone row is written into this same table with Tablename
            // 'tblConfig_DeleteTracking' and DeletedRecordId1 set to the deleted Pkey, or the
            // existing tombstone's DeletedByClientId is overwritten, so exactly one tombstone per
            // deleted key is kept for the incremental deletes query.
            adapter.DeleteCommand.CommandType = CommandType.Text;
            // Only Pkey is bound from the row. The guard values and the client id recorded on the
            // tombstone come from the session.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter.Direction = ParameterDirection.Output;
            adapter.DeleteCommand.Parameters.Add(parameter);

            // select conflict delete rows command
            adapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DeleteTracking') AND ([DeletedRecordId1] = @Pkey)";
            // Finds the tombstone for a key, returning its id and DeletedOn. This shows the
            // runtime that a row missing on the server was deleted rather than never present.
            adapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // select conflict update rows command
            adapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedRecordIdTypeInt1], [DeletedRecordIdTypeInt2], [DeletedRecordIdTypeInt3], [DeletedOn], [DeletedByClientId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DeleteTracking WHERE ([Pkey] = @Pkey)";
            // Returns the full current server row by Pkey, with the same column list as the
            // incremental queries, so it can be compared with the client's version.
            adapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // select incremental inserts command
            adapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedRecordIdTypeInt1], [DeletedRecordIdTypeInt2], [DeletedRecordIdTypeInt3], [DeletedOn], [DeletedByClientId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DeleteTracking WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Selects rows created in the half-open window (last anchor, new anchor], so a row at
            // exactly the last anchor was already sent in the previous sync. For example, with a
            // window of 09:00–10:00, a row created at 09:30 by another client is sent, but one
            // created at 09:00 is not. The IS NULL branch is needed because <> against NULL is
            // never true. Without it, rows with no creating client would be dropped.
            adapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // select incremental deletes command
            adapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DeleteTracking') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Returns only tombstones for this table that another client, or no recorded client,
            // deleted within the anchor window. DeletedRecordId1 is aliased to Pkey to match the
            // table's key column. When @sync_initialized is 0, nothing is returned, so a client's
            // first sync receives no deletes. DeletedOn on tombstones comes from the column
            // default set in the delete command.
            adapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // select incremental updates command
            adapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedRecordIdTypeInt1], [DeletedRecordIdTypeInt2], [DeletedRecordIdTypeInt3], [DeletedOn], [DeletedByClientId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DeleteTracking WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Selects rows modified within the window that were not last modified by the
            // requesting client. Rows created inside the window are excluded unless this client
            // created them and another client modified them, since other new rows already go out
            // as inserts. For example, with a 09:00–10:00 window, a row created at 09:30 by client
            // B and modified at 09:45 by client C goes to client A only as an insert. If A created
            // it at 09:30 and C modified it at 09:45, the inserts query skips it and this query
            // sends it to A.
            adapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // The caller receives the adapter fully configured. It still needs to be registered
            // with a server sync provider that supplies the connection and session parameter
            // values.
            return adapter;
        }
    }
}
