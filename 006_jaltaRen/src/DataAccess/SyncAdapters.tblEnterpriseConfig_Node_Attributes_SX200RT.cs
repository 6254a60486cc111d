/*
 * Builds the Sync Framework server-side adapter for table
 * tblEnterpriseConfig_Node_Attributes_SX200RT: one set of SQL Server commands that applies rows
 * uploaded by a client, and one set that selects changes to send down. Change tracking rests on
 * the row columns CreatedOn, ModifiedOn, CreatedByClientId and ModifiedByClientId, plus tombstone
 * rows in tblConfig_DeleteTracking keyed by table name and Pkey. Upload commands stamp the
 * uploading client's id into those columns. The download selects then use the id to leave out that
 * client's own changes, within a time window bounded by the last and new received anchors.
 * Parameters named @sync_* carry session values supplied by the framework, not row data.
 */
using System;
using Microsoft.Synchronization.Data.Server;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
public partial class SyncAdapters
{
    /// <summary>
    /// Creates a fresh adapter on every call with eight commands and no connection attached, so
    /// each caller gets its own instance and no state is shared between calls.
    /// </summary>
    public static SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter()
    {
        // Local variable only; nothing is cached, so any change to the SQL below takes effect for
        // every adapter built afterwards.
        SyncAdapter tableAdapter = new SyncAdapter();
        
        // All eight commands are created before any text is set, because the later statements set
        // properties directly on these properties and would fail on a null command.
        tableAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
        tableAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
        tableAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
        tableAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
        tableAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
        tableAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
        tableAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
        tableAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
        // The same table name appears as a literal inside the delete, conflict and
        // incremental-delete SQL, so renaming the table means changing every occurrence, not just
        // this property.
        tableAdapter.TableName = "tblEnterpriseConfig_Node_Attributes_SX200RT";

        // The insert stores @sync_client_id, not a row value, in CreatedByClientId. This marks the
        // uploading client, so SelectIncrementalInsertsCommand does not send the row back to it.
        // There is no anchor test here, so an uploaded insert is always attempted. @sync_row_count
        // reports 1 when the row was written, and the framework reads it to judge whether the
        // insert applied.
        tableAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX200RT] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ACDComportSettings, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @TrafficComportSettings, @ClusterID, @Is24HourClockFormat, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
        tableAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;

        // The four-argument constructor sets name, type, size and source column, so at apply time
        // each parameter takes its value from the uploaded row's column of the same name.
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
        // The string sizes here (250, 7 and 255 characters) must match the column widths used by
        // the UpdateCommand parameters below.
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Is24HourClockFormat", System.Data.SqlDbType.Bit, 1, "Is24HourClockFormat"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        // ModifiedByClientId is taken from the uploaded row, while CreatedByClientId has no
        // parameter in the insert. That column gets @sync_client_id instead, which is the reverse
        // of the UpdateCommand's binding.
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        // No source column is given, so the value comes from the sync session; the same client id
        // is bound by every command in this adapter.
        tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // The row count must be an Output parameter, or the value set by SET @sync_row_count would
        // not flow back to the framework after the batch runs.
        System.Data.SqlClient.SqlParameter tableAdapterParameterInsertrowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        tableAdapterParameterInsertrowcount.Direction = System.Data.ParameterDirection.Output;
        tableAdapter.InsertCommand.Parameters.Add(tableAdapterParameterInsertrowcount);

        // The WHERE clause compares the server row's current ModifiedOn, read before the SET
        // clause runs, against the client's last received anchor. Example: last anchor 10:00 and
        // server ModifiedOn 10:05 give a false test, so nothing is written unless
        // @sync_force_write is 1. @sync_row_count is then 0, which the framework treats as a
        // conflict and answers with SelectConflictUpdatedRowsCommand. ModifiedByClientId is set to
        // the uploading client, so SelectIncrementalUpdatesCommand skips this change for that
        // client.
        tableAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_Attributes_SX200RT] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [ClusterID] = @ClusterID, [Is24HourClockFormat] = @Is24HourClockFormat, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
        tableAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;

        // Pkey is bound from the row only to find the target row in the WHERE clause; the key
        // column itself is never assigned.
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Is24HourClockFormat", System.Data.SqlDbType.Bit, 1, "Is24HourClockFormat"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
        // Here CreatedByClientId comes from the uploaded row and ModifiedByClientId comes from the
        // session. The uploaded row therefore has to carry the creating client's id, or the
        // creator marker is overwritten.
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // When this bit is 1, the anchor test is bypassed and the row is written whatever its
        // ModifiedOn.
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        // The anchor is compared with DateTime columns, so whatever supplies it must provide a
        // DateTime value.
        tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        System.Data.SqlClient.SqlParameter tableAdapterParameterUpdaterowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        tableAdapterParameterUpdaterowcount.Direction = System.Data.ParameterDirection.Output;
        tableAdapter.UpdateCommand.Parameters.Add(tableAdapterParameterUpdaterowcount);

        // The delete and the tombstone write run in one batch: the row is removed only if it was
        // not changed after the last received anchor (or the write is forced), and the tracking
        // row is inserted or re-stamped with the deleting client only if a row was removed, so
        // SelectIncrementalDeletesCommand can later skip this client's own deletes.
        tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX200RT] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Node_Attributes_SX200RT') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Node_Attributes_SX200RT', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Node_Attributes_SX200RT') AND ([DeletedRecordId1] = @Pkey) END END";
        tableAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;

        // The delete needs only the key from the row; the other parameters are session values, the
        // same ones the UpdateCommand uses for its anchor test.
        tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
        tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
        tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        // Besides being returned to the framework, @sync_row_count is read inside the same batch.
        // If it is 0 (row missing or changed after the anchor), no tombstone is written or
        // re-stamped.
        System.Data.SqlClient.SqlParameter tableAdapterParameterDeleterowcount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
        tableAdapterParameterDeleterowcount.Direction = System.Data.ParameterDirection.Output;
        tableAdapter.DeleteCommand.Parameters.Add(tableAdapterParameterDeleterowcount);

        // Looks up a tombstone for one key and returns its DeletedOn. An empty result means the
        // server has no record of deleting that row.
        tableAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_Attributes_SX200RT') AND ([DeletedRecordId1] = @Pkey)";
        tableAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;

        // Bound from the Pkey column of the client row that failed to apply.
        tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

        // Returns the server's current copy of one row, with the same column list as the
        // incremental selects. The result is empty if the row no longer exists, and then the
        // tombstone lookup above is the one that can match.
        tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200RT WHERE ([Pkey] = @Pkey)";
        tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;

        tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

        // Rows are selected on a half-open CreatedOn window. Example: with last anchor 10:00 and
        // new anchor 10:30, a row created at 10:00 is left out because an earlier sync already
        // covered it, while one created at 10:30 is included. The IS NULL branch is needed because
        // NULL <> @sync_client_id is not true in SQL. Without it, rows with no creating client
        // recorded would never be downloaded.
        tableAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200RT WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
        tableAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;

        // All three values come from the session; the query has no row-bound parameters.
        tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        // DeletedRecordId1 is aliased as Pkey so the result's key column matches the table's key
        // column name. @sync_initialized = 1 makes the query return nothing when it is 0, so no
        // deletes are sent before the client has been initialized. The anchor window and the IS
        // NULL test on the client id behave as in the insert query.
        tableAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_Attributes_SX200RT') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
        tableAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;

        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        // This bit is only tested in the WHERE clause and does not filter on any row value.
        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        // The extra test CreatedOn <= last anchor keeps rows created inside this window out of the
        // updates, since SelectIncrementalInsertsCommand already returns them; a row created and
        // changed in the same window is therefore sent once, as an insert.
        // A row's creating client gets no insert, so it still receives other clients' edits as updates.
        tableAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200RT WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
        tableAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;

        // Worked case with last anchor 10:00 and new anchor 10:30. Client A creates a row at
        // 10:10, and client B modifies it at 10:20. For A, the insert query skips it because A is
        // the creator, but this query returns it because B is not A. For a third client C, the
        // insert query returns it, while this query excludes it because CreatedOn is after 10:00
        // and C is not the creator.
        tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
        tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
        tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

        // The adapter is returned fully configured, but it still has no connection and no anchor
        // commands of its own; those come from whatever sync provider it is added to.
        return tableAdapter;
    }
}
}
