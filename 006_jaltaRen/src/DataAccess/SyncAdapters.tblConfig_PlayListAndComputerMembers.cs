/*
 * Builds two server-side Microsoft Sync Framework SyncAdapter objects: one for the play list table
 * and one for its computer-membership table. Each adapter gets eight SQL commands. Three apply
 * changes uploaded by a client, three select changes a client should download within an anchor
 * window, and two fetch the server's copy of a row or of its deletion record for one key.
 * Deletions are written to a delete-tracking table that both adapters share, separated by a
 * table-name literal, and the incremental-delete and conflict-delete queries read them back. Each
 * call returns a new adapter, and the @sync_ parameters are declared here with no values set.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    
    
    public partial class SyncAdapters
    {

        /// <summary>
        /// Create the SyncAdapter for TableName: [tblConfig_PlayList] 
        /// </summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_PlayListAdapter()
        {
			// A new SyncAdapter has no commands, so each of the eight command slots gets its own
			// SqlCommand before any CommandText or Parameters are assigned below; assigning them
			// first would dereference null.
			global::Microsoft.Synchronization.Data.Server.SyncAdapter _tableAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            
            _tableAdapter.InsertCommand = new SqlCommand();
            
            _tableAdapter.UpdateCommand = new SqlCommand();
            
            _tableAdapter.DeleteCommand = new SqlCommand();
            
            _tableAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            
            _tableAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            
            _tableAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            
            _tableAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            
            _tableAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            
            // The same table name appears again as a quoted literal inside the delete and
            // delete-tracking SQL below, so renaming the table means changing every copy.
            _tableAdapter.TableName = "tblConfig_PlayList";
            // Insert Command
            _tableAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_PlayList] ([Pkey], [Name], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite], [FolderName]) VALUES (@Pkey, @Name, @Description, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite, @FolderName) SET @sync_row_count = @@rowcount;";
            // The insert writes @sync_client_id, not a row value, into CreatedByClientId, stamping
            // the row with the uploading client; the incremental-inserts query later skips rows
            // whose CreatedByClientId equals the asking client, so a client does not download its
            // own inserts back. SET @sync_row_count = @@rowcount reports 1 when the row went in
            // and 0 when it did not.
            _tableAdapter.InsertCommand.CommandType = CommandType.Text;
            // The fourth constructor argument is the source column, so the value is taken from the
            // changed row's column of that name; 16 is the byte size of a uniqueidentifier.
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            // Size -1 declares varchar(max) for Description, so the parameter imposes no length
            // limit, unlike Name at 255.
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.VarChar, -1, "Description"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is bound from the row here, while CreatedByClientId is not bound
            // at all because the statement fills it from @sync_client_id.
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			_tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			_tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FolderName", SqlDbType.NVarChar, 255, "FolderName"));
			// This parameter has no source column, so no row value ever reaches it; it must be
			// given a value for each session before the command runs.
			_tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			
            SqlParameter _insertRowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// Output direction is what lets the value assigned by SET @sync_row_count be read back
			// after execution; as a plain input parameter it would not be returned.
			_insertRowcountParam.Direction = System.Data.ParameterDirection.Output;
			_tableAdapter.InsertCommand.Parameters.Add(_insertRowcountParam);
			
            // Update Command
            _tableAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_PlayList] SET [Name] = @Name, [Description] = @Description, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite, [FolderName] = @FolderName WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The update changes the row only when @sync_force_write = 1 or the server row's
            // ModifiedOn is not later than @sync_last_received_anchor, meaning it was not changed
            // on the server since that anchor. Example: anchor 10:00 and server ModifiedOn 10:05
            // match no row, so @sync_row_count comes back 0; with force write 1 the same upload
            // overwrites. ModifiedByClientId is stamped from @sync_client_id, mirroring how the
            // insert stamps CreatedByClientId.
            _tableAdapter.UpdateCommand.CommandType = CommandType.Text;
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.VarChar, -1, "Description"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is bound from the row only in the update, so an updated row keeps
            // the creator value the client sends rather than the uploader's id.
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FolderName", SqlDbType.NVarChar, 255, "FolderName"));
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// @sync_force_write and @sync_last_received_anchor have no source column; they appear
			// only in the WHERE guard and never in the SET list.
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			
            SqlParameter _updateRowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			_updateRowcountParam.Direction = System.Data.ParameterDirection.Output;
			_tableAdapter.UpdateCommand.Parameters.Add(_updateRowcountParam);
			
            // Delete Command
            _tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PlayList] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_PlayList\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_PlayList\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_PlayList\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete uses the same guard as the update, and only when a row was actually
            // removed does it touch the tracking table. If no entry exists for this table name and
            // key, it inserts one recording the deleting client, leaving DeletedOn to its column
            // default. Otherwise it overwrites DeletedByClientId and sets DeletedOn back to
            // DEFAULT. This keeps at most one tracking row per table name and key for deletes made
            // through this command. When the guard fails, @sync_row_count is 0 and nothing is
            // tracked.
            _tableAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the key is bound from the row, since the delete and the tracking writes need no
            // other column.
            _tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			_tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			_tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			
            SqlParameter _deleteRowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			_deleteRowcountParam.Direction = System.Data.ParameterDirection.Output;
			_tableAdapter.DeleteCommand.Parameters.Add(_deleteRowcountParam);
			
            // SelectConflictDeletedRows Command
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_PlayList\') AND ([DeletedRecordId1] = @Pkey)";
            // Returns the deletion record for one key. The Tablename filter is required because
            // both adapters write into the same tracking table.
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectConflictUpdatedRows Command
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite], [FolderName] FROM tblConfig_PlayList WHERE ([Pkey] = @Pkey)";
            // Returns the server's full current row for one key, with the same column list as the
            // incremental selects. It is the server copy that can be compared when an upload's
            // @sync_row_count comes back 0.
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectIncrementalInsertsCommand
            _tableAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite], [FolderName] FROM tblConfig_PlayList WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // The window is CreatedOn > last anchor and <= new anchor, so consecutive sessions do
            // not overlap. Example: last 09:00 and new 10:00 excludes a row created at exactly
            // 09:00, which the previous window ending at 09:00 already included, and includes one
            // created at 10:00. The IS NULL branch is needed because <> against a NULL
            // CreatedByClientId evaluates to unknown in SQL and would silently drop such rows.
            _tableAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			_tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			_tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // SelectIncrementalDeletesCommand
            _tableAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_PlayList\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // When @sync_initialized is not 1, the whole AND group is false and no deletes are
            // returned for the session. DeletedRecordId1 is aliased to Pkey so the result carries
            // the table's own key column name. The window and client filters follow the same rules
            // as the inserts query, applied to DeletedOn and DeletedByClientId.
            _tableAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // SelectIncrementalUpdatesCommand
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Description], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite], [FolderName] FROM tblConfig_PlayList WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Updates are chosen by ModifiedOn within the window, but rows created inside the same
            // window are left out, since the inserts query already sends them. The exception is a
            // row created by the asking client and modified by another client: the inserts query
            // skips it as the client's own, so it has to come through here. Example, window
            // 09:00–10:00, row created 09:30 by B and modified 09:45 by A: B receives it as an
            // update, A receives it only as an insert, and a third client only as an insert.
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			_tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			_tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The adapter is returned with its commands ready but with no connection assigned to
            // any of them here.
            return _tableAdapter;
        }
        
        /// <summary>
        /// Create the SyncAdapter for TableName: [tblConfig_PlayListComputerMembers] 
        /// </summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_PlayListComputerMembersAdapter()
        {
            // Same construction as the play list adapter; every command slot must be filled before
            // the assignments below.
            global::Microsoft.Synchronization.Data.Server.SyncAdapter _tableAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            
            _tableAdapter.InsertCommand = new SqlCommand();
            
            _tableAdapter.UpdateCommand = new SqlCommand();
            
            _tableAdapter.DeleteCommand = new SqlCommand();
            
            _tableAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            
            _tableAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            
            _tableAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            
            _tableAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            
            _tableAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            
            // This literal must match the quoted table name repeated in the delete and tracking
            // SQL of this method.
            _tableAdapter.TableName = "tblConfig_PlayListComputerMembers";
            // Insert Command
            _tableAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_PlayListComputerMembers] ([Pkey], [FKPlayList], [FKComputer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKPlayList, @FKComputer, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // The insert follows the same pattern as the play list insert: CreatedByClientId is
            // stamped from @sync_client_id, and the output count reports whether the row went in.
            // The columns differ: the key, the two foreign keys FKPlayList and FKComputer, and the
            // audit fields.
            _tableAdapter.InsertCommand.CommandType = CommandType.Text;
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Both foreign keys are uniqueidentifiers taken from the changed row, so a membership
            // row links a play list key to a computer key.
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// As in the other adapter, this session value has no source column and must be set for
			// each session.
			_tableAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			
            SqlParameter _insertRowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			_insertRowcountParam.Direction = System.Data.ParameterDirection.Output;
			_tableAdapter.InsertCommand.Parameters.Add(_insertRowcountParam);
			
            // Update Command
            _tableAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_PlayListComputerMembers] SET [FKPlayList] = @FKPlayList, [FKComputer] = @FKComputer, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The update may rewrite FKPlayList and FKComputer, moving the membership row to a
            // different play list or computer under the same Pkey. It is guarded by force write or
            // by ModifiedOn not being later than the last received anchor, and a guarded-out row
            // returns @sync_row_count 0.
            _tableAdapter.UpdateCommand.CommandType = CommandType.Text;
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKPlayList", SqlDbType.UniqueIdentifier, 16, "FKPlayList"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId again comes from the row on update, while ModifiedByClientId is
            // stamped from @sync_client_id inside the statement.
            _tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			_tableAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			
            SqlParameter _updateRowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			_updateRowcountParam.Direction = System.Data.ParameterDirection.Output;
			_tableAdapter.UpdateCommand.Parameters.Add(_updateRowcountParam);
			
            // Delete Command
            _tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_PlayListComputerMembers] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_PlayListComputerMembers\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_PlayListComputerMembers\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_PlayListComputerMembers\') AND ([DeletedRecordId1] = @Pkey) END END";
            // Deletions of membership rows go into the same tracking table as play list deletions,
            // told apart only by the Tablename literal. Whether a tracking row is inserted or
            // updated follows the same one-per-key rule as the play list delete, and nothing is
            // tracked when no row was deleted.
            _tableAdapter.DeleteCommand.CommandType = CommandType.Text;
            // The delete binds only the key from the row; the remaining parameters are session
            // values.
            _tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			_tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			_tableAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			
            SqlParameter _deleteRowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			_deleteRowcountParam.Direction = System.Data.ParameterDirection.Output;
			_tableAdapter.DeleteCommand.Parameters.Add(_deleteRowcountParam);
			
            // SelectConflictDeletedRows Command
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_PlayListComputerMembers\') AND ([DeletedRecordId1] = @Pkey)";
            // Filters on this table's literal so a play list deletion with the same key value is
            // not returned here.
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectConflictUpdatedRows Command
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKComputer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_PlayListComputerMembers WHERE ([Pkey] = @Pkey)";
            // Returns the full server row for one membership key, with the same columns as the
            // incremental selects.
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // SelectIncrementalInsertsCommand
            _tableAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKComputer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_PlayListComputerMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Same half-open creation window and client filter as the play list inserts, including
            // the IS NULL branch that keeps rows with no creator client.
            _tableAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			_tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			_tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // SelectIncrementalDeletesCommand
            _tableAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_PlayListComputerMembers\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Returns nothing unless @sync_initialized is 1. It reads only tracking rows tagged
            // with this table's name, and aliases the tracked id to Pkey.
            _tableAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			_tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // SelectIncrementalUpdatesCommand
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKPlayList], [FKComputer], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_PlayListComputerMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Same update selection as the play list adapter: rows modified in the window,
            // excluding those created in the window unless the asking client created them and
            // another client modified them, and excluding the asking client's own modifications.
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			_tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			_tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			_tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Returns a new adapter on each call, so no command or parameter objects are shared
            // with the play list adapter.
            return _tableAdapter;
        }
    }
}
