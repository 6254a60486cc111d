/*
 * Builds Microsoft Sync Framework SyncAdapter objects that let a server sync provider exchange the
 * rows of two configuration tables with clients. Each static method creates a fresh adapter and
 * gives it eight text SqlCommands: three apply uploaded inserts, updates and deletes; two read
 * back the server's copy when a write does not apply; three select the changes a client should
 * download. Change detection compares the CreatedOn and ModifiedOn timestamps with the client's
 * last and new received anchors, and uses CreatedByClientId and ModifiedByClientId to skip a
 * client's own changes. Deletions are recorded in the shared tblConfig_DeleteTracking table, which
 * the delete, conflict and download queries read by table name and key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using jaltaRen.DataAccess;
namespace jaltaRen.DataAccess{
	public partial class SyncAdapters {  
 
		public static SyncAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServerAdapter() 
		{ 
			// All eight commands are created before any CommandText or Parameters assignment
			// below, because those assignments dereference them. None of the commands is given a
			// Connection here.
			SyncAdapter syncAdapter = new SyncAdapter();  
			syncAdapter.InsertCommand  = new SqlCommand();  
			syncAdapter.UpdateCommand  = new SqlCommand();  
			syncAdapter.DeleteCommand  = new SqlCommand();  
			syncAdapter.SelectConflictDeletedRowsCommand  = new SqlCommand();  
			syncAdapter.SelectConflictUpdatedRowsCommand  = new SqlCommand();  
			syncAdapter.SelectIncrementalInsertsCommand  = new SqlCommand();  
			syncAdapter.SelectIncrementalDeletesCommand  = new SqlCommand();  
			syncAdapter.SelectIncrementalUpdatesCommand  = new SqlCommand();  
			// TableName is the name under which the provider picks this adapter for a table. Here
			// it equals the SQL table that every command below targets, and the same literal is
			// hard-coded in the tracking-table queries, so a rename has to touch all of them.
			syncAdapter.TableName = "tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer"; 
    
			// CreatedByClientId is written from @sync_client_id rather than from the row, so the
			// uploading client is stamped as creator, and the inserts download query then skips
			// this row for that same client. ModifiedByClientId, CreatedOn and ModifiedOn are
			// copied from the incoming row, so the server keeps whatever timestamps the client
			// sent.
			syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer] ([Pkey], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PreferredMakeBusyAgents, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";  
			syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PreferredMakeBusyAgents", System.Data.SqlDbType.Bit, 1, "PreferredMakeBusyAgents"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));  
			// Has no source column, so it is not read from the row. As a session variable it
			// carries the uploading client's id, which the SQL above stores in CreatedByClientId.
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			// Output parameter filled by SET @sync_row_count = @@rowcount. The provider reads it
			// to tell whether the statement changed a row; 0 means the write did not take effect.
			SqlParameter param2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int); 
			param2.Direction = System.Data.ParameterDirection.Output; 
			syncAdapter.InsertCommand.Parameters.Add(param2);  
    
			// The WHERE clause applies the change only if the server row has not been modified
			// since the client's last download, unless @sync_force_write is 1. For example, take a
			// last received anchor of 10:00. If the server row has ModifiedOn 10:05, no row
			// matches, @sync_row_count is 0, and the server copy can be read through
			// SelectConflictUpdatedRowsCommand. If ModifiedOn is 09:50, the update goes through
			// and the count is 1.
			syncAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer] SET [PreferredMakeBusyAgents] = @PreferredMakeBusyAgents, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";  
			syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PreferredMakeBusyAgents", System.Data.SqlDbType.Bit, 1, "PreferredMakeBusyAgents"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));  
			// Unlike the insert, here @sync_client_id goes to ModifiedByClientId while
			// CreatedByClientId comes from the row. The uploading client therefore becomes the
			// last modifier, which the updates download query excludes for that client.
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			// A value of 1 bypasses the anchor test, so the client's values overwrite the server
			// row whatever its ModifiedOn.
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			SqlParameter param5 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int); 
			param5.Direction = System.Data.ParameterDirection.Output; 
			syncAdapter.UpdateCommand.Parameters.Add(param5);  
      
			// Deletes use the same anchor guard as updates. Once a row is deleted, the key is
			// recorded in tblConfig_DeleteTracking so other clients can learn of the deletion. The
			// IF NOT EXISTS / ELSE keeps at most one tracking row per table name and key. Deleting
			// the same key again replaces DeletedByClientId and DeletedOn, so the latest deleting
			// client is the one excluded from the download.
			syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer') AND ([DeletedRecordId1] = @Pkey) END END";  
			syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;  
			// Only @Pkey is bound to a row column, since the delete needs nothing else from the
			// row. @sync_client_id is the value written as DeletedByClientId.
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));  
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			SqlParameter param7 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int); 
			param7.Direction = System.Data.ParameterDirection.Output; 
			// The tracking block runs only when this count is above 0, so a delete stopped by the
			// anchor guard leaves no tombstone. DeletedOn is not set explicitly in either branch
			// and takes the column default.
			syncAdapter.DeleteCommand.Parameters.Add(param7);  

			// Looks up the tombstone for a key and returns its DeletedOn. A hit means the row the
			// client is writing has been deleted on the server. The delete command above keeps one
			// tracking row per table name and key, so a key yields one row from the rows it
			// writes.
			syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer') AND ([DeletedRecordId1] = @Pkey)";  
			syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  

			// Returns the current server copy of a row by key, with the same columns as the
			// download queries. A rejected update or delete can then be compared with what the
			// server holds.
			syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer WHERE ([Pkey] = @Pkey)";  
			syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  

			// Selects rows created inside the half-open window (last anchor, new anchor]. With
			// anchors 10:00 and 10:30, a row with CreatedOn 10:00 was in the previous window and
			// is skipped, while 10:30 is included. The next window starts after 10:30, so a row on
			// a boundary goes out once. Rows this client created are excluded because it already
			// holds them. The IS NULL branch is needed because <> against NULL is unknown rather
			// than true, which would drop rows with no recorded creator.
			syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";  
			syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));  

			// Reads this table's tombstones inside the same (last, new] window. It aliases
			// DeletedRecordId1 as Pkey so the rows carry the table's key column name. Tombstones
			// written by this client are skipped, with the same NULL handling as the inserts
			// query.
			syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";  
			syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			// When @sync_initialized is not 1, the whole WHERE is false and the query returns no
			// rows, whatever the anchors are.
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));  
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));  

			// CreatedOn <= last anchor restricts this query to rows that existed before the
			// window. A row both created and edited in the same window goes out once, as an
			// insert, not also as an update. The IS NULL branch has the same purpose as in the
			// inserts query.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [PreferredMakeBusyAgents], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_OpenMediaMediaServer WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";  
			syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));  
			// Each call builds a separate adapter with its own commands and parameters, so
			// adapters share no parameter state.
			return syncAdapter; 
		}
    

		/// <summary>
		/// Builds the adapter for the table holding Port, SessionIdleTimer, IsSecurePort and
		/// UseAgentNickname, in the same way as the adapter above. The guards, tracking logic and
		/// download windows are the same; only the table name and the column lists differ. Each
		/// column list has to stay in step across the eight commands and their parameters.
		/// </summary>
		public static SyncAdapter Get_tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServerAdapter() 
		{ 
			SyncAdapter syncAdapter = new SyncAdapter();  
			syncAdapter.InsertCommand  = new SqlCommand();  
			syncAdapter.UpdateCommand  = new SqlCommand();  
			syncAdapter.DeleteCommand  = new SqlCommand();  
			syncAdapter.SelectConflictDeletedRowsCommand  = new SqlCommand();  
			syncAdapter.SelectConflictUpdatedRowsCommand  = new SqlCommand();  
			syncAdapter.SelectIncrementalInsertsCommand  = new SqlCommand();  
			syncAdapter.SelectIncrementalDeletesCommand  = new SqlCommand();  
			syncAdapter.SelectIncrementalUpdatesCommand  = new SqlCommand();  
			syncAdapter.TableName = "tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer"; 
    
			// As in the other insert, the creator id comes from @sync_client_id and not from the
			// row, and the affected count comes back through @sync_row_count.
			syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer] ([Pkey], [Port], [SessionIdleTimer], [IsSecurePort], [UseAgentNickname], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Port, @SessionIdleTimer, @IsSecurePort, @UseAgentNickname, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";  
			syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  
			// Int parameters carry size 4 and Bit parameters size 1, matching their storage sizes.
			// The fourth argument maps each parameter to the DataRow column of the same name.
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Port", System.Data.SqlDbType.Int, 4, "Port"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SessionIdleTimer", System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSecurePort", System.Data.SqlDbType.Bit, 1, "IsSecurePort"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@UseAgentNickname", System.Data.SqlDbType.Bit, 1, "UseAgentNickname"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));  
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			SqlParameter param2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int); 
			param2.Direction = System.Data.ParameterDirection.Output; 
			syncAdapter.InsertCommand.Parameters.Add(param2);  
    
			// Sets every non-key column, including CreatedOn and CreatedByClientId from the row,
			// and stamps @sync_client_id as ModifiedByClientId. The anchor and force-write guard
			// works as in the first adapter's update.
			syncAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer] SET [Port] = @Port, [SessionIdleTimer] = @SessionIdleTimer, [IsSecurePort] = @IsSecurePort, [UseAgentNickname] = @UseAgentNickname, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";  
			syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Port", System.Data.SqlDbType.Int, 4, "Port"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SessionIdleTimer", System.Data.SqlDbType.Int, 4, "SessionIdleTimer"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSecurePort", System.Data.SqlDbType.Bit, 1, "IsSecurePort"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@UseAgentNickname", System.Data.SqlDbType.Bit, 1, "UseAgentNickname"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));  
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			SqlParameter param5 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int); 
			param5.Direction = System.Data.ParameterDirection.Output; 
			syncAdapter.UpdateCommand.Parameters.Add(param5);  
      
			// Same guarded delete plus upsert of the tracking row, keyed on this table's name and
			// Pkey. The tracking table holds at most one row per key, and a repeat delete
			// refreshes DeletedByClientId and DeletedOn.
			syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer') AND ([DeletedRecordId1] = @Pkey) END END";  
			syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;  
			// Only the key comes from the row; the other parameters are session values. The output
			// count decides whether the tracking row is written.
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));  
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			SqlParameter param7 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int); 
			param7.Direction = System.Data.ParameterDirection.Output; 
			syncAdapter.DeleteCommand.Parameters.Add(param7);  

			// Tombstone lookup by key for this table, with the result used in the same way as the
			// first adapter's.
			syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer') AND ([DeletedRecordId1] = @Pkey)";  
			syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  

			syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Port], [SessionIdleTimer], [IsSecurePort], [UseAgentNickname], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer WHERE ([Pkey] = @Pkey)";  
			syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));  

			// Uses the same (last, new] creation window and creator exclusion as the first
			// adapter's inserts query, over this table's columns.
			syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Port], [SessionIdleTimer], [IsSecurePort], [UseAgentNickname], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";  
			syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));  

			// Tombstone download for this table. Rows come back only when @sync_initialized is 1
			// and DeletedOn falls inside the window.
			syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";  
			syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));  
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));  

			// Rows created inside the window are left to the inserts query, so each change is sent
			// once. The NULL check keeps rows with no modifying client from being dropped.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Port], [SessionIdleTimer], [IsSecurePort], [UseAgentNickname], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_MCCMediaServer_ChatMediaServer WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";  
			syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;  
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));  
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));  
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));  
			// Returns the fully configured adapter; nothing here opens a connection or runs a
			// command.
			return syncAdapter; 
		}
     }
}
