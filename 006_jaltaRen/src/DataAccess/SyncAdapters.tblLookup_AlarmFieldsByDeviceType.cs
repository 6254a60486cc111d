/*
 * Builds a Sync Framework SyncAdapter for the tblLookup_AlarmFieldsByDeviceType table. Its command
 * set does two jobs: it applies uploaded client inserts, updates and deletes to the server table,
 * and it selects server-side inserts, updates and deletes that fall inside an anchor window for
 * download. The window is bounded by @sync_last_received_anchor and @sync_new_received_anchor and
 * is compared against DateTime columns. Deletes leave tombstones in tblConfig_DeleteTracking,
 * keyed by table name and Pkey, which the conflict-deleted and incremental-delete selects read
 * back. The @sync_* parameters have no source column and are filled by the sync provider at run
 * time.
 */
namespace jaltaRen.DataAccess {
    using System;
    using System.Xml.XPath;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    public partial class SyncAdapters {
        /// <summary>
        /// Returns a fully configured adapter and holds no static state, so every call yields
        /// independent command and parameter objects. The commands carry only text and parameters;
        /// they have no connection.
        /// </summary>
        public static SyncAdapter Get_tblLookup_AlarmFieldsByDeviceTypeAdapter() {
            // All eight commands are created before any of them is configured, because the
            // CommandText and Parameters assignments below would throw a NullReferenceException on
            // a null command.
            SyncAdapter tblLookup_AlarmFieldsByDeviceTypeAdapter = new SyncAdapter();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand = new SqlCommand();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand = new SqlCommand();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand = new SqlCommand();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The provider pairs this adapter with the sync table of the same name, so this string
            // must match the client-side table name exactly.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.TableName = "tblLookup_AlarmFieldsByDeviceType";
            // The uploading client is stamped as creator through @sync_client_id, while
            // ModifiedByClientId comes from the row itself. That creator stamp is what later keeps
            // the incremental-inserts select from echoing the row back to the same client. All ten
            // column values are bound by source column name.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.CommandText = "INSERT INTO [tblLookup_AlarmFieldsByDeviceType] ([Pkey], [FKDeviceType], [FieldName], [AppliesToInteractionPerAlarm], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKDeviceType, @FieldName, @AppliesToInteractionPerAlarm, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The fourth constructor argument is the source column, so the value is pulled from
            // the same-named column of the DataRow being applied. The sizes (4 for Int, 50 for
            // NVarChar, 16 for UniqueIdentifier) bound what is sent.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceType", System.Data.SqlDbType.Int, 4, "FKDeviceType"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FieldName", System.Data.SqlDbType.NVarChar, 50, "FieldName"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AppliesToInteractionPerAlarm", System.Data.SqlDbType.Bit, 1, "AppliesToInteractionPerAlarm"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 50, "CreatedBy"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 50, "ModifiedBy"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // No source column is given, so the row data never supplies this value; the provider
            // sets it to the uploading client's id.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The output direction lets the provider read @@rowcount back after execution. A value
            // of 0 means nothing was written, which the provider treats as a failed apply rather
            // than success.
            System.Data.SqlClient.SqlParameter ins_alarmFieldsByDeviceType_rowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            ins_alarmFieldsByDeviceType_rowCount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_AlarmFieldsByDeviceTypeAdapter.InsertCommand.Parameters.Add(ins_alarmFieldsByDeviceType_rowCount);
            // The update is applied only if it is forced or the server row's ModifiedOn is no
            // later than the client's last received anchor. Example: with an anchor of 10:00, a
            // server ModifiedOn of 09:58 lets the update through, while 10:02 matches no row and
            // leaves @sync_row_count at 0. On success, ModifiedByClientId is set to the uploader,
            // so the incremental-updates select excludes this change from that client's next
            // download.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.CommandText = "UPDATE [tblLookup_AlarmFieldsByDeviceType] SET [FKDeviceType] = @FKDeviceType, [FieldName] = @FieldName, [AppliesToInteractionPerAlarm] = @AppliesToInteractionPerAlarm, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceType", System.Data.SqlDbType.Int, 4, "FKDeviceType"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FieldName", System.Data.SqlDbType.NVarChar, 50, "FieldName"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AppliesToInteractionPerAlarm", System.Data.SqlDbType.Bit, 1, "AppliesToInteractionPerAlarm"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 50, "CreatedBy"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 50, "ModifiedBy"));
            // Unlike the insert, the update takes CreatedByClientId from the row, so the creator
            // recorded on the server follows whatever the client sends.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When the provider sets this to 1, the anchor comparison is bypassed and the row is
            // overwritten regardless of its ModifiedOn. Otherwise the WHERE clause depends on the
            // anchor parameter below.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter upd_alarmFieldsByDeviceType_rowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            upd_alarmFieldsByDeviceType_rowCount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_AlarmFieldsByDeviceTypeAdapter.UpdateCommand.Parameters.Add(upd_alarmFieldsByDeviceType_rowCount);
            // Conflict guard: the delete runs only when forced or when the server row's ModifiedOn
            // is no later than the client's last received anchor; a newer server edit leaves
            // @sync_row_count at 0 and the row survives. The tracking step runs only when a row
            // was deleted, so a guarded delete that removes nothing leaves no tombstone.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand.CommandText = "DELETE FROM [tblLookup_AlarmFieldsByDeviceType] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordIdTypeInt1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblLookup_AlarmFieldsByDeviceType') AND ([DeletedRecordIdTypeInt1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordIdTypeInt1], [DeletedByClientId]) VALUES ('tblLookup_AlarmFieldsByDeviceType', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblLookup_AlarmFieldsByDeviceType') AND ([DeletedRecordIdTypeInt1] = @Pkey) END END";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Pkey is the only row-bound value in the delete. It serves both as the delete key and
            // as the tombstone's DeletedRecordIdTypeInt1, which the incremental-deletes select
            // aliases back to [Pkey] so the client can match its own row.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // This output is set from the DELETE alone, before the tombstone insert or update
            // runs. The count reported to the provider therefore reflects only whether the table
            // row was removed.
            System.Data.SqlClient.SqlParameter del_alarmFieldsByDeviceType_rowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            del_alarmFieldsByDeviceType_rowCount.Direction = System.Data.ParameterDirection.Output;
            tblLookup_AlarmFieldsByDeviceTypeAdapter.DeleteCommand.Parameters.Add(del_alarmFieldsByDeviceType_rowCount);
            // The provider uses this lookup when an update or delete affected no rows. It checks
            // whether the server row was removed, returning the tombstone's key and DeletedOn if
            // one exists for this Pkey, or an empty result otherwise.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblLookup_AlarmFieldsByDeviceType\') AND ([DeletedRecordIdTypeInt1] = @Pkey)";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
            // This fetches the server's current version of the row by key, with the same ten
            // columns as the other selects. The conflicting server data can then be compared
            // against the client's change.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKDeviceType], [FieldName], [AppliesToInteractionPerAlarm], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmFieldsByDeviceType WHERE ([Pkey] = @Pkey)";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
            // The window is half-open, (last anchor, new anchor]. A row created exactly at 10:05
            // is sent in the window ending at 10:05 and excluded from the next one starting at
            // 10:05, so it is never sent twice. Rows created by the requesting client are skipped,
            // and rows with a NULL creator pass through the IS NULL test.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKDeviceType], [FieldName], [AppliesToInteractionPerAlarm], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmFieldsByDeviceType WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // These three values have no source column; the provider supplies the requesting
            // client's id and both window anchors for each download.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Deletes are sent only when @sync_initialized is 1; on a first sync the client holds
            // none of these rows, so there is nothing to remove. Deletions made by the same client
            // are left out. Tombstones with a null DeletedByClientId are still returned, as the
            // IS NULL test admits them.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblLookup_AlarmFieldsByDeviceType\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // These parameters match the four placeholders in the delete query; @sync_initialized
            // comes from the provider, not from any table row.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created at or before the last anchor but modified inside the window count as
            // updates; requiring CreatedOn <= last anchor keeps a row created and edited in the
            // same window from appearing as both an insert and an update. Example: last anchor
            // 10:00, new anchor 10:05, CreatedOn 09:00 and ModifiedOn 10:03 give an update;
            // CreatedOn 10:01 makes it an insert only.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKDeviceType], [FieldName], [AppliesToInteractionPerAlarm], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmFieldsByDeviceType WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // These bind the same id and anchor window as the inserts select, so inserts and
            // updates for one download cover the same time range.
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblLookup_AlarmFieldsByDeviceTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Callers receive the adapter as built here. Any connection or provider registration
            // has to be applied to it afterwards.
            return tblLookup_AlarmFieldsByDeviceTypeAdapter;
        }
    }
}
