/*
 * Builds a SyncAdapter that moves rows of tblConfig_Attributes_Chat_Queue between a server
 * database and sync clients using hand-written SQL. Three write commands apply a client's inserts,
 * updates and deletes. Each one stamps the acting @sync_client_id into CreatedByClientId,
 * ModifiedByClientId or a tblConfig_DeleteTracking tombstone. Three incremental selects later read
 * rows whose CreatedOn, ModifiedOn or DeletedOn falls after @sync_last_received_anchor and up to
 * @sync_new_received_anchor, skipping rows stamped with the asking client's id so its own changes
 * are not sent back. Two conflict selects fetch the current row or its tombstone by Pkey.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    
    
    public partial class SyncAdapters
    {
        
        /// <summary>
        /// Builds a new adapter and eight new commands on every call, so callers never share
        /// command objects. No connection is assigned to any command here, so none of them can run
        /// until a connection is supplied.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Attributes_Chat_QueueAdapter()
        {
            SyncAdapter tblConfig_Attributes_Chat_QueueSyncAdapter = new SyncAdapter();
            // Every command slot gets its own SqlCommand with its own parameter list, even where
            // parameter names repeat, because a SqlParameter can belong to only one collection at
            // a time.
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand = new SqlCommand();
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand = new SqlCommand();
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand = new SqlCommand();
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The adapter is identified by this table name, so it has to match the name the sync
            // table is configured under for the two to be paired.
            tblConfig_Attributes_Chat_QueueSyncAdapter.TableName = "tblConfig_Attributes_Chat_Queue";
            // The client's row is inserted as sent, except that CreatedByClientId is filled from
            // @sync_client_id instead of from a row column. The insert select below uses that
            // value to hide the row from the client that created it. Unlike update and delete, no
            // anchor or force-write test guards this statement. @@rowcount is copied into
            // @sync_row_count straight after the INSERT, giving 1 when the row went in.
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Attributes_Chat_Queue] ([Pkey], [InterflowTime], [RequeueT" +
                "ime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [TranscriptEmailAddress]," +
                " [ProvideTranscript], [FKResponseInsideBusinessHours], [FKResponseOutsideBusines" +
                "sHours], [FKInterflowQueue], [FKQueue], [ResponseEnabled], [PublicMailAddress], " +
                "[PublicFolderName], [BackOfficeURL], [DeviceIsOk], [DeviceLastTested], [MaxRoute" +
                "ToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClient" +
                "Id], [ModifiedByClientId]) VALUES (@Pkey, @InterflowTime, @RequeueTime, @HoldReq" +
                "ueueTimeOut, @NonAvailableRequeueTime, @TranscriptEmailAddress, @ProvideTranscri" +
                "pt, @FKResponseInsideBusinessHours, @FKResponseOutsideBusinessHours, @FKInterflow" +
                "Queue, @FKQueue, @ResponseEnabled, @PublicMailAddress, @PublicFolderName, @BackO" +
                "fficeURL, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @CreatedOn, @Created" +
                "By, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_ro" +
                "w_count = @@rowcount;";
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            // The size argument follows the SQL type: 16 bytes for uniqueidentifier, 4 for int, 8
            // for datetime, 1 for bit, and a character count for nvarchar. The last argument names
            // the DataRow column the value is read from when a change is applied.
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TranscriptEmailAddress", SqlDbType.NVarChar, 255, "TranscriptEmailAddress"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ProvideTranscript", SqlDbType.Bit, 1, "ProvideTranscript"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseInsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseInsideBusinessHours"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideBusinessHours"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));
            // PublicFolderName is declared with size 50, while the other nvarchar parameters use
            // 255, both here and on the update command. Keep both declarations in step with the
            // column if its width changes.
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 50, "PublicFolderName"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is copied from the incoming row. CreatedByClientId has no
            // row-mapped parameter on this command, because the SQL fills that column from
            // @sync_client_id.
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column, so its value comes from the sync session
            // rather than from the row. SqlClient binds text-command parameters by name, so adding
            // it after the row parameters does not affect the statement.
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This output parameter holds the INSERT's @@rowcount after execution, which the sync
            // runtime reads to see whether the row was applied.
            SqlParameter tblConfig_Attributes_Chat_QueueInsertSyncparameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Chat_QueueInsertSyncparameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_Chat_QueueSyncAdapter.InsertCommand.Parameters.Add(tblConfig_Attributes_Chat_QueueInsertSyncparameter1);
            // Here the roles of the two client-id columns are swapped compared with the insert.
            // CreatedByClientId is written back from the row, and ModifiedByClientId takes
            // @sync_client_id, so the update select hides this change from the client that made
            // it. The row is only written when @sync_force_write is 1 or the server row's
            // ModifiedOn is not after the last anchor. Example: last anchor 10:00, server row
            // modified at 10:02, force_write 0: no row matches, @sync_row_count is 0, and the
            // server copy is left as it was. Pkey is only used to find the row and is never
            // changed.
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_Attributes_Chat_Queue] SET [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [TranscriptEmailAddress] = @TranscriptEmailAddress, [ProvideTranscript] = @ProvideTranscript, [FKResponseInsideBusinessHours] = @FKResponseInsideBusinessHours, [FKResponseOutsideBusinessHours] = @FKResponseOutsideBusinessHours, [FKInterflowQueue] = @FKInterflowQueue, [FKQueue] = @FKQueue, [ResponseEnabled] = @ResponseEnabled, [PublicMailAddress] = @PublicMailAddress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TranscriptEmailAddress", SqlDbType.NVarChar, 255, "TranscriptEmailAddress"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ProvideTranscript", SqlDbType.Bit, 1, "ProvideTranscript"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseInsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseInsideBusinessHours"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideBusinessHours", SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideBusinessHours"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicFolderName", SqlDbType.NVarChar, 50, "PublicFolderName"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // @CreatedByClientId is bound only on the update command, where the row's stored
            // creator is written back unchanged from the client copy.
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor have no source column and feed only
            // the WHERE guard. With force_write 1, the anchor test is skipped and the client row
            // overwrites the server row whatever its ModifiedOn.
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // After the update, @sync_row_count is 1 when the guarded row matched. It is 0 when
            // the Pkey is absent or the server row changed after the anchor. The two conflict
            // selects below return the current row or its tombstone by key, which shows which of
            // those cases happened.
            SqlParameter tblConfig_Attributes_Chat_QueueUpdateSyncparameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Chat_QueueUpdateSyncparameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_Chat_QueueSyncAdapter.UpdateCommand.Parameters.Add(tblConfig_Attributes_Chat_QueueUpdateSyncparameter1);
            // Deletes only when forced or when the local row has not changed since the last
            // anchor, so a newer local edit is kept as a conflict. @sync_row_count is taken
            // straight after the DELETE, before the tracking statements, so it counts deleted rows
            // only. The tombstone is written only when a row was deleted, and an existing
            // tombstone for the same key is reused with its client id and DeletedOn replaced, so
            // there is at most one tracking row per key.
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Attributes_Chat_Queue] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Attributes_Chat_Queue') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_Chat_Queue', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_Chat_Queue') AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the key and the session values are bound, because both the DELETE and the
            // tombstone statements work from Pkey alone and need no other column of the deleted
            // row.
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // When this count is 0, the key was missing or the server row was newer than the
            // anchor. In that case the tracking table was not touched either.
            SqlParameter tblConfig_Attributes_Chat_QueueDeleteSyncparameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_Chat_QueueDeleteSyncparameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_Chat_QueueSyncAdapter.DeleteCommand.Parameters.Add(tblConfig_Attributes_Chat_QueueDeleteSyncparameter1);
            // Returns the recorded DeletedOn for a key from the tracking table. An empty result
            // means no delete of that key has been recorded for this table. The Tablename filter
            // keeps tombstones of other tables that share tblConfig_DeleteTracking out of the
            // result.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblConfig_Attributes_Chat_Queue\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Reads the current server copy of a row by key, using the same column list as the
            // incremental selects, so a conflicting row has the same shape as a normal change. An
            // empty result means the row no longer exists on the server.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailabl" +
                "eRequeueTime], [TranscriptEmailAddress], [ProvideTranscript], [FKResponseInsideBu" +
                "sinessHours], [FKResponseOutsideBusinessHours], [FKInterflowQueue], [FKQueue], [" +
                "ResponseEnabled], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [Device" +
                "IsOk], [DeviceLastTested], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [Modified" +
                "On], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attri" +
                "butes_Chat_Queue WHERE ([Pkey] = @Pkey)";
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window excludes the last anchor and includes the new one. Example: last 10:00,
            // new 10:05. A row created at 10:03 by client B goes to client A but not to B. A row
            // created at exactly 10:00 belongs to the window that ended at 10:00, and one created
            // at 10:06 waits for a later sync. Rows whose CreatedByClientId is NULL are sent to
            // every client, since the explicit IS NULL test catches what <> cannot.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailabl" +
                "eRequeueTime], [TranscriptEmailAddress], [ProvideTranscript], [FKResponseInsideBu" +
                "sinessHours], [FKResponseOutsideBusinessHours], [FKInterflowQueue], [FKQueue], [" +
                "ResponseEnabled], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [Device" +
                "IsOk], [DeviceLastTested], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [Modified" +
                "On], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attri" +
                "butes_Chat_Queue WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn" +
                "] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [C" +
                "reatedByClientId] is NULL))";
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // Unlike the delete select, this query has no @sync_initialized test. A first-time
            // client therefore receives inserts for every row created inside the window it is
            // given.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // When @sync_initialized is 0, this query returns nothing, so a client syncing for the
            // first time gets no deletes. Tombstones with a NULL DeletedByClientId are still
            // returned by an explicit IS NULL test, because <> does not match NULL.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_Attributes_Chat_Queue\') AND ([DeletedByClientId] <> " +
                "@sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receive" +
                "d_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            // Every name used in the delete query needs a parameter here, including
            // @sync_initialized. DeletedRecordId1 is aliased to Pkey in the query, so deletes are
            // keyed the same way as inserts and updates.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created after the last anchor are left out here because the insert query
            // already returns them, so a new and then edited row is sent once, as an insert. The
            // NULL check on ModifiedByClientId keeps rows that have no client id.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailabl" +
                "eRequeueTime], [TranscriptEmailAddress], [ProvideTranscript], [FKResponseInsideBu" +
                "sinessHours], [FKResponseOutsideBusinessHours], [FKInterflowQueue], [FKQueue], [" +
                "ResponseEnabled], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [Device" +
                "IsOk], [DeviceLastTested], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [Modified" +
                "On], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attri" +
                "butes_Chat_Queue WHERE (([ModifiedOn] > @sync_last_received_anchor AND [Modified" +
                "On] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) " +
                "AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Example with last 10:00 and new 10:05: a row created at 09:00 and modified at 10:03
            // by client B reaches client A as an update. A row created at 10:01 by A and then
            // modified at 10:04 by B reaches A as an update, through the CreatedByClientId branch.
            // B gets it only through the insert select, since its creator A differs from B. B gets
            // no update for it, because it was created after the anchor by another client and was
            // modified by B itself.
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Attributes_Chat_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The caller receives the only reference to this adapter and its commands, which are
            // fully set up apart from their connection.
            return tblConfig_Attributes_Chat_QueueSyncAdapter;
        }
    }
}
