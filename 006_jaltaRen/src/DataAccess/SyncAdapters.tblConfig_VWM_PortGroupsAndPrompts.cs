/*
 * Builds Sync Framework server-side adapters for two configuration tables, port groups and
 * prompts, each a SyncAdapter holding eight parameterised SQL text commands. The incremental
 * select commands return rows created, modified or deleted inside the window between the last and
 * new received anchors, skipping changes made by the requesting client. The insert, update and
 * delete commands apply incoming rows and report the affected row count through an output
 * parameter. Deletes leave a tombstone row in tblConfig_DeleteTracking, which the
 * incremental-delete and conflict-deleted queries read back. Each call builds new objects, and the
 * two methods share no state.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Common;
    using Microsoft.Synchronization.Data.Server;
    
    
    /// <summary>
    /// Provides access to the synchronization adapter objects.
    /// </summary>
    public partial class SyncAdapters
    {
        
        /// <summary>
        /// Returns a new adapter for tblConfig_VWM_PortGroups on each call, so callers may change
        /// its commands without affecting other adapters. No connection or transaction is assigned
        /// to any command here, so the code that runs them must supply one.
        /// </summary>
        public static SyncAdapter Get_tblConfig_VWM_PortGroupsAdapter()
        {
            // All eight command slots are filled before any text or parameters are set, because
            // every later statement dereferences these properties.
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new SqlCommand();
            syncAdapter.UpdateCommand = new SqlCommand();
            syncAdapter.DeleteCommand = new SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // TableName has to match the table named inside the SQL strings below; changing one
            // without the others makes the adapter and its statements point at different tables.
            syncAdapter.TableName = "tblConfig_VWM_PortGroups";
            
            // Command: InsertCommand 
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_PortGroups] ([Pkey], [Name], [PortGroupType], [FKCallF" +
                "low], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PortGroupState], [Re" +
                "porting], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @PortG" +
                "roupType, @FKCallFlow, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @PortGro" +
                "upState, @Reporting, @sync_client_id, @ModifiedByClientId) SET @sync_row_count =" +
                " @@rowcount;";
            // Parameters with a source column take their value from that column of the incoming
            // row; parameters without one are sync session values, which are not read from the
            // row.
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
            // Parameters are bound by name for text commands, so the order of the Add calls does
            // not need to match the VALUES list.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name is sent as VarChar for this table, while the prompts adapter sends it as
            // NVarChar; a change to one does not carry over to the other.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PortGroupType", SqlDbType.Int, 4, "PortGroupType"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallFlow", SqlDbType.UniqueIdentifier, 16, "FKCallFlow"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PortGroupState", SqlDbType.TinyInt, 1, "PortGroupState"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.VarChar, 50, "Reporting"));
            // No @CreatedByClientId parameter exists on this insert, because the INSERT writes
            // @sync_client_id into CreatedByClientId, recording the client that pushed the row as
            // its creator.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column, so its value comes from the sync session and
            // not from the row being inserted.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // @sync_row_count is set from @@rowcount after the INSERT, letting the caller see how
            // many rows the statement wrote; a successful single-row insert reports 1.
            SqlParameter syncAdapterInsertCommand_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncAdapterInsertCommand_Parameter.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(syncAdapterInsertCommand_Parameter);
            
            // Command: UpdateCommand 
            syncAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_VWM_PortGroups] SET [Name] = @Name, [PortGroupType] = @PortGroupType, [FKCallFlow] = @FKCallFlow, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [PortGroupState] = @PortGroupState, [Reporting] = @Reporting, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The UPDATE writes @sync_client_id into ModifiedByClientId and takes
            // CreatedByClientId from the row. It only changes the row when @sync_force_write is 1
            // or the server copy's ModifiedOn is not later than @sync_last_received_anchor.
            // Example: anchor 10:00 and server ModifiedOn 10:05 with force write 0 matches no row,
            // so @sync_row_count comes back 0.
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PortGroupType", System.Data.SqlDbType.Int, 4, "PortGroupType"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallFlow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallFlow"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PortGroupState", System.Data.SqlDbType.TinyInt, 1, "PortGroupState"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.VarChar, 50, "Reporting"));
            // CreatedByClientId is copied from the incoming row here, unlike the insert, which
            // fills it from the session client id.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write set to 1 bypasses the ModifiedOn check, so the incoming row
            // overwrites a server row that changed after the anchor.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // @sync_last_received_anchor is compared with the server row's current ModifiedOn,
            // before the SET takes effect.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A result of 0 in @sync_row_count means either no row with that Pkey exists or the
            // anchor check rejected the write.
            SqlParameter syncAdapterUpdateCommand_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncAdapterUpdateCommand_Parameter.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(syncAdapterUpdateCommand_Parameter);
            
            // Command: DeleteCommand 
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_PortGroups] WHERE ([Pkey] = @Pkey) AND (@sync_force_" +
                "write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count " +
                "= @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfi" +
                "g_DeleteTracking] WHERE ([Tablename] = \'tblConfig_VWM_PortGroups\') AND ([Delete" +
                "dRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , " +
                "[DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_PortGroups\', @Pk" +
                "ey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Delete" +
                "dByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_PortGroups\') " +
                "AND ([DeletedRecordId1] = @Pkey) END END";
            // The DELETE uses the same force-write and anchor guard as the update. Only when it
            // removes a row does it write a tombstone: if tblConfig_DeleteTracking already has an
            // entry for this table and Pkey, that entry gets the new client id and DeletedOn reset
            // to its column default; otherwise a new entry is inserted. Reusing the entry keeps
            // one tombstone per key, and the refreshed DeletedOn places a repeated delete inside a
            // later anchor window.
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // @Pkey keys both the deleted row and the tombstone, so it is the only row value this
            // command needs.
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // @sync_client_id is stored as DeletedByClientId, which the incremental-delete query
            // uses to keep a client's own deletes from being sent back to it.
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // @@rowcount is captured right after the DELETE, before the tombstone statements run
            // and change it; the IF tests this saved value.
            SqlParameter syncAdapterDeleteCommand_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncAdapterDeleteCommand_Parameter.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(syncAdapterDeleteCommand_Parameter);
            
            // Command: SelectConflictDeletedRowsCommand 
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_VWM_PortGroups\') AND ([DeletedRecordId1] = @Pkey)";
            // The query reads the tombstone for @Pkey, returning its key and DeletedOn; an empty
            // result means the server has no record of deleting that row.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // Command: SelectConflictUpdatedRowsCommand 
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [PortGroupType], [FKCallFlow], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [PortGroupState], [Reporting], [CreatedByClientId], [Mo" +
                "difiedByClientId] FROM tblConfig_VWM_PortGroups WHERE ([Pkey] = @Pkey)";
            // The query returns the full current server row for @Pkey, with the same column list
            // as the incremental selects; it is empty if the row no longer exists.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // Command: SelectIncrementalInsertsCommand 
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [PortGroupType], [FKCallFlow], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [PortGroupState], [Reporting], [CreatedByClientId], [Mo" +
                "difiedByClientId] FROM tblConfig_VWM_PortGroups WHERE (([CreatedOn] > @sync_last" +
                "_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedB" +
                "yClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // The query selects rows whose CreatedOn lies in the half-open window (last anchor,
            // new anchor]. Example: last 09:00 and new 10:00 take a row created at 09:30 but not
            // one created at exactly 09:00, which fell in the earlier window. Rows created by the
            // requesting client are left out; the explicit IS NULL test keeps rows with no creator
            // id, which the <> comparison alone would drop because comparing with NULL is unknown.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // @sync_client_id identifies the requesting client, so its own inserts are not
            // returned to it.
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Both anchors are DateTime and are compared with CreatedOn, so the anchors and the
            // table's timestamps must use the same clock and time base.
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // Command: SelectIncrementalDeletesCommand 
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_VWM_PortGroups\') AND ([DeletedByClientId] <> @sync_cl" +
                "ient_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anch" +
                "or AND [DeletedOn] <= @sync_new_received_anchor)";
            // Tombstones are returned with DeletedRecordId1 renamed to Pkey, so each result row
            // carries the key under the table's key column name. Nothing is returned unless
            // @sync_initialized is 1, and only tombstones whose DeletedOn falls in (last anchor,
            // new anchor] and that another client, or no recorded client, wrote are included.
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized set to 0 makes the whole WHERE false, so this query returns no
            // deletes for that session.
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // Command: SelectIncrementalUpdatesCommand 
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [PortGroupType], [FKCallFlow], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [PortGroupState], [Reporting], [CreatedByClientId], [Mo" +
                "difiedByClientId] FROM tblConfig_VWM_PortGroups WHERE (([ModifiedOn] > @sync_la" +
                "st_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id" +
                " OR [ModifiedByClientId] is NULL))";
            // The query selects rows whose ModifiedOn is in (last anchor, new anchor] and which
            // either existed by the last anchor or were created by the requesting client and then
            // modified by another. Rows created inside the window by other clients are left to the
            // insert query. The second branch covers rows the insert query skips for this client,
            // so another client's edit to such a row is still delivered. The outer test drops rows
            // the requesting client modified itself, keeping rows with a NULL ModifiedByClientId.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The same @sync_client_id appears three times in the WHERE clause, so a single
            // parameter serves the creator test and both modifier tests.
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // The returned adapter holds only command definitions; nothing here opens a connection
            // or runs SQL.
            return syncAdapter;
        }
        
        
        /// <summary>
        /// Returns a new adapter for tblConfig_VWM_Prompts on each call, built the same way as the
        /// port-group adapter, with the prompt columns Description, Category, Delay, IsSystem and
        /// FKSite in place of the port-group columns.
        /// </summary>
        public static SyncAdapter Get_tblConfig_VWM_PromptsAdapter()
        {
            // Every command object is created before any is configured, since the following
            // statements set properties on each of them.
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new SqlCommand();
            syncAdapter.UpdateCommand = new SqlCommand();
            syncAdapter.DeleteCommand = new SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // TableName must stay in step with the table and tombstone Tablename literal written
            // into the SQL strings below.
            syncAdapter.TableName = "tblConfig_VWM_Prompts";
            
            // Command: InsertCommand 
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_Prompts] ([Pkey], [Name], [Description], [Category], [" +
                "Delay], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId]" +
                ", [ModifiedByClientId], [IsSystem], [FKSite]) VALUES (@Pkey, @Name, @Description, " +
                "@Category, @Delay, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client" +
                "_id, @ModifiedByClientId, @IsSystem, @FKSite) SET @sync_row_count = @@rowcount;";
            // As in the port-group insert, CreatedByClientId is filled from @sync_client_id and
            // ModifiedByClientId from the row.
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name is NVarChar here, unlike the port-group adapter, and Description allows up to
            // 1024 characters.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 1024, "Description"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Category", SqlDbType.NVarChar, 50, "Category"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Delay", SqlDbType.Int, 4, "Delay"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // IsSystem is bound as Bit and FKSite as UniqueIdentifier, each read from the matching
            // column of the incoming row.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSystem", SqlDbType.Bit, 1, "IsSystem"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // The session client id becomes the new row's CreatedByClientId, which the insert and
            // update selects later compare against.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The output parameter receives @@rowcount from the INSERT so the caller can read the
            // number of rows written.
            SqlParameter syncAdapterInsertCommand_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncAdapterInsertCommand_Parameter.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(syncAdapterInsertCommand_Parameter);
            
            // Command: UpdateCommand 
            syncAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_VWM_Prompts] SET [Name] = @Name, [Description] = @Description, [Category] = @Category, [Delay] = @Delay, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [IsSystem] = @IsSystem, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The update only changes the row when @sync_force_write is 1 or the server row's
            // ModifiedOn is not after @sync_last_received_anchor; ModifiedByClientId is set to the
            // session client id.
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 1024, "Description"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Category", System.Data.SqlDbType.NVarChar, 50, "Category"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Delay", System.Data.SqlDbType.Int, 4, "Delay"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is taken from the incoming row on update, whereas the insert sets
            // it from the session client id.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSystem", System.Data.SqlDbType.Bit, 1, "IsSystem"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor drive the guard in the WHERE
            // clause; neither maps to a row column.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // @sync_row_count of 0 after this update means the Pkey was not found or the anchor
            // check held the write back.
            SqlParameter syncAdapterUpdateCommand_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncAdapterUpdateCommand_Parameter.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(syncAdapterUpdateCommand_Parameter);
            
            // Command: DeleteCommand 
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Prompts] WHERE ([Pkey] = @Pkey) AND (@sync_force_wr" +
                "ite = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count =" +
                " @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig" +
                "_DeleteTracking] WHERE ([Tablename] = \'tblConfig_VWM_Prompts\') AND ([DeletedRecord" +
                "Id1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [Deleted" +
                "RecordId1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_Prompts\', @Pkey, @sync_cli" +
                "ent_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] =" +
                " @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_Prompts\') AND ([DeletedReco" +
                "rdId1] = @Pkey) END END";
            // The DELETE uses the same guard as the update and, only when it removes a row,
            // inserts or refreshes a single tombstone in tblConfig_DeleteTracking under the
            // prompts table name, resetting DeletedOn to its default on a repeat delete.
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The saved row count decides whether a tombstone is written, so a delete rejected by
            // the anchor check leaves tblConfig_DeleteTracking unchanged.
            SqlParameter syncAdapterDeleteCommand_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncAdapterDeleteCommand_Parameter.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(syncAdapterDeleteCommand_Parameter);
            
            // Command: SelectConflictDeletedRowsCommand 
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_VWM_Prompts\') AND ([DeletedRecordId1] = @Pkey)";
            // The query looks up the prompt's tombstone by Pkey and returns its DeletedOn; an
            // empty result means no delete is recorded for that key.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // Command: SelectConflictUpdatedRowsCommand 
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [Category], [Delay], [CreatedOn], [CreatedB" +
                "y], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSyst" +
                "em], [FKSite] FROM tblConfig_VWM_Prompts WHERE ([Pkey] = @Pkey)";
            // The query reads the current server copy of the prompt by Pkey, with the column list
            // shared by the insert and update selects.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // Command: SelectIncrementalInsertsCommand 
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [Category], [Delay], [CreatedOn], [CreatedB" +
                "y], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSyst" +
                "em], [FKSite] FROM tblConfig_VWM_Prompts WHERE (([CreatedOn] > @sync_last_received" +
                "_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId]" +
                " <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Only prompts created in (last anchor, new anchor] by a client other than the
            // requester, or with a NULL creator, are selected.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // Command: SelectIncrementalDeletesCommand 
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_VWM_Prompts\') AND ([DeletedByClientId] <> @sync_clien" +
                "t_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor " +
                "AND [DeletedOn] <= @sync_new_received_anchor)";
            // Tombstones are exposed with their key aliased as Pkey and are returned only when
            // @sync_initialized is 1, DeletedOn lies in the anchor window, and the deleting client
            // is another client or NULL.
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // With @sync_initialized at 0 this query yields an empty result regardless of what
            // tblConfig_DeleteTracking contains.
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // Command: SelectIncrementalUpdatesCommand 
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Description], [Category], [Delay], [CreatedOn], [CreatedB" +
                "y], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsSyst" +
                "em], [FKSite] FROM tblConfig_VWM_Prompts WHERE (([ModifiedOn] > @sync_last_recei" +
                "ved_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [M" +
                "odifiedByClientId] is NULL))";
            // The update filter matches the port-group version: modified inside the window,
            // created by the last anchor or created by this client and modified by another, and
            // not last modified by the requesting client.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // The caller receives a fully configured adapter; each call yields new command
            // objects, so changes to one adapter do not reach another.
            return syncAdapter;
        }
    }
}
