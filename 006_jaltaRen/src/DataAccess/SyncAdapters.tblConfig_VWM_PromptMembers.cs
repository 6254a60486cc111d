/*
 * Builds the Sync Services adapter for the tblConfig_VWM_PromptMembers table, with eight SQL
 * Server commands. Three commands apply incoming changes, two read the server's current state when
 * a change cannot be applied, and three select changes inside an anchor window. Changes are
 * tracked by the row's own CreatedOn and ModifiedOn timestamps and its CreatedByClientId and
 * ModifiedByClientId columns. Deletes are tracked by tombstones in tblConfig_DeleteTracking. Row
 * values reach the SQL through parameters bound to source columns, and the sync runtime fills
 * every @sync_ parameter.
 */
namespace jaltaRen.DataAccess
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
public partial class SyncAdapters
{
    /// <summary>
    /// Each call creates a new adapter and new SqlCommand objects, so callers share no state. No
    /// Connection or Transaction is set on any command here, so whatever runs these commands has to
    /// supply one.
    /// </summary>
    public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_VWM_PromptMembersAdapter() 
    {
        Microsoft.Synchronization.Data.Server.SyncAdapter tblConfig_VWM_PromptMembersSyncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
// The same table name also appears as a string literal inside the delete, conflict-deleted and
// incremental-delete SQL, where it keys the tombstones in tblConfig_DeleteTracking. Renaming the
// table means changing all of these together, or deletes stop being recorded and found.
tblConfig_VWM_PromptMembersSyncAdapter.TableName = "tblConfig_VWM_PromptMembers";
// CreatedByClientId is filled from @sync_client_id, not from the incoming row, so the server
// records which client uploaded the row. The incremental insert command later uses that value to
// avoid sending the row back to that client. ModifiedByClientId, CreatedOn and ModifiedOn come
// unchanged from the incoming row, so the anchor windows compare against these values.
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_VWM_PromptMembers] ([Pkey], [FKPrompt], [Name], [ValueMember], [LanguageType], [PromptType], [Priority], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ExistsOnDisk]) VALUES (@Pkey, @FKPrompt, @Name, @ValueMember, @LanguageType, @PromptType, @Priority, @sync_client_id, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @ExistsOnDisk) SET @sync_row_count = @@rowcount;";
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
// The four-argument SqlParameter constructor binds each parameter to the DataRow column named by
// its last argument. Sizes follow the SQL types: 16 bytes for uniqueidentifier, 4 for int, 8 for
// datetime and 1 for bit. A size of -1 on NVarChar means nvarchar(max).
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPrompt", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, -1, "Name"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueMember", System.Data.SqlDbType.NVarChar, -1, "ValueMember"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LanguageType", System.Data.SqlDbType.Int, 4, "LanguageType"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PromptType", System.Data.SqlDbType.Int, 4, "PromptType"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.VarChar, 255, "ModifiedBy"));
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
// This parameter has no source column because the value is the identity of the client applying the
// change, which the runtime supplies. The SQL references it, so removing this line makes the
// command fail with an undeclared variable.
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
// The runtime reads @sync_row_count after the command runs. A value of 0 marks the change as not
// applied and leads to the conflict select commands. The parameter must therefore be Output, and
// the SQL must set it from @@rowcount right after the data statement.
System.Data.SqlClient.SqlParameter tblConfig_VWM_PromptMembers_InsertCommand_RowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
tblConfig_VWM_PromptMembers_InsertCommand_RowCountParam.Direction = System.Data.ParameterDirection.Output;
tblConfig_VWM_PromptMembersSyncAdapter.InsertCommand.Parameters.Add(tblConfig_VWM_PromptMembers_InsertCommand_RowCountParam);
// The update runs only if the write is forced or the server row has not changed since the last
// anchor. For example, with an anchor of 10:00 and a server ModifiedOn of 10:05, no row matches
// and @sync_row_count is 0, which is reported as a conflict. ModifiedByClientId is stamped with
// the applying client, while CreatedByClientId is copied from the incoming row.
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_VWM_PromptMembers] SET [FKPrompt] = @FKPrompt, [Name] = @Name, [ValueMember] = @ValueMember, [LanguageType] = @LanguageType, [PromptType] = @PromptType, [Priority] = @Priority, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [ExistsOnDisk] = @ExistsOnDisk WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPrompt", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, -1, "Name"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueMember", System.Data.SqlDbType.NVarChar, -1, "ValueMember"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LanguageType", System.Data.SqlDbType.Int, 4, "LanguageType"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PromptType", System.Data.SqlDbType.Int, 4, "PromptType"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
// Unlike the insert, the update copies CreatedByClientId from the incoming row. An update can
// therefore change the creator recorded on the server, and the incremental insert and update
// filters depend on that value.
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.VarChar, 255, "ModifiedBy"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnDisk", System.Data.SqlDbType.Bit, 1, "ExistsOnDisk"));
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
// @sync_force_write is set to 1 when the runtime retries a change that was chosen to win a
// conflict. The retry then skips the ModifiedOn check and overwrites the server row.
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
// The anchor is a DateTime compared directly with ModifiedOn, so the anchor values the runtime
// passes must be datetimes on the same clock as the stored timestamps.
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
System.Data.SqlClient.SqlParameter tblConfig_VWM_PromptMembers_UpdateCommand_RowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
tblConfig_VWM_PromptMembers_UpdateCommand_RowCountParam.Direction = System.Data.ParameterDirection.Output;
tblConfig_VWM_PromptMembersSyncAdapter.UpdateCommand.Parameters.Add(tblConfig_VWM_PromptMembers_UpdateCommand_RowCountParam);
// The tombstone is written only if the DELETE removed a row, and IF NOT EXISTS keeps one
// tracking row per key, so deleting the same Pkey twice restamps DeletedByClientId and DeletedOn.
// @sync_row_count is taken straight after the DELETE, before the tracking statements run, so it
// reports the data row alone; 0 means the row was missing or changed after the last anchor without
// a forced write.
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_VWM_PromptMembers] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_VWM_PromptMembers') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_VWM_PromptMembers', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_VWM_PromptMembers') AND ([DeletedRecordId1] = @Pkey) END END";
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
// Only @Pkey comes from the deleted row; the three sync parameters that follow are filled by the
// runtime. The force-write and anchor parameters give deletes the same conflict rule as updates.
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
System.Data.SqlClient.SqlParameter tblConfig_VWM_PromptMembers_DeleteCommand_RowCountParam = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
tblConfig_VWM_PromptMembers_DeleteCommand_RowCountParam.Direction = System.Data.ParameterDirection.Output;
tblConfig_VWM_PromptMembersSyncAdapter.DeleteCommand.Parameters.Add(tblConfig_VWM_PromptMembers_DeleteCommand_RowCountParam);
// When an update or delete affects no row, this lookup tells whether the key was deleted on the
// server by returning its tombstone and DeletedOn. An empty result means the row still exists or
// never existed, which the updated-rows lookup then decides.
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_VWM_PromptMembers') AND ([DeletedRecordId1] = @Pkey)";
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
// This returns the server's current version of the row by key, with the same fourteen columns as
// the insert. Conflict resolution can then compare the server version with the incoming row, or
// write it back.
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [FKPrompt], [Name], [ValueMember], [LanguageType], [PromptType], [Priority], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ExistsOnDisk] FROM tblConfig_VWM_PromptMembers WHERE ([Pkey] = @Pkey)";
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
tblConfig_VWM_PromptMembersSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
// The window is open at the last anchor and closed at the new one. For example, with a last anchor
// of 10:00 and a new anchor of 10:30, a row created at 10:00 is excluded because the previous sync
// sent it, while a row created at 10:30 is included. The IS NULL branch is needed because NULL <>
// @sync_client_id is unknown in SQL, which would silently drop rows with no recorded creator.
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [FKPrompt], [Name], [ValueMember], [LanguageType], [PromptType], [Priority], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ExistsOnDisk] FROM tblConfig_VWM_PromptMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
// DeletedRecordId1 is aliased to Pkey so the runtime can match each tombstone to the table's key
// column. Nothing is returned while @sync_initialized is 0, so a client that has never
// synchronized receives no deletes for rows it never had. The window and NULL handling match the
// insert command, applied to DeletedOn and DeletedByClientId.
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_VWM_PromptMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
// A row counts as an update only if it was created at or before the last anchor; a row both
// created and modified inside the window is sent once, by the incremental insert command. The
// ModifiedByClientId test and its IS NULL branch follow the same echo-suppression rule as inserts.
// A row's creating client gets no insert, so it still receives other clients' edits as updates.
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [FKPrompt], [Name], [ValueMember], [LanguageType], [PromptType], [Priority], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [ExistsOnDisk] FROM tblConfig_VWM_PromptMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
// The parameters below match the three names the update select references. The last and new
// anchors must be the same pair passed to the insert and delete selects, so that each change falls
// into exactly one window.
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
tblConfig_VWM_PromptMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
    // The adapter is returned fully configured. Its commands remain unexecuted until the sync
    // runtime runs them with a connection and fills the @sync_ parameters.
    return tblConfig_VWM_PromptMembersSyncAdapter;
    }
}
}
