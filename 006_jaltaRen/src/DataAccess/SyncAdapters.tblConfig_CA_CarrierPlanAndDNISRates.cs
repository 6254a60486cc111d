/*
 * Builds, for two configuration tables, the SyncAdapter objects that a server-side provider from
 * Microsoft Synchronization Services for ADO.NET uses to exchange rows with clients. Each factory
 * method fills eight SqlCommands, binds their parameters either to row columns or to runtime
 * session values named @sync_*, and returns the adapter; nothing is cached, so each call yields a
 * fresh set of commands. Change detection compares the CreatedOn and ModifiedOn timestamps with a
 * window between the last and new received anchors, and uses client-id columns to keep a client's
 * own changes from being sent back to it. Deletes leave an entry in a shared
 * tblConfig_DeleteTracking table, keyed by table name and up to two key values, which the
 * delete-selection and delete-conflict commands read. The first table is keyed by Pkey alone; the
 * second by the pair FKCarrier and FKDNIS.
 */
using System;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter for tblConfig_CA_CarrierPlan; every command that targets one row
        /// filters on Pkey, and tracking entries store that value in DeletedRecordId1.
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_CarrierPlanAdapter()
        {
        	// Create a new SyncAdapter
        	SyncAdapter tblConfig_CA_CarrierPlanSyncAdapter = new SyncAdapter();
        	// Every command slot gets an empty SqlCommand first, because the steps below set
        	// CommandText and Parameters through the adapter's properties and would throw on a
        	// null command.
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();

        	// Define table mapping
        	tblConfig_CA_CarrierPlanSyncAdapter.TableName = "tblConfig_CA_CarrierPlan";

        	// Define command: MainInsertCommand
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_CarrierPlan] ([Pkey], [Name], [MinDurationToCost], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @MinDurationToCost, @FKInboundPatternRoot, @FKInternalPatternRoot, @FKOutboundPatternRoot, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
        	// Parameters built with a fourth argument take their value, for each row applied, from
        	// the row column of that name; the @sync_ parameters have no source column and are
        	// filled by the sync runtime from its session values.
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	// The sizes 50 for Name and 255 for CreatedBy and ModifiedBy set the declared NVarChar
        	// lengths of these parameters.
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinDurationToCost", System.Data.SqlDbType.Int, 4, "MinDurationToCost"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInternalPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOutboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        	// ModifiedByClientId comes from the incoming row, but CreatedByClientId has no
        	// row-bound parameter in this insert: the statement writes @sync_client_id into it,
        	// marking the row as created by the client whose change is being applied.
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	// @sync_row_count is an output parameter set from @@rowcount right after the
        	// statement; the runtime reads it to learn whether the row was written, and a zero
        	// makes it treat the change as not applied.
        	tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int));
        	((SqlParameter)tblConfig_CA_CarrierPlanSyncAdapter.InsertCommand.Parameters["@sync_row_count"]).Direction = ParameterDirection.Output;

        	// Define command: MainUpdateCommand
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_CarrierPlan] SET [Name] = @Name, [MinDurationToCost] = @MinDurationToCost, [FKInboundPatternRoot] = @FKInboundPatternRoot, [FKInternalPatternRoot] = @FKInternalPatternRoot, [FKOutboundPatternRoot] = @FKOutboundPatternRoot, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
        	// Writes every non-key column and stamps ModifiedByClientId with @sync_client_id. The
        	// row is touched only when @sync_force_write is 1 or the stored ModifiedOn is no later
        	// than @sync_last_received_anchor, that is, when the server copy has not changed since
        	// this client last received. Example: with an anchor of 10:00, a server row with
        	// ModifiedOn 09:58 is updated; one with 10:02 matches nothing and @sync_row_count
        	// comes back 0.
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinDurationToCost", System.Data.SqlDbType.Int, 4, "MinDurationToCost"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInternalPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOutboundPatternRoot", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        	// Unlike the insert, the update binds @CreatedByClientId to the row, so the creator id
        	// is taken from the incoming row.
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	// When @sync_force_write is 1, the timestamp guard in the WHERE clause is bypassed and
        	// the write happens regardless of server-side changes.
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	// Read back after execution in the same way as in the insert.
        	tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int));
        	((SqlParameter)tblConfig_CA_CarrierPlanSyncAdapter.UpdateCommand.Parameters["@sync_row_count"]).Direction = ParameterDirection.Output;

        	// Define command: MainDeleteCommand
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_CarrierPlan] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_CarrierPlan') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_CA_CarrierPlan', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_CarrierPlan') AND ([DeletedRecordId1] = @Pkey) END END";
        	// Uses the same force-write or anchor guard as the update. Only if a row was removed
        	// (@sync_row_count > 0) does it record the delete: it inserts a tracking entry for
        	// this table and Pkey with the deleting client's id, or, if an entry for that key
        	// already exists, overwrites DeletedByClientId and resets DeletedOn to the column
        	// default. When nothing was deleted, the tracking table is left untouched.
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
        	// Only the key and the @sync_ values are bound; the delete needs no other column of
        	// the row.
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int));
        	((SqlParameter)tblConfig_CA_CarrierPlanSyncAdapter.DeleteCommand.Parameters["@sync_row_count"]).Direction = ParameterDirection.Output;

        	// Define command: SelectConflictingDeletesCommand
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_CarrierPlan') AND ([DeletedRecordId1] = @Pkey)";
        	// Looks up the tracking entry for this table and Pkey; a returned row tells the
        	// runtime the server has already deleted the row a client is trying to change.
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

        	// Define command: SelectConflictingUpdatesCommand
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlan WHERE ([Pkey] = @Pkey)";
        	// Returns the current server row for the Pkey with the same twelve columns as the
        	// incremental selects, so the runtime can compare it with the client's version.
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

        	// Define command: SelectNewInserts
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlan WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
        	// Returns rows whose CreatedOn lies after @sync_last_received_anchor and up to and
        	// including @sync_new_received_anchor, skipping rows this client created. Example:
        	// with a window from 10:00 to 10:05 and rows created at 10:00, 10:03 and 10:06, only
        	// the 10:03 row is sent; the 10:00 row belonged to the earlier window and the 10:06
        	// row is left for a later one. The IS NULL branch is needed because CreatedByClientId
        	// <> @sync_client_id is unknown, not true, when the column is NULL.
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        	// Define command: SelectNewDeletes
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_CarrierPlan') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
        	// The alias renames DeletedRecordId1 to Pkey so the returned rows carry the table's
        	// key column name. Nothing is returned unless @sync_initialized is 1; otherwise
        	// DeletedOn must fall in the same window as for inserts, and entries this client
        	// deleted are skipped, with NULL deleters kept through the IS NULL branch.
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	// @sync_initialized is a runtime-supplied bit and the only condition here that by
        	// itself empties the whole result.
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        	// Define command: SelectNewUpdates
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlan WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
        	// Returns rows whose ModifiedOn is in the window and that the insert selection does
        	// not already cover: those created at or before the last anchor, or created by this
        	// client and last modified by another; rows last modified by this client are skipped,
        	// NULL kept as above. Example, window 10:00 to 10:05: a row this client created at
        	// 10:01 and another client edited at 10:04 is skipped by the insert selection because
        	// of its creator, so it comes through here; a row another client created at 10:02 and
        	// edited at 10:04 is left to the insert selection.
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        	// Commands are returned without a connection assigned in this method.
        	return tblConfig_CA_CarrierPlanSyncAdapter;
        }
        /// <summary>
        /// Returns a new adapter for tblConfig_CA_CarrierPlanDNISRates, built like the plan adapter
        /// but with a composite key of FKCarrier and FKDNIS; every single-row command filters on
        /// both, and tracking entries store them in DeletedRecordId1 and DeletedRecordId2
        /// respectively.
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_CarrierPlanDNISRatesAdapter()
        {
        	// Create a new SyncAdapter
        	SyncAdapter tblConfig_CA_CarrierPlanDNISRatesSyncAdapter = new SyncAdapter();
        	// As in the plan adapter, each command slot must exist before its text and parameters
        	// are set.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();

        	// Define table mapping
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.TableName = "tblConfig_CA_CarrierPlanDNISRates";

        	// Define command: MainInsertCommand
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_CarrierPlanDNISRates] ([FKCarrier], [FKDNIS], [FKRate], [FKCallType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKCarrier, @FKDNIS, @FKRate, @FKCallType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
        	// The two key columns are inserted alongside FKRate and FKCallType, all bound from the
        	// row; CreatedByClientId again receives @sync_client_id instead of a row value.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCarrier", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallType", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallType"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	// Output row count read back the same way as in the plan insert.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int));
        	((SqlParameter)tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.InsertCommand.Parameters["@sync_row_count"]).Direction = ParameterDirection.Output;

        	// Define command: MainUpdateCommand
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_CarrierPlanDNISRates] SET [FKRate] = @FKRate, [FKCallType] = @FKCallType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
        	// FKCarrier and FKDNIS appear only in the WHERE clause, which locates the row by both,
        	// so this statement never changes either key. The force-write or anchor guard and the
        	// ModifiedByClientId stamp behave as in the plan update.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
        	// Both key parameters are bound to row columns, since the WHERE clause references each
        	// of them.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCarrier", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallType", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallType"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        	// As in the plan update, CreatedByClientId comes from the row while ModifiedByClientId
        	// is set from @sync_client_id inside the statement.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int));
        	((SqlParameter)tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.UpdateCommand.Parameters["@sync_row_count"]).Direction = ParameterDirection.Output;

        	// Define command: MainDeleteCommand
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_CarrierPlanDNISRates] WHERE ([FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_CarrierPlanDNISRates') AND ([DeletedRecordId1] = @FKCarrier) AND ([DeletedRecordId2] = @FKDNIS)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_CA_CarrierPlanDNISRates', @FKCarrier, @FKDNIS, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_CarrierPlanDNISRates') AND ([DeletedRecordId1] = @FKCarrier) AND ([DeletedRecordId2] = @FKDNIS) END END";
        	// Follows the same delete-then-track steps as the plan table, but the existence check,
        	// insert and refresh of the tracking entry match on both key columns, so each carrier
        	// and DNIS pair gets its own entry. Example: deleting (carrier A, DNIS 1) and (carrier
        	// A, DNIS 2) leaves two entries that share DeletedRecordId1 = A.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
        	// Only the two keys and the @sync_ values are bound for the delete.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKCarrier", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int));
        	((SqlParameter)tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.DeleteCommand.Parameters["@sync_row_count"]).Direction = ParameterDirection.Output;

        	// Define command: SelectConflictingDeletesCommand
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_CarrierPlanDNISRates') AND ([DeletedRecordId1] = @FKCarrier) AND ([DeletedRecordId2] = @FKDNIS)";
        	// Matches the tracking entry on both stored key values, in the same order the delete
        	// command writes them.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKCarrier", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));

        	// Define command: SelectConflictingUpdatesCommand
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKCarrier], [FKDNIS], [FKRate], [FKCallType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlanDNISRates WHERE ([FKCarrier] = @FKCarrier AND [FKDNIS] = @FKDNIS)";
        	// Returns the server's current row for the key pair with the same ten columns used by
        	// the incremental selects.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKCarrier", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCarrier"));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));

        	// Define command: SelectNewInserts
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKCarrier], [FKDNIS], [FKRate], [FKCallType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlanDNISRates WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
        	// Applies the same windowed, creator-filtered insert selection as the plan table to
        	// this table's ten columns.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        	// Define command: SelectNewDeletes
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKCarrier], [DeletedRecordId2] as [FKDNIS], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_CarrierPlanDNISRates') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
        	// The aliases turn the two tracking ids back into FKCarrier and FKDNIS so the returned
        	// rows line up with the table's key; the @sync_initialized gate, the DeletedOn window
        	// and the deleter filter work as in the plan table.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        	// Define command: SelectNewUpdates
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKCarrier], [FKDNIS], [FKRate], [FKCallType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlanDNISRates WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
        	// Same rule as the plan table: rows modified in the window that were created at or
        	// before the last anchor, or created by this client and last changed by another, and
        	// not last modified by this client.
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        	tblConfig_CA_CarrierPlanDNISRatesSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        	// Each call builds a new adapter; the two methods share no state.
        	return tblConfig_CA_CarrierPlanDNISRatesSyncAdapter;
        }
    }
}
