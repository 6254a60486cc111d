/*
 * Builds the Sync Services adapter that moves rows of tblConfig_RingGroupProperties between the
 * server and its sync clients, keyed on FKQueue. One static method creates eight SqlCommand
 * objects, gives each its SQL text and parameters, and returns them bundled in a SyncAdapter. The
 * incremental selects choose changes whose CreatedOn, ModifiedOn or DeletedOn falls between the
 * previous and current anchors, and skip changes the requesting client made itself. The insert,
 * update and delete commands apply a client's changes and report the affected row count through
 * @sync_row_count. Deletes are recorded in tblConfig_DeleteTracking, which the incremental-delete
 * and conflict-delete queries then read back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Each call builds a fresh adapter with its own command objects; nothing is cached or
        /// shared between calls, and no command gets a Connection or Transaction here.
        /// </summary>
        public static SyncAdapter Get_tblConfig_RingGroupPropertiesAdapter()
        {
            SyncAdapter adapter = new SyncAdapter();
            // Every command is created before any text or parameter is assigned, because the later
            // blocks set properties on these objects directly and a command left null would make
            // those assignments throw.
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            adapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            adapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            adapter.SelectIncrementalInsertsCommand = new SqlCommand();
            adapter.SelectIncrementalDeletesCommand = new SqlCommand();
            adapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The table name set here matches the literal table named in every SQL string below
            // and in the Tablename filter of the tracking queries.
            adapter.TableName = "tblConfig_RingGroupProperties";
            // The sending client's id, @sync_client_id, is stored as CreatedByClientId; the
            // incremental-insert query relies on that value to avoid sending the row back to the
            // client that created it. ModifiedByClientId is copied from the incoming row instead.
            adapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_RingGroupProperties] ([FKQueue], [RingAlgorithm], [CascadeRingTimer], " +
                "[CallQueuedTimer], [CallRingingTimer], [OverflowPoint], [CallCoverageServiceNumber], " +
                "[FailoverMediaServerRefId], [FKCOS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], " +
                "[CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueue, @RingAlgorithm, @CascadeRingTimer, " +
                "@CallQueuedTimer, @CallRingingTimer, @OverflowPoint, @CallCoverageServiceNumber, @FailoverMediaServerRefId, " +
                "@FKCOS, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET " +
                "@sync_row_count = @@rowcount;";
            adapter.InsertCommand.CommandType = CommandType.Text;
            // The four-argument constructor takes the name, type, size and source column; the
            // source column lets the adapter fill the value from the same-named column of the row
            // being applied.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RingAlgorithm", SqlDbType.Int, 4, "RingAlgorithm"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CascadeRingTimer", SqlDbType.Int, 4, "CascadeRingTimer"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallQueuedTimer", SqlDbType.Int, 4, "CallQueuedTimer"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallRingingTimer", SqlDbType.Int, 4, "CallRingingTimer"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@OverflowPoint", SqlDbType.NVarChar, 255, "OverflowPoint"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallCoverageServiceNumber", SqlDbType.Int, 4, "CallCoverageServiceNumber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FailoverMediaServerRefId", SqlDbType.UniqueIdentifier, 16, "FailoverMediaServerRefId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCOS", SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // No @CreatedByClientId parameter is bound for the insert, because that column takes
            // @sync_client_id in the SQL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column, so its value is supplied by the sync runtime
            // rather than taken from the row.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The parameter must be an output parameter, or the count assigned in SQL could not be
            // read back after execution; 0 tells the runtime the row was not applied.
            SqlParameter parameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter1.Direction = ParameterDirection.Output;
            adapter.InsertCommand.Parameters.Add(parameter1);
            // FKQueue appears only in the WHERE clause, so an update never changes the key. The
            // guard writes the row only when force write is set or the server's ModifiedOn is not
            // later than the last anchor. Example: with an anchor of 10:00 and a server edit at
            // 10:03, the update touches 0 rows and @sync_row_count is 0; it succeeds on a retry
            // with @sync_force_write = 1.
            adapter.UpdateCommand.CommandText = "UPDATE [tblConfig_RingGroupProperties] SET [RingAlgorithm] = @RingAlgorithm, " +
                "[CascadeRingTimer] = @CascadeRingTimer, [CallQueuedTimer] = @CallQueuedTimer, [CallRingingTimer] = @CallRingingTimer, [OverflowPoint] = @OverflowPoint, " +
                "[CallCoverageServiceNumber] = @CallCoverageServiceNumber, [FailoverMediaServerRefId] = @FailoverMediaServerRefId, [FKCOS] = @FKCOS, [CreatedOn] = @CreatedOn, " +
                "[CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id " +
                "WHERE ([FKQueue] = @FKQueue) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RingAlgorithm", SqlDbType.Int, 4, "RingAlgorithm"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CascadeRingTimer", SqlDbType.Int, 4, "CascadeRingTimer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallQueuedTimer", SqlDbType.Int, 4, "CallQueuedTimer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallRingingTimer", SqlDbType.Int, 4, "CallRingingTimer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OverflowPoint", SqlDbType.NVarChar, 255, "OverflowPoint"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallCoverageServiceNumber", SqlDbType.Int, 4, "CallCoverageServiceNumber"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FailoverMediaServerRefId", SqlDbType.UniqueIdentifier, 16, "FailoverMediaServerRefId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCOS", SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The update is the reverse of the insert: it binds @CreatedByClientId from the row
            // but not @ModifiedByClientId, because ModifiedByClientId is set from @sync_client_id.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // The anchors are DateTime values, so change detection compares them with the DateTime
            // columns CreatedOn, ModifiedOn and DeletedOn.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter2.Direction = ParameterDirection.Output;
            adapter.UpdateCommand.Parameters.Add(parameter2);
            // The tracking block runs only when the DELETE removed a row. It keeps at most
            // one tracking row per table and key: an existing entry gets its
            // DeletedByClientId and DeletedOn overwritten, so deleting the same key again never adds a
            // duplicate. @sync_row_count is captured before the block, so it reflects only the
            // DELETE.
            adapter.DeleteCommand.CommandText =
                "DELETE FROM [tblConfig_RingGroupProperties] WHERE ([FKQueue] = @FKQueue) " +
                "AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; " +
                "IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_RingGroupProperties') " +
                "AND ([DeletedRecordId1] = @FKQueue)) BEGIN " +
                "INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) " +
                "VALUES ('tblConfig_RingGroupProperties', @FKQueue, @sync_client_id) END ELSE BEGIN " +
                "UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_RingGroupProperties') " +
                "AND ([DeletedRecordId1] = @FKQueue) END END";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the key comes from the row. The tracking entry never gets an explicit
            // DeletedOn: the insert branch leaves the column out and the update branch sets it to
            // DEFAULT.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // The delete uses the same force-write and anchor guard as the update, so a row edited
            // on the server after the last anchor is kept and the count is 0.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter3.Direction = ParameterDirection.Output;
            adapter.DeleteCommand.Parameters.Add(parameter3);
            // This returns the tracking entry for one key whichever client deleted it, so the
            // runtime can see that a row an incoming change targets was deleted on the server, and
            // when.
            adapter.SelectConflictDeletedRowsCommand.CommandText =
                "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_RingGroupProperties') " +
                "AND ([DeletedRecordId1] = @FKQueue)";
            adapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            // This returns the server's current copy of the row for one key, with no time or
            // client filter. It supplies the server side when a guarded update or delete reports 0
            // rows.
            adapter.SelectConflictUpdatedRowsCommand.CommandText =
                "SELECT [FKQueue], [RingAlgorithm], [CascadeRingTimer], [CallQueuedTimer], [CallRingingTimer], " +
                "[OverflowPoint], [CallCoverageServiceNumber], [FailoverMediaServerRefId], [FKCOS], [CreatedOn], " +
                "[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_RingGroupProperties " +
                "WHERE ([FKQueue] = @FKQueue)";
            adapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            // The window is open at the last anchor and closed at the new one, so back-to-back
            // syncs neither skip nor repeat a timestamp. For example, with windows 10:00–10:05 and
            // 10:05–10:10, a row created at 10:05 is sent only in the first. Rows the requesting
            // client created are excluded, while rows with a NULL CreatedByClientId still pass
            // through the IS NULL test.
            adapter.SelectIncrementalInsertsCommand.CommandText =
                "SELECT [FKQueue], [RingAlgorithm], [CascadeRingTimer], [CallQueuedTimer], [CallRingingTimer], [OverflowPoint], [CallCoverageServiceNumber], " +
                "[FailoverMediaServerRefId], [FKCOS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblConfig_RingGroupProperties WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= " +
                "@sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            adapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // None of the select parameters has a source column; every value here comes from the
            // sync runtime.
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // DeletedRecordId1 is aliased to FKQueue so the runtime can match deletes to the
            // table's key column. Entries whose DeletedByClientId is NULL fail the "<>" test but
            // are returned through the IS NULL test.
            adapter.SelectIncrementalDeletesCommand.CommandText =
                "SELECT [DeletedRecordId1] as [FKQueue], [DeletedOn] FROM tblConfig_DeleteTracking WHERE " +
                "(Tablename = 'tblConfig_RingGroupProperties') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND " +
                "(@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            adapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When @sync_initialized is 0, the whole WHERE clause is false and no deletes are
            // returned, whatever the tracking table holds.
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // CreatedOn <= last anchor leaves out rows that are new in this window, so they arrive
            // only once, as inserts; the creating client, which gets no insert, still receives
            // other clients' edits as updates. For example, with last = 10:00 and new = 10:05, a row created
            // at 10:02 and edited at 10:03 comes back as an insert only.
            adapter.SelectIncrementalUpdatesCommand.CommandText =
                "SELECT [FKQueue], [RingAlgorithm], [CascadeRingTimer], [CallQueuedTimer], [CallRingingTimer], [OverflowPoint], [CallCoverageServiceNumber], " +
                "[FailoverMediaServerRefId], [FKCOS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblConfig_RingGroupProperties WHERE (([ModifiedOn] > " +
                "@sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND " +
                "([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            adapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // The final filter drops rows the requesting client modified last, so its own edits do
            // not come back to it. Rows with a NULL ModifiedByClientId are still sent, because
            // "<>" against NULL is not true and only the IS NULL test lets them through.
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // The caller receives the adapter together with all eight commands and their parameter
            // collections.
            return adapter;
        }
    }
}
