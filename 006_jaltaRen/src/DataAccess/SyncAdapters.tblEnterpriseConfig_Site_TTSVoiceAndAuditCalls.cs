/*
 * Builds, for two database tables, the server-side SyncAdapter objects that the Microsoft Sync
 * Framework runtime uses to send changes down to clients and to apply changes uploaded from them.
 * Each static method creates one adapter holding eight text SQL commands: three writes (insert,
 * update, delete), two conflict lookups by key, and three incremental selects. The incremental
 * selects pick rows whose CreatedOn, ModifiedOn or DeletedOn lies between the last and new
 * DateTime anchors. The runtime fills the sync_ parameters, while the other parameters are bound
 * by source column to the row being applied. Both tables keep tombstones in
 * tblConfig_DeleteTracking, keyed by a table-name literal plus a GUID or integer record id, and
 * the CreatedByClientId, ModifiedByClientId and DeletedByClientId columns keep each client from
 * receiving its own changes back.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess
{
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    
    
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter for tblEnterpriseConfig_Site_TTSVoice, whose key Pkey is a
        /// uniqueidentifier. Each call builds fresh commands and parameters, so adapters from
        /// separate calls share no state. No command is given a connection here; they run on the
        /// connection of the server provider the adapter is added to.
        /// </summary>
        public static SyncAdapter Get_tblEnterpriseConfig_Site_TTSVoiceAdapter()
        {
            // Every command slot is filled before any text is set, so the property accesses below
            // never meet a null command.
            SyncAdapter tableSyncAdapter = new SyncAdapter();
            tableSyncAdapter.InsertCommand = new SqlCommand();
            tableSyncAdapter.UpdateCommand = new SqlCommand();
            tableSyncAdapter.DeleteCommand = new SqlCommand();
            tableSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tableSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tableSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tableSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tableSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            
        
            
            // Build tblEnterpriseConfig_Site_TTSVoice Sync Statements
            tableSyncAdapter.TableName = "tblEnterpriseConfig_Site_TTSVoice";
            
            // Insert Command
            tableSyncAdapter.InsertCommand.CommandText = @"

INSERT INTO [tblEnterpriseConfig_Site_TTSVoice] ([Pkey], [FKSite], [Name], [FKLanguage], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSite, @Name, @FKLanguage, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId)
SET @sync_row_count = @@rowcount;
";
            // The insert takes no @CreatedByClientId parameter and stores @sync_client_id in
            // CreatedByClientId instead. That lets the incremental insert query below leave this
            // row out when the same client next downloads. ModifiedByClientId, by contrast, is
            // copied from the uploaded row.
            tableSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            
            // Add Parameters to Command
            SqlParameter tblEnterpriseConfig_Site_TTSVoicePkeyParameter = new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
            // Parameters built with a source column, such as Pkey here, take their value from that
            // column of the row being applied. The size 16 is the fixed byte width of a
            // uniqueidentifier.
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicePkeyParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceFKSiteParameter = new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceFKSiteParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceNameParameter = new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name");
            // For NVarChar parameters the size caps how many characters are sent, so a Name longer
            // than 250 characters reaches the server cut to that length.
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceNameParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceFKLanguageParameter = new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceFKLanguageParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceCreatedOnParameter = new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceCreatedOnParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceCreatedByParameter = new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceCreatedByParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceModifiedOnParameter = new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceModifiedOnParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceModifiedByParameter = new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceModifiedByParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceModifiedByClientIdParameter = new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceModifiedByClientIdParameter);
            // The sync_ parameters have no source column; the runtime assigns them for each
            // session, here the id of the client whose change is being applied.
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
            // @sync_row_count has to be an output parameter because the SQL sets it from
            // @@rowcount and the runtime reads it back; a count of zero means the row was not
            // written.
            tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter.Direction = ParameterDirection.Output;
            tableSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter);
            // Update command
            tableSyncAdapter.UpdateCommand.CommandText = @"UPDATE [tblEnterpriseConfig_Site_TTSVoice] SET [FKSite] = @FKSite, [Name] = @Name, [FKLanguage] = @FKLanguage, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) 

SET @sync_row_count = @@rowcount";
            // The WHERE clause writes only when @sync_force_write is 1 or the server row has not
            // been modified since the client's last download. Example: with a last anchor of 10:00
            // and a server row whose ModifiedOn is 10:20, the test 10:20 <= 10:00 fails. No row
            // changes, @sync_row_count is 0, and the runtime treats the upload as a conflict
            // instead of overwriting the newer server value. Pkey itself is never changed, and
            // ModifiedByClientId takes @sync_client_id so the uploader is not sent this edit back.
            tableSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            
            // Add Parameters to Command
            SqlParameter tblEnterpriseConfig_Site_TTSVoicePkeyParameter1 = new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
            // Each command gets its own SqlParameter objects, hence the numbered copies; a
            // SqlParameter already held by one command's collection cannot be added to another's.
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicePkeyParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceFKSiteParameter1 = new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceFKSiteParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceNameParameter1 = new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceNameParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceFKLanguageParameter1 = new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceFKLanguageParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceCreatedOnParameter1 = new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceCreatedOnParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceCreatedByParameter1 = new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceCreatedByParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceModifiedOnParameter1 = new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceModifiedOnParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceModifiedByParameter1 = new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceModifiedByParameter1);
            // Unlike the insert, the update binds @CreatedByClientId from the row, so the creator
            // recorded on the client overwrites the server's value, as do CreatedOn and CreatedBy.
            SqlParameter tblEnterpriseConfig_Site_TTSVoiceCreatedByClientIdParameter = new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoiceCreatedByClientIdParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter1 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter1);
            // @sync_force_write is a bit. The value 1 bypasses the ModifiedOn check, which the
            // runtime uses when a conflicting change is retried with force write.
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_force_writeParameter = new SqlParameter("@sync_force_write", SqlDbType.Bit);
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_force_writeParameter);
            // The anchors are typed DateTime because they are compared directly with the timestamp
            // columns CreatedOn, ModifiedOn and DeletedOn.
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter1.Direction = ParameterDirection.Output;
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter1);
            // Delete command
            tableSyncAdapter.DeleteCommand.CommandText = @"

DELETE FROM [tblEnterpriseConfig_Site_TTSVoice] 
WHERE 
([Pkey] = @Pkey) AND 
(@sync_force_write = 1 OR 
([ModifiedOn] <= @sync_last_received_anchor)) 
SET @sync_row_count = @@rowcount;

IF @sync_row_count > 0
BEGIN
IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Site_TTSVoice') AND ([DeletedRecordId1] = @Pkey))
BEGIN
INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Site_TTSVoice', @Pkey, @sync_client_id)
END
ELSE
BEGIN
UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Site_TTSVoice') AND ([DeletedRecordId1] = @Pkey)
END
END";
            // The delete removes the row only under the same rule as the update: force write, or
            // no change since the last anchor. @sync_row_count is captured right after the DELETE
            // and before the tombstone statements, because @@rowcount is reset by every later
            // statement. Only a delete that removed a row writes a tombstone. It is a new
            // tblConfig_DeleteTracking row, or, if one already exists for this key, that row is
            // updated with the deleting client and DeletedOn reset to the column default.
            tableSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            
            // Add Parameters to Command
            SqlParameter tblEnterpriseConfig_Site_TTSVoicePkeyParameter2 = new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
            // The delete binds only the key from the row. The tombstone stores it in
            // DeletedRecordId1, the GUID id column, next to the literal table name, which must
            // stay identical across every tracking query in this method.
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicePkeyParameter2);
            // @sync_client_id goes into the tombstone's DeletedByClientId, so the incremental
            // delete query can skip sending this deletion back to the client that made it.
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter2 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter2);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_force_writeParameter1 = new SqlParameter("@sync_force_write", SqlDbType.Bit);
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_force_writeParameter1);
            // The anchor guards the delete exactly as it guards the update, so a row changed on
            // the server after the client's last download is not removed.
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter1 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter1);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter2.Direction = ParameterDirection.Output;
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_row_countParameter2);
            // Base command for fetching a conflicting deleted row
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = " +
                "\'tblEnterpriseConfig_Site_TTSVoice\') AND ([DeletedRecordId1] = @Pkey)";
            // Used when an applied change conflicts with a deletion: it looks up the tombstone for
            // the same key, so the runtime can see that the row was deleted on the server and
            // when.
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            SqlParameter tblEnterpriseConfig_Site_TTSVoicePkeyParameter3 = new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
            tableSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicePkeyParameter3);
            // Base command for fetching a conflicting updated row
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKSite], [Name], [FKLanguage], [CreatedOn], [CreatedBy], [ModifiedOn" +
                "], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Site_TTSVoice WHERE ([Pkey] = @Pkey)";
            // Returns the server's current copy of the row by key, so the runtime can present it
            // next to the client's change when a write reports zero rows.
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            SqlParameter tblEnterpriseConfig_Site_TTSVoicePkeyParameter4 = new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey");
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicePkeyParameter4);
            // Base command for fetching inserted rows
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [FKSite], [Name], [FKLanguage], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Site_TTSVoice WHERE (
([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND 
([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Picks rows created after the last anchor, up to and including the new anchor. The
            // windows (last, new] of consecutive sessions therefore meet without overlap: with
            // anchors 10:00 then 11:00, a row created at 11:00 falls in this window and not in the
            // next, which starts above 11:00. Rows created by the requesting client are left out.
            // A NULL CreatedByClientId counts as another client's row, which needs the explicit IS
            // NULL test because <> against NULL is never true.
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter3 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter3);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter2 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter2);
            // @sync_new_received_anchor is the inclusive upper bound of this session's window, and
            // the last received anchor is the exclusive lower bound.
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_new_received_anchorParameter = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_new_received_anchorParameter);
            // Base command for fetching deleted rows
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Site_TTSVoice') 
AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND 
[DeletedOn] <= @sync_new_received_anchor)";
            // Reads tombstones instead of the table, aliasing DeletedRecordId1 as Pkey so each
            // result row carries the key under the table's own column name. While
            // @sync_initialized is 0 the whole condition is false, so a client's first sync
            // receives no deletes. After that, the query returns tombstones whose DeletedOn lies
            // in (last, new] and that were written by another client or have no client recorded.
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter4 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter4);
            // The runtime sets @sync_initialized to 1 only once the client has synced this table
            // before, and that is the only case in which the delete query can return rows.
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_initializedParameter = new SqlParameter("@sync_initialized", SqlDbType.Bit);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_initializedParameter);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter3 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter3);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_new_received_anchorParameter1 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_new_received_anchorParameter1);
            // Base command for fetching updated rows
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [FKSite], [Name], [FKLanguage], [CreatedOn], [CreatedBy], 
[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Site_TTSVoice WHERE 
(([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND 
([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Picks rows modified in (last, new] that the client should receive as updates rather
            // than inserts. A row qualifies if it already existed at the last anchor, or if this
            // client created it and another client last modified it. Rows last modified by the
            // requesting client are always excluded. Example with anchors 10:00 and 11:00: client
            // B creates a row at 10:30 and client C modifies it at 10:45. Client A gets that row
            // only through the insert query, while B, whose own insert was filtered out there,
            // gets it here as an update.
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter5 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_client_idParameter5);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter4 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_last_received_anchorParameter4);
            SqlParameter tblEnterpriseConfig_Site_TTSVoicesync_new_received_anchorParameter2 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(tblEnterpriseConfig_Site_TTSVoicesync_new_received_anchorParameter2);
            // The adapter is returned with no parameter values set; the runtime assigns the sync_
            // values and the row-bound values whenever it runs a command.
            return tableSyncAdapter;
        }
        
        /// <summary>
        /// Builds the same eight-command adapter for tblLookup_AuditCalls, whose key PKey is an
        /// int. The SQL and filters match the TTSVoice adapter above apart from the column list and
        /// the integer key.
        /// </summary>
        public static SyncAdapter Get_tblLookup_AuditCallsAdapter()
        {
            SyncAdapter tableSyncAdapter = new SyncAdapter();
            tableSyncAdapter.InsertCommand = new SqlCommand();
            tableSyncAdapter.UpdateCommand = new SqlCommand();
            tableSyncAdapter.DeleteCommand = new SqlCommand();
            tableSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tableSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tableSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tableSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tableSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            
        
            
            // Build tblLookup_AuditCalls Sync Statements
            tableSyncAdapter.TableName = "tblLookup_AuditCalls";
            
            // Insert Command
            tableSyncAdapter.InsertCommand.CommandText = @"

INSERT INTO [tblLookup_AuditCalls] ([PKey], [Description], [ValueSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@PKey, @Description, @ValueSeconds, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId)
SET @sync_row_count = @@rowcount;
";
            // As in the TTSVoice insert, CreatedByClientId receives @sync_client_id rather than a
            // row value, while ModifiedByClientId comes from the uploaded row.
            tableSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            
            // Add Parameters to Command
            SqlParameter tblLookup_AuditCallsPKeyParameter = new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey");
            // PKey is an int, so size 4 is the fixed byte width of the type. The key value comes
            // from the row and is not generated by the insert.
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsPKeyParameter);
            SqlParameter tblLookup_AuditCallsDescriptionParameter = new SqlParameter("@Description", SqlDbType.NVarChar, 15, "Description");
            // Description is capped at 15 characters, and CreatedBy and ModifiedBy at 255 rather
            // than the TTSVoice adapter's 250. Text longer than the declared size is cut when
            // sent.
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsDescriptionParameter);
            SqlParameter tblLookup_AuditCallsValueSecondsParameter = new SqlParameter("@ValueSeconds", SqlDbType.Int, 4, "ValueSeconds");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsValueSecondsParameter);
            SqlParameter tblLookup_AuditCallsCreatedOnParameter = new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsCreatedOnParameter);
            SqlParameter tblLookup_AuditCallsCreatedByParameter = new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsCreatedByParameter);
            SqlParameter tblLookup_AuditCallsModifiedOnParameter = new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsModifiedOnParameter);
            SqlParameter tblLookup_AuditCallsModifiedByParameter = new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsModifiedByParameter);
            SqlParameter tblLookup_AuditCallsModifiedByClientIdParameter = new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId");
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallsModifiedByClientIdParameter);
            SqlParameter tblLookup_AuditCallssync_client_idParameter = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallssync_client_idParameter);
            SqlParameter tblLookup_AuditCallssync_row_countParameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
            // Output direction lets the runtime read back the count that the insert batch sets
            // from @@rowcount.
            tblLookup_AuditCallssync_row_countParameter.Direction = ParameterDirection.Output;
            tableSyncAdapter.InsertCommand.Parameters.Add(tblLookup_AuditCallssync_row_countParameter);
            // Update command
            tableSyncAdapter.UpdateCommand.CommandText = @"UPDATE [tblLookup_AuditCalls] SET [Description] = @Description, [ValueSeconds] = @ValueSeconds, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([PKey] = @PKey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) 

SET @sync_row_count = @@rowcount";
            // This is the same conditional write as the TTSVoice update. The row with this PKey
            // changes only when force write is set or its ModifiedOn is not later than the last
            // received anchor; otherwise @sync_row_count is 0 and the change is handled as a
            // conflict.
            tableSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            
            // Add Parameters to Command
            SqlParameter tblLookup_AuditCallsPKeyParameter1 = new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsPKeyParameter1);
            SqlParameter tblLookup_AuditCallsDescriptionParameter1 = new SqlParameter("@Description", SqlDbType.NVarChar, 15, "Description");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsDescriptionParameter1);
            SqlParameter tblLookup_AuditCallsValueSecondsParameter1 = new SqlParameter("@ValueSeconds", SqlDbType.Int, 4, "ValueSeconds");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsValueSecondsParameter1);
            SqlParameter tblLookup_AuditCallsCreatedOnParameter1 = new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsCreatedOnParameter1);
            SqlParameter tblLookup_AuditCallsCreatedByParameter1 = new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsCreatedByParameter1);
            SqlParameter tblLookup_AuditCallsModifiedOnParameter1 = new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsModifiedOnParameter1);
            SqlParameter tblLookup_AuditCallsModifiedByParameter1 = new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy");
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsModifiedByParameter1);
            SqlParameter tblLookup_AuditCallsCreatedByClientIdParameter = new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId");
            // CreatedByClientId is bound from the row here, while ModifiedByClientId in the SQL
            // takes @sync_client_id, so downloads to the uploading client skip this edit.
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallsCreatedByClientIdParameter);
            SqlParameter tblLookup_AuditCallssync_client_idParameter1 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallssync_client_idParameter1);
            SqlParameter tblLookup_AuditCallssync_force_writeParameter = new SqlParameter("@sync_force_write", SqlDbType.Bit);
            // With @sync_force_write at 0, the ModifiedOn comparison alone decides whether the
            // update and delete commands touch the row.
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallssync_force_writeParameter);
            SqlParameter tblLookup_AuditCallssync_last_received_anchorParameter = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallssync_last_received_anchorParameter);
            SqlParameter tblLookup_AuditCallssync_row_countParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblLookup_AuditCallssync_row_countParameter1.Direction = ParameterDirection.Output;
            tableSyncAdapter.UpdateCommand.Parameters.Add(tblLookup_AuditCallssync_row_countParameter1);
            // Delete command
            tableSyncAdapter.DeleteCommand.CommandText = @"

DELETE FROM [tblLookup_AuditCalls] 
WHERE 
([PKey] = @PKey) AND 
(@sync_force_write = 1 OR 
([ModifiedOn] <= @sync_last_received_anchor)) 
SET @sync_row_count = @@rowcount;

IF @sync_row_count > 0
BEGIN
IF NOT EXISTS(SELECT [Tablename], [DeletedRecordIdTypeInt1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblLookup_AuditCalls') AND ([DeletedRecordIdTypeInt1] = @PKey))
BEGIN
INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordIdTypeInt1], [DeletedByClientId]) VALUES ('tblLookup_AuditCalls', @PKey, @sync_client_id)
END
ELSE
BEGIN
UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblLookup_AuditCalls') AND ([DeletedRecordIdTypeInt1] = @PKey)
END
END";
            // Integer keys are tracked in DeletedRecordIdTypeInt1 rather than the GUID column
            // DeletedRecordId1, which lets both tables share tblConfig_DeleteTracking. The
            // tombstone is written only when the DELETE removed a row. An existing tombstone for
            // the same table name and key is refreshed in place rather than duplicated.
            tableSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            
            // Add Parameters to Command
            SqlParameter tblLookup_AuditCallsPKeyParameter2 = new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey");
            // The delete binds only the key from the row; the client id, force flag and anchor are
            // set by the runtime.
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblLookup_AuditCallsPKeyParameter2);
            SqlParameter tblLookup_AuditCallssync_client_idParameter2 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblLookup_AuditCallssync_client_idParameter2);
            SqlParameter tblLookup_AuditCallssync_force_writeParameter1 = new SqlParameter("@sync_force_write", SqlDbType.Bit);
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblLookup_AuditCallssync_force_writeParameter1);
            SqlParameter tblLookup_AuditCallssync_last_received_anchorParameter1 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblLookup_AuditCallssync_last_received_anchorParameter1);
            SqlParameter tblLookup_AuditCallssync_row_countParameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblLookup_AuditCallssync_row_countParameter2.Direction = ParameterDirection.Output;
            tableSyncAdapter.DeleteCommand.Parameters.Add(tblLookup_AuditCallssync_row_countParameter2);
            // Base command for fetching a conflicting deleted row
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablena" +
                "me = \'tblLookup_AuditCalls\') AND ([DeletedRecordIdTypeInt1] = @PKey)";
            // Looks up the tombstone by the integer key column, using the same table-name literal
            // the delete command writes. Changing one literal without the other would make
            // conflict lookups return nothing.
            tableSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            SqlParameter tblLookup_AuditCallsPKeyParameter3 = new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey");
            tableSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(tblLookup_AuditCallsPKeyParameter3);
            // Base command for fetching a conflicting updated row
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [PKey], [Description], [ValueSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AuditCalls WHERE ([PKey" +
                "] = @PKey)";
            // Fetches the server's current copy of the row by PKey, for the runtime to use when a
            // write to that key reports zero rows.
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            SqlParameter tblLookup_AuditCallsPKeyParameter4 = new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey");
            tableSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(tblLookup_AuditCallsPKeyParameter4);
            // Base command for fetching inserted rows
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [PKey], [Description], [ValueSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AuditCalls WHERE (
([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND 
([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // The insert window for this table: CreatedOn after the last anchor and up to the new
            // one, excluding rows that the requesting client created.
            tableSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            SqlParameter tblLookup_AuditCallssync_client_idParameter3 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(tblLookup_AuditCallssync_client_idParameter3);
            SqlParameter tblLookup_AuditCallssync_last_received_anchorParameter2 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(tblLookup_AuditCallssync_last_received_anchorParameter2);
            SqlParameter tblLookup_AuditCallssync_new_received_anchorParameter = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(tblLookup_AuditCallssync_new_received_anchorParameter);
            // Base command for fetching deleted rows
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordIdTypeInt1] as [PKey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblLookup_AuditCalls') 
AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND 
[DeletedOn] <= @sync_new_received_anchor)";
            // DeletedRecordIdTypeInt1 is aliased to PKey, the key name this adapter uses
            // everywhere else. As in the TTSVoice query, nothing is returned while
            // @sync_initialized is 0.
            tableSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            SqlParameter tblLookup_AuditCallssync_client_idParameter4 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblLookup_AuditCallssync_client_idParameter4);
            SqlParameter tblLookup_AuditCallssync_initializedParameter = new SqlParameter("@sync_initialized", SqlDbType.Bit);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblLookup_AuditCallssync_initializedParameter);
            SqlParameter tblLookup_AuditCallssync_last_received_anchorParameter3 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblLookup_AuditCallssync_last_received_anchorParameter3);
            SqlParameter tblLookup_AuditCallssync_new_received_anchorParameter1 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(tblLookup_AuditCallssync_new_received_anchorParameter1);
            // Base command for fetching updated rows
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [PKey], [Description], [ValueSeconds], [CreatedOn], [CreatedBy], 
[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AuditCalls WHERE 
(([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND 
([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Update selection follows the TTSVoice rule: rows that existed before the window, or
            // were created by this client and changed by another, modified inside (last, new] and
            // not last modified by the requester. Example: a row with CreatedOn 09:00, modified at
            // 10:30 by client C, with anchors 10:00 and 11:00, reaches client A here because 09:00
            // <= 10:00. It is skipped for C, since C made the last change.
            tableSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            SqlParameter tblLookup_AuditCallssync_client_idParameter5 = new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier);
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(tblLookup_AuditCallssync_client_idParameter5);
            SqlParameter tblLookup_AuditCallssync_last_received_anchorParameter4 = new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(tblLookup_AuditCallssync_last_received_anchorParameter4);
            SqlParameter tblLookup_AuditCallssync_new_received_anchorParameter2 = new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime);
            tableSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(tblLookup_AuditCallssync_new_received_anchorParameter2);
            // As with the other adapter, each call yields an independent instance that this class
            // keeps no reference to.
            return tableSyncAdapter;
        }
    }
}
