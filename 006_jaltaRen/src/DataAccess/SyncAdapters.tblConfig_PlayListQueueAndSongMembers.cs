/*
 * Builds Microsoft Sync Framework server adapters for two membership tables that link playlists to
 * queues and to songs. Each static method creates a new SyncAdapter and eight SqlCommands every
 * time it is called. Three of the commands apply incoming inserts, updates and deletes, two read
 * back the server's row or tombstone when a change clashes, and three select the changes that fall
 * between the last and new received anchors. CreatedOn and ModifiedOn serve as the anchor columns,
 * and CreatedByClientId and ModifiedByClientId stop a client from getting its own changes back.
 * Both tables write their tombstones to tblConfig_DeleteTracking and tell them apart by a
 * table-name literal.
 */
namespace jaltaRen.DataAccess
{
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.Data;
    
    
    public partial class SyncAdapters {
        
        /// <summary>
        /// Returns an adapter for tblConfig_PlayListQueueMembers with its nine columns: Pkey, the
        /// two foreign keys and the six audit columns. Nothing is cached, so each call yields
        /// separate command objects that the caller owns.
        /// </summary>
        public static SyncAdapter Get_tblConfig_PlayListQueueMembersAdapter() {
            // The commands get no connection or transaction here, so whatever runs them has to
            // supply one before they execute.
            SyncAdapter syncAdapter = new SyncAdapter();
            // Insert, update and delete are the commands that apply changes uploaded by a client
            // to this server table.
            syncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The two conflict selects are lookups by Pkey only. They return what the server
            // currently holds for a key after an apply command has reported zero rows.
            syncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            // The three incremental selects build the download set. Each one is bounded by the
            // half-open anchor window (last, new], so a change stamped exactly on the last anchor
            // was already sent in the previous window.
            syncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // TableName matches this adapter to the sync table of the same name. The same string
            // is written as a literal inside the delete and tracking SQL below, so renaming the
            // table means changing all of these together.
            syncAdapter.TableName = "tblConfig_PlayListQueueMembers";
            // InsertCommand
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_PlayListQueueMembers] ([Pkey], [FKPlayList], [FKQueue], [" +
                "CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modif" +
                "iedByClientId]) VALUES (@Pkey, @FKPlayList, @FKQueue, @CreatedOn, @CreatedBy, @M" +
                "odifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_cou" +
                "nt = @@rowcount;";
            // The row count is stored right after the INSERT because any later statement would
            // reset @@rowcount. The value is handed back through the output parameter added at the
            // end of this block.
            syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Parameters built with a source column take their values from that column of the row
            // being applied. SqlClient binds parameters by name, so the order they are added in
            // does not have to follow the column list in the SQL.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlayList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // A size of 255 caps how many characters of CreatedBy are sent in the parameter.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is copied from the incoming row as it stands. CreatedByClientId
            // gets no parameter of its own because the insert fills it from @sync_client_id, which
            // stamps the uploading client as the creator.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column. It is a sync session variable filled by name,
            // and it is what later lets the incremental inserts select leave this client's own
            // rows out.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The output @sync_row_count tells the sync runtime whether the insert took effect. If
            // it reads 1, one row was written.
            System.Data.SqlClient.SqlParameter getInsertCommandSync_row_countParameter3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            getInsertCommandSync_row_countParameter3.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(getInsertCommandSync_row_countParameter3);
            // UpdateCommand
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_PlayListQueueMembers] SET [FKPlayList] = @FKPlayList, [FKQueue" +
                "] = @FKQueue, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] =" +
                " @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClien" +
                "tId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_f" +
                "orce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_co" +
                "unt = @@rowcount";
            // The UPDATE overwrites every non-key column from the incoming row, CreatedOn and
            // CreatedBy included. The one exception is ModifiedByClientId, which is set to the
            // applying client.
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlayList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the row. The creator
            // recorded on the server therefore follows whatever value the client sends.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            // Writing @sync_client_id into ModifiedByClientId marks the server row as last changed
            // by this client. The incremental updates select then holds the row back from this
            // same client.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_force_write is 1, the anchor guard is bypassed and the row is overwritten
            // whatever its ModifiedOn. When it is 0, the guard applies.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The guard passes only if the server copy has not changed since this client last
            // downloaded. Example: last anchor 10:00 and server ModifiedOn 10:03 gives 0 rows, so
            // the update is not applied and is reported back through @sync_row_count.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A count of 0 here can mean two things: the key does not exist, or the anchor guard
            // blocked the write. The conflict selects are what tell the two cases apart.
            System.Data.SqlClient.SqlParameter getUpdateCommandSync_row_countParameter4 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            getUpdateCommandSync_row_countParameter4.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(getUpdateCommandSync_row_countParameter4);
            // DeleteCommand
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PlayListQueueMembers] WHERE ([Pkey] = @Pkey) AND (@sync_fo" +
                "rce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_cou" +
                "nt = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblCo" +
                "nfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_PlayListQueueMembers\') AND" +
                " ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tab" +
                "lename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_PlayListQue" +
                "ueMembers\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTrack" +
                "ing] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Pl" +
                "ayListQueueMembers\') AND ([DeletedRecordId1] = @Pkey) END END";
            // This delete uses the same anchor guard as the update, so deleting a row changed here
            // since the last sync counts 0 rows and is reported as a conflict. Otherwise a
            // tombstone is written as an upsert, which keeps one tracking row per table and key.
            // Deleting the same key again replaces DeletedByClientId and DeletedOn and never adds
            // a duplicate.
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key and session values are needed for a delete. The IF inside the SQL
            // checks the stored @sync_row_count rather than @@rowcount, because the SET statement
            // would itself change @@rowcount.
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The reported count covers only the DELETE. The tombstone insert or update that
            // follows does not change the value handed back.
            System.Data.SqlClient.SqlParameter getDeleteCommandSync_row_countParameter5 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            getDeleteCommandSync_row_countParameter5.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(getDeleteCommandSync_row_countParameter5);
            // SelectConflictDeletedRowsCommand
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tab" +
                "lename = \'tblConfig_PlayListQueueMembers\') AND ([DeletedRecordId1] = @Pkey)";
            // The delete-conflict select returns the tombstone for a key, with its DeletedOn, when
            // the server row is gone. It returns no row if no client ever deleted that key through
            // this adapter.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectConflictUpdatedRowsCommand
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKQueue], [CreatedOn], [CreatedBy], [ModifiedOn], " +
                "[ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_PlayListQ" +
                "ueueMembers WHERE ([Pkey] = @Pkey)";
            // The update-conflict select returns the server's current version of the row. That is
            // the version the guarded update or delete refused to overwrite.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectIncrementalInsertsCommand
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKQueue], [CreatedOn], [CreatedBy], [ModifiedOn], " +
                "[ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_PlayListQ" +
                "ueueMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= " +
                "@sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [Creat" +
                "edByClientId] is NULL))";
            // New rows are picked by CreatedOn alone. Example: window 10:00 to 10:05 picks a row
            // created at 10:05 but skips one created at 10:00.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // Rows created by the requesting client are left out so its own uploads are not sent
            // back to it. Rows with a NULL CreatedByClientId are sent to every client.
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The window bounds are sync session values, and for a matching row only CreatedOn is
            // compared against them.
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalDeletesCommand
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_PlayListQueueMembers\') AND ([DeletedByClientId] <> " +
                "@sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receive" +
                "d_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Tombstones are filtered by the table-name literal, which must match the text the
            // delete command writes. DeletedRecordId1 is aliased as Pkey so the result carries the
            // key under this table's column name.
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized must be 1 for any tombstone to be returned. On a client's first
            // sync it is 0, so this select returns nothing even if deletes fall inside the window.
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalUpdatesCommand
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKQueue], [CreatedOn], [CreatedBy], [ModifiedOn], " +
                "[ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_PlayListQ" +
                "ueueMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <" +
                "= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND (" +
                "[ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The condition CreatedOn <= last anchor keeps new rows out of the update set, so a
            // row that is both created and edited in one window is sent only as an insert.
            // Example: with the last anchor at 10:00 and the new anchor at 10:05, a row created at
            // 10:02 and edited at 10:04 appears only in the insert select.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // Both branches of the filter also need ModifiedByClientId to differ from this client
            // or be NULL. In the creator branch a NULL ModifiedByClientId makes the <> test
            // unknown, so such a row only qualifies through CreatedOn <= last anchor.
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The adapter is returned fully configured. No state is kept in this class between
            // calls.
            return syncAdapter;
        }
        
        /// <summary>
        /// Follows the same pattern as the queue-members adapter but for
        /// tblConfig_PlayListSongMembers, which has two more foreign keys and PlayOrder. The
        /// anchors, client-id stamping and tombstone handling work the same way.
        /// </summary>
        public static SyncAdapter Get_tblConfig_PlayListSongMembersAdapter() {
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // This name, too, is repeated as a literal in the delete, delete-conflict and
            // incremental-deletes SQL, and each copy has to match the others.
            syncAdapter.TableName = "tblConfig_PlayListSongMembers";
            // InsertCommand
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_PlayListSongMembers] ([Pkey], [FKSong], [FKPlayList], [FK" +
                "Prompt], [PlayOrder], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cre" +
                "atedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSong, @FKPlayList, @FKP" +
                "rompt, @PlayOrder, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_clie" +
                "nt_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // As in the queue adapter, @sync_client_id goes into CreatedByClientId, and the row
            // count is captured right after the insert.
            syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSong", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSong"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlayList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPrompt", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
            // PlayOrder is a plain Int taken from the row. Nothing here checks it for range,
            // duplicates or gaps.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PlayOrder", System.Data.SqlDbType.Int, 4, "PlayOrder"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This is the client id the insert stores as creator. It is what keeps the row out of
            // this client's incremental inserts download.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter getInsertCommandSync_row_countParameter6 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            getInsertCommandSync_row_countParameter6.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(getInsertCommandSync_row_countParameter6);
            // UpdateCommand
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_PlayListSongMembers] SET [FKSong] = @FKSong, [FKPlayList] = @F" +
                "KPlayList, [FKPrompt] = @FKPrompt, [PlayOrder] = @PlayOrder, [CreatedOn] = @Crea" +
                "tedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @Mod" +
                "ifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_" +
                "client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @" +
                "sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The guarded UPDATE replaces every non-key column, including FKSong, FKPlayList,
            // FKPrompt and PlayOrder. It then stamps ModifiedByClientId with the applying client.
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSong", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSong"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPlayList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPrompt", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PlayOrder", System.Data.SqlDbType.Int, 4, "PlayOrder"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is taken from the incoming row, so a client can change the creator
            // recorded on the server.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A force write of 1 skips the ModifiedOn guard. With 0, a server row changed after
            // the last received anchor is left alone and the count comes back 0.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter getUpdateCommandSync_row_countParameter7 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            getUpdateCommandSync_row_countParameter7.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(getUpdateCommandSync_row_countParameter7);
            // DeleteCommand
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PlayListSongMembers] WHERE ([Pkey] = @Pkey) AND (@sync_fo" +
                "rce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_cou" +
                "nt = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblCo" +
                "nfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_PlayListSongMembers\') AND (" +
                "[DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Table" +
                "name] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_PlayListSongM" +
                "embers\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking]" +
                " SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_PlayLi" +
                "stSongMembers\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete is guarded the same way as the update. If it removes a row, the tombstone
            // is upserted, so there is at most one tracking row per key for this table, recording
            // the last client that deleted it.
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // The first time a key is deleted, the tombstone's DeletedOn is left to the column
            // default. A repeat delete sets it back to DEFAULT, so the incremental deletes window
            // only sees it if that default falls between the anchors.
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Only the DELETE sets this count. If the guard blocks the delete, no tombstone is
            // written or refreshed.
            System.Data.SqlClient.SqlParameter getDeleteCommandSync_row_countParameter8 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            getDeleteCommandSync_row_countParameter8.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(getDeleteCommandSync_row_countParameter8);
            // SelectConflictDeletedRowsCommand
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tab" +
                "lename = \'tblConfig_PlayListSongMembers\') AND ([DeletedRecordId1] = @Pkey)";
            // Looks up the tombstone for one Pkey under this table's name. Its DeletedOn says when
            // the key was last removed.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectConflictUpdatedRowsCommand
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKSong], [FKPlayList], [FKPrompt], [PlayOrder], [CreatedOn], [Cr" +
                "eatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblConfig_PlayListSongMembers WHERE ([Pkey] = @Pkey)";
            // Reads every column of the current server row for the conflicting key. It comes back
            // empty if the row has already been deleted.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectIncrementalInsertsCommand
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKSong], [FKPlayList], [FKPrompt], [PlayOrder], [CreatedOn], [C" +
                "reatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                " FROM tblConfig_PlayListSongMembers WHERE (([CreatedOn] > @sync_last_received_an" +
                "chor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @s" +
                "ync_client_id OR [CreatedByClientId] is NULL))";
            // Example: last anchor 10:00 and new anchor 10:05. A row created at 10:02 by another
            // client, or with a NULL creator, is sent as an insert, while one this client created
            // is not.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalDeletesCommand
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_PlayListSongMembers\') AND ([DeletedByClientId] <> " +
                "@sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receive" +
                "d_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // The DeletedByClientId test keeps a client's own deletes from coming back to it. A
            // NULL DeletedByClientId is sent to all clients.
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // With @sync_initialized at 0, the AND makes the whole filter false, so no tombstones
            // are returned on an uninitialized sync.
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // SelectIncrementalUpdatesCommand
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKSong], [FKPlayList], [FKPrompt], [PlayOrder], [CreatedOn], [C" +
                "reatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                " FROM tblConfig_PlayListSongMembers WHERE (([ModifiedOn] > @sync_last_received_" +
                "anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByC" +
                "lientId] is NULL))";
            // Only rows that existed before the last anchor count as updates. Rows created inside
            // this window are sent through the insert select alone, so the same row is never sent
            // as both an insert and an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // Example: a row created at 10:02 by client A and changed at 10:04 by client B, with
            // window 10:00 to 10:05. A gets it here as an update, while B gets it only as an
            // insert, since B is the last modifier.
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Hands back a new, fully configured song-members adapter, sharing no command objects
            // with any other call.
            return syncAdapter;
        }
    }
}
