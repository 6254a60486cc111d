/*
 * Builds Microsoft Sync Framework server adapters for two configuration tables, one static method
 * per table, and each call returns a new SyncAdapter holding eight parameterized T-SQL commands.
 * Three commands apply a client's inserts, updates and deletes. The other five select server rows
 * for conflict checks or for the changes to send down. Writes stamp the calling client's
 * @sync_client_id into the row or into the shared tblConfig_DeleteTracking table. The incremental
 * selects filter on that stamp so a client is not sent its own changes back. Change windows are
 * timestamp ranges between the last and new received anchors, compared against CreatedOn,
 * ModifiedOn and DeletedOn.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Creates an adapter for tblConfig_CA_SubscriberGroup.
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_SubscriberGroupAdapter()
        {
            // Each call builds a fresh adapter with fresh commands and parameters, so nothing is
            // shared between adapters or sessions. No Connection or Transaction is set on any
            // command here.
            SyncAdapter adapter = new SyncAdapter();

            // All eight command slots are created before any text is set, because the blocks below
            // assign directly to each command's CommandText and Parameters. Dropping one of these
            // lines leaves that property null, and the first assignment to it throws.
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // TableName names the table this adapter serves in the sync session. The same name
            // also appears as a string literal inside the delete-tracking SQL below, so a rename
            // has to change both.
            adapter.TableName = "tblConfig_CA_SubscriberGroup";

            //InsertCommand
            adapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_SubscriberGroup] ([Pkey], [Name], [Reporting], " +
        "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], " +
        "[ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting," +
        " @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @Modifie" +
        "dByClientId) SET @sync_row_count = @@rowcount;";
            // The insert takes the key and data columns from the client row but writes
            // @sync_client_id into CreatedByClientId, so the server records which client created
            // the row. SelectIncrementalInsertsCommand later uses that stamp to avoid sending the
            // row back to the same client. @@rowcount is copied into @sync_row_count so the
            // provider can see how many rows the insert wrote.
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The four-argument SqlParameter constructor sets a source column, so the value is
            // read from the named column of the row being applied. The type and size describe this
            // table's column.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.VarChar, 255, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is copied from the client row as is. CreatedByClientId has no
            // insert parameter because the SQL fills it from @sync_client_id.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Parameters without a source column are not read from the row. The sync provider
            // fills the @sync_-prefixed ones by name with session values; here that is the id of
            // the client whose change is being applied.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count must be an output parameter so the value SET in the SQL comes back
            // after execution. Each command gets its own SqlParameter instance because a parameter
            // can belong to only one parameter collection at a time.
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            adapter.InsertCommand.Parameters.Add(parameter);

            //UpdateCommand
            adapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_SubscriberGroup] SET [Name] = @Name, [Reporting] = @Re" +
        "porting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @" +
        "ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClien" +
        "tId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND " +
        "(@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET " +
        "@sync_row_count = @@rowcount";
            // The update changes the row only when @sync_force_write is 1 or the server's
            // ModifiedOn is not later than the anchor the client last received, that is, nobody
            // changed the row on the server since that download. Example with anchor 10:00: server
            // ModifiedOn 09:30 is updated; ModifiedOn 10:02 makes the WHERE match nothing, so
            // @sync_row_count is 0 and the provider sees a conflict. The created columns are
            // overwritten with the client's values, and ModifiedByClientId takes @sync_client_id.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.VarChar, 255, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update reads CreatedByClientId from the row and has no
            // @ModifiedByClientId parameter, since the SQL sets that column from @sync_client_id.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When the provider retries a conflicting change with force write, this bit is 1 and
            // the ModifiedOn check is bypassed. With 0, the anchor comparison alone decides.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The SQL compares this anchor directly with ModifiedOn, so the anchor values the
            // provider passes have to be timestamps from the same clock as the values stored in
            // that column.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            adapter.UpdateCommand.Parameters.Add(parameter2);

            //DeleteCommand
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberGroup] WHERE ([Pkey] = @Pkey) AND " +
        "(@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @" +
        "sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecord" +
        "Id1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_Subscr" +
        "iberGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_De" +
        "leteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) " +
        "VALUES ('tblConfig_CA_SubscriberGroup', @Pkey, @sync_client_id) END ELSE " +
        "BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @" +
        "sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_SubscriberGroup') AND ([Dele" +
        "tedRecordId1] = @Pkey) END END";
            // The delete uses the same ModifiedOn guard as the update. Only when a row was
            // actually removed does it write a tombstone to tblConfig_DeleteTracking, keyed by
            // table name and DeletedRecordId1. A new tombstone is inserted with @sync_client_id;
            // an existing one for the key is updated instead, so no duplicate appears and
            // DeletedOn is reset to its column default. @sync_row_count keeps the DELETE's count,
            // since it is SET before the tracking statements and they don't change it.
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The delete reads only @Pkey from the row. @sync_client_id goes into
            // DeletedByClientId so SelectIncrementalDeletesCommand can skip this client's own
            // deletes.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A zero in this output tells the provider the guarded DELETE removed nothing. Either
            // the key is absent or the server row changed after the client's anchor; in both cases
            // no tombstone is written.
            System.Data.SqlClient.SqlParameter parameter3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter3.Direction = System.Data.ParameterDirection.Output;
            adapter.DeleteCommand.Parameters.Add(parameter3);

            //SelectConflictDeletedRowsCommand
            adapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking W" +
        "HERE (Tablename = \'tblConfig_CA_SubscriberGroup\') AND ([DeletedRecordId1] = @" +
        "Pkey)";
            // During conflict handling this returns the tombstone for the key, if any. A returned
            // row shows the key was deleted on the server, and DeletedOn gives when.
            adapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            //SelectConflictUpdatedRowsCommand
            adapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [Modifi" +
        "edOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_C" +
        "A_SubscriberGroup WHERE ([Pkey] = @Pkey)";
            // Returns the server's current copy of the row for a conflicting key, with the same
            // column list the incremental selects use. An empty result means the key is not in the
            // table.
            adapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            //SelectIncrementalInsertsCommand
            adapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [Modifi" +
        "edOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_C" +
        "A_SubscriberGroup WHERE (([CreatedOn] > @sync_last_received_anchor A" +
        "ND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @" +
        "sync_client_id OR [CreatedByClientId] is NULL))";
            // New rows are those with CreatedOn after @sync_last_received_anchor and up to and
            // including @sync_new_received_anchor. Because one bound is strict and the other
            // inclusive, a row stamped exactly 10:05 is sent in the window ending 10:05 and not
            // again in the next one starting there. Rows this client created are skipped. The IS
            // NULL test is needed because NULL <> @sync_client_id is unknown in SQL and would
            // otherwise drop rows with no recorded creator.
            adapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            //SelectIncrementalDeletesCommand
            adapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_Delet" +
        "eTracking WHERE (Tablename = \'tblConfig_CA_SubscriberGroup\') AND ([D" +
        "eletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [Deleted" +
        "On] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Deleted keys come from this table's tombstones, with DeletedRecordId1 aliased to
            // Pkey so the rows carry the table's key column name. The same DeletedOn window and
            // client filter apply as for inserts. The @sync_initialized = 1 test means no deletes
            // are returned while that bit is 0.
            adapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is used only by this delete query. It is a Bit the provider sets
            // per session; 0 empties the result regardless of the window.
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            //SelectIncrementalUpdatesCommand
            adapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [Modifi" +
        "edOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_C" +
        "A_SubscriberGroup WHERE (([ModifiedOn] > @sync_last_received_ancho" +
        "r AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
        "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id" +
        " OR [ModifiedByClientId] is NULL))";
            // Updates use the ModifiedOn window and drop rows last modified by this client. The
            // CreatedOn test leaves rows created inside the window to the insert query, except
            // rows this client created and another client then changed, which the insert query
            // skipped. Example with window 10:00 to 10:05: created 09:00 and modified 10:03 by
            // another client is sent here; created 10:02 by another client is left to inserts;
            // created 10:02 by this client and modified 10:04 by another is sent here.
            adapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // Nothing here opens a connection or runs SQL. The commands execute only when a
            // provider uses this adapter.
            return adapter;
        }

        /// <summary>
        /// Creates an adapter for tblConfig_CA_SubscriberPlan.
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_SubscriberPlanAdapter()
        {
            // Builds the plan table's adapter with the same anchor windows, client-id stamping,
            // conflict guard and tombstone logic as the group adapter. Only the table name, column
            // list and parameter types differ.
            SyncAdapter adapter = new SyncAdapter();

            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The plan table's name also appears as a literal in the delete, conflict and
            // incremental-delete SQL below, so a rename must change those strings as well.
            adapter.TableName = "tblConfig_CA_SubscriberPlan";

            //InsertCommand
            adapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_SubscriberPlan] ([Pkey], [Name], [MinDurationTo" +
        "Cost], [SimplePercentMarkup], [FixedCostMarkup], [CostCeiling], [CreatedOn], [" +
        "CreatedBy], [ModifiedOn], [ModifiedBy], [FKInboundPatternRoot], [" +
        "FKInternalPatternRoot], [FKOutboundPatternRoot], [FixedCost], [CreatedByClie" +
        "ntId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @MinDurationToCost," +
        " @SimplePercentMarkup, @FixedCostMarkup, @CostCeiling, @CreatedOn, @CreatedBy" +
        ", @ModifiedOn, @ModifiedBy, @FKInboundPatternRoot, @FKInternalPatternRoot, @FK" +
        "OutboundPatternRoot, @FixedCost, @sync_client_id, @ModifiedByClien" +
        "tId) SET @sync_row_count = @@rowcount;";
            // As in the group insert, CreatedByClientId is filled from @sync_client_id, and every
            // other column, including the three pattern-root keys and the cost columns, comes from
            // the client row.
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name is NVarChar with size 50 here, where the group table uses VarChar 255. Each
            // parameter's type and size describe this table's own column, so sizes can't be copied
            // between the two methods.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinDurationToCost", System.Data.SqlDbType.Int, 4, "MinDurationToCost"));
            // SimplePercentMarkup is a Float, while the markup, ceiling and fixed-cost columns use
            // SqlDbType.Money, which carries decimal values.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimplePercentMarkup", System.Data.SqlDbType.Float, 8, "SimplePercentMarkup"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedCostMarkup", System.Data.SqlDbType.Money, 8, "FixedCostMarkup"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostCeiling", System.Data.SqlDbType.Money, 8, "CostCeiling"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The three pattern-root keys are uniqueidentifier values copied from the client row
            // like any other column.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInternalPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOutboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedCost", System.Data.SqlDbType.Money, 8, "FixedCost"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The unqualified SqlParameter resolves through the System.Data.SqlClient using
            // directive to the same type written out in full elsewhere. Each command still needs
            // its own output instance.
            SqlParameter parameter = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            adapter.InsertCommand.Parameters.Add(parameter);

            //UpdateCommand
            adapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_SubscriberPlan] SET [Name] = @Name, [MinDurationToCost] " +
        "= @MinDurationToCost, [SimplePercentMarkup] = @SimplePercentMarkup, [FixedCostMa" +
        "rkup] = @FixedCostMarkup, [CostCeiling] = @CostCeiling, [CreatedOn] = @Created" +
        "On, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @Modif" +
        "iedBy, [FKInboundPatternRoot] = @FKInboundPatternRoot, [FKInternalPatternRoot]" +
        " = @FKInternalPatternRoot, [FKOutboundPatternRoot] = @FKOutboundPatternRoot, [FixedCo" +
        "st] = @FixedCost, [CreatedByClientId] = @CreatedByClientId, " +
        "[ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force" +
        "_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @" +
        "@rowcount";
            // This is the same guarded update as the group table's. It applies only on force write
            // or when the server row's ModifiedOn is at or before the client's last received
            // anchor; otherwise @sync_row_count is 0 and the provider treats it as a conflict.
            // ModifiedByClientId takes @sync_client_id, while the created columns are overwritten
            // from the client row.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinDurationToCost", System.Data.SqlDbType.Int, 4, "MinDurationToCost"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SimplePercentMarkup", System.Data.SqlDbType.Float, 8, "SimplePercentMarkup"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedCostMarkup", System.Data.SqlDbType.Money, 8, "FixedCostMarkup"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostCeiling", System.Data.SqlDbType.Money, 8, "CostCeiling"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInternalPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOutboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedCost", System.Data.SqlDbType.Money, 8, "FixedCost"));
            // CreatedByClientId comes from the row here because the update SQL writes that column
            // back rather than leaving it untouched.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter parameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            adapter.UpdateCommand.Parameters.Add(parameter2);

            //DeleteCommand
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberPlan] WHERE ([Pkey] = @Pkey) AND (@sync_fo" +
        "rce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@" +
        "rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_De" +
        "leteTracking] WHERE ([Tablename] = 'tblConfig_CA_SubscriberPlan') AND ([Deleted" +
        "RecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename" +
        "] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_CA_SubscriberPlan', @Pk" +
        "ey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [" +
        "DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_SubscriberPlan')" +
        " AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete guard and tombstone upsert match the group adapter's but use the
            // 'tblConfig_CA_SubscriberPlan' name. Both tables share tblConfig_DeleteTracking, and
            // their tombstones stay apart by Tablename even when keys are equal.
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter parameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter3.Direction = System.Data.ParameterDirection.Output;
            adapter.DeleteCommand.Parameters.Add(parameter3);

            //SelectConflictDeletedRowsCommand
            adapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking W" +
        "HERE (Tablename = \'tblConfig_CA_SubscriberPlan\') AND ([DeletedRecordId1] = @P" +
        "key)";
            // Looks up this table's tombstone for the conflicting key. The Tablename filter keeps
            // a group tombstone with the same key from matching.
            adapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            //SelectConflictUpdatedRowsCommand
            adapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [SimplePercentMarkup], [" +
        "FixedCostMarkup], [CostCeiling], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
        "fiedBy], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRo" +
        "ot], [FixedCost], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_S" +
        "ubscriberPlan WHERE ([Pkey] = @Pkey)";
            // Returns the server's current plan row for the key with the same sixteen columns the
            // incremental selects return.
            adapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            //SelectIncrementalInsertsCommand
            adapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [SimplePercentMarkup], [" +
        "FixedCostMarkup], [CostCeiling], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
        "fiedBy], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRo" +
        "ot], [FixedCost], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_S" +
        "ubscriberPlan WHERE (([CreatedOn] > @sync_last_received_anchor AN" +
        "D [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @s" +
        "ync_client_id OR [CreatedByClientId] is NULL))";
            // Uses the same CreatedOn window and creator filter as the group inserts. A plan row
            // created exactly at the new anchor is sent now and excluded next time because the
            // lower bound is strict.
            adapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            //SelectIncrementalDeletesCommand
            adapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_Delet" +
        "eTracking WHERE (Tablename = \'tblConfig_CA_SubscriberPlan\') AND ([D" +
        "eletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [Deleted" +
        "On] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // Returns plan tombstones in the DeletedOn window, minus deletes this client made, and
            // nothing while @sync_initialized is 0. The Pkey alias gives the rows the table's key
            // column name.
            adapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            //SelectIncrementalUpdatesCommand
            adapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [SimplePercentMarkup], [" +
        "FixedCostMarkup], [CostCeiling], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
        "fiedBy], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRo" +
        "ot], [FixedCost], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_S" +
        "ubscriberPlan WHERE (([ModifiedOn] > @sync_last_received_anchor AN" +
        "D [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
        "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id" +
        " OR [ModifiedByClientId] is NULL))";
            // Mirrors the group update query: rows modified in the window by other clients, minus
            // rows created in the window, which the insert query covers. The exception is rows
            // this client created and another client then modified; those are sent here.
            adapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // The returned adapter carries no connection or transaction, and every call to this
            // method produces its own independent set of commands.
            return adapter;
        }
    }
}
