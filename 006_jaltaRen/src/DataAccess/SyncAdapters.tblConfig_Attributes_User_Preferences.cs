/*
 * Builds the server-side Sync Services adapter for the user preferences table. It holds eight SQL
 * commands: some apply a client's inserts, updates and deletes to the server, and others select
 * server changes to send down. The update and delete commands refuse to overwrite server rows
 * edited after the client's last received anchor, and every apply command reports its outcome
 * through the @sync_row_count output. Deletes are recorded in the shared tblConfig_DeleteTracking
 * table, which the conflict and incremental delete queries read back. The selection queries work
 * on an anchor window and use the CreatedByClientId, ModifiedByClientId and DeletedByClientId
 * columns so that a client's own changes are not sent back to it.
 */
namespace jaltaRen.DataAccess {
    using Microsoft.Synchronization;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    
    public partial class SyncAdapters {
        
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_Attributes_User_PreferencesAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter tblConfig_Attributes_User_PreferencesAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight commands are created before any is configured, so each later line can set
            // CommandText and Parameters without a null check.
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand = new SqlCommand();
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand = new SqlCommand();
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand = new SqlCommand();
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The sync runtime pairs this adapter with a sync table by this name, so it must match
            // the table name used in the sync group.
            tblConfig_Attributes_User_PreferencesAdapter.TableName = "tblConfig_Attributes_User_Preferences";
            // CreatedByClientId is filled from @sync_client_id rather than from the row, so the
            // server records which client created the row. The inserts query later uses that value
            // to avoid sending the row back to its creator. ModifiedByClientId, by contrast, is
            // copied from the row as sent.
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Attributes_User_Preferences] ([Pkey], [FKUser], [FKLanguage" +
                "], [ItemsToList], [HammerEmployeeAssociation], [CreatedOn], [CreatedBy], [Modifie" +
                "dOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FK" +
                "User, @FKLanguage, @ItemsToList, @HammerEmployeeAssociation, @CreatedOn, @Created" +
                "By, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row" +
                "_count = @@rowcount;";
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKUser", System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKLanguage", System.Data.SqlDbType.Int, 4, "FKLanguage"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ItemsToList", System.Data.SqlDbType.Int, 4, "ItemsToList"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HammerEmployeeAssociation", System.Data.SqlDbType.Bit, 1, "HammerEmployeeAssociation"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // SqlClient truncates an input string to the 255 characters set as Size here instead
            // of raising an error.
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column; the runtime supplies the applying client's id.
            // SqlClient binds parameters by name, so its place in the list does not matter even
            // though the SQL uses it before @ModifiedByClientId.
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter tblConfig_Attributes_User_PreferencesInsert_sync_row_count = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            // The Output direction is what lets the value set by SET @sync_row_count = @@rowcount
            // come back after execution. As an input parameter, the count would never reach the
            // runtime.
            tblConfig_Attributes_User_PreferencesInsert_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_User_PreferencesAdapter.InsertCommand.Parameters.Add(tblConfig_Attributes_User_PreferencesInsert_sync_row_count);
            // The row changes only when Pkey matches and either the write is forced or the server
            // row was not edited after the client's last received anchor. Example: the anchor is
            // 10:00, the server ModifiedOn is 10:05 and there is no force. The WHERE matches
            // nothing, @sync_row_count is 0, and the update counts as not applied. With
            // @sync_force_write = 1, the same statement overwrites the row. ModifiedOn is written
            // as sent, so later windows test the client's timestamp, not the time of the apply.
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_Attributes_User_Preferences] SET [FKUser] = @FKUser, [FKLanguage] = @FKLanguage, [ItemsToList] = @ItemsToList, [HammerEmployeeAssociation] = @HammerEmployeeAssociation, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // @Pkey only selects the row; the SET list never changes Pkey.
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKUser", System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKLanguage", System.Data.SqlDbType.Int, 4, "FKLanguage"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ItemsToList", System.Data.SqlDbType.Int, 4, "ItemsToList"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HammerEmployeeAssociation", System.Data.SqlDbType.Bit, 1, "HammerEmployeeAssociation"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // In the update, CreatedByClientId comes from the row, while ModifiedByClientId has no
            // parameter at all because the SQL stamps it with @sync_client_id.
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // If this anchor is NULL, the ModifiedOn test is never true, so only a forced write
            // changes the row.
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter tblConfig_Attributes_User_PreferencesUpdate_sync_row_count = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_User_PreferencesUpdate_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_User_PreferencesAdapter.UpdateCommand.Parameters.Add(tblConfig_Attributes_User_PreferencesUpdate_sync_row_count);
            // The tracking row is written only after a DELETE that removed a row. Its DeletedByClientId lets
            // SelectIncrementalDeletesCommand skip the deletion when sending changes back to the
            // same client. An existing tracking row for this key is updated rather than
            // duplicated, so at most one row exists per table name and Pkey.
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_User_Preferences] WHERE ([Pkey] = @Pkey) AND (@" +
                "sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_r" +
                "ow_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM" +
                " [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_Attributes_User_Prefe" +
                "rences\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTr" +
                "acking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig" +
                "_Attributes_User_Preferences\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tbl" +
                "Config_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablenam" +
                "e] = \'tblConfig_Attributes_User_Preferences\') AND ([DeletedRecordId1] = @Pkey) EN" +
                "D END";
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // The delete uses the same guard as the update, so a server row edited after the
            // anchor survives and @sync_row_count comes back 0. DeletedOn is never passed, so both
            // tracking branches set it to the column default. A repeated delete of the same key
            // therefore resets DeletedOn rather than keeping the first value.
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter tblConfig_Attributes_User_PreferencesDelete_sync_row_count = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_Attributes_User_PreferencesDelete_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Attributes_User_PreferencesAdapter.DeleteCommand.Parameters.Add(tblConfig_Attributes_User_PreferencesDelete_sync_row_count);
            // Reads the tracking row for one Pkey. When an apply affects no row, this shows
            // whether the server deleted the row and when.
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblConfig_Attributes_User_Preferences\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current version of the row with every column, so a conflict can
            // be resolved against it. It has no anchor filter, so the row is returned whatever its
            // ModifiedOn.
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKUser], [FKLanguage], [ItemsToList], [HammerEmployeeAssociation]," +
                " [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modi" +
                "fiedByClientId] FROM tblConfig_Attributes_User_Preferences WHERE ([Pkey] = @Pkey" +
                ")";
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Attributes_User_PreferencesAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is half-open. With anchors 10:00 and 10:10, a row created at exactly
            // 10:00 is left out and one created at 10:10 is sent, so consecutive windows (10:00,
            // 10:10] and (10:10, 10:20] never return the same row twice. The IS NULL test is
            // needed because NULL <> @sync_client_id is not true in SQL, and without it rows with
            // no creator would go to no client.
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKUser], [FKLanguage], [ItemsToList], [HammerEmployeeAssociation]," +
                " [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modi" +
                "fiedByClientId] FROM tblConfig_Attributes_User_Preferences WHERE (([CreatedOn] > " +
                "@sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([Cr" +
                "eatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Requiring @sync_initialized = 1 means a client's first sync receives no deletions at
            // all. DeletedRecordId1 is aliased to Pkey so that the rows carry the table's key
            // column name. Deletions made by the same client are skipped through
            // DeletedByClientId.
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_Attributes_User_Preferences\') AND ([DeletedByClientId]" +
                " <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_rece" +
                "ived_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This flag is used only in the deletes query; the inserts and updates queries have no
            // such check.
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The CreatedOn filter leaves out rows created inside this window. Those rows are
            // already returned by the inserts query, so a row created at 10:02 and edited at 10:04
            // is sent once, as an insert. A NULL ModifiedByClientId marks a server-side edit, and
            // such rows go to every client.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKUser], [FKLanguage], [ItemsToList], [HammerEmployeeAssociation]," +
                " [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modi" +
                "fiedByClientId] FROM tblConfig_Attributes_User_Preferences WHERE (([ModifiedOn] >" +
                " @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_clie" +
                "nt_id OR [ModifiedByClientId] is NULL))";
            // Example for client A with anchors 10:00 and 10:10: A creates a row at 10:02 and B
            // edits it at 10:04. The row's CreatedOn is after 10:00, but CreatedByClientId is A
            // and ModifiedByClientId is B, so A receives it as an update. If A had made the 10:04
            // edit itself, ModifiedByClientId would be A and the row would be skipped.
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Attributes_User_PreferencesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The adapter comes back fully configured; nothing here opens a connection or runs any
            // SQL.
            return tblConfig_Attributes_User_PreferencesAdapter;
        }
    }
}
