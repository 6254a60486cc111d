/*
 * Builds SyncAdapter objects for Microsoft Sync Framework's ADO.NET server provider, one for each
 * of two SQL Server tables, so the sync runtime can upload client changes and download server
 * changes. Each method creates a fresh adapter, fills in eight parameterised SQL text commands and
 * returns it; nothing is cached, so each call yields independent command objects. The sync runtime
 * supplies the @sync_* values at execution time, and the methods bind the other parameters to
 * columns of the changed rows. Both tables share one tombstone table, tblConfig_DeleteTracking,
 * told apart by the Tablename literal. Change windows are datetime anchors compared against the
 * CreatedOn, ModifiedOn and DeletedOn columns.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    public partial class SyncAdapters
    {


        /// <summary>
        /// Create a SyncAdapter for tblConfig_IQueueActionGroupMembers
        /// </summary>
        public static SyncAdapter Get_tblConfig_IQueueActionGroupMembersAdapter()
        {
            // A new adapter per call means callers never share parameter collections or command
            // state across sessions.
            SyncAdapter tblConfig_IQueueActionGroupMembersSyncAdapter = new SyncAdapter();
            // All eight commands are created before any is configured because the code below
            // dereferences each of them directly; leaving one out would throw a
            // NullReferenceException at its first property access.
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand = new SqlCommand();
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand = new SqlCommand();
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand = new SqlCommand();
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // This name must match the name the table is registered under for synchronization,
            // because the runtime uses it to route that table's changes to this adapter.
            tblConfig_IQueueActionGroupMembersSyncAdapter.TableName = "tblConfig_IQueueActionGroupMembers";

            // Insert Command for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueActionGroupMembers] ([FKIQueueVoiceMenu], [FKIQueueVoiceMenuGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKIQueueVoiceMenu, @FKIQueueVoiceMenuGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument constructor is name, SQL type, size and source column; the source
            // column binds the parameter to that column of each changed DataRow. A
            // uniqueidentifier is 16 bytes.
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));
            // DateTime parameters use size 8, the storage size of SQL Server datetime. These
            // values come from the uploaded row, so the anchor comparisons in other commands run
            // on client-supplied timestamps.
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // No source column is given, so the value is not read from the row; the sync runtime
            // fills it with the current client's id.
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output direction lets the value assigned by SET @sync_row_count travel back to the
            // runtime after execution.
            SqlParameter parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueActionGroupMembersSyncAdapter.InsertCommand.Parameters.Add(parameter);

            // Update Command for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueActionGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update writes CreatedByClientId from the row's own value, so
            // the original creator survives an update from another client.
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write has no source column; the runtime sets it to 1 to apply a change
            // regardless of the ModifiedOn check, and the WHERE then matches on the key alone.
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A fresh SqlParameter is built for each command because one SqlParameter instance
            // cannot belong to two parameter collections; reusing the earlier object would throw.
            parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueActionGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(parameter);

            // Delete Command for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueActionGroupMembers] WHERE ([FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_IQueueActionGroupMembers') AND ([DeletedRecordId1] = @FKIQueueVoiceMenu) AND ([DeletedRecordId2] = @FKIQueueVoiceMenuGroup)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_IQueueActionGroupMembers', @FKIQueueVoiceMenu, @FKIQueueVoiceMenuGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_IQueueActionGroupMembers') AND ([DeletedRecordId1] = @FKIQueueVoiceMenu) AND ([DeletedRecordId2] = @FKIQueueVoiceMenuGroup) END END";
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key columns and sync values are bound, because the delete and the tombstone
            // need nothing else from the row.
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueActionGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(parameter);

            // Conflict - Select row for Deleted Rows in Server for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_IQueueActionGroupMembers') AND ([DeletedRecordId1] = @FKIQueueVoiceMenu AND ([DeletedRecordId2] = @FKIQueueVoiceMenuGroup))";
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));

            // Conflict - Select row for Updated Rows in Server for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKIQueueVoiceMenu], [FKIQueueVoiceMenuGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_IQueueActionGroupMembers WHERE ([FKIQueueVoiceMenu] = @FKIQueueVoiceMenu AND [FKIQueueVoiceMenuGroup] = @FKIQueueVoiceMenuGroup)";
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenu", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenu"));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceMenuGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceMenuGroup"));

            // SelectIncrementalInserts Command for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKIQueueVoiceMenu], [FKIQueueVoiceMenuGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_IQueueActionGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // All three values come from the runtime rather than from a row. Binding is by name,
            // so the order they are added in does not matter.
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // SelectIncrementalDeletes Command for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKIQueueVoiceMenu], [DeletedRecordId2] as [FKIQueueVoiceMenuGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_IQueueActionGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A Bit parameter filled by the runtime; it is the flag tested as @sync_initialized =
            // 1 in the WHERE above.
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // SelectIncrementalUpdates Command for tblConfig_IQueueActionGroupMembers
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKIQueueVoiceMenu], [FKIQueueVoiceMenuGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_IQueueActionGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueActionGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The returned adapter holds all eight configured commands.
            return tblConfig_IQueueActionGroupMembersSyncAdapter;
        }

        /// <summary>
        /// Create a SyncAdapter for tblConfig_IQueueExitReason
        /// </summary>
        public static SyncAdapter Get_tblConfig_IQueueExitReasonAdapter()
        {
            // Same build pattern as the previous method, but this table has a single key column,
            // Pkey, so every key condition and tombstone uses one id.
            SyncAdapter tblConfig_IQueueExitReasonSyncAdapter = new SyncAdapter();
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand = new SqlCommand();
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand = new SqlCommand();
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand = new SqlCommand();
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // This name must match the name the table is registered under for synchronization.
            tblConfig_IQueueExitReasonSyncAdapter.TableName = "tblConfig_IQueueExitReason";

            // Insert Command for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueExitReason] ([Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKNode]) VALUES (@Pkey, @Reporting, @Name, @AutoProgrammed, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKNode) SET @sync_row_count = @@rowcount;";
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // NVarChar size 50 is the parameter length in characters for Reporting and Name;
            // longer strings sent through it are cut to that length.
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            // AutoProgrammed is a bit column; size 1 matches it.
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            // Filled by the runtime, not from the row; the insert writes it into
            // CreatedByClientId.
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This is a separate declaration from the method above, because each method has its
            // own local scope.
            SqlParameter parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueExitReasonSyncAdapter.InsertCommand.Parameters.Add(parameter);

            // Update Command for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueExitReason] SET [Reporting] = @Reporting, [Name] = @Name, [AutoProgrammed] = @AutoProgrammed, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKNode] = @FKNode WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId comes from the row itself here, while ModifiedByClientId is set
            // from @sync_client_id in the SQL.
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When the runtime sets this to 1, the ModifiedOn check is skipped and the row with
            // the matching Pkey is overwritten.
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A new output parameter is made for the update command, since the insert command
            // already owns the previous instance.
            parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueExitReasonSyncAdapter.UpdateCommand.Parameters.Add(parameter);

            // Delete Command for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueExitReason] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_IQueueExitReason') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_IQueueExitReason', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_IQueueExitReason') AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only Pkey is needed from the row; the other values come from the runtime.
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The row count returned here is 0 when the guard blocked the delete, and the runtime
            // reads that as a conflict.
            parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueExitReasonSyncAdapter.DeleteCommand.Parameters.Add(parameter);

            // Conflict - Select row for Deleted Rows in Server for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_IQueueExitReason') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Conflict - Select row for Updated Rows in Server for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKNode] FROM tblConfig_IQueueExitReason WHERE ([Pkey] = @Pkey)";
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueExitReasonSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // SelectIncrementalInserts Command for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKNode] FROM tblConfig_IQueueExitReason WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // SelectIncrementalDeletes Command for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_IQueueExitReason') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // SelectIncrementalUpdates Command for tblConfig_IQueueExitReason
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKNode] FROM tblConfig_IQueueExitReason WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueExitReasonSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Callers get a new, fully configured adapter for tblConfig_IQueueExitReason on each
            // call.
            return tblConfig_IQueueExitReasonSyncAdapter;
        }
    }
}
