/*
 * Builds the Sync Framework SyncAdapter objects for two association tables, telling a server sync
 * provider how to apply client changes and how to list server changes. Each factory method creates
 * a new adapter with eight SqlCommands. Three write commands (insert, update, delete) report how
 * many rows they touched through @sync_row_count. Two conflict lookups work by composite key, and
 * three incremental selects are bounded by a pair of DateTime anchors. Change tracking relies on
 * CreatedOn/ModifiedOn, CreatedByClientId/ModifiedByClientId and a shared tblConfig_DeleteTracking
 * table that stores tombstones keyed by table name and two record ids, so a change to this shared
 * pattern has to be made in both methods.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {

        /// <summary>
        /// Returns a new adapter for the table keyed by the pair (FKOption, FKSubscriberPlan); each
        /// call builds its own command objects, so two adapters never share parameters or command
        /// text. No connection is set on any command here.
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter()
        {
            // All eight commands are created first because each later line assigns CommandText and
            // Parameters on one of these properties.
            SyncAdapter result = new SyncAdapter();
            result.InsertCommand = new SqlCommand();
            result.UpdateCommand = new SqlCommand();
            result.DeleteCommand = new SqlCommand();
            result.SelectConflictDeletedRowsCommand = new SqlCommand();
            result.SelectConflictUpdatedRowsCommand = new SqlCommand();
            result.SelectIncrementalInsertsCommand = new SqlCommand();
            result.SelectIncrementalDeletesCommand = new SqlCommand();
            result.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same table name is repeated as a string literal inside the tombstone and
            // conflict SQL below, so a rename has to change this value and every literal together.
            result.TableName = @"tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members";
            // The incoming row's CreatedByClientId is not used: the column is filled from
            // @sync_client_id, so the row is stamped with the sending client, and the
            // incremental-insert select uses that stamp to avoid returning the row to that client.
            // ModifiedByClientId, by contrast, comes from the row.
            result.InsertCommand.CommandText = @"INSERT INTO [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] ([FKOption], [FKSubscriberPlan], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKOption, @FKSubscriberPlan, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) " +
                @"SET @sync_row_count = @@rowcount;";
            result.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument SqlParameter binds a source column, so when a change is applied
            // the value is read from the same-named column of the incoming row; sizes are 16 bytes
            // for uniqueidentifier, 8 for datetime and 255 characters for nvarchar.
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@FKOption", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKOption"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, @"CreatedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.NVarChar, 255, @"CreatedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, @"ModifiedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, @"ModifiedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, @"ModifiedByClientId"));
            // The @sync_ parameters have no source column; their values are session values (client
            // id, anchors, flags) that the sync provider fills at run time, not row data.
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output parameter: @@rowcount is copied straight after the INSERT, so a stored row
            // gives 1, and a zero tells the provider the write did not apply.
            SqlParameter paramInsertedRowCount = new SqlParameter(@"@sync_row_count", System.Data.SqlDbType.Int);
            paramInsertedRowCount.Direction = System.Data.ParameterDirection.Output;
            result.InsertCommand.Parameters.Add(paramInsertedRowCount);
            // Optimistic guard: the update only lands when force-write is set or the server row
            // has not changed since the client's last received anchor. Example: last anchor 10:00,
            // server ModifiedOn 10:02, so the WHERE fails, @sync_row_count is 0 and the provider
            // treats it as a conflict, fetching the server copy with the conflict selects below.
            result.UpdateCommand.CommandText = @"UPDATE [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                @"SET @sync_row_count = @@rowcount";
            result.UpdateCommand.CommandType = System.Data.CommandType.Text;
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKOption", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKOption"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, @"CreatedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.NVarChar, 255, @"CreatedBy"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, @"ModifiedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, @"ModifiedBy"));
            // Unlike the insert, the update takes CreatedByClientId from the incoming row and sets
            // ModifiedByClientId from @sync_client_id, so the last writer's id is what the update
            // select later compares against.
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, @"CreatedByClientId"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A force-write value of 1 skips the anchor check entirely, letting a retried write
            // replace a row that changed on the server after the anchor.
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@sync_force_write", System.Data.SqlDbType.Bit));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter paramUpdateRowCount = new SqlParameter(@"@sync_row_count", System.Data.SqlDbType.Int);
            paramUpdateRowCount.Direction = System.Data.ParameterDirection.Output;
            result.UpdateCommand.Parameters.Add(paramUpdateRowCount);
            // The DELETE uses the same anchor guard as the UPDATE. The tombstone step after it
            // runs only if a row was removed, which works because @sync_row_count is captured
            // first and the later statements do not touch it.
            result.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] WHERE ([FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                @"SET @sync_row_count = @@rowcount; " +
                @"IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members') AND ([DeletedRecordId1] = @FKOption) AND ([DeletedRecordId2] = @FKSubscriberPlan)) " +
                @"BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members', @FKOption, @FKSubscriberPlan, @sync_client_id) END " +
                @"ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members') AND ([DeletedRecordId1] = @FKOption) AND ([DeletedRecordId2] = @FKSubscriberPlan) END END";
            result.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the two key columns come from the row; the same two values become
            // DeletedRecordId1 and DeletedRecordId2 of the tombstone, in that order. When the
            // anchor guard blocks the delete, @sync_row_count stays 0 and no tombstone is written
            // or refreshed.
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@FKOption", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKOption"));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@sync_force_write", System.Data.SqlDbType.Bit));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter paramDeleteRowCount = new SqlParameter(@"@sync_row_count", System.Data.SqlDbType.Int);
            paramDeleteRowCount.Direction = System.Data.ParameterDirection.Output;
            result.DeleteCommand.Parameters.Add(paramDeleteRowCount);
            // Looks up a tombstone for the key so a failed write can be matched to a server-side
            // delete; DeletedRecordId1 is compared to FKOption and DeletedRecordId2 to
            // FKSubscriberPlan, the same order the delete command writes them.
            result.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members') AND ([DeletedRecordId1] = @FKOption) AND ([DeletedRecordId2] = @FKSubscriberPlan)";
            result.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter(@"@FKOption", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKOption"));
            result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            // Returns the current server row for the key with all eight columns, so the conflict
            // handler can compare it with the client's version.
            result.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [FKOption], [FKSubscriberPlan], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members WHERE ([FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan)";
            result.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter(@"@FKOption", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKOption"));
            result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            // Inserts are rows whose CreatedOn lies in the window (last anchor, new anchor].
            // Example: last 10:00, new 10:05; a row created at 10:03 or 10:05 is sent, one created
            // at 10:00 is not because it belonged to the previous window. Rows the requesting
            // client created are skipped, while a NULL CreatedByClientId passes only through the
            // explicit IS NULL test, since <> against NULL is never true.
            result.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKOption], [FKSubscriberPlan], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> "
    + "@sync_client_id " +
                @"OR [CreatedByClientId] is NULL))";
            result.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter(@"@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Tombstones are read back with DeletedRecordId1/2 renamed to FKOption and
            // FKSubscriberPlan, so delete rows carry the table's own key column names. DeletedOn
            // uses the same half-open anchor window as inserts, and tombstones whose
            // DeletedByClientId equals the requesting client are left out so its own deletes are
            // not returned to it.
            result.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKOption], [DeletedRecordId2] as [FKSubscriberPlan], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members\') AND ([DeletedByClientId]" +
                " <> " +
                "@sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receive" +
                "d_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            result.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_initialized", System.Data.SqlDbType.Bit));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Updates are rows modified inside the anchor window, under one of two conditions.
            // Normally CreatedOn must be at or before the last anchor, so a row created and
            // modified in one window is sent once, as an insert. The exception covers rows this
            // client created but another client modified, which the insert select skipped.
            // Example, window (10:00, 10:05]: created 09:00, modified 10:02 by another client
            // gives an update; created 10:01 by this client, modified 10:03 by another gives an
            // update; created 10:01 by another client is an insert only.
            result.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKOption], [FKSubscriberPlan], [CreatedOn], [CreatedBy], [ModifiedOn], [Modif" +
                "iedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberPla" +
                "n_BillingPeriodOption_Members WHERE (([ModifiedOn] > @sync_last_received_anchor A" +
                "ND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] i" +
                "s NULL))";
            result.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter(@"@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return result;
        }

        /// <summary>
        /// Same construction for the table keyed by (FKSubscriberPlan, FKDNIS); FKRate and
        /// FKCallType are ordinary data columns, so a changed rate or call type for an existing key
        /// goes through the update path.
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter()
        {
            SyncAdapter result = new SyncAdapter();
            result.InsertCommand = new SqlCommand();
            result.UpdateCommand = new SqlCommand();
            result.DeleteCommand = new SqlCommand();
            result.SelectConflictDeletedRowsCommand = new SqlCommand();
            result.SelectConflictUpdatedRowsCommand = new SqlCommand();
            result.SelectIncrementalInsertsCommand = new SqlCommand();
            result.SelectIncrementalDeletesCommand = new SqlCommand();
            result.SelectIncrementalUpdatesCommand = new SqlCommand();
            // This name is also repeated as a literal in the tombstone, conflict and delete-select
            // SQL below, and all of them must agree.
            result.TableName = @"tblConfig_CA_SubscriberPlanDNISRates";
            // Ten columns; as in the other adapter, CreatedByClientId is filled from
            // @sync_client_id instead of the row value. Nine row-bound parameters plus
            // @sync_client_id follow, and every @Name in VALUES needs a matching entry or SQL
            // Server rejects the statement as using an undeclared variable.
            result.InsertCommand.CommandText = @"INSERT INTO [tblConfig_CA_SubscriberPlanDNISRates] ([FKSubscriberPlan], [FKDNIS], [FKRate], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKCallType], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriberPlan, @FKDNIS, @FKRate, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKCallType, @sync_client_id, @ModifiedByClientId) " +
                @"SET @sync_row_count = @@rowcount;";
            result.InsertCommand.CommandType = System.Data.CommandType.Text;
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKDNIS"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKRate"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, @"CreatedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.NVarChar, 255, @"CreatedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, @"ModifiedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, @"ModifiedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@FKCallType", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKCallType"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, @"ModifiedByClientId"));
            result.InsertCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter paramInsertedRowCount = new SqlParameter(@"@sync_row_count", System.Data.SqlDbType.Int);
            paramInsertedRowCount.Direction = System.Data.ParameterDirection.Output;
            result.InsertCommand.Parameters.Add(paramInsertedRowCount);
            // FKSubscriberPlan and FKDNIS appear only in the WHERE, not in the SET list, so this
            // command can never change a row's key; the anchor guard works as in the other
            // adapter, with zero rows updated signalling a conflict.
            result.UpdateCommand.CommandText = @"UPDATE [tblConfig_CA_SubscriberPlanDNISRates] SET [FKRate] = @FKRate, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKCallType] = @FKCallType, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                @"SET @sync_row_count = @@rowcount";
            result.UpdateCommand.CommandType = System.Data.CommandType.Text;
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKDNIS"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKRate"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, @"CreatedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.NVarChar, 255, @"CreatedBy"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, @"ModifiedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, @"ModifiedBy"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKCallType", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKCallType"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, @"CreatedByClientId"));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@sync_force_write", System.Data.SqlDbType.Bit));
            result.UpdateCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter paramUpdateRowCount = new SqlParameter(@"@sync_row_count", System.Data.SqlDbType.Int);
            paramUpdateRowCount.Direction = System.Data.ParameterDirection.Output;
            result.UpdateCommand.Parameters.Add(paramUpdateRowCount);
            // Tombstone ids are stored with FKSubscriberPlan in DeletedRecordId1 and FKDNIS in
            // DeletedRecordId2, and the conflict and incremental-delete selects read them back in
            // that order. When a tombstone for the key already exists, for instance after the key
            // was deleted, re-created and deleted again, it is refreshed with the new client id
            // and DeletedOn is reset to its column default instead of adding a second tombstone.
            result.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_SubscriberPlanDNISRates] WHERE ([FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                @"SET @sync_row_count = @@rowcount; " +
                @"IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_SubscriberPlanDNISRates') AND ([DeletedRecordId1] = @FKSubscriberPlan) AND ([DeletedRecordId2] = @FKDNIS)) " +
                @"BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_CA_SubscriberPlanDNISRates', @FKSubscriberPlan, @FKDNIS, @sync_client_id) END " +
                @"ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_SubscriberPlanDNISRates') AND ([DeletedRecordId1] = @FKSubscriberPlan) AND ([DeletedRecordId2] = @FKDNIS) END END";
            result.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key, client id, force-write flag and last anchor are bound; no other column
            // of the deleted row is sent to the server.
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKDNIS"));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@sync_force_write", System.Data.SqlDbType.Bit));
            result.DeleteCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter paramDeleteRowCount = new SqlParameter(@"@sync_row_count", System.Data.SqlDbType.Int);
            paramDeleteRowCount.Direction = System.Data.ParameterDirection.Output;
            result.DeleteCommand.Parameters.Add(paramDeleteRowCount);
            // Tombstone lookup for conflict handling, matching DeletedRecordId1/2 to the key in
            // the same order the delete command stores them.
            result.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_SubscriberPlanDNISRates') AND ([DeletedRecordId1] = @FKSubscriberPlan) AND ([DeletedRecordId2] = @FKDNIS)";
            result.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter(@"@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKDNIS"));
            // Returns the current server row with all ten columns for comparison when an update or
            // delete from the client did not apply.
            result.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [FKSubscriberPlan], [FKDNIS], [FKRate], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKCallType], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberPlanDNISRates WHERE ([FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS)";
            result.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter(@"@FKSubscriberPlan", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKSubscriberPlan"));
            result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter(@"@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, @"FKDNIS"));
            // Same half-open CreatedOn window and client filter as the other adapter's insert
            // select. The string pieces concatenate into one statement, and the breaks inside
            // identifiers such as the anchor and client id names vanish once joined, so edits must
            // keep each piece's boundary intact.
            result.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKSubscriberPlan], [FKDNIS], [FKRate], [CreatedOn], [CreatedBy], [ModifiedO" +
                "n], [ModifiedBy], [FKCallType], [CreatedByClientId], [ModifiedByClientId] FROM tbl" +
                "Config_CA_SubscriberPlanDNISRates WHERE (([CreatedOn] > @sync_last_received_ancho" +
                "r AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_" +
                "client_id " +
                "OR [CreatedByClientId] is NULL))";
            result.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter(@"@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // As in the other adapter, a tombstone with a NULL DeletedByClientId is returned,
            // and no deletes are sent until the client is initialized.
            result.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKSubscriberPlan], [DeletedRecordId2] as [FKDNIS], [D" +
                "eletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_CA_Subscribe" +
                "rPlanDNISRates\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initial" +
                "ized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_ne" +
                "w_received_anchor)";
            // The four session values here have no source column, since this select reads the
            // tracking table rather than the row being applied.
            result.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_initialized", System.Data.SqlDbType.Bit));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter(@"@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Same update rule as the other adapter. Example, window (10:00, 10:05]: a rate
            // changed at 10:04 on a row created at 09:00 by another client is sent as an update;
            // the same change made by the requesting client itself is dropped by the final
            // ModifiedByClientId test, while a NULL ModifiedByClientId still passes.
            result.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKSubscriberPlan], [FKDNIS], [FKRate], [CreatedOn], [CreatedBy], [Modified" +
                "On], [ModifiedBy], [FKCallType], [CreatedByClientId], [ModifiedByClientId] FROM tb" +
                "lConfig_CA_SubscriberPlanDNISRates WHERE (([ModifiedOn] > @sync_last_received_anc" +
                "hor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClient" +
                "Id] is NULL))";
            result.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter(@"@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter(@"@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter(@"@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return result;
        }
    }
}
