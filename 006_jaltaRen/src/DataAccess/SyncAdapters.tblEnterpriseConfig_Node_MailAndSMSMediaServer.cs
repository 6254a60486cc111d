/*
 * Builds Microsoft Sync Framework server-side SyncAdapter objects for two configuration tables,
 * one per static method, and fills in eight SqlClient commands for each with SQL text and
 * parameters. The sync runtime runs the three incremental select queries to find rows created,
 * changed or deleted between the last and new received anchors. It runs the insert, update and
 * delete commands to apply a client's changes, and reads @sync_row_count to see whether each
 * change took effect. Both tables share tblConfig_DeleteTracking: the delete commands write a
 * tracking row keyed by table name and key, and the incremental-delete and conflict-deleted
 * queries read it back. The writes record the sending client in CreatedByClientId,
 * ModifiedByClientId or DeletedByClientId, and the select queries use those columns to skip a
 * client's own changes.
 */
namespace jaltaRen.DataAccess {
    using System;
    
    
    /// <summary>
    ///Represents the SyncAdapters
    ///</summary>
    public partial class SyncAdapters {
        /// <summary>
        /// Returns a new adapter for tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer.
        /// Nothing is executed here, and the commands carry no connection, so whatever runs them
        /// must supply one.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServerAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter objSyncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight command slots are created first because the later lines set CommandText
            // and add parameters on these properties directly; leaving one out would make those
            // lines throw a NullReferenceException.
            objSyncAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // The runtime matches this adapter to a sync table by this name. The same literal is
            // repeated inside the delete and tracking queries, so renaming the table means
            // changing every copy.
            objSyncAdapter.TableName = "tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer";
            // The insert writes the client's row as sent, except that CreatedByClientId comes from
            // @sync_client_id instead of the row's own column. That marks the row as created by
            // the uploading client, so the incremental-insert query will not send it back to that
            // client. There is no anchor guard, so @@rowcount is 1 whenever the INSERT succeeds.
            objSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] ([Pkey], [" +
                "ActiveMailServers], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [Modif" +
                "iedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, " +
                "@ActiveMailServers, @PreferredMakeBusyAgents, @CreatedOn, @CreatedBy, @ModifiedO" +
                "n, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@row" +
                "count;";
            objSyncAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // The four-argument SqlParameter form binds a parameter to a source column, so @Pkey
            // and the other column parameters are filled from the matching column of each changed
            // row; 16 is the byte size of a uniqueidentifier.
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // A size of -1 marks an nvarchar(max) value, so ActiveMailServers has no length cap
            // here, while CreatedBy and ModifiedBy are capped at 255 characters.
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ActiveMailServers", global::System.Data.SqlDbType.NVarChar, -1, "ActiveMailServers"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PreferredMakeBusyAgents", global::System.Data.SqlDbType.Bit, 1, "PreferredMakeBusyAgents"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column and is supplied by name from the sync session.
            // The INSERT uses it in place of a CreatedByClientId value, which is why that column
            // has no parameter of its own here.
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count is an output parameter set from @@rowcount at the end of the SQL.
            // The sync runtime reads it after the command runs, and a value of 0 means the change
            // was not applied and is treated as a conflict.
            global::System.Data.SqlClient.SqlParameter param_sync_InsertCommand_sync_row_count_6412 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_sync_InsertCommand_sync_row_count_6412.Direction = global::System.Data.ParameterDirection.Output;
            objSyncAdapter.InsertCommand.Parameters.Add(param_sync_InsertCommand_sync_row_count_6412);
            // The update succeeds only when the server copy was last modified no later than
            // @sync_last_received_anchor, or when @sync_force_write is 1. For example, with a last
            // anchor of 10:00, a server row modified at 10:03 matches nothing, @sync_row_count is
            // 0 and the change goes to conflict handling; a write with @sync_force_write = 1
            // overwrites that row regardless. ModifiedByClientId is set from @sync_client_id, and
            // ModifiedOn takes the value the client sent.
            objSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] SET [ActiveMailS" +
                "ervers] = @ActiveMailServers, [PreferredMakeBusyAgents] = @PreferredMakeBusyAge" +
                "nts, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @Modifie" +
                "dOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modif" +
                "iedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write =" +
                " 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowc" +
                "ount";
            objSyncAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ActiveMailServers", global::System.Data.SqlDbType.NVarChar, -1, "ActiveMailServers"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PreferredMakeBusyAgents", global::System.Data.SqlDbType.Bit, 1, "PreferredMakeBusyAgents"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the row as sent, so the
            // creator recorded on the server becomes whatever the client holds for that column.
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor have no source column; they feed
            // only the WHERE guard, and their values come from the sync session.
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter param_sync_UpdateCommand_sync_row_count_1644 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_sync_UpdateCommand_sync_row_count_1644.Direction = global::System.Data.ParameterDirection.Output;
            objSyncAdapter.UpdateCommand.Parameters.Add(param_sync_UpdateCommand_sync_row_count_1644);
            // The delete uses the same ModifiedOn guard as the update. After the delete, the
            // tracking table ends up with exactly one row per table and key. If a tracking row
            // already exists, DeletedByClientId and DeletedOn are refreshed, so a repeated delete
            // does not create a duplicate.
            objSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer] WHERE ([Pke" +
                "y] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_a" +
                "nchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [Dele" +
                "tedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterprise" +
                "Config_Node_MCCMediaServer_MailMediaServer\') AND ([DeletedRecordId1] = @Pkey)) B" +
                "EGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [D" +
                "eletedByClientId]) VALUES (\'tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer" +
                "\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [D" +
                "eletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node" +
                "_MCCMediaServer_MailMediaServer\') AND ([DeletedRecordId1] = @Pkey) END END";
            // When the guard blocks the delete, @sync_row_count is 0 and the IF skips the tracking
            // step, so a refused delete leaves no tracking row behind. When a tracking row is
            // refreshed, DeletedOn is reset to its column default, which can move the key into a
            // later incremental-delete window.
            objSyncAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Only the key and the session values are bound, because the delete needs no other
            // column of the row.
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter param_sync_DeleteCommand_sync_row_count_9387 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_sync_DeleteCommand_sync_row_count_9387.Direction = global::System.Data.ParameterDirection.Output;
            objSyncAdapter.DeleteCommand.Parameters.Add(param_sync_DeleteCommand_sync_row_count_9387);
            // Looks up deletions of this key that were recorded for this table. An empty result
            // means no delete has been recorded. The key comes back as DeletedRecordId1, while the
            // incremental-delete query aliases it to Pkey.
            objSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer\') AND ([DeletedR" +
                "ecordId1] = @Pkey)";
            objSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server copy of the row with the same key, with the same columns
            // the insert writes, so it can be compared with the conflicting client change. An
            // empty result means the row is not on the server.
            objSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [ActiveMailServers], [PreferredMakeBusyAgents], [CreatedOn], [Crea" +
                "tedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FRO" +
                "M tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer WHERE ([Pkey] = @Pkey)";
            objSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Selects rows whose CreatedOn lies after @sync_last_received_anchor, up to and
            // including @sync_new_received_anchor, so a row created exactly at the old anchor was
            // sent before and is not repeated. Rows created by the requesting client are skipped.
            // Rows with a NULL CreatedByClientId pass through the explicit IS NULL test, because
            // <> against NULL is never true in SQL.
            objSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [ActiveMailServers], [PreferredMakeBusyAgents], [CreatedOn], [Crea" +
                "tedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FRO" +
                "M tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer WHERE (([CreatedOn] > " +
                "@sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([C" +
                "reatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            objSyncAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            objSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            objSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // DeletedRecordId1 is aliased to Pkey so the result carries the table's key column
            // name. The window is tested on DeletedOn, which the delete command sets through the
            // column default, both for a new tracking row and when the same key is deleted again.
            objSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer\') AND ([" +
                "DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn" +
                "] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            objSyncAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_initialized is 0, the AND makes the whole filter false, so the query
            // returns no rows whatever the anchors are.
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // @sync_new_received_anchor bounds all three incremental windows from above, and
            // changes stamped after it are not selected by this pass.
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // An update is sent only for rows created at or before the last anchor. Rows created
            // inside the current window go out once, as inserts. For example, with anchors 10:00
            // and 10:05, a row created at 10:02 and modified at 10:04 is an insert only. A row
            // created at 09:00 and modified at 10:04 is an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            objSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [ActiveMailServers], [PreferredMakeBusyAgents], [CreatedOn], [Crea" +
                "tedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FRO" +
                "M tblEnterpriseConfig_Node_MCCMediaServer_MailMediaServer WHERE (([ModifiedOn] >" +
                " @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_clie" +
                "nt_id OR [ModifiedByClientId] is NULL))";
            // The last condition drops rows whose latest writer is the requesting client, while
            // rows with a NULL writer still pass. For client A with anchors 10:00 and 10:05, a row
            // created at 09:00 and modified at 10:03 with ModifiedByClientId A is not returned.
            // The same row with ModifiedByClientId B is returned.
            objSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            objSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            objSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Each call builds a new adapter with new commands, so separate calls share no command
            // objects.
            return objSyncAdapter;
        }
        
        /// <summary>
        /// Builds the same set of commands for
        /// tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer, with the same guards, windows
        /// and tracking logic as the mail adapter. Only the column list differs: SessionIdleTimer
        /// and SmsProvider take the place of the mail columns.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServerAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter objSyncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            objSyncAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            objSyncAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // This literal must stay identical to the table names written inside the delete,
            // conflict and incremental-delete SQL below, because tracking rows are matched only by
            // that text.
            objSyncAdapter.TableName = "tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer";
            // The column list and the VALUES list are in the same order, with @sync_client_id in
            // the CreatedByClientId slot. Adding a column means changing both lists and adding a
            // parameter together.
            objSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer] ([Pkey], [C" +
                "reatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modifie" +
                "dByClientId], [SessionIdleTimer], [SmsProvider]) VALUES (@Pkey, @CreatedOn, @Crea" +
                "tedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @SessionI" +
                "dleTimer, @SmsProvider) SET @sync_row_count = @@rowcount;";
            objSyncAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // SessionIdleTimer is a 4-byte int. SmsProvider is a varchar(max), which is
            // non-Unicode unlike the nvarchar columns; its size of -1 means no length limit.
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SessionIdleTimer", global::System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmsProvider", global::System.Data.SqlDbType.VarChar, -1, "SmsProvider"));
            // As in the mail adapter, the creator id comes from the session and not from the row.
            objSyncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter param_sync_InsertCommand_sync_row_count_5917 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_sync_InsertCommand_sync_row_count_5917.Direction = global::System.Data.ParameterDirection.Output;
            objSyncAdapter.InsertCommand.Parameters.Add(param_sync_InsertCommand_sync_row_count_5917);
            objSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer] SET [CreatedOn] " +
                "= @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] " +
                "= @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @" +
                "sync_client_id, [SessionIdleTimer] = @SessionIdleTimer, [SmsProvider] = @SmsProv" +
                "ider WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_" +
                "last_received_anchor)) SET @sync_row_count = @@rowcount";
            // This update uses the same anchor guard as the mail update. With @sync_force_write at
            // 0, a server row modified after @sync_last_received_anchor is left alone and
            // @sync_row_count comes back 0. All non-key columns are overwritten, including
            // CreatedOn and CreatedBy, and ModifiedByClientId is set from @sync_client_id.
            objSyncAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SessionIdleTimer", global::System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SmsProvider", global::System.Data.SqlDbType.VarChar, -1, "SmsProvider"));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            objSyncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The runtime reads this count after the update; it is the only signal of whether the
            // guard let the write through.
            global::System.Data.SqlClient.SqlParameter param_sync_UpdateCommand_sync_row_count_8967 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_sync_UpdateCommand_sync_row_count_8967.Direction = global::System.Data.ParameterDirection.Output;
            objSyncAdapter.UpdateCommand.Parameters.Add(param_sync_UpdateCommand_sync_row_count_8967);
            // The row is deleted under the same guard as the update. The deletion is then recorded
            // in the tracking table, inserting a new tracking row or refreshing DeletedByClientId
            // and DeletedOn on the existing one, so each key appears there only once.
            objSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer] WHERE ([Pke" +
                "y] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_a" +
                "nchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [Dele" +
                "tedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterprise" +
                "Config_Node_MCCMediaServer_SMSMediaServer\') AND ([DeletedRecordId1] = @Pkey)) BE" +
                "GIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [D" +
                "eletedByClientId]) VALUES (\'tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer" +
                "\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [D" +
                "eletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node" +
                "_MCCMediaServer_SMSMediaServer\') AND ([DeletedRecordId1] = @Pkey) END END";
            // If the guard blocks the delete, the count is 0 and the IF skips all tracking work,
            // so no tracking row appears for a delete the server refused. The tracking UPDATE
            // resets DeletedOn to its column default, which moves the key into the window of a
            // later incremental-delete query.
            objSyncAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Only the key and the session values are needed, because the delete matches the row
            // by Pkey alone.
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            objSyncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter param_sync_DeleteCommand_sync_row_count_7089 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param_sync_DeleteCommand_sync_row_count_7089.Direction = global::System.Data.ParameterDirection.Output;
            objSyncAdapter.DeleteCommand.Parameters.Add(param_sync_DeleteCommand_sync_row_count_7089);
            // Looks up deletions of this key that were recorded for this table. An empty result
            // means no delete has been recorded.
            objSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer\') AND ([DeletedR" +
                "ecordId1] = @Pkey)";
            objSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Reads the live server row by key, using the same column list and order as the
            // incremental selects below.
            objSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByC" +
                "lientId], [ModifiedByClientId], [SessionIdleTimer], [SmsProvider] FROM tblEnterpr" +
                "iseConfig_Node_MCCMediaServer_SMSMediaServer WHERE ([Pkey] = @Pkey)";
            objSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window and creator filter are the same as in the mail insert query. With anchors
            // 10:00 and 10:05, a row created at exactly 10:00 is excluded and a row created at
            // 10:05 is included.
            objSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByC" +
                "lientId], [ModifiedByClientId], [SessionIdleTimer], [SmsProvider] FROM tblEnterpr" +
                "iseConfig_Node_MCCMediaServer_SMSMediaServer WHERE (([CreatedOn] > @sync_last_re" +
                "ceived_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClient" +
                "Id] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            objSyncAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            objSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            objSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Deletes are skipped until @sync_initialized is 1. Tracking rows whose
            // DeletedByClientId is NULL are still selected.
            objSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblEnterpriseConfig_Node_MCCMediaServer_SMSMediaServer\') AND ([" +
                "DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn" +
                "] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            objSyncAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_initialized is 0, the AND in the filter makes the query return no rows
            // whatever the anchors are.
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            objSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The CreatedOn check leaves rows created in this window to the insert query, so each
            // new row is sent once.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            objSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByC" +
                "lientId], [ModifiedByClientId], [SessionIdleTimer], [SmsProvider] FROM tblEnterpr" +
                "iseConfig_Node_MCCMediaServer_SMSMediaServer WHERE (([ModifiedOn] > @sync_last_r" +
                "eceived_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [Modif" +
                "iedByClientId] is NULL))";
            // The same two anchors are bound here as for the insert query, so the CreatedOn test
            // splits each window's new and changed rows between the two queries.
            objSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            objSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            objSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            objSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // A fresh adapter is returned and nothing is cached, so each call repeats all of this
            // setup.
            return objSyncAdapter;
        }
    }
}
