/*
 * Builds a Sync Services server adapter for the tblConfig_ScoringStopTerm table. Its eight SQL
 * commands apply a client's inserts, updates and deletes to the server. They also fetch the
 * server's current row or tombstone for a key, and select rows created, changed or deleted between
 * two time anchors. Writes are guarded by comparing ModifiedOn with the client's last received
 * anchor, and they report their result through an output @sync_row_count. Deletes leave a
 * tombstone in tblConfig_DeleteTracking, which the deletes and conflict queries read back, and
 * client ids stamped on rows keep each client from downloading its own changes.
 */
namespace jaltaRen.DataAccess {
    
    
    using Microsoft.Synchronization.Data.Server;
    
    public partial class SyncAdapters {

        /// <summary>
        /// Builds the SyncAdapter for the [tblConfig_ScoringStopTerm] table.
        /// </summary>
        /// <returns>
        /// A configured sync adapter
        /// </returns>
        public static SyncAdapter Get_tblConfig_ScoringStopTermAdapter() {
            // Each call builds a new adapter with its own command and parameter objects, so
            // adapters returned by separate calls share no state.
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The quoted Tablename literal in the delete, conflict and deletes queries must stay
            // equal to this name, or tombstones will be written and read under a different key.
            syncAdapter.TableName = "tblConfig_ScoringStopTerm";
            // The insert stores @sync_client_id, the uploading client, in CreatedByClientId
            // instead of the row's own value, while ModifiedByClientId is copied from the row. The
            // inserts query later skips rows whose CreatedByClientId equals the requesting client,
            // so the uploader does not download its own row. @@rowcount is 1 on success and is
            // passed out through @sync_row_count.
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_ScoringStopTerm] ([Pkey], [Term], [CreatedOn], [CreatedBy" +
                "], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES " +
                "(@Pkey, @Term, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id" +
                ", @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each four-argument parameter names a source column, so its value is read from that
            // column of the row being applied; the size is the column width, 16 bytes for a
            // uniqueidentifier and 255 characters for NVarChar. SqlClient matches parameters by
            // name, so their order here need not follow the SQL text.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Term", System.Data.SqlDbType.NVarChar, 255, "Term"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // No source column is given, so this value comes from the synchronization session
            // rather than from the row.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The provider reads this output after the command runs, and a value of 0 means the
            // change was not applied.
            System.Data.SqlClient.SqlParameter syncRowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncRowCount.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(syncRowCount);
            // The WHERE clause refuses the update when the server row's ModifiedOn is later than
            // the client's last received anchor, unless @sync_force_write is 1. With an anchor of
            // 10:00, a server row modified at 10:20 gives @@rowcount 0 and stays unchanged, while
            // one modified at 09:50 is overwritten. ModifiedByClientId is set to the uploader,
            // which hides this edit from that client's next updates download.
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_ScoringStopTerm] SET [Term] = @Term, [CreatedOn] = @CreatedOn," +
                " [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedB" +
                "y, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client" +
                "_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_la" +
                "st_received_anchor)) SET @sync_row_count = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Term", System.Data.SqlDbType.NVarChar, 255, "Term"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update takes CreatedByClientId from the row, so the creator
            // stored on the server follows the uploaded copy.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Both values come from the session and feed the conflict guard in the WHERE clause.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter syncRowCount1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncRowCount1.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(syncRowCount1);
            // The row is removed only if the server copy has not changed since the client's last
            // received anchor, or if the write is forced. The tombstone step runs only if a
            // row was removed. It updates an existing tombstone instead of adding one, so each key
            // in this table keeps at most one tracking row.
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ScoringStopTerm] WHERE ([Pkey] = @Pkey) AND (@sync_force_" +
                "write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count =" +
                " @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig" +
                "_DeleteTracking] WHERE ([Tablename] = \'tblConfig_ScoringStopTerm\') AND ([Deleted" +
                "RecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [" +
                "DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_ScoringStopTerm\', @Pkey" +
                ", @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedB" +
                "yClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_ScoringStopTerm\') AND" +
                " ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key comes from the row. The tombstone records the deleting client through
            // @sync_client_id; DeletedOn is not supplied on insert and is reset with DEFAULT when
            // an existing tombstone is reused.
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter syncRowCount2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncRowCount2.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(syncRowCount2);
            // Reads the tombstone for one key, filtered by the same Tablename string the delete
            // writes; it returns no row when no tombstone exists for that key.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_ScoringStopTerm\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Reads the full current server row for one key, with the same columns as the
            // incremental queries, so the server's version is available when a write for that key
            // returns a row count of 0.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Term], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId] FROM tblConfig_ScoringStopTerm WHERE ([Pkey" +
                "] = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is open at the last anchor and closed at the new one. With anchors 10:00
            // and 11:00, a row created at 10:00 is excluded and one created at 11:00 is included,
            // so if each sync's last anchor is the previous new anchor, no row is skipped or sent
            // twice. Rows with a NULL CreatedByClientId go to every client, and unlike the deletes
            // query there is no @sync_initialized check.
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Term], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId] FROM tblConfig_ScoringStopTerm WHERE (([Cre" +
                "atedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_ancho" +
                "r) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Nothing comes back unless @sync_initialized = 1, so a client's first sync gets no
            // deletes. Deletes made by the requesting client are filtered out. This filter has an
            // IS NULL branch, so tombstones with a NULL DeletedByClientId are still returned.
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_ScoringStopTerm\') AND ([DeletedByClientId] <> @sync_c" +
                "lient_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor" +
                " AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Any value other than 1, including NULL, makes the deletes query return nothing.
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // A row created inside the window is sent only by the inserts query, because this
            // query also requires CreatedOn <= last anchor. Take a last anchor of 10:00 and a new
            // anchor of 11:00. A row created at 10:30 and modified at 10:45 goes out only as an
            // insert. A row created at 09:00 and modified at 10:45 goes out as an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Term], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId] FROM tblConfig_ScoringStopTerm WHERE (([Mo" +
                "difiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_an" +
                "chor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> " +
                "@sync_client_id OR [ModifiedByClientId] is NULL))";
            // The outer filter drops rows last modified by the requesting client, matching the
            // update command's stamping of ModifiedByClientId. Rows with a NULL ModifiedByClientId
            // go to every client.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The commands carry only text, type and parameters; no connection or transaction is
            // set on them here.
            return syncAdapter;
        }
    }
}
