/*
 * Builds the Microsoft Sync Framework server adapter through which clients exchange rows of
 * tblConfig_VWM_CallbackGlobalProperties with the server. The single static method creates a
 * SyncAdapter, attaches eight SQL text commands and binds their parameters. Row-mapped values come
 * from the changed row, and the @sync_ values are filled in by the sync provider when it runs a
 * command. Uploaded client changes go through the insert, update and delete commands, whose
 * @sync_row_count output reports whether the row was written, and the two conflict selects read
 * the current server row or its delete record. Downloads use the three incremental selects, which
 * take rows stamped between the last and new anchors and leave out rows the requesting client
 * wrote itself.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess {
    
    /// <summary>
    /// Represents a set of data commands and a database connection that are used to synchronize the Config Database.
    /// </summary>
    public partial class SyncAdapters {

        #region Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter
        /// <summary>
        /// Each call returns a new adapter with its own command objects, so a caller that changes
        /// one adapter's commands does not affect adapters from other calls. No connection is set
        /// on any command here. The commands run against whatever connection the provider supplies.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VSDesigner", "16.0.0.0")]
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_VWM_CallbackGlobalPropertiesAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // Every command slot gets an empty SqlCommand before its text and parameters are set,
            // because the following lines write straight into CommandText and Parameters on each
            // slot.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // The same table name is also written literally inside the delete, conflict and
            // incremental delete SQL as the Tablename filter on tblConfig_DeleteTracking. Renaming
            // the table means changing this value and those strings together, or deletes will be
            // tracked under a name nothing reads.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.TableName = "tblConfig_VWM_CallbackGlobalProperties";
            // The CreatedByClientId column receives @sync_client_id, the id of the client applying
            // the change, rather than a value from the row, while ModifiedByClientId is copied
            // from the row. That stamp is what lets the incremental insert query skip this row
            // when the same client downloads later. @@rowcount is read immediately after the
            // INSERT, so a successful single-row insert reports 1.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_CallbackGlobalProperties] ([Pkey], [CallbacksAllowedPerHour" +
                "IPAddress], [AllowCallbackRequestOnAbandon], [AllowCallbackRequestOnShortAbandon]" +
                ", [FKQueueForCallbackAbandon], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                "y], [CreatedByClientId], [ModifiedByClientId], [FKOutboundCallbackWorkflowAbandon" +
                "]) VALUES (@Pkey, @CallbacksAllowedPerHourIPAddress, @AllowCallbackRequestOnAband" +
                "on, @AllowCallbackRequestOnShortAbandon, @FKQueueForCallbackAbandon, @CreatedOn, " +
                "@CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKOut" +
                "boundCallbackWorkflowAbandon) SET @sync_row_count = @@rowcount;";
            // With CommandType.Text the whole string runs as one batch. The trailing SET therefore
            // sees the @@rowcount of the statement just before it.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // The four-argument constructor names a source column last, so the value is taken from
            // that column of the changed row. Sizes follow the SQL types: 16 bytes for
            // uniqueidentifier, 4 for int, 1 for bit, 8 for datetime and 255 characters for the
            // nvarchar audit names.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallbacksAllowedPerHourIPAddress", global::System.Data.SqlDbType.Int, 4, "CallbacksAllowedPerHourIPAddress"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnAbandon", global::System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnAbandon"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnShortAbandon", global::System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnShortAbandon"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueueForCallbackAbandon", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueForCallbackAbandon"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKOutboundCallbackWorkflowAbandon", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));
            // This parameter has no source column. The provider fills it with the id of the client
            // whose change is being applied, and the INSERT stores it in CreatedByClientId.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // The provider reads this output after the command runs, and a value of 0 means the
            // change was not applied.
            global::System.Data.SqlClient.SqlParameter param_InsertCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_InsertCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.InsertCommand.Parameters.Add(param_InsertCommand_sync_row_count);
            // Unless @sync_force_write is 1, the update happens only if the server row's
            // ModifiedOn is not later than the client's last received anchor, meaning no newer
            // write reached the server since the client last downloaded. Example: the anchor is
            // 10:00 and another client changed the row at 10:30. The WHERE clause then fails,
            // @sync_row_count is 0 and the change is reported as not applied. ModifiedByClientId
            // is stamped with @sync_client_id, and CreatedByClientId is rewritten from the row's
            // value.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_CallbackGlobalProperties] SET [CallbacksAllowedPerHourIPAddres" +
                "s] = @CallbacksAllowedPerHourIPAddress, [AllowCallbackRequestOnAbandon] = @AllowC" +
                "allbackRequestOnAbandon, [AllowCallbackRequestOnShortAbandon] = @AllowCallbackReq" +
                "uestOnShortAbandon, [FKQueueForCallbackAbandon] = @FKQueueForCallbackAbandon, [Cr" +
                "eatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Mod" +
                "ifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClie" +
                "ntId] = @sync_client_id, [FKOutboundCallbackWorkflowAbandon] = @FKOutboundCallbac" +
                "kWorkflowAbandon WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn" +
                "] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallbacksAllowedPerHourIPAddress", global::System.Data.SqlDbType.Int, 4, "CallbacksAllowedPerHourIPAddress"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnAbandon", global::System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnAbandon"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnShortAbandon", global::System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnShortAbandon"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueueForCallbackAbandon", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueForCallbackAbandon"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update binds CreatedByClientId from the row, so the uploaded
            // row must still carry its original creator id. Otherwise the creator-based filters in
            // the incremental queries will see a different creator.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKOutboundCallbackWorkflowAbandon", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // These two values come from the provider, not from the row. A force-write value of 1
            // skips the anchor check entirely, and the anchor is compared with the server's
            // ModifiedOn.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The update has its own output parameter object. Parameter instances are not shared
            // between commands.
            global::System.Data.SqlClient.SqlParameter param_UpdateCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_UpdateCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.UpdateCommand.Parameters.Add(param_UpdateCommand_sync_row_count);
            // The delete only happens when the server row has not changed since the client's last
            // received anchor, unless the write is forced. @sync_row_count is captured straight
            // after the DELETE, so it reflects only that statement. The tracking row is then
            // inserted or updated only when a row was deleted. This keeps one tracking row per
            // table and key, and stamps the deleting client so the incremental delete query does
            // not send the delete back to that client.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_CallbackGlobalProperties] WHERE ([Pkey] = @Pkey) AND (@s" +
                "ync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_ro" +
                "w_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [" +
                "tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_VWM_CallbackGlobalPrope" +
                "rties\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTrac" +
                "king] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_" +
                "VWM_CallbackGlobalProperties\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblC" +
                "onfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename" +
                "] = \'tblConfig_VWM_CallbackGlobalProperties\') AND ([DeletedRecordId1] = @Pkey) EN" +
                "D END";
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Only the key is bound from the row. The same @Pkey value is used three times: for
            // the DELETE, for the existence check on the tracking table, and for the tracking
            // insert or update.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Besides being read by the provider, this output acts as the gate inside the batch.
            // With 0, neither the delete nor any tracking write happens.
            global::System.Data.SqlClient.SqlParameter param_DeleteCommand_sync_row_count = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_DeleteCommand_sync_row_count.Direction = global::System.Data.ParameterDirection.Output;
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.DeleteCommand.Parameters.Add(param_DeleteCommand_sync_row_count);
            // Used when a client change meets a server delete. It returns the tracking record for
            // this table and key. An empty result means the server holds no delete record for that
            // key.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablen" +
                "ame = \'tblConfig_VWM_CallbackGlobalProperties\') AND ([DeletedRecordId1] = @Pkey)";
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            // The key is the only filter, so at most the rows stored under one Pkey for this table
            // are returned.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of the row for the key, with the same columns the
            // incremental selects use, so it can be compared with the client's change. No rows
            // means the key is not present on the server.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [CallbacksAllowedPerHourIPAddress], [AllowCallbackRequestOnAbandon]," +
                " [AllowCallbackRequestOnShortAbandon], [FKQueueForCallbackAbandon], [CreatedOn], " +
                "[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                ", [FKOutboundCallbackWorkflowAbandon] FROM tblConfig_VWM_CallbackGlobalPropertie" +
                "s WHERE ([Pkey] = @Pkey)";
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Inserts are chosen by CreatedOn in the window that excludes the last anchor and
            // includes the new one. A row stamped exactly on an anchor is therefore sent in one
            // sync only. Example: with last 10:00 and new 11:00, a row created at 10:00 belonged
            // to the previous window, and one created at 11:00 is sent now. Rows created by the
            // requesting client are skipped. Rows with a NULL CreatedByClientId pass through the
            // IS NULL branch.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [CallbacksAllowedPerHourIPAddress], [AllowCallbackRequestOnAbandon]," +
                " [AllowCallbackRequestOnShortAbandon], [FKQueueForCallbackAbandon], [CreatedOn], " +
                "[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                ", [FKOutboundCallbackWorkflowAbandon] FROM tblConfig_VWM_CallbackGlobalPropertie" +
                "s WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_r" +
                "eceived_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId" +
                "] is NULL))";
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            // All three values come from the provider. None maps to a row column, because the
            // query selects by time window and client rather than by key.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Deletes are read from the shared tracking table, filtered by table name. When
            // @sync_initialized is 0, no rows are returned, so a client's first sync gets no
            // deletes. A client's own deletes are excluded by DeletedByClientId. A row whose
            // DeletedByClientId is NULL fails the <> test under SQL comparison rules but passes
            // the IS NULL test and is included.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHER" +
                "E (Tablename = \'tblConfig_VWM_CallbackGlobalProperties\') AND ([DeletedByClientId" +
                "] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_rece" +
                "ived_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // The same half-open window as the inserts applies here, but to DeletedOn. DeletedOn
            // is reset to its column default when an existing tracking row is reused, so a key
            // deleted again is sent again in the new window.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // Declared as a bit. Any value other than 1 leaves the delete result empty.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Only rows that existed before the last anchor (CreatedOn <= last) are treated as
            // updates. A row created and then edited inside the same window is sent once, by the
            // insert query. For example, with last = 10:00 and new = 11:00, a row created at 10:15
            // and modified at 10:40 is an insert only. The same row created at 09:00 and modified
            // at 10:40 is an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [CallbacksAllowedPerHourIPAddress], [AllowCallbackRequestOnAbandon]," +
                " [AllowCallbackRequestOnShortAbandon], [FKQueueForCallbackAbandon], [CreatedOn], " +
                "[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                ", [FKOutboundCallbackWorkflowAbandon] FROM tblConfig_VWM_CallbackGlobalPropertie" +
                "s WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new" +
                "_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByC" +
                "lientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Example for the creator branch: last 10:00, new 11:00, client A creates a row at
            // 10:15 and client B edits it at 10:40. A download by A returns the row here, because
            // CreatedByClientId is A and ModifiedByClientId is B. A download by B returns nothing
            // here, because ModifiedByClientId equals B.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            // The window and client-id values are the same ones the insert query receives, so the
            // update and insert results for one download come from the same time range.
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_CallbackGlobalPropertiesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The adapter is returned without opening a connection or running any SQL. Nothing
            // here touches the database until the provider executes these commands.
            return _tblConfig_VWM_CallbackGlobalPropertiesAdapter;
        }
        #endregion


    }
}

#pragma warning restore 1591
