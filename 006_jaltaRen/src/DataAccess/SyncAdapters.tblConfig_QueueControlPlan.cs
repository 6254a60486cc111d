/*
 * Builds a Sync Services for ADO.NET server-side SyncAdapter for tblConfig_QueueControlPlan. Its
 * commands do two jobs: they apply a client's inserts, updates and deletes to the server, and they
 * select server changes whose CreatedOn, ModifiedOn or DeletedOn falls between the last and new
 * received anchors, both DateTime values. Client ids in CreatedByClientId, ModifiedByClientId and
 * DeletedByClientId keep each client's own changes from being sent back to it. Deleted rows leave
 * tombstones in tblConfig_DeleteTracking, which both the incremental-deletes query and the
 * deleted-row conflict query read. The output @sync_row_count tells the runtime whether each write
 * applied.
 */
namespace jaltaRen.DataAccess {
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    
    public partial class SyncAdapters {
        
        /// <summary>
        /// Each call builds a new adapter with its own command objects, so callers share no state.
        /// </summary>
        public static SyncAdapter Get_tblConfig_QueueControlPlanAdapter() {
            SyncAdapter result = new SyncAdapter();
            // All eight commands are created first because every later step dereferences them to
            // set CommandText and Parameters.
            result.InsertCommand = new SqlCommand();
            result.UpdateCommand = new SqlCommand();
            result.DeleteCommand = new SqlCommand();
            result.SelectConflictDeletedRowsCommand = new SqlCommand();
            result.SelectConflictUpdatedRowsCommand = new SqlCommand();
            result.SelectIncrementalInsertsCommand = new SqlCommand();
            result.SelectIncrementalDeletesCommand = new SqlCommand();
            result.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The runtime uses this name to pair the adapter with the table being synchronized.
            result.TableName = "tblConfig_QueueControlPlan";
            // CreatedByClientId is filled from @sync_client_id, the id of the client applying the
            // change, not from the row. This lets the incremental-inserts query skip the row for
            // that client. ModifiedByClientId is copied from the row as sent. There is no anchor
            // check, and the row count reports 1 when the insert succeeds.
            result.InsertCommand.CommandText = "INSERT INTO [tblConfig_QueueControlPlan] ([Pkey], [FKQueueToMonitor], [FKQueueToAffect" +
                "], [DNToAffect], [XXSecToDelayOpen], [XXSecToDelayClose], [Name], [CreatedOn], [Cr" +
                "eatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], " +
                "[FKSite]) VALUES (@Pkey, @FKQueueToMonitor, @FKQueueToAffect, @DNToAffect, @XXSec" +
                "ToDelayOpen, @XXSecToDelayClose, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @Mod" +
                "ifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@r" +
                "owcount;";
            result.InsertCommand.CommandType = CommandType.Text;
            // The four-argument parameters take their value from the same-named column of the
            // changed row. Their sizes match the SQL types: 16 for uniqueidentifier, 8 for
            // datetime and 4 for int.
            result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueToMonitor", SqlDbType.UniqueIdentifier, 16, "FKQueueToMonitor"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueToAffect", SqlDbType.UniqueIdentifier, 16, "FKQueueToAffect"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@DNToAffect", SqlDbType.NVarChar, 50, "DNToAffect"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@XXSecToDelayOpen", SqlDbType.Int, 4, "XXSecToDelayOpen"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@XXSecToDelayClose", SqlDbType.NVarChar, 50, "XXSecToDelayClose"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // This parameter has no source column, so the sync runtime supplies it. SqlClient
            // binds parameters by name, so their order in the collection does not matter.
            result.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The parameter is an output so the runtime can read the affected-row count after the
            // command runs.
            SqlParameter parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter.Direction = ParameterDirection.Output;
            result.InsertCommand.Parameters.Add(parameter);
            // The update applies only if the server row has not changed since the client's last
            // received anchor. For example, with an anchor of 10:00 and a server ModifiedOn of
            // 10:03, no row matches and the count is 0, which signals a conflict unless
            // @sync_force_write is 1. ModifiedByClientId becomes the applying client, so that
            // client's edit is not echoed back to it.
            result.UpdateCommand.CommandText = "UPDATE [tblConfig_QueueControlPlan] SET [FKQueueToMonitor] = @FKQueueToMonitor, [FK" +
                "QueueToAffect] = @FKQueueToAffect, [DNToAffect] = @DNToAffect, [XXSecToDelayOpen" +
                "] = @XXSecToDelayOpen, [XXSecToDelayClose] = @XXSecToDelayClose, [Name] = @Name, " +
                "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [" +
                "ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByC" +
                "lientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_" +
                "force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_co" +
                "unt = @@rowcount";
            result.UpdateCommand.CommandType = CommandType.Text;
            result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueToMonitor", SqlDbType.UniqueIdentifier, 16, "FKQueueToMonitor"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueToAffect", SqlDbType.UniqueIdentifier, 16, "FKQueueToAffect"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@DNToAffect", SqlDbType.NVarChar, 50, "DNToAffect"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@XXSecToDelayOpen", SqlDbType.Int, 4, "XXSecToDelayOpen"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@XXSecToDelayClose", SqlDbType.NVarChar, 50, "XXSecToDelayClose"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // The session values here (client id, force-write flag and last received anchor) come
            // from the runtime, not from the row.
            result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // A count of 0 read from this output tells the runtime the update did not apply.
            SqlParameter parameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter1.Direction = ParameterDirection.Output;
            result.UpdateCommand.Parameters.Add(parameter1);
            // Deletes only when the row has not changed since the last received anchor, or when
            // the runtime forces the write. A row count of 0 tells the sync runtime the delete did
            // not apply. The tombstone in tblConfig_DeleteTracking is written after the delete
            // only if its row count is above 0. It is keyed by table name and DeletedRecordId1, so deleting
            // the same key again updates DeletedByClientId instead of adding a second tracking
            // row.
            result.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueControlPlan] WHERE ([Pkey] = @Pkey) AND (@sync_force_" +
                "write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = " +
                "@@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_" +
                "DeleteTracking] WHERE ([Tablename] = \'tblConfig_QueueControlPlan\') AND ([Deleted" +
                "RecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , " +
                "[DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_QueueControlPlan\', @P" +
                "key, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Deleted" +
                "ByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_QueueControlPlan\') A" +
                "ND ([DeletedRecordId1] = @Pkey) END END";
            result.DeleteCommand.CommandType = CommandType.Text;
            // Only the key and the session values are needed, because the delete matches on Pkey
            // alone.
            result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter2.Direction = ParameterDirection.Output;
            result.DeleteCommand.Parameters.Add(parameter2);
            // Returns the tombstone for a key. The runtime uses it when a client change targets a
            // row the server has already deleted. An empty result means there is no tombstone for
            // that key.
            result.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_QueueControlPlan') AND ([DeletedRecordId1] = @Pkey)";
            result.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Reads the current server row by Pkey. The runtime uses it when an update or delete
            // reports 0 rows and the conflict needs the server's version.
            result.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKQueueToMonitor], [FKQueueToAffect], [DNToAffect], [XXSecToDelayO" +
                "pen], [XXSecToDelayClose], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                "iedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_QueueC" +
                "ontrolPlan WHERE ([Pkey] = @Pkey)";
            result.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is open at the last anchor and closed at the new one. With anchors 10:00
            // and 10:05, a row created at 10:05 is sent, and one created at 10:00 is not because
            // the previous sync already covered it. The IS NULL test is needed because <> against
            // NULL is never true, so rows without a creating client would otherwise be skipped.
            result.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKQueueToMonitor], [FKQueueToAffect], [DNToAffect], [XXSecToDelayO" +
                "pen], [XXSecToDelayClose], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                "iedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_QueueC" +
                "ontrolPlan WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @s" +
                "ync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedB" +
                "yClientId] is NULL))";
            result.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // None of these parameters has a source column, and the runtime fills all three each
            // time it runs the query.
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // DeletedRecordId1 is aliased as Pkey so the result carries the table's key column
            // name. While @sync_initialized is 0, the condition is false for every tombstone, so
            // that sync receives no deletes. DeletedOn is not set by the tracking insert in the
            // delete command, so its value comes from the column default, and a re-delete resets
            // it with DEFAULT.
            result.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHE" +
                "RE (Tablename = \'tblConfig_QueueControlPlan\') AND ([DeletedByClientId] <> @sync_cl" +
                "ient_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor " +
                "AND [DeletedOn] <= @sync_new_received_anchor)";
            // DeletedByClientId set to the requesting client hides that client's own deletes.
            // Tombstones with no client id still pass through the IS NULL test.
            result.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // CreatedOn <= @sync_last_received_anchor keeps rows created inside the current window
            // out of the updates, because the inserts query already sends them. For example, a row
            // created at 10:02 and edited at 10:04 with anchors 10:00 and 10:05 goes out once, as
            // an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            result.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKQueueToMonitor], [FKQueueToAffect], [DNToAffect], [XXSecToDelayO" +
                "pen], [XXSecToDelayClose], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                "iedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_QueueC" +
                "ontrolPlan WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <=" +
                " @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([M" +
                "odifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            result.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // The outer ModifiedByClientId test drops edits made by the requesting client itself.
            // Its IS NULL branch keeps rows that have no recorded modifier, since <> NULL alone
            // would exclude them.
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The commands carry only text, type and parameters. No connection or transaction is
            // assigned to any of them here.
            return result;
        }
    }
}
