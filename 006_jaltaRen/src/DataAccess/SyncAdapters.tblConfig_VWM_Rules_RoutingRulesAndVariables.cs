/*
 * Builds Sync Framework server-side SyncAdapter objects for two rule tables, one method per table.
 * Each adapter gets eight SQL commands: three apply inserts, updates and deletes sent by a client,
 * two look up the server's side of a conflict, and three select the changes to send down. Change
 * windows compare the CreatedOn and ModifiedOn datetime columns with the last and new received
 * anchors. CreatedByClientId and ModifiedByClientId keep a client's own changes from being sent
 * back to it. Deletes leave tombstones in the shared tblConfig_DeleteTracking table, keyed by
 * table name and record id, which the delete selects and the conflict lookup read back.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using Microsoft.Synchronization;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    
    
    public partial class SyncAdapters
    {
        
        /// <summary>
        /// Builds the adapter for tblConfig_VWM_Rules_RoutingRules, keyed on the uniqueidentifier
        /// column PKey. Parameters given a source column take their value from that column of the
        /// DataRow being applied. Parameters without one are session values that the sync runtime
        /// fills in by name when it runs the command.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_VWM_Rules_RoutingRulesAdapter()
        {
            // A new adapter and new commands are created on every call, so a caller that edits one
            // command's text or parameters changes only its own instance. No connection or
            // transaction is set here; the provider that runs the commands supplies those.
            Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_VWM_Rules_RoutingRulesAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // This name is repeated as a literal in the Tablename filters of the tombstone queries
            // below. Renaming it in one place but not the others would split the table's delete
            // history.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.TableName = "tblConfig_VWM_Rules_RoutingRules";
            // CreatedByClientId is filled from the runtime's @sync_client_id, not from the row,
            // which stamps the row with the client that sent it. The incremental inserts query
            // later uses that stamp to avoid echoing the row back to that client.
            // ModifiedByClientId, by contrast, keeps the row's own value. Copying @@rowcount into
            // @sync_row_count tells the runtime whether the insert applied: 1 means applied, 0
            // means not.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_Rules_RoutingRules] ([PKey], [FKRule], [Value], [Type]" +
                ", [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Operator], [CreatedByCl" +
                "ientId], [ModifiedByClientId], [DisplayValue], [SequenceNumber]) VALUES (@PKey, " +
                "@FKRule, @Value, @Type, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Opera" +
                "tor, @sync_client_id, @ModifiedByClientId, @DisplayValue, @SequenceNumber) SET @" +
                "sync_row_count = @@rowcount;";
            // As a text batch, the INSERT and the SET run in one round trip, so @@rowcount still
            // refers to the INSERT when it is read.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Size 16 is the byte length of a uniqueidentifier. The fourth argument names the
            // DataRow column the value is read from.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRule"));
            // 1073741823 is the ntext limit of 2^30 − 1 characters, so the parameter size itself
            // never cuts Value short.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.NText, 1073741823, "Value"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operator", System.Data.SqlDbType.Int, 4, "Operator"));
            // The insert has no @CreatedByClientId parameter because that column takes
            // @sync_client_id instead.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // DisplayValue is bound as non-Unicode VarChar with the 8000 limit for non-max
            // varchar, while Value uses Unicode NText.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayValue", System.Data.SqlDbType.VarChar, 8000, "DisplayValue"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SequenceNumber", System.Data.SqlDbType.Int, 4, "SequenceNumber"));
            // Has no source column, so the runtime supplies the id of the client whose changes are
            // being applied. SqlClient binds text-command parameters by name, so adding session
            // values after the row columns does not affect matching.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output-direction parameter, so the value the batch SETs is readable after execution.
            // Each command needs its own instance, because a SqlParameter cannot belong to two
            // parameter collections at once; that is why param1, param2 and param3 are separate
            // objects.
            System.Data.SqlClient.SqlParameter @__tblConfig_VWM_Rules_RoutingRulesAdapter_param1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            @__tblConfig_VWM_Rules_RoutingRulesAdapter_param1.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.InsertCommand.Parameters.Add(@__tblConfig_VWM_Rules_RoutingRulesAdapter_param1);
            // Overwrites every column except PKey. ModifiedByClientId is set to the sending
            // client's id, so the incremental updates query later skips this row for that client.
            // The guard applies the change only if the server row is unchanged since the client's
            // last download. Example: with an anchor of 10:00, a server ModifiedOn of 09:50 gives
            // a row count of 1. A server ModifiedOn of 10:15 gives 0, which the runtime handles as
            // a conflict. If the conflict is resolved by forcing the write, @sync_force_write = 1
            // skips the time check and the client's version replaces the server's.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_Rules_RoutingRules] SET [FKRule] = @FKRule, [Value] = @Valu" +
                "e, [Type] = @Type, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [Modified" +
                "On] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Operator] = @Operator, [CreatedBy" +
                "ClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [Display" +
                "Value] = @DisplayValue, [SequenceNumber] = @SequenceNumber WHERE ([PKey] = @PKey" +
                ") AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET" +
                " @sync_row_count = @@rowcount";
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRule"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.NText, 1073741823, "Value"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Operator", System.Data.SqlDbType.Int, 4, "Operator"));
            // Unlike the insert, the update takes CreatedByClientId from the row. It has no
            // @ModifiedByClientId parameter because that column comes from @sync_client_id.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayValue", System.Data.SqlDbType.VarChar, 8000, "DisplayValue"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SequenceNumber", System.Data.SqlDbType.Int, 4, "SequenceNumber"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Bit flag: 1 removes the ModifiedOn guard from both the update and the delete.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Typed DateTime because it is compared with the datetime ModifiedOn column, so
            // anchors here are timestamps, not row versions.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter @__tblConfig_VWM_Rules_RoutingRulesAdapter_param2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            @__tblConfig_VWM_Rules_RoutingRulesAdapter_param2.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.UpdateCommand.Parameters.Add(@__tblConfig_VWM_Rules_RoutingRulesAdapter_param2);
            // The delete removes the row only when it has not changed since the client's last
            // received anchor, unless the sync forces the write; the tombstone below is written or
            // refreshed only then, never when @sync_row_count comes back zero.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Rules_RoutingRules] WHERE ([PKey] = @PKey) AND (@sync" +
                "_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_" +
                "count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tb" +
                "lConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_VWM_Rules_RoutingRules\')" +
                " AND ([DeletedRecordId1] = @PKey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] " +
                "([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_Ru" +
                "les_RoutingRules\', @PKey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_Dele" +
                "teTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblCo" +
                "nfig_VWM_Rules_RoutingRules\') AND ([DeletedRecordId1] = @PKey) END END";
            // The batch needs only the key plus session values, because the tombstone stores just
            // the table name, the key and the deleting client. A new tombstone leaves DeletedOn
            // out of its column list, and a reused one has DeletedOn set back to DEFAULT, so in
            // both cases DeletedOn takes the column's default.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Same guard as the update. Example: with an anchor of 10:00 and a server ModifiedOn
            // of 10:15, nothing is deleted, @sync_row_count is 0 and no tombstone is written
            // unless the write is forced.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter @__tblConfig_VWM_Rules_RoutingRulesAdapter_param3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            @__tblConfig_VWM_Rules_RoutingRulesAdapter_param3.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.DeleteCommand.Parameters.Add(@__tblConfig_VWM_Rules_RoutingRulesAdapter_param3);
            // Looks up the tombstone for a key, so that when a client's change targets a row
            // missing from the table, the runtime can tell that the server deleted it. An empty
            // result means no tombstone was ever recorded for that key.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblConfig_VWM_Rules_RoutingRules\') AND ([DeletedRecordId1] = @PKey)";
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            // Returns the server's current copy of the row, at most one row since it filters on
            // the key, so a conflict can be resolved against the server's values.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [PKey], [FKRule], [Value], [Type], [CreatedOn], [CreatedBy], [ModifiedOn]," +
                " [ModifiedBy], [Operator], [CreatedByClientId], [ModifiedByClientId], [DisplayVal" +
                "ue], [SequenceNumber] FROM tblConfig_VWM_Rules_RoutingRules WHERE ([PKey] = @PKey" +
                ")";
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            // A row is sent when CreatedOn is after the last anchor and at or before the new one.
            // Because the window is open at the bottom and closed at the top, a row stamped
            // exactly on an anchor falls in one window only. Example: with windows (09:00, 10:00]
            // and (10:00, 11:00], a row created at 10:00 goes out in the first. The explicit IS
            // NULL test keeps rows with no creating client, since a comparison with NULL is not
            // true and would drop them.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [PKey], [FKRule], [Value], [Type], [CreatedOn], [CreatedBy], [ModifiedOn]," +
                " [ModifiedBy], [Operator], [CreatedByClientId], [ModifiedByClientId], [DisplayVal" +
                "ue], [SequenceNumber] FROM tblConfig_VWM_Rules_RoutingRules WHERE (([CreatedOn] >" +
                " @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([" +
                "CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // Session values only; no DataRow is involved in a select, so none of these parameters
            // has a source column.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Reads tombstones, not the table itself. DeletedRecordId1 is aliased to PKey so
            // deleted keys come back under the table's key column name. Deletes made by the
            // requesting client are filtered out the same way inserts are, with NULL kept. When
            // @sync_initialized is 0, the condition is false for every row, so that session
            // downloads no deletes. Otherwise the DeletedOn window works like the CreatedOn window
            // of the inserts query.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [PKey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_VWM_Rules_RoutingRules\') AND ([DeletedByClientId] <> " +
                "@sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receive" +
                "d_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Bit flag that gates the whole delete select, as traced above.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created after the last anchor are left out here because the incremental inserts
            // query already returns them, so a row created and then edited in the same window is
            // sent once, as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [PKey], [FKRule], [Value], [Type], [CreatedOn], [CreatedBy], [ModifiedOn]," +
                " [ModifiedBy], [Operator], [CreatedByClientId], [ModifiedByClientId], [DisplayVal" +
                "ue], [SequenceNumber] FROM tblConfig_VWM_Rules_RoutingRules WHERE (([ModifiedOn] " +
                "> @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_clie" +
                "nt_id OR [ModifiedByClientId] is NULL))";
            // Example with anchors 10:00 and 10:30. A row created at 09:00 and edited by client B
            // at 10:20 is sent to client A as an update, and not to B. A row created by A at 10:05
            // and edited by B at 10:20 reaches A through the second branch, while a third client C
            // gets it only from the inserts query. A row created at 10:05 with a NULL creator is
            // never an update in this window.
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_Rules_RoutingRulesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns the configured adapter; no SQL runs while it is being built.
            return _tblConfig_VWM_Rules_RoutingRulesAdapter;
        }
        
        /// <summary>
        /// Builds the adapter for tblConfig_VWM_Rules_Variables. It has the same eight commands,
        /// anchor windows, client-id filters and tombstone table as the routing-rules adapter, and
        /// differs only in the columns carried: FKCallVariable, Action and FKSite.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_VWM_Rules_VariablesAdapter()
        {
            Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_VWM_Rules_VariablesAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // Must match the literal used in this adapter's tombstone queries, as with the
            // routing-rules table.
            _tblConfig_VWM_Rules_VariablesAdapter.TableName = "tblConfig_VWM_Rules_Variables";
            // As in the routing-rules insert, CreatedByClientId is stamped from @sync_client_id
            // and ModifiedByClientId keeps the row's value. @sync_row_count reports 1 or 0 for the
            // insert.
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_Rules_Variables] ([PKey], [FKRule], [FKCallVariable], " +
                "[Action], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientI" +
                "d], [ModifiedByClientId], [FKSite]) VALUES (@PKey, @FKRule, @FKCallVariable, @Act" +
                "ion, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @Modified" +
                "ByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRule"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallVariable", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallVariable"));
            // Action is non-Unicode VarChar, sized at the 8000 limit for non-max varchar.
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Action", System.Data.SqlDbType.VarChar, 8000, "Action"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // FKSite is another uniqueidentifier column, read from the DataRow like the other
            // foreign keys.
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The insert's own @sync_row_count output instance, separate from the update's and
            // delete's.
            System.Data.SqlClient.SqlParameter @__tblConfig_VWM_Rules_VariablesAdapter_param1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            @__tblConfig_VWM_Rules_VariablesAdapter_param1.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_Rules_VariablesAdapter.InsertCommand.Parameters.Add(@__tblConfig_VWM_Rules_VariablesAdapter_param1);
            // Same guard as the routing-rules update. With an anchor of 10:00, a server ModifiedOn
            // of 10:15 leaves the row untouched and the row count at 0, unless @sync_force_write
            // is 1.
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_Rules_Variables] SET [FKRule] = @FKRule, [FKCallVariable] =" +
                " @FKCallVariable, [Action] = @Action, [CreatedOn] = @CreatedOn, [CreatedBy] = @C" +
                "reatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClien" +
                "tId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @F" +
                "KSite WHERE ([PKey] = @PKey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync" +
                "_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRule"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallVariable", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallVariable"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Action", System.Data.SqlDbType.VarChar, 8000, "Action"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId comes from the row on update. ModifiedByClientId is set from the
            // sending client's id.
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Compared with the datetime ModifiedOn column in the update guard.
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter @__tblConfig_VWM_Rules_VariablesAdapter_param2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            @__tblConfig_VWM_Rules_VariablesAdapter_param2.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_Rules_VariablesAdapter.UpdateCommand.Parameters.Add(@__tblConfig_VWM_Rules_VariablesAdapter_param2);
            // The tombstone is written or refreshed only when the guarded delete removes a row,
            // and an existing tombstone for the key is reused, not duplicated.
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_Rules_Variables] WHERE ([PKey] = @PKey) AND (@sync_fo" +
                "rce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_coun" +
                "t = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblCon" +
                "fig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_VWM_Rules_Variables\') AND ([D" +
                "eletedRecordId1] = @PKey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablena" +
                "me] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_Rules_Varia" +
                "bles\', @PKey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] S" +
                "ET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_Rule" +
                "s_Variables\') AND ([DeletedRecordId1] = @PKey) END END";
            // Binds only the key plus session values, as the tombstone needs nothing else from the
            // row.
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Same ModifiedOn guard as the update. A change on the server after the client's last
            // download blocks the delete and its tombstone.
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter @__tblConfig_VWM_Rules_VariablesAdapter_param3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            @__tblConfig_VWM_Rules_VariablesAdapter_param3.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_VWM_Rules_VariablesAdapter.DeleteCommand.Parameters.Add(@__tblConfig_VWM_Rules_VariablesAdapter_param3);
            // Finds this table's tombstone for a key, so a client change aimed at a row the server
            // deleted can be reported as that kind of conflict.
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_VWM_Rules_Variables\') AND ([DeletedRecordId1] = @PKey)";
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            // Returns the server's copy of the row, zero or one row, for resolving an update
            // conflict.
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [PKey], [FKRule], [FKCallVariable], [Action], [CreatedOn], [CreatedBy], [M" +
                "odifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FRO" +
                "M tblConfig_VWM_Rules_Variables WHERE ([PKey] = @PKey)";
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            // Same half-open CreatedOn window and creator filter as the routing-rules inserts.
            // Rows with a NULL creator are included.
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [PKey], [FKRule], [FKCallVariable], [Action], [CreatedOn], [CreatedBy], [M" +
                "odifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FRO" +
                "M tblConfig_VWM_Rules_Variables WHERE (([CreatedOn] > @sync_last_received_anchor " +
                "AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_c" +
                "lient_id OR [CreatedByClientId] is NULL))";
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns deleted keys under the PKey alias. Example: when @sync_initialized is 0 the
            // result is empty whatever the anchors. When it is 1, with anchors 10:00 and 10:30, a
            // tombstone dated 10:10 made by another client is sent, and one made by the requesting
            // client is not.
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [PKey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_VWM_Rules_Variables\') AND ([DeletedByClientId] <> @s" +
                "ync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_" +
                "anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Rows created after the last anchor are excluded because the inserts query sends
            // them, so each new row goes out once.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [PKey], [FKRule], [FKCallVariable], [Action], [CreatedOn], [CreatedBy], [M" +
                "odifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FRO" +
                "M tblConfig_VWM_Rules_Variables WHERE (([ModifiedOn] > @sync_last_received_ancho" +
                "r AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId" +
                "] is NULL))";
            // Example with anchors 10:00 and 10:30. A row created at 09:00 and edited by B at
            // 10:20 goes to every client but B. A row created by A at 10:05 and edited by B
            // reaches A here and other clients only through the inserts query.
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_VWM_Rules_VariablesAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns the built adapter; running the commands is left to the caller's sync
            // provider.
            return _tblConfig_VWM_Rules_VariablesAdapter;
        }
    }
}
