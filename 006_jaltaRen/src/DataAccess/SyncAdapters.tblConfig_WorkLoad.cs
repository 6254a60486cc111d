/*
 * Builds a server-side Sync Framework adapter for the tblConfig_WorkLoad table: one set of
 * commands applies rows uploaded by a client, and another set enumerates server changes for that
 * client to download. Every incremental query selects a DateTime window between two anchors
 * (@sync_last_received_anchor and @sync_new_received_anchor) by comparing it against CreatedOn,
 * ModifiedOn or DeletedOn. Client ids stored in CreatedByClientId, ModifiedByClientId and
 * DeletedByClientId let those queries skip changes that the requesting client made itself. The
 * tblConfig_DeleteTracking table is shared by three commands. The delete command writes tombstones
 * there, and both the conflict lookup for deleted rows and the incremental delete query read them
 * back.
 */
using Microsoft.Synchronization.Data.Server;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
    
    /// <summary>
    /// Each call creates a new adapter with new command and parameter objects, so callers never
    /// share parameter state. No connection is assigned to any command here.
    /// </summary>
    public static SyncAdapter Get_tblConfig_WorkLoadAdapter() {
        SyncAdapter syncAdapter = new SyncAdapter();
        	
        	syncAdapter.InsertCommand = new SqlCommand();
        	// CreatedByClientId is filled from @sync_client_id rather than from the row, so the
        	// uploading client becomes the recorded creator. The incremental inserts query then
        	// uses this to avoid sending the row back to that same client. ModifiedOn and
        	// ModifiedByClientId are taken from the uploaded row as they are.
        	syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_WorkLoad] ([Pkey], [Name], [ApplyRuleToOutgoingVoiceCall], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsDefault], [FKSite]) VALUES (@Pkey, @Name, @ApplyRuleToOutgoingVoiceCall, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @IsDefault, @FKSite) SET @sync_row_count = @@rowcount;";
        	syncAdapter.InsertCommand.CommandType = CommandType.Text;
        	// The last argument names the DataRow column that fills each parameter. The sizes are
        	// 16 for uniqueidentifier, 8 for DateTime, 255 for NVarChar and 1 for Bit.
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ApplyRuleToOutgoingVoiceCall", SqlDbType.Bit, 1, "ApplyRuleToOutgoingVoiceCall"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
        	// This parameter has no source column because its value is a session value supplied by
        	// the sync runtime, not a field of the row.
        	syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
        	// A fresh output parameter is created for every command, because a SqlParameter cannot
        	// belong to more than one parameter collection at a time. The runtime reads
        	// @sync_row_count to tell whether the row was applied.
        	SqlParameter parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
        	parameter.Direction = ParameterDirection.Output;
        	syncAdapter.InsertCommand.Parameters.Add(parameter);
        	
        	syncAdapter.UpdateCommand = new SqlCommand();
        	// The update only succeeds if the server row has not changed since the client's last
        	// download. For example, with a last anchor of 10:00 and a server ModifiedOn of 10:05,
        	// the WHERE clause fails and @sync_row_count is 0, which is treated as a conflict.
        	// Setting @sync_force_write to 1 skips that test. ModifiedByClientId becomes the
        	// uploading client, and ModifiedOn is written from the row's own value.
        	syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_WorkLoad] SET [Name] = @Name, [ApplyRuleToOutgoingVoiceCall] = @ApplyRuleToOutgoingVoiceCall, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [IsDefault] = @IsDefault, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR  ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
        	syncAdapter.UpdateCommand.CommandType = CommandType.Text;
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ApplyRuleToOutgoingVoiceCall", SqlDbType.Bit, 1, "ApplyRuleToOutgoingVoiceCall"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
        	// This bit is 1 when a conflict resolution requires the client's change to overwrite
        	// the server row.
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
        	syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        	parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
        	parameter.Direction = ParameterDirection.Output;
        	syncAdapter.UpdateCommand.Parameters.Add(parameter);
        	
        	syncAdapter.DeleteCommand = new SqlCommand();
        	// The row is deleted only if it has not been changed since the client's last anchor,
        	// unless a conflict resolution forces the write. The tombstone is then written only
        	// if a row was deleted, inserted if absent and otherwise re-stamped with this
        	// client's id, so later delete enumeration skips the client that made the deletion.
        	syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_WorkLoad] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR  ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_WorkLoad') AND ([DeletedRecordId1] = @Pkey)) BEGIN  INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_WorkLoad', @Pkey, @sync_client_id) END ELSE BEGIN  UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_WorkLoad') AND  ([DeletedRecordId1] = @Pkey) END END";
        	syncAdapter.DeleteCommand.CommandType = CommandType.Text;
        	syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
        	syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
        	syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        	parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
        	parameter.Direction = ParameterDirection.Output;
        	syncAdapter.DeleteCommand.Parameters.Add(parameter);
        	
        	syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
        	// This returns the tombstone for a key whose apply failed, which shows whether the
        	// server row was deleted. An empty result means no tombstone exists for that key.
        	syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_WorkLoad') AND ([DeletedRecordId1] = @Pkey)";
        	syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
        	syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	
        	syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
        	// This fetches the current server row for a key whose apply failed, using the same
        	// column list as the enumeration queries. An empty result means the row is not on the
        	// server.
        	syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [ApplyRuleToOutgoingVoiceCall], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsDefault], [FKSite] FROM tblConfig_WorkLoad WHERE ([Pkey] = @Pkey)";
        	syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
        	syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	
        	syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
        	// The window excludes its lower bound and includes its upper bound, so consecutive
        	// syncs never overlap. For example, with a last anchor of 09:00 and a new anchor of
        	// 10:00, a row created at 09:00 is left out because the previous window already
        	// covered it, while a row created at 10:00 is included. A NULL creator is matched
        	// explicitly, because "<>" against NULL is never true.
        	syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [ApplyRuleToOutgoingVoiceCall], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsDefault], [FKSite] FROM tblConfig_WorkLoad WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND  ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
        	syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        	syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
        	syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        	syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
        	
        	// DeletedRecordId1 is aliased to Pkey so that each returned tombstone carries the same
        	// key column name as the client table.
        	syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
        	// Deletes reach a client only when @sync_initialized is 1, so a first sync gets none,
        	// since the rows it downloads are already current. Tombstones written by the same
        	// client are skipped. A tombstone with a NULL DeletedByClientId never matches "<>", so
        	// it is sent through an explicit IS NULL test.
        	syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_WorkLoad') AND  ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
        	syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
        	syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
        	syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
        	syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        	syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
        	
        	// Worked case with a window of 09:00 to 10:00: client B created a row at 08:00 and
        	// client A edited it at 09:30. B receives that row here, while A does not because A
        	// was the last editor. A row created at 09:15 by B is sent to other clients through
        	// the inserts query. B itself gets it here once someone else has edited it.
        	syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
        	// An update is sent only for rows created at or before the last anchor. A row created
        	// and then edited inside the same window goes out once, through the inserts query, and
        	// is not sent twice. Rows whose last editor is this client are skipped, but a NULL
        	// editor still passes.
        	// A row's creating client gets no insert, so it still receives other clients' edits as updates.
        	syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [ApplyRuleToOutgoingVoiceCall], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsDefault], [FKSite] FROM tblConfig_WorkLoad WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND  ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
        	syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
        	syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
        	syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
        	syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
        	
        	
        	// The adapter is matched to the sync table of the same name, so this string must equal
        	// the table name used on the client.
        	syncAdapter.TableName = "tblConfig_WorkLoad";
        	return syncAdapter;}
        }
    }
