/*
 * Builds the SyncAdapter that lets a Sync Services server provider upload changes to
 * tblConfig_QueueSpectrums and download changes from it. The adapter holds eight SqlCommands.
 * Insert, update and delete apply a client's rows. Two conflict selects read the server's current
 * row or its tombstone. Three incremental selects return inserts, updates and deletes that fall
 * inside an anchor window. Rows are matched on the composite key FKQueue plus FKSpectrumType.
 * Deletes write tombstones into tblConfig_DeleteTracking, which the conflict-delete and
 * incremental-delete queries read back.
 */
namespace jaltaRen.DataAccess {
    
    
    // <summary>
    // Provides simple access to all table SyncAdapters associated with this scope.
    // </summary>
    public partial class SyncAdapters {
        
        /// <summary>
        /// Each call returns a new adapter with its own new command objects, so callers never share
        /// parameter state. No connection or transaction is set on any command in this method.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_QueueSpectrumsAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter tableAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight commands are created before any CommandText or Parameters are set; the
            // later lines dereference these properties and would throw NullReferenceException if a
            // command were missing.
            tableAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tableAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            
            // TableName is the same literal that the tombstone queries below filter on in
            // tblConfig_DeleteTracking.Tablename. Renaming one without the others would split
            // deletes from the rows they track.
            tableAdapter.TableName = "tblConfig_QueueSpectrums";
            // CreatedByClientId is filled from @sync_client_id, not from the row, so the uploading
            // client is stamped as the creator. SelectIncrementalInsertsCommand later excludes
            // that creator, so a client never downloads its own insert. ModifiedByClientId, by
            // contrast, comes from the row's own column. @@rowcount is copied into @sync_row_count
            // so the caller can tell whether a row was written.
            tableAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_QueueSpectrums] ([FKSpectrumType], [FKQueue], [ThreshHold1], [ThreshHold2], [ThreshHold3], [ThreshHold4], [ThreshHold5], [ThreshHold6], [ThreshHold7], [ThreshHold8], [ThreshHold9], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSpectrumType, @FKQueue, @ThreshHold1, @ThreshHold2, @ThreshHold3, @ThreshHold4, @ThreshHold5, @ThreshHold6, @ThreshHold7, @ThreshHold8, @ThreshHold9, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tableAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // This constructor takes the name, the SQL type, the size and a source column. The
            // source column makes the value come from the same-named column of the row being
            // applied. Sizes follow the type: Int is 4 bytes, UniqueIdentifier 16 and DateTime 8.
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSpectrumType", System.Data.SqlDbType.Int, 4, "FKSpectrumType"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold1", System.Data.SqlDbType.Int, 4, "ThreshHold1"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold2", System.Data.SqlDbType.Int, 4, "ThreshHold2"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold3", System.Data.SqlDbType.Int, 4, "ThreshHold3"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold4", System.Data.SqlDbType.Int, 4, "ThreshHold4"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold5", System.Data.SqlDbType.Int, 4, "ThreshHold5"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold6", System.Data.SqlDbType.Int, 4, "ThreshHold6"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold7", System.Data.SqlDbType.Int, 4, "ThreshHold7"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold8", System.Data.SqlDbType.Int, 4, "ThreshHold8"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold9", System.Data.SqlDbType.Int, 4, "ThreshHold9"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // For NVarChar the size is in characters, so at most 255 characters of CreatedBy are
            // sent; ModifiedBy below has the same limit.
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The insert text never references @CreatedByClientId, so no parameter for it is
            // declared here; that column takes @sync_client_id instead.
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // No source column is given, so this value is not read from the row; it is the session
            // value for the client doing the sync.
            tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Only an Output direction makes the value set by SET @sync_row_count readable after
            // execution. Left as Input, the count would never come back.
            System.Data.SqlClient.SqlParameter tableAdapter_InsertParam49 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableAdapter_InsertParam49.Direction = System.Data.ParameterDirection.Output;
            tableAdapter.InsertCommand.Parameters.Add(tableAdapter_InsertParam49);
            // The key columns appear only in the WHERE clause, so an update can change thresholds
            // and audit fields but never move a row to another key. The write happens only if
            // forced, or if the server's ModifiedOn is at or before the client's last received
            // anchor, meaning nobody changed it since that client last downloaded. Example: anchor
            // 10:00 with server ModifiedOn 10:05 matches no row, so @sync_row_count is 0. A NULL
            // ModifiedOn also fails the comparison unless @sync_force_write is 1.
            tableAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_QueueSpectrums] SET [ThreshHold1] = @ThreshHold1, [ThreshHold2] = @ThreshHold2, [ThreshHold3] = @ThreshHold3, [ThreshHold4] = @ThreshHold4, [ThreshHold5] = @ThreshHold5, [ThreshHold6] = @ThreshHold6, [ThreshHold7] = @ThreshHold7, [ThreshHold8] = @ThreshHold8, [ThreshHold9] = @ThreshHold9, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKQueue] = @FKQueue AND [FKSpectrumType] = @FKSpectrumType) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tableAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSpectrumType", System.Data.SqlDbType.Int, 4, "FKSpectrumType"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold1", System.Data.SqlDbType.Int, 4, "ThreshHold1"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold2", System.Data.SqlDbType.Int, 4, "ThreshHold2"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold3", System.Data.SqlDbType.Int, 4, "ThreshHold3"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold4", System.Data.SqlDbType.Int, 4, "ThreshHold4"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold5", System.Data.SqlDbType.Int, 4, "ThreshHold5"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold6", System.Data.SqlDbType.Int, 4, "ThreshHold6"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold7", System.Data.SqlDbType.Int, 4, "ThreshHold7"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold8", System.Data.SqlDbType.Int, 4, "ThreshHold8"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ThreshHold9", System.Data.SqlDbType.Int, 4, "ThreshHold9"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the row, while
            // ModifiedByClientId is set from @sync_client_id in the SET list.
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write = 1 skips the anchor check in both update and delete, letting a
            // client's change overwrite a newer server row.
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The anchor is compared with ModifiedOn, so it must be a DateTime on the same clock
            // that writes ModifiedOn.
            tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tableAdapter_UpdateParam34 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableAdapter_UpdateParam34.Direction = System.Data.ParameterDirection.Output;
            tableAdapter.UpdateCommand.Parameters.Add(tableAdapter_UpdateParam34);
            // The delete runs only if the row has not changed since the client's last received
            // anchor, unless a forced write is requested; the tombstone in
            // tblConfig_DeleteTracking is then written or refreshed only if @sync_row_count > 0,
            // so a delete of an already missing row records no tombstone.
            tableAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_QueueSpectrums] WHERE ([FKQueue] = @FKQueue AND [FKSpectrumType] = @FKSpectrumType) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordIdTypeInt2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_QueueSpectrums') AND ([DeletedRecordId1] = @FKQueue) AND ([DeletedRecordIdTypeInt2] = @FKSpectrumType)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordIdTypeInt2], [DeletedByClientId]) VALUES ('tblConfig_QueueSpectrums', @FKQueue, @FKSpectrumType, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_QueueSpectrums') AND ([DeletedRecordId1] = @FKQueue) AND ([DeletedRecordIdTypeInt2] = @FKSpectrumType) END END";
            tableAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // A delete needs only the composite key and the sync values; no other column is sent.
            // The key also becomes DeletedRecordId1 and DeletedRecordIdTypeInt2 in the tombstone.
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSpectrumType", System.Data.SqlDbType.Int, 4, "FKSpectrumType"));
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tableAdapter_DeleteParam26 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableAdapter_DeleteParam26.Direction = System.Data.ParameterDirection.Output;
            tableAdapter.DeleteCommand.Parameters.Add(tableAdapter_DeleteParam26);
            // Reads the tombstone for one key, including when it was deleted. This lets a change
            // uploaded for a row that is already gone be matched to that earlier delete.
            tableAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordIdTypeInt2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_QueueSpectrums') AND ([DeletedRecordId1] = @FKQueue) AND ([DeletedRecordIdTypeInt2] = @FKSpectrumType)";
            tableAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSpectrumType", System.Data.SqlDbType.Int, 4, "FKSpectrumType"));
            // Returns the server's current copy of one row by key, with every column, so a
            // rejected insert or update can be compared with what the server now holds.
            tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [FKSpectrumType], [FKQueue], [ThreshHold1], [ThreshHold2], [ThreshHold3], [ThreshHold4], [ThreshHold5], [ThreshHold6], [ThreshHold7], [ThreshHold8], [ThreshHold9], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueSpectrums WHERE ([FKQueue] = @FKQueue AND [FKSpectrumType] = @FKSpectrumType)";
            tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSpectrumType", System.Data.SqlDbType.Int, 4, "FKSpectrumType"));
            // Selects rows created inside the half-open window (last, new]. Example: last 10:00
            // and new 10:30 exclude a row created at 10:00, which the previous window's upper
            // bound already covered, and include one created at 10:30. A NULL CreatedByClientId
            // fails the <> test but passes IS NULL, so server-side rows without a creator are
            // still sent.
            tableAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [FKSpectrumType], [FKQueue], [ThreshHold1], [ThreshHold2], [ThreshHold3], [ThreshHold4], [ThreshHold5], [ThreshHold6], [ThreshHold7], [ThreshHold8], [ThreshHold9], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueSpectrums WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tableAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // These three values carry no source column; the sync session supplies them for each
            // download.
            tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Deletes are returned only when @sync_initialized is 1; on a first sync the client
            // has nothing to delete. Like the insert and update queries, a NULL
            // DeletedByClientId passes the IS NULL test, so such tombstones are still sent.
            tableAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [FKQueue], [DeletedRecordIdTypeInt2] as [FKSpectrumType], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_QueueSpectrums') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tableAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // Rows deleted by the requesting client are filtered out with this id, so a client is
            // not told about its own deletes.
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A Bit that must be 1 for any tombstone to be returned; when it is 0, the query
            // yields no rows whatever the window.
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The upper bound matches the insert and update queries, so a tombstone written during
            // this download is left for the next one.
            tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created after the last anchor are excluded here even if also modified, so a row
            // inserted and edited in the same window is sent once, as an insert. Both bounds are
            // needed: without the upper bound, rows changed during this sync would be sent now and
            // again next time.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tableAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [FKSpectrumType], [FKQueue], [ThreshHold1], [ThreshHold2], [ThreshHold3], [ThreshHold4], [ThreshHold5], [ThreshHold6], [ThreshHold7], [ThreshHold8], [ThreshHold9], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueSpectrums WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tableAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // This id is used twice in the update query. It excludes rows this client last
            // modified, and it lets a row this client created still be sent when another client
            // has modified it.
            tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Both anchors must be on the same clock as ModifiedOn and CreatedOn, because they
            // bound both columns in the window test.
            tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // The caller receives the adapter with all eight commands fully built; nothing here
            // keeps a reference to it.
            return tableAdapter;
        }
    }
}
