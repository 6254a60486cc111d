/*
 * Builds two SyncAdapter objects, one per table, and fills each with eight SqlCommands: three that
 * apply a client's inserts, updates and deletes to the server, two that read a single server row
 * or delete record by key, and three that list server changes for a client. Row parameters take
 * their values from DataRow columns through their source column names, while the @sync_ parameters
 * carry session values that the sync runtime fills by name. Changes are picked by timestamp
 * anchors: a change is listed when its CreatedOn, ModifiedOn or DeletedOn falls after the last
 * anchor and at or before the new one. A write is applied only when forced, or when the server row
 * is no newer than the client's last anchor. Deletes are recorded in the shared
 * tblConfig_DeleteTracking table, which the delete-listing and deleted-conflict queries read back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        ///   Get the InsertCommand, UpdateCommand, DeleteCommand and SelectRow SqlCommand objects for the table tblConfig_EmployeeExtensionMembers.
        /// </summary>
        public static  SyncAdapter Get_tblConfig_EmployeeExtensionMembersAdapter()  {
			 
			 // Each call builds a new adapter and new commands, so changing the returned object
			 // does not affect the adapter from any other call.
			 SyncAdapter syncAdapter = new  SyncAdapter();
             
             
            
			 
			 // The three apply commands are created before their CommandText and Parameters are
			 // set further down. They are built without a connection, so whoever runs them must
			 // supply one.
			 syncAdapter.InsertCommand = new SqlCommand();
			 
			 // The UpdateCommand and the DeleteCommand both check the same anchor guard,
			 // @sync_force_write = 1 OR ModifiedOn <= @sync_last_received_anchor, so an edit and a
			 // delete for one key are accepted or refused under the same rule.
			 syncAdapter.UpdateCommand = new SqlCommand();
			 
			 syncAdapter.DeleteCommand = new SqlCommand();
			 
            // ----------------------------------
			// Sql conflict commands 
			// ----------------------------------
			
			 
			 syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			 
			 
			 // Reads the current server copy of a row by its composite key. The apply commands
			 // return only a row count, so this query is the one that shows which server row
			 // stopped a write.
			 syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			 
			 // ---------------------------------
             // Sql incremental commands 
			 // ---------------------------------
			
			 
			 syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			 
			 
			 // Lists deletes from the tracking table instead of from the table itself, because a
			 // deleted row no longer exists there.
			 syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			 
			 
			 // Example with anchors 10:00 to 10:05: if client B edits a row at 10:02 that was
			 // created at 09:50, client A gets that row from this query and client B does not. A
			 // row whose ModifiedByClientId is NULL passes the client filter for every client.
			 syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			 
            // ------------
            // Table Name 
            // ------------
            syncAdapter.TableName = @"tblConfig_EmployeeExtensionMembers";

            // ----------------------------------
            // InsertCommand
            // ----------------------------------
			syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_EmployeeExtensionMembers] ([FKEmployee], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKEmployee, @FKExtension, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // CreatedByClientId is filled from @sync_client_id rather than from the row, so the
            // inserts query below can leave this row out for the client that sent it.
            // ModifiedByClientId is taken from the row as sent. @@rowcount is copied into
            // @sync_row_count straight after the INSERT, so a successful insert returns 1.
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
			
            // FKEmployee
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			
            // FKExtension
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
			
            // CreatedOn
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			
            // CreatedBy
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			
            // ModifiedOn
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			
            // ModifiedBy
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			
            // ModifiedByClientId
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
            // sync_client_id
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_row_count
            SqlParameter tblConfig_EmployeeExtensionMembersinsert_rowcountParam;
			// The sync runtime reads @sync_row_count to learn whether the change was applied. If
			// the insert fails with an SQL error, no count comes back at all.
			tblConfig_EmployeeExtensionMembersinsert_rowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// Without Output direction, the value that the SQL assigns would never be returned to
			// the caller.
			tblConfig_EmployeeExtensionMembersinsert_rowcountParam.Direction = ParameterDirection.Output;
			// Each command gets its own @sync_row_count object, because a SqlParameter can belong
			// to only one parameter collection at a time.
			syncAdapter.InsertCommand.Parameters.Add(tblConfig_EmployeeExtensionMembersinsert_rowcountParam);
			
            
            // ----------------------------------
            // UpdateCommand
            // ----------------------------------
			syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_EmployeeExtensionMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // Example: the server row has ModifiedOn 10:02 and the client's last anchor is 10:00.
            // Then 10:02 <= 10:00 is false, no row changes and @sync_row_count returns 0, unless
            // @sync_force_write is 1. The key columns appear only in the WHERE clause, so an
            // update can never change a key. ModifiedByClientId is set to the sending client,
            // which hides this edit from that client in the updates query.
            syncAdapter.UpdateCommand.CommandType = CommandType.Text;
			
            // FKEmployee
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			
            // FKExtension
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
			
            // CreatedOn
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			
            // CreatedBy
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			
            // ModifiedOn
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			
            // ModifiedBy
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			
            // CreatedByClientId
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			
            // sync_client_id
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_force_write
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			
            // sync_last_received_anchor
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			
            // sync_row_count
            SqlParameter tblConfig_EmployeeExtensionMembersupdate_rowcountParam;
			// A count of 0 from this command covers two cases that look the same: the key is not
			// on the server, or the anchor guard refused the write. The conflict queries are how
			// the two can be told apart.
			tblConfig_EmployeeExtensionMembersupdate_rowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// The count is assigned inside the SQL text, so the parameter has to be Output for
			// that value to reach the caller.
			tblConfig_EmployeeExtensionMembersupdate_rowcountParam.Direction = ParameterDirection.Output;
			// This completes the UpdateCommand. It declares all thirteen parameters that its SQL
			// uses, including @CreatedByClientId taken from the row.
			syncAdapter.UpdateCommand.Parameters.Add(tblConfig_EmployeeExtensionMembersupdate_rowcountParam);
			
            
            // ----------------------------------
            // DeleteCommand
            // ----------------------------------
			syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_EmployeeExtensionMembers] WHERE ([FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_EmployeeExtensionMembers') AND ([DeletedRecordId1] = @FKEmployee) AND ([DeletedRecordId2] = @FKExtension)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_EmployeeExtensionMembers', @FKEmployee, @FKExtension, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_EmployeeExtensionMembers') AND ([DeletedRecordId1] = @FKEmployee) AND ([DeletedRecordId2] = @FKExtension) END END";
            // Deletes the row only when forced or when it has not changed since the last anchor,
            // and sets @sync_row_count right after the DELETE. It then records the key in
            // tblConfig_DeleteTracking only if a row was actually removed. A key that is
            // deleted again keeps one tracking row, and its DeletedByClientId and DeletedOn are overwritten.
            // As a result, SelectIncrementalDeletesCommand will not echo the delete back to the
            // client that sent it.
            syncAdapter.DeleteCommand.CommandType = CommandType.Text;
			
            // FKEmployee
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			
            // FKExtension
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
			
            // sync_client_id
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_force_write
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			
            // sync_last_received_anchor
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			
            // sync_row_count
            SqlParameter tblConfig_EmployeeExtensionMembersdelete_rowcountParam;
			// The DELETE's own count decides whether the SQL writes to the tracking table. When no
			// row was removed, nothing is recorded and 0 is returned here.
			tblConfig_EmployeeExtensionMembersdelete_rowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// Output direction lets the count that was captured before the tracking step travel
			// back to the caller.
			tblConfig_EmployeeExtensionMembersdelete_rowcountParam.Direction = ParameterDirection.Output;
			// The DeleteCommand binds only the two key columns from the row. No other column value
			// is needed to remove a row or to track its delete.
			syncAdapter.DeleteCommand.Parameters.Add(tblConfig_EmployeeExtensionMembersdelete_rowcountParam);
			
            
            // -----------------------------------
            // SelectConflictDeletedRowsCommand
            // -----------------------------------
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_EmployeeExtensionMembers') AND ([DeletedRecordId1] = @FKEmployee) AND ([DeletedRecordId2] = @FKExtension)";
            // Returns the tracking record for one key, with DeletedOn giving the time of the
            // server-side delete. An empty result means the server has no recorded delete for that
            // key under this table name. The key parameters read the client row's FKEmployee and
            // FKExtension columns.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			
            // FKEmployee
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			
            // FKExtension
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
			
            // -----------------------------------
            // SelectConflictUpdatedRowsCommand
            // -----------------------------------
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKEmployee], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeExtensionMembers WHERE ([FKEmployee] = @FKEmployee AND [FKExtension] = @FKExtension)";
            // Returns every column of the server row for the composite key. The result is empty if
            // the row is gone, and in that case the deleted-rows query above is the one that can
            // explain why.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			
            // FKEmployee
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			
            // FKExtension
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
			
            // -----------------------------------
            // SelectIncrementalInsertsCommand
            // -----------------------------------
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKEmployee], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeExtensionMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Each window is open at the last anchor and closed at the new one. When each sync's
            // new anchor becomes the next sync's last anchor, every CreatedOn value falls in
            // exactly one window: with syncs ending at 10:05 and then 10:10, a row created at
            // 10:05 is sent only in the first. The IS NULL branch keeps rows with no creating
            // client, because <> compared with NULL is unknown and would drop them.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			
            // sync_client_id
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_last_received_anchor
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            
            // sync_new_received_anchor
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
            // -----------------------------------
            // SelectIncrementalDeletesCommand
            // -----------------------------------
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKEmployee], [DeletedRecordId2] as [FKExtension], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_EmployeeExtensionMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Because @sync_initialized = 1 is required, a client that has not been initialised
            // gets no deletes at all, even if some fall inside the window. The key columns are
            // given the table's own column names so that the result lines up with the table's
            // rows. DeletedOn is the timestamp checked against the window.
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			
            // sync_client_id
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_initialized
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
			
            // sync_last_received_anchor
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            
            // sync_new_received_anchor
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
            // -----------------------------------
            // SelectIncrementalUpdatesCommand
            // -----------------------------------
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKEmployee], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeExtensionMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The clause CreatedOn <= last anchor keeps a row that was created and then modified
            // inside the same window out of this list. That row already appears in the inserts
            // result, so it is not sent twice. The window bounds and the client filter follow the
            // same rules as the inserts query.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			
            // sync_client_id
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_last_received_anchor
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            
            // sync_new_received_anchor
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
            // The adapter is returned with TableName set to the same literal that the tracking
            // queries use for this table.
            return syncAdapter;
        }
        /// <summary>
        ///   Get the InsertCommand, UpdateCommand, DeleteCommand and SelectRow SqlCommand objects for the table tblConfig_EmployeeGroup.
        /// </summary>
        public static  SyncAdapter Get_tblConfig_EmployeeGroupAdapter()  {
			 
			 // Builds the same eight commands for a table with a single key column, Pkey. Every
			 // key match and every tracking record for this table therefore uses only
			 // DeletedRecordId1.
			 SyncAdapter syncAdapter = new  SyncAdapter();
             
             
            
			 
			 // As in the first adapter, the apply commands are created empty here and are given
			 // their SQL text and parameters in the sections that follow.
			 syncAdapter.InsertCommand = new SqlCommand();
			 
			 syncAdapter.UpdateCommand = new SqlCommand();
			 
			 syncAdapter.DeleteCommand = new SqlCommand();
			 
            // ----------------------------------
			// Sql conflict commands 
			// ----------------------------------
			
			 
			 syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			 
			 
			 // Fetches the full server row for one Pkey, so that a write the guard refused can be
			 // compared with what the server now holds.
			 syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			 
			 // ---------------------------------
             // Sql incremental commands 
			 // ---------------------------------
			
			 
			 syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			 
			 
			 // Reads delete records for this table from the shared tracking table, matched on the
			 // Tablename literal.
			 syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			 
			 
			 // The updates query uses the same client filter for this table, so an edit is never
			 // listed for the client whose id is stored in ModifiedByClientId. A row whose
			 // ModifiedByClientId is NULL is listed for every client.
			 syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			 
            // ------------
            // Table Name 
            // ------------
            syncAdapter.TableName = @"tblConfig_EmployeeGroup";

            // ----------------------------------
            // InsertCommand
            // ----------------------------------
			syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_EmployeeGroup] ([Pkey], [Reporting], [Name], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
            // Twelve columns are inserted. CreatedByClientId again comes from @sync_client_id
            // instead of from the row. Strings longer than the declared parameter sizes (50 for
            // Reporting, 255 for Name, CreatedBy and ModifiedBy) are cut to that length when sent.
            // Name is sent as VarChar, while the other text columns are sent as NVarChar.
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
			
            // Pkey
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
            // Reporting
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			
            // Name
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
			
            // Auto_Programmed
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			
            // Last_Modified
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			
            // CreatedOn
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			
            // CreatedBy
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			
            // ModifiedOn
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			
            // ModifiedBy
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			
            // ModifiedByClientId
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
            // FKSite
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			
            // sync_client_id
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_row_count
            SqlParameter tblConfig_EmployeeGroupinsert_rowcountParam;
			// A successful insert returns 1 here. A duplicate Pkey makes the INSERT fail with an
			// error rather than return 0.
			tblConfig_EmployeeGroupinsert_rowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// Output direction lets the count that the SQL assigns flow back to the caller.
			tblConfig_EmployeeGroupinsert_rowcountParam.Direction = ParameterDirection.Output;
			// This completes the InsertCommand. @ModifiedByClientId comes from the row, while the
			// creator id comes from the session.
			syncAdapter.InsertCommand.Parameters.Add(tblConfig_EmployeeGroupinsert_rowcountParam);
			
            
            // ----------------------------------
            // UpdateCommand
            // ----------------------------------
			syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_EmployeeGroup] SET [Reporting] = @Reporting, [Name] = @Name, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // Last_Modified is written as an ordinary data column and plays no part in the guard,
            // which checks only ModifiedOn against the client's last anchor. FKSite and the other
            // data columns are overwritten with the client's values whenever the guard passes.
            syncAdapter.UpdateCommand.CommandType = CommandType.Text;
			
            // Pkey
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
            // Reporting
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			
            // Name
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
			
            // Auto_Programmed
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			
            // Last_Modified
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			
            // CreatedOn
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			
            // CreatedBy
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			
            // ModifiedOn
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			
            // ModifiedBy
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			
            // CreatedByClientId
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			
            // FKSite
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			
            // sync_client_id
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_force_write
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			
            // sync_last_received_anchor
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			
            // sync_row_count
            SqlParameter tblConfig_EmployeeGroupupdate_rowcountParam;
			// A count of 0 means either that Pkey is missing on the server or that the server row
			// changed after the client's last anchor and the write was not forced.
			tblConfig_EmployeeGroupupdate_rowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// The count is assigned inside the SQL text, so only an Output parameter can carry it
			// back to the caller.
			tblConfig_EmployeeGroupupdate_rowcountParam.Direction = ParameterDirection.Output;
			// This completes the UpdateCommand. It binds @CreatedByClientId from the row and the
			// modifier id from the session.
			syncAdapter.UpdateCommand.Parameters.Add(tblConfig_EmployeeGroupupdate_rowcountParam);
			
            
            // ----------------------------------
            // DeleteCommand
            // ----------------------------------
			syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_EmployeeGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_EmployeeGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_EmployeeGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_EmployeeGroup') AND ([DeletedRecordId1] = @Pkey) END END";
            // Example: a client deletes a Pkey whose server ModifiedOn is later than that client's
            // last anchor. The DELETE removes 0 rows, no tracking record is written and 0 is
            // returned. Because the tracking record stores only DeletedRecordId1, a Pkey that is
            // deleted, inserted again and deleted a second time still keeps a single record,
            // refreshed with the newest client and time.
            syncAdapter.DeleteCommand.CommandType = CommandType.Text;
			
            // Pkey
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
            // sync_client_id
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_force_write
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			
            // sync_last_received_anchor
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			
            // sync_row_count
            SqlParameter tblConfig_EmployeeGroupdelete_rowcountParam;
			// The count reflects only the DELETE. The tracking insert or update that follows runs
			// after @@rowcount has already been copied.
			tblConfig_EmployeeGroupdelete_rowcountParam = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// Output direction lets the count that the SQL assigns flow back to the caller.
			tblConfig_EmployeeGroupdelete_rowcountParam.Direction = ParameterDirection.Output;
			// This completes the DeleteCommand. Pkey is the only value it takes from the row.
			syncAdapter.DeleteCommand.Parameters.Add(tblConfig_EmployeeGroupdelete_rowcountParam);
			
            
            // -----------------------------------
            // SelectConflictDeletedRowsCommand
            // -----------------------------------
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_EmployeeGroup') AND ([DeletedRecordId1] = @Pkey)";
            // Returns the tracking record for one Pkey with its DeletedOn time, or nothing if the
            // server has not recorded a delete for it.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			
            // Pkey
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
            // -----------------------------------
            // SelectConflictUpdatedRowsCommand
            // -----------------------------------
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_EmployeeGroup WHERE ([Pkey] = @Pkey)";
            // Returns all twelve columns of the current server row for the Pkey, or nothing if the
            // row is gone.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			
            // Pkey
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
            // -----------------------------------
            // SelectIncrementalInsertsCommand
            // -----------------------------------
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_EmployeeGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Example with anchors 10:00 to 10:05: a row created at 10:03 by client A is listed
            // for client B but not for client A. A row created at 10:03 with a NULL
            // CreatedByClientId is listed for both clients.
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			
            // sync_client_id
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_last_received_anchor
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            
            // sync_new_received_anchor
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
            // -----------------------------------
            // SelectIncrementalDeletesCommand
            // -----------------------------------
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_EmployeeGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // @sync_initialized must be 1 before any delete is listed. DeletedRecordId1 is renamed
            // to Pkey so that the listed deletes match the table's key column. The window and the
            // client filter follow the same rules as the inserts query, applied to DeletedOn and
            // DeletedByClientId.
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			
            // sync_client_id
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_initialized
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
			
            // sync_last_received_anchor
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            
            // sync_new_received_anchor
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
            // -----------------------------------
            // SelectIncrementalUpdatesCommand
            // -----------------------------------
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_EmployeeGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The clause CreatedOn <= last anchor keeps rows created in this window out of the
            // updates list, because the inserts query already returns them.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			
            // sync_client_id
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			
            // sync_last_received_anchor
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            
            // sync_new_received_anchor
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
            // The two adapters share nothing in memory. On the server they share only
            // tblConfig_DeleteTracking, where each table's records are kept apart by the Tablename
            // literal.
            return syncAdapter;
        }
    }
}
