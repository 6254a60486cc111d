/*
 * Builds a Sync Services SyncAdapter that moves rows of tblConfig_VWM_Callflow between a client
 * and this server. The insert, update and delete commands apply client changes and report
 * @sync_row_count, so a zero tells the sync layer that a change was not applied. The two conflict
 * selects fetch the server's current row or its tombstone for one key. The three incremental
 * selects list server changes inside a DateTime anchor window, read from CreatedOn, ModifiedOn and
 * the shared tblConfig_DeleteTracking table. Client-id filters keep a client's own changes from
 * coming back to it. No connection is set on any command, so the adapter is returned unattached.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess {
    
    public partial class SyncAdapters {
        /// <summary>
        /// Each call builds and returns a new adapter with fresh commands, and nothing is cached. A
        /// caller can therefore change one instance without touching another.
        /// </summary>
        public static SyncAdapter Get_tblConfig_VWM_CallflowAdapter() {
            SyncAdapter tblConfig_VWM_CallflowAdapter = new SyncAdapter();
            
            // All eight commands are created before any property is set, because every later block
            // sets CommandText and Parameters on these instances directly.
            tblConfig_VWM_CallflowAdapter.InsertCommand = new SqlCommand();
            tblConfig_VWM_CallflowAdapter.UpdateCommand = new SqlCommand();
            tblConfig_VWM_CallflowAdapter.DeleteCommand = new SqlCommand();
            tblConfig_VWM_CallflowAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_VWM_CallflowAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_VWM_CallflowAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_VWM_CallflowAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_VWM_CallflowAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same table name is also written as a literal inside the delete-tracking SQL
            // below, so a rename has to change both places.
            tblConfig_VWM_CallflowAdapter.TableName = "tblConfig_VWM_Callflow";

            // CreatedByClientId takes @sync_client_id, not a value from the row, so the row is
            // stamped with the uploading client. That stamp is what lets the incremental inserts
            // query skip this row for that client. ModifiedByClientId is copied from the row as
            // sent, and @@rowcount is captured right after the INSERT.
            tblConfig_VWM_CallflowAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_Callflow] ([Pkey], [Name], [Publish], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [ContinuouslyExecute], [ThrottleOutBoundPortDelay], [LatestFileName], [SimultaneousCalls], [FKSite]) VALUES (@Pkey, @Name, @Publish, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Visible, @sync_client_id, @ModifiedByClientId, @ExistsOnDisk, @Type, @EnableValidationRule, @ReadOnly, @ContinuouslyExecute, @ThrottleOutBoundPortDelay, @LatestFileName, @SimultaneousCalls, @FKSite) SET @sync_row_count = @@rowcount;";
            tblConfig_VWM_CallflowAdapter.InsertCommand.CommandType = CommandType.Text;
            // The fourth argument is the source column, which binds each parameter to the DataRow
            // column of the same name. The sizes follow the SQL types: 16 for uniqueidentifier, 8
            // for datetime, 1 for bit, 4 for int, and a 255-character bound for nvarchar.
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Publish", SqlDbType.Bit, 1, "Publish"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Visible", SqlDbType.Bit, 1, "Visible"));
            // The insert has no @CreatedByClientId parameter, because that column is filled from
            // @sync_client_id in the SQL.
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnDisk", SqlDbType.Bit, 1, "ExistsOnDisk"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, "Type"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EnableValidationRule", SqlDbType.Bit, 1, "EnableValidationRule"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ReadOnly", SqlDbType.Bit, 1, "ReadOnly"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ContinuouslyExecute", SqlDbType.Bit, 1, "ContinuouslyExecute"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ThrottleOutBoundPortDelay", SqlDbType.Int, 4, "ThrottleOutBoundPortDelay"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LatestFileName", SqlDbType.NVarChar, 255, "LatestFileName"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SimultaneousCalls", SqlDbType.Int, 4, "SimultaneousCalls"));
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // There is no source column here, so the value does not come from the row. It is a
            // sync_-prefixed session variable that Sync Services supplies with the current
            // client's id.
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The output direction lets the runtime read @sync_row_count back after execution and
            // decide whether the insert took effect.
            SqlParameter parameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter1.Direction = ParameterDirection.Output;
            tblConfig_VWM_CallflowAdapter.InsertCommand.Parameters.Add(parameter1);

            // The key is used only in WHERE and is never changed. ModifiedByClientId is set to the
            // uploading client, while CreatedByClientId keeps the row's value. ModifiedOn is
            // written from the client's row, and later update windows are computed from that
            // stored value. The guard applies the update only if the server row has not changed
            // since the last anchor, or if a forced write is requested. Example: with a last
            // anchor of 09:00 and a server ModifiedOn of 09:20, zero rows are updated and the
            // change counts as a conflict. A retry with @sync_force_write = 1 overwrites the row.
            tblConfig_VWM_CallflowAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_Callflow] SET [Name] = @Name, [Publish] = @Publish, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Visible] = @Visible, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [ExistsOnDisk] = @ExistsOnDisk, [Type] = @Type, [EnableValidationRule] = @EnableValidationRule, [ReadOnly] = @ReadOnly, [ContinuouslyExecute] = @ContinuouslyExecute, [ThrottleOutBoundPortDelay] = @ThrottleOutBoundPortDelay, [LatestFileName] = @LatestFileName, [SimultaneousCalls] = @SimultaneousCalls, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_VWM_CallflowAdapter.UpdateCommand.CommandType = CommandType.Text;
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Publish", SqlDbType.Bit, 1, "Publish"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Visible", SqlDbType.Bit, 1, "Visible"));
            // The update reads CreatedByClientId from the row, unlike the insert, so a row keeps
            // its original creator across edits.
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnDisk", SqlDbType.Bit, 1, "ExistsOnDisk"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, "Type"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EnableValidationRule", SqlDbType.Bit, 1, "EnableValidationRule"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ReadOnly", SqlDbType.Bit, 1, "ReadOnly"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ContinuouslyExecute", SqlDbType.Bit, 1, "ContinuouslyExecute"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ThrottleOutBoundPortDelay", SqlDbType.Int, 4, "ThrottleOutBoundPortDelay"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LatestFileName", SqlDbType.NVarChar, 255, "LatestFileName"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SimultaneousCalls", SqlDbType.Int, 4, "SimultaneousCalls"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Both of these values feed only the conflict guard in the WHERE clause. A NULL anchor
            // would make the ModifiedOn comparison unknown, which leaves the forced write as the
            // only path that succeeds.
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter2.Direction = ParameterDirection.Output;
            tblConfig_VWM_CallflowAdapter.UpdateCommand.Parameters.Add(parameter2);

            // Deletes only when forced or when the row hasn't changed since the last anchor, so a
            // newer local edit survives and the zero row count lets the sync layer treat it as a
            // conflict. The tombstone upsert then runs only if a row was removed, and keeps
            // one tracking row per key with the latest deleting client.
            tblConfig_VWM_CallflowAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Callflow] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_VWM_Callflow') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_VWM_Callflow', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_VWM_Callflow') AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_VWM_CallflowAdapter.DeleteCommand.CommandType = CommandType.Text;
            // A delete needs only the key plus session values. The tombstone records the key under
            // DeletedRecordId1, together with the client that caused the delete.
            tblConfig_VWM_CallflowAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_CallflowAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_VWM_CallflowAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfig_VWM_CallflowAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // Because the tombstone block runs only when this count is above zero, the value the
            // runtime reads is the DELETE's count and not that of the later tracking write.
            SqlParameter parameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter3.Direction = ParameterDirection.Output;
            tblConfig_VWM_CallflowAdapter.DeleteCommand.Parameters.Add(parameter3);

            // This returns the tombstone for one key, and the result is empty if the row was never
            // deleted here. It lets a failed apply be told apart as a row deleted on the server,
            // as opposed to one that was changed.
            tblConfig_VWM_CallflowAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_VWM_Callflow') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_VWM_CallflowAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            tblConfig_VWM_CallflowAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // This fetches the server's current version of one row by key, with every synced
            // column, so it can be compared with the client's change when an update or delete
            // returned zero rows.
            tblConfig_VWM_CallflowAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Publish], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [ContinuouslyExecute], [ThrottleOutBoundPortDelay], [LatestFileName], [SimultaneousCalls], [FKSite] FROM tblConfig_VWM_Callflow WHERE ([Pkey] = @Pkey)";
            tblConfig_VWM_CallflowAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfig_VWM_CallflowAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The window is half-open, (last, new]. Example: with a last anchor of 09:00 and a new
            // anchor of 10:00, a row created at 09:00 is excluded because the previous window sent
            // it, while one created at 10:00 is included. The next window then starts at 10:00, so
            // no row is sent twice or skipped. The IS NULL branch is needed because <> against a
            // NULL creator gives unknown, and such rows would otherwise never be sent.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Publish], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [ContinuouslyExecute], [ThrottleOutBoundPortDelay], [LatestFileName], [SimultaneousCalls], [FKSite] FROM tblConfig_VWM_Callflow WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_VWM_CallflowAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // None of these parameters has a source column, because all three come from the sync
            // session and not from a row.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_VWM_CallflowAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_VWM_CallflowAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // Deletes are sent only when @sync_initialized is 1, so a first sync returns no
            // tombstones. Like the inserts and updates queries, there is a NULL branch for
            // DeletedByClientId, so a tracking row with a NULL client also matches. The key is
            // aliased to Pkey so the rows line up with the table's schema.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_VWM_Callflow') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Tombstones are compared on DeletedOn alone, so a row deleted and later re-inserted
            // with the same key can appear in both the deletes and the inserts of one window.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            tblConfig_VWM_CallflowAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // @sync_initialized is a bit, and any value other than 1, including NULL, makes the
            // whole WHERE false so that no deletes are returned.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            tblConfig_VWM_CallflowAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_VWM_CallflowAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // The CreatedOn <= last-anchor test keeps rows created in this window out of the
            // updates set, because the inserts query already sends them; without it a new row
            // would arrive as both insert and update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Publish], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Visible], [CreatedByClientId], [ModifiedByClientId], [ExistsOnDisk], [Type], [EnableValidationRule], [ReadOnly], [ContinuouslyExecute], [ThrottleOutBoundPortDelay], [LatestFileName], [SimultaneousCalls], [FKSite] FROM tblConfig_VWM_Callflow WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // Example with a last anchor of 09:00 and a new anchor of 10:00: client A creates a
            // row at 09:30 and client B edits it at 09:45. For A, CreatedOn is after the last
            // anchor, but A is the creator and the last editor is B, so A receives the row as an
            // update. For B, the final ModifiedByClientId test excludes it. For a third client,
            // the row fails the update test and is sent by the inserts query instead.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // As in the other incremental queries, these parameters are bound by name from the
            // sync session.
            tblConfig_VWM_CallflowAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_VWM_CallflowAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_VWM_CallflowAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            
            // The returned adapter has no connection on any command, so the caller has to supply
            // one before the commands can run.
            return tblConfig_VWM_CallflowAdapter;
        }
    }
}
