/*
 * Builds a Sync Services SyncAdapter for the tblConfig_QueueAgentGroupMembers table and gives it
 * eight parameterized SQL text commands. Three apply changes (insert, update and delete), two read
 * rows back when a conflict occurs, and three select incremental changes within a window bounded
 * by the last and new received anchors. Row values reach the apply commands through parameters
 * bound to source columns. Every @sync_ parameter has no source column, and the sync framework
 * fills it in at run time. Deletes leave tombstones in tblConfig_DeleteTracking, which the
 * incremental-deletes and conflict-deleted queries read back by table name and key. The method
 * shares no state between calls, and each call returns a new adapter.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess {
    
    /// <summary>
    /// Builds the per-table sync adapters used by the framework.
    /// </summary>
    public partial class SyncAdapters {
        
        /// <summary>
        /// Each call builds its own adapter, commands and parameter collections, so two callers
        /// never share a command. The method takes no input and does not return null.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_QueueAgentGroupMembersAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter tblConfig_QueueAgentGroupMembersAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            
            // These are scratch references reused block by block. tableCommand is pointed at each
            // adapter command before that command's text and parameters are set. parameter holds
            // only the most recently created parameter until it is added, so the create, set
            // direction, add order inside each block has to be kept.
            System.Data.IDbCommand tableCommand = null;
            System.Data.SqlClient.SqlParameter parameter = null;
            // All eight command slots get a SqlCommand before any text is set, because the later
            // blocks read them back through the adapter properties rather than keeping their own
            // references. No command gets a Connection or Transaction here, so whatever executes
            // them has to supply one.
            tblConfig_QueueAgentGroupMembersAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueAgentGroupMembersAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueAgentGroupMembersAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueAgentGroupMembersAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueAgentGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueAgentGroupMembersAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueAgentGroupMembersAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_QueueAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The same literal is also hard-coded in every FROM clause and in the
            // 'tblConfig_QueueAgentGroupMembers' tombstone filters, so renaming the table means
            // changing all of them together.
            tblConfig_QueueAgentGroupMembersAdapter.TableName = "tblConfig_QueueAgentGroupMembers";
            
            // Insert Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.InsertCommand;
            // The column list and the VALUES list pair up by position. As a result
            // CreatedByClientId is filled from @sync_client_id, the applying client, while
            // ModifiedByClientId is copied from the row. The text is split across string pieces at
            // arbitrary points, even inside parameter names, and only the joined text matters.
            // @sync_row_count receives the number of rows inserted.
            tableCommand.CommandText = "INSERT INTO [tblConfig_QueueAgentGroupMembers] ([Pkey], [FKQueue], [FKAgentGroup], [AnswerByPosition], [OverflowTimeSeconds], [PredictiveOverflowAverageCallSeconds], [SkillPriority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ExistsOnMediaServer], [CreatedByClientId], [ModifiedByClientId], [FKExtension]) VALUES (@Pkey, @FKQueue, @FKAgentGroup, @AnswerByPosition, @OverflowTimeSeconds, @PredictiveOverflowAverageCallSeconds, @SkillPriority, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Exis" +
                "tsOnMediaServer, @sync_client_id, @ModifiedByClientId, @FKExtension) SET @sync_" +
                "row_count = @@rowcount;";
            // Text means the SQL above is sent as a batch exactly as written, with no stored
            // procedure involved.
            tableCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument form sets type, size and source column, so at apply time the value
            // is read from the Pkey column of the change row. The sizes are the storage sizes of
            // the types: 16 bytes for uniqueidentifier, 4 for int, 8 for datetime and 1 for bit.
            parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@AnswerByPosition", System.Data.SqlDbType.Int, 4, "AnswerByPosition");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@OverflowTimeSeconds", System.Data.SqlDbType.Int, 4, "OverflowTimeSeconds");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@PredictiveOverflowAverageCallSeconds", System.Data.SqlDbType.Int, 4, "PredictiveOverflowAverageCallSeconds");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@SkillPriority", System.Data.SqlDbType.Int, 4, "SkillPriority");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ExistsOnMediaServer", System.Data.SqlDbType.Bit, 1, "ExistsOnMediaServer");
            tableCommand.Parameters.Add(parameter);
            // The insert binds ModifiedByClientId from the row but has no @CreatedByClientId
            // parameter, which matches the positional pairing in the SQL.
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension");
            tableCommand.Parameters.Add(parameter);
            // A parameter without a source column is not taken from the row. @sync_client_id gets
            // the id the framework assigns to the client whose changes are being applied.
            parameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
            tableCommand.Parameters.Add(parameter);
            // Output direction lets the framework read back the @@rowcount that the batch stored.
            // A count of 0 is how an apply that changed nothing is reported, and that is what
            // leads the framework to the conflict-select commands.
            parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tableCommand.Parameters.Add(parameter);
            
            // Update Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.UpdateCommand;
            // Pkey appears only in the WHERE clause, so the key itself is never changed. The write
            // goes through when @sync_force_write is 1 or when the server row's ModifiedOn is not
            // later than the client's last received anchor. With a last anchor of 10:00, a row
            // with ModifiedOn 09:58 is updated, while one with ModifiedOn 10:03 is left alone and
            // @sync_row_count is 0. ModifiedByClientId is stamped with @sync_client_id.
            tableCommand.CommandText = @"UPDATE [tblConfig_QueueAgentGroupMembers] SET [FKQueue] = @FKQueue, [FKAgentGroup] = @FKAgentGroup, [AnswerByPosition] = @AnswerByPosition, [OverflowTimeSeconds] = @OverflowTimeSeconds, [PredictiveOverflowAverageCallSeconds] = @PredictiveOverflowAverageCallSeconds, [SkillPriority] = @SkillPriority, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [ExistsOnMediaServer] = @ExistsOnMediaServer, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKExtension] = @FKExtension WHERE ([Pkey] = @Pkey) AND (@sy" +
                "nc_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_r" +
                "ow_count = @@rowcount";
            tableCommand.CommandType = System.Data.CommandType.Text;
            parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@AnswerByPosition", System.Data.SqlDbType.Int, 4, "AnswerByPosition");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@OverflowTimeSeconds", System.Data.SqlDbType.Int, 4, "OverflowTimeSeconds");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@PredictiveOverflowAverageCallSeconds", System.Data.SqlDbType.Int, 4, "PredictiveOverflowAverageCallSeconds");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@SkillPriority", System.Data.SqlDbType.Int, 4, "SkillPriority");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ExistsOnMediaServer", System.Data.SqlDbType.Bit, 1, "ExistsOnMediaServer");
            tableCommand.Parameters.Add(parameter);
            // Unlike the insert, the update copies CreatedByClientId from the change row instead
            // of taking it from the session.
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
            tableCommand.Parameters.Add(parameter);
            // @sync_force_write and @sync_last_received_anchor exist only to drive the guard in
            // the WHERE clause. The anchor is compared directly with ModifiedOn, which is why it
            // is typed DateTime.
            parameter = new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tableCommand.Parameters.Add(parameter);
            
            // Delete Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.DeleteCommand;
            // The delete runs only when the caller forces the write or the row has not changed
            // since the last anchor, and @sync_row_count holds the result of that DELETE alone.
            // The tombstone upsert after it runs only if a row was removed, so no tracking entry
            // is written or re-stamped when the guard left the row in place. The IF
            // NOT EXISTS / UPDATE branch keeps at most one tracking entry per key for this table,
            // so deleting the same key again does not add a duplicate but resets its DeletedOn.
            tableCommand.CommandText = @"DELETE FROM [tblConfig_QueueAgentGroupMembers] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_QueueAgentGroupMembers') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_QueueAgentGroupMembers', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_QueueAgentGroupMembers') AND ([DeletedRecordId1] = @Pkey) END END";
            tableCommand.CommandType = System.Data.CommandType.Text;
            // Only the key comes from the row. The DELETE and the tombstone upsert need nothing
            // else from it, and the rest of their inputs are session values.
            parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tableCommand.Parameters.Add(parameter);
            
            // Select Conflict Deleted Rows Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.SelectConflictDeletedRowsCommand;
            // This looks up the tombstone for the incoming key, so a non-empty result shows the
            // server has deleted that row. DeletedOn is returned with the key, and
            // DeletedRecordId1 keeps its own name here instead of being aliased to Pkey.
            tableCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_QueueAgentGroupMembers') AND ([DeletedRecordId1] = @Pkey)";
            tableCommand.CommandType = System.Data.CommandType.Text;
            parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            tableCommand.Parameters.Add(parameter);
            
            // Select Conflict Updated Rows Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.SelectConflictUpdatedRowsCommand;
            // This reads the server's current copy of the row by key, with the same fifteen
            // columns the insert writes, and gives the framework the server's version to set
            // against the incoming change. An empty result means the row no longer exists on the
            // server.
            tableCommand.CommandText = "SELECT [Pkey], [FKQueue], [FKAgentGroup], [AnswerByPosition], [OverflowTimeSeconds], [" +
                "PredictiveOverflowAverageCallSeconds], [SkillPriority], [CreatedOn], [CreatedBy" +
                "], [ModifiedOn], [ModifiedBy], [ExistsOnMediaServer], [CreatedByClientId], [Modi" +
                "fiedByClientId], [FKExtension] FROM tblConfig_QueueAgentGroupMembers WHERE ([Pke" +
                "y] = @Pkey)";
            tableCommand.CommandType = System.Data.CommandType.Text;
            parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            tableCommand.Parameters.Add(parameter);
            
            // Select Incremental Inserts Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.SelectIncrementalInsertsCommand;
            // Rows are picked by CreatedOn in a window that excludes the last anchor and includes
            // the new one. With a last anchor of 10:00 and a new anchor of 10:05, a row created at
            // exactly 10:00 is skipped because it fell in the previous window, and one created at
            // 10:05 is included. Rows created by the requesting client are left out, but a NULL
            // CreatedByClientId still passes through the IS NULL branch.
            tableCommand.CommandText = "SELECT [Pkey], [FKQueue], [FKAgentGroup], [AnswerByPosition], [OverflowTimeSeconds]," +
                " [PredictiveOverflowAverageCallSeconds], [SkillPriority], [CreatedOn], [Created" +
                "By], [ModifiedOn], [ModifiedBy], [ExistsOnMediaServer], [CreatedByClientId], [Mod" +
                "ifiedByClientId], [FKExtension] FROM tblConfig_QueueAgentGroupMembers WHERE (([C" +
                "reatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anc" +
                "hor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // None of these parameters has a source column; all three come from the sync session,
            // because the incremental selects bind no row values.
            tableCommand.CommandType = System.Data.CommandType.Text;
            parameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            
            // Select Incremental Deletes Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.SelectIncrementalDeletesCommand;
            // Tombstones are returned only when @sync_initialized is 1, so a first sync gets no
            // deletes. The client id comparison has an IS NULL branch, so tracking entries whose
            // DeletedByClientId is NULL are returned too. DeletedRecordId1 is aliased to Pkey so
            // the rows match the table's key column.
            tableCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_QueueAgentGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tableCommand.CommandType = System.Data.CommandType.Text;
            parameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
            tableCommand.Parameters.Add(parameter);
            // This is the only select that takes @sync_initialized. The inserts and updates
            // queries have no such condition and return rows on a first sync as well.
            parameter = new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            
            // Select Incremental Updates Command
            tableCommand = tblConfig_QueueAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand;
            // This returns updates only for rows created at or before the last anchor. Rows
            // created inside the window go out through the inserts query instead, so no row is
            // sent as both. Example: last anchor 10:00, new anchor 10:05. A row created at 09:00
            // and modified at 10:02 is returned here. A row created at 10:01 is not. A NULL
            // ModifiedByClientId still qualifies, because "<>" against NULL is never true.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tableCommand.CommandText = "SELECT [Pkey], [FKQueue], [FKAgentGroup], [AnswerByPosition], [OverflowTimeSeconds]," +
                " [PredictiveOverflowAverageCallSeconds], [SkillPriority], [CreatedOn], [Created" +
                "By], [ModifiedOn], [ModifiedBy], [ExistsOnMediaServer], [CreatedByClientId], [Mod" +
                "ifiedByClientId], [FKExtension] FROM tblConfig_QueueAgentGroupMembers WHERE (([M" +
                "odifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_a" +
                "nchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <" +
                "> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The updates query takes the same three session parameters as the inserts query, but
            // it applies the window to ModifiedOn where the inserts query applies it to CreatedOn.
            tableCommand.CommandType = System.Data.CommandType.Text;
            parameter = new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime);
            tableCommand.Parameters.Add(parameter);
            // Nothing here registers the adapter anywhere. It has an effect only once the caller
            // hands it to whatever runs the sync.
            return tblConfig_QueueAgentGroupMembersAdapter;
        }
    }
}

#pragma warning restore 1591
