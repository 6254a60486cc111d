/*
 * Builds the server-side sync adapters for two tables; each adapter is a set of parameterized SQL
 * Server commands that the Microsoft.Synchronization server provider runs to apply client changes
 * and to select server changes for download. Every download query uses the time window after the
 * client's last received anchor, up to and including the new anchor, and tests the CreatedOn,
 * ModifiedOn or DeletedOn columns against it. Uploaded inserts, updates and deletes stamp the
 * calling client's id into CreatedByClientId, ModifiedByClientId or DeletedByClientId, and the
 * download queries filter on those ids so a client is not sent the change it made itself. Deletes
 * leave a tombstone row in the shared tblConfig_DeleteTracking table, keyed by table name and
 * record key, which the conflict and incremental delete queries read back. The two static factory
 * methods share no state, and each call returns a new adapter.
 */
namespace jaltaRen.DataAccess {
    
    
    public partial class SyncAdapters {
        
        /// <summary>
        /// Returns a fully populated adapter for tblConfig_RecordedAnnouncement with all eight
        /// commands set. Three commands apply uploaded rows, two fetch the server's copy of a key
        /// after a failed apply, and three select the inserts, updates and deletes in the current
        /// anchor window. Every command is built here with text, type and parameters, but no
        /// connection, so none of them can run until the caller or the provider gives it one.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_RecordedAnnouncementAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The provider pairs this adapter with a sync table by this name, so it has to match
            // the table name used elsewhere in the sync setup exactly.
            syncAdapter.TableName = "tblConfig_RecordedAnnouncement";
            // CreatedByClientId is filled from @sync_client_id, not from the uploaded row, so the
            // server records which client uploaded the row. The inserts download query then skips
            // that client, which keeps it from receiving its own row back. ModifiedByClientId, by
            // contrast, is taken from the row as sent. @@rowcount is copied right after the
            // INSERT, so it is 1 when the row went in.
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_RecordedAnnouncement] ([Pkey], [Name], [Comment], [Announcem" +
                "entFile], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClient" +
                "Id], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Comment, @AnnouncementFile, @C" +
                "reatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClie" +
                "ntId) SET @sync_row_count = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument constructor binds each parameter to the row column named last, so
            // the provider fills it from the row being applied. The sizes are byte widths for
            // fixed types (16 for a guid, 8 for datetime) and maximum character counts for the
            // string types.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.VarChar, 255, "Comment"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AnnouncementFile", System.Data.SqlDbType.VarChar, 255, "AnnouncementFile"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column, so it is not read from the row. The provider
            // fills it by its reserved @sync_ name with the id of the client being synchronized.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The output parameter carries @@rowcount back to the provider, which reads it to tell
            // whether the row was applied. A value of 0 means the statement touched no row.
            System.Data.SqlClient.SqlParameter tableParameterCreate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableParameterCreate.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(tableParameterCreate);
            // The row is overwritten only when the server copy has not changed since the client
            // last downloaded, or when the write is forced. For example, with a last received
            // anchor of 10:00, a server row with ModifiedOn 09:58 is updated, but one with
            // ModifiedOn 10:03 is left alone and @sync_row_count is 0. ModifiedByClientId becomes
            // the uploading client, which the updates download query uses to keep this change from
            // going back to that same client.
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_RecordedAnnouncement] SET [Name] = @Name, [Comment] = @Comment, [A" +
                "nnouncementFile] = @AnnouncementFile, [CreatedOn] = @CreatedOn, [CreatedBy] = @" +
                "CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByCli" +
                "entId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey]" +
                " = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_ancho" +
                "r)) SET @sync_row_count = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 50, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.VarChar, 255, "Comment"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AnnouncementFile", System.Data.SqlDbType.VarChar, 255, "AnnouncementFile"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the row.
            // ModifiedByClientId is not bound from the row here, because the statement sets it
            // from @sync_client_id instead.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When the provider sets this to 1, the anchor test in the WHERE clause is skipped, so
            // the row is written whatever its server ModifiedOn is. The key match still applies,
            // so a missing key still gives a row count of 0.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The last received anchor compares directly with ModifiedOn, so anchors and row
            // timestamps have to come from the same datetime clock for the guard to mean anything.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tableParameterUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableParameterUpdate.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(tableParameterUpdate);
            // The delete runs only if the row is unchanged since the client's last received
            // anchor, or if the write is forced. The tombstone in tblConfig_DeleteTracking is
            // written or refreshed only when @@rowcount was not 0. If a tombstone already exists
            // for this key, DeletedByClientId and DeletedOn are changed, so one tracking row per
            // table and key is kept.
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_RecordedAnnouncement] WHERE ([Pkey] = @Pkey) AND (@sync_forc" +
                "e_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count" +
                " = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblCon" +
                "fig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_RecordedAnnouncement\') AND (" +
                "[DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Table" +
                "name] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_RecordedAnnou" +
                "ncement\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTrackin" +
                "g] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Reco" +
                "rdedAnnouncement\') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The count is assigned before the IF in the same batch, so it serves two purposes: it
            // reports the result to the provider and it decides whether the tombstone branch runs.
            // A guarded-out delete returns 0 and leaves tblConfig_DeleteTracking untouched.
            System.Data.SqlClient.SqlParameter tableParameterDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableParameterDelete.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(tableParameterDelete);
            // When an update or delete finds no row, this lookup reports whether the key was
            // deleted on the server. DeletedOn comes from the tracking table and is set only
            // through its default by the commands in this class.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblConfig_RecordedAnnouncement\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current row for the key, every column included, so a
            // conflicting update or delete can be compared against what the server now holds. No
            // row comes back if the key does not exist on the server.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [AnnouncementFile], [CreatedOn], [CreatedBy], [Mod" +
                "ifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_" +
                "RecordedAnnouncement WHERE ([Pkey] = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Sends rows created in the window, which excludes the last anchor and includes the
            // new one. For example, with anchors 10:00 and 10:05, a row created at 10:00 was
            // already covered by the previous window and is skipped, while one created at 10:05 is
            // sent. The IS NULL test is needed because <> against a NULL CreatedByClientId is
            // unknown in SQL and would otherwise drop rows with no recorded creator.
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [AnnouncementFile], [CreatedOn], [CreatedBy], [Mod" +
                "ifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_" +
                "RecordedAnnouncement WHERE (([CreatedOn] > @sync_last_received_anchor AND [Created" +
                "On] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR " +
                "[CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // DeletedRecordId1 is aliased to Pkey so the tombstones arrive with the table's key
            // column name. With @sync_initialized 0 the condition is false for every row, so a
            // client that has not yet been initialized receives no deletes at all. The
            // DeletedByClientId filter keeps a client from being sent the deletes it uploaded
            // itself.
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHER" +
                "E (Tablename = \'tblConfig_RecordedAnnouncement\') AND ([DeletedByClientId] <> @sy" +
                "nc_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_" +
                "anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // An incremental update needs a ModifiedOn inside the window and a CreatedOn at or
            // before the last anchor. A row created inside the window is already sent by the
            // inserts query, so it is not sent twice. For example, with last anchor 10:00 and new
            // anchor 10:05, a row created at 10:02 and modified at 10:04 is an insert only.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Comment], [AnnouncementFile], [CreatedOn], [CreatedBy], [Mod" +
                "ifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_" +
                "RecordedAnnouncement WHERE (([ModifiedOn] > @sync_last_received_anchor AND [Modifi" +
                "edOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id)))" +
                " AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Each call builds a new adapter with its own commands and parameter objects, so
            // values set on one adapter's parameters never reach another's.
            return syncAdapter;
        }
        
        /// <summary>
        /// Builds the adapter for tblConfig_QueueAnnouncement_RecordedAnnouncement with the same
        /// eight-command structure, anchor windows and client-id stamping as the
        /// recorded-announcement adapter. Its rows carry two guid columns and an int PlayOrder in
        /// place of the name, comment and file columns. The table name literal appears in the
        /// tombstone and conflict SQL as well as in TableName, and every copy has to be spelled the
        /// same for deletes to be tracked and found.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_QueueAnnouncement_RecordedAnnouncementAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // Matches the sync table of the same name. The tombstone SQL below repeats this name
            // as a string literal, so renaming the table means changing every copy.
            syncAdapter.TableName = "tblConfig_QueueAnnouncement_RecordedAnnouncement";
            // As with the other table, the creating client's id comes from @sync_client_id rather
            // than from the row, so the inserts download query can leave this row out for the
            // uploader. ModifiedByClientId is taken from the row as sent.
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_QueueAnnouncement_RecordedAnnouncement] ([Pkey], [FKQueueAnn" +
                "ouncement], [FKRecordedAnnouncement], [PlayOrder], [CreatedOn], [CreatedBy], [Mo" +
                "difiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @" +
                "FKQueueAnnouncement, @FKRecordedAnnouncement, @PlayOrder, @CreatedOn, @CreatedBy" +
                ", @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_co" +
                "unt = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueAnnouncement"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRecordedAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRecordedAnnouncement"));
            // PlayOrder is bound as a 4-byte int straight from the row. Nothing here checks its
            // range or whether two rows share the same value.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PlayOrder", System.Data.SqlDbType.Int, 4, "PlayOrder"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Reports @@rowcount of the insert to the provider. A key that already exists makes
            // the INSERT fail instead of returning 0.
            System.Data.SqlClient.SqlParameter tableParameterCreate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableParameterCreate.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(tableParameterCreate);
            // Overwrites every non-key column only if the server row's ModifiedOn is not later
            // than the client's last received anchor, or if the write is forced. For example, with
            // anchor 10:00 and a server ModifiedOn of 10:01, the update touches no row and
            // @sync_row_count comes back 0. The update stamps the uploading client into
            // ModifiedByClientId.
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_QueueAnnouncement_RecordedAnnouncement] SET [FKQueueAnnouncement] " +
                "= @FKQueueAnnouncement, [FKRecordedAnnouncement] = @FKRecordedAnnouncement, [Play" +
                "Order] = @PlayOrder, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [Modifi" +
                "edOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedBy" +
                "ClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@syn" +
                "c_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_" +
                "count = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueAnnouncement"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRecordedAnnouncement", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRecordedAnnouncement"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PlayOrder", System.Data.SqlDbType.Int, 4, "PlayOrder"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is re-sent from the row on every update, so the value the client
            // holds replaces the server's.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The provider reads this output to tell whether the guarded update changed the row.
            System.Data.SqlClient.SqlParameter tableParameterUpdate = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableParameterUpdate.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(tableParameterUpdate);
            // Deletes under the same anchor or force-write guard as the update. When a row was
            // removed, it records a tombstone under this table's name, inserting one if none
            // exists for the key, otherwise restamping DeletedByClientId and resetting DeletedOn
            // to its column default. The INSERT branch names no DeletedOn, so that column also
            // takes its default there, which is what places the delete in a later incremental
            // window.
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueAnnouncement_RecordedAnnouncement] WHERE ([Pkey] = @Pkey" +
                ") AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET" +
                " @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId" +
                "1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_QueueAnnouncemen" +
                "t_RecordedAnnouncement\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblC" +
                "onfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VAL" +
                "UES (\'tblConfig_QueueAnnouncement_RecordedAnnouncement\', @Pkey, @sync_client_id) E" +
                "ND ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_cl" +
                "ient_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_QueueAnnouncement_RecordedAnnouncement\') A" +
                "ND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Set before the IF, so a delete blocked by the anchor guard returns 0 and writes no
            // tombstone.
            System.Data.SqlClient.SqlParameter tableParameterDelete = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tableParameterDelete.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(tableParameterDelete);
            // Looks the key up in the shared tracking table, filtered by this table's name, so the
            // provider can tell that a row missing on update or delete was deleted on the server,
            // and when.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_QueueAnnouncement_RecordedAnnouncement\') AND ([DeletedRecordId1" +
                "] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of the row so the provider can compare it with the
            // client's change when an apply returns 0 rows.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKQueueAnnouncement], [FKRecordedAnnouncement], [PlayOrder], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
                "entId] FROM tblConfig_QueueAnnouncement_RecordedAnnouncement WHERE ([Pkey] = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Picks rows created after the last anchor up to and including the new one, skipping
            // those this client uploaded. For example, with anchors 10:00 and 10:05, a row created
            // by another client at 10:03 is sent, and so is one whose CreatedByClientId is NULL.
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKQueueAnnouncement], [FKRecordedAnnouncement], [PlayOrder], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
                "entId] FROM tblConfig_QueueAnnouncement_RecordedAnnouncement WHERE (([CreatedOn] " +
                "> @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([" +
                "CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns tombstones for this table in the window, excluding deletes made by the
            // requesting client. Nothing is returned unless @sync_initialized is 1. Because
            // DeletedOn is reset on each repeated delete, a key deleted again falls into the later
            // window.
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_QueueAnnouncement_RecordedAnnouncement\') AND ([Deleted" +
                "ByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @syn" +
                "c_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created inside this window are left to the inserts query by the CreatedOn test.
            // This avoids sending the same row as both an insert and an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKQueueAnnouncement], [FKRecordedAnnouncement], [PlayOrder], [Created" +
                "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
                "entId] FROM tblConfig_QueueAnnouncement_RecordedAnnouncement WHERE (([ModifiedOn] " +
                "> @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL" +
                "))";
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns a new adapter whose commands carry no connection, so the caller must attach
            // it before the provider runs any of them.
            return syncAdapter;
        }
    }
}
