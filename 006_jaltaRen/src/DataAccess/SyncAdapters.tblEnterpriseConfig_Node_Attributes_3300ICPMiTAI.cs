/*
 * Builds a Microsoft Sync Framework server-side SyncAdapter for the
 * tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI table. It pairs eight SQL commands with the
 * parameters the framework fills in. The insert, update and delete commands apply changes that
 * arrive from a client, and each reports its affected-row count through an @sync_row_count output
 * parameter. The two conflict selects read back the current server row, or its tombstone, by Pkey.
 * The three incremental selects send changes out within the anchor window after
 * @sync_last_received_anchor up to and including @sync_new_received_anchor, and they leave out
 * rows the requesting client wrote itself. Deletes become tombstones in the shared
 * tblConfig_DeleteTracking table, and the delete conflict query and the incremental delete query
 * both read them back.
 */
namespace jaltaRen.DataAccess
{
    
    
    /// <summary>
    /// Provides the Sync Framework SyncAdapters.
    /// </summary>
    public partial class SyncAdapters
    {
        /// <summary>
        /// Gets the value of the 'tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter' SyncAdapter
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter()
        {
            // Each call builds a new adapter and new SqlCommand objects. The method sets only the
            // text, the command type and the parameters on each command, and each region below
            // fills exactly one of the eight commands.
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The server provider pairs this adapter with the sync table of the same name, so this
            // string has to match the table name used in the sync configuration.
            syncAdapter.TableName = "tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI";

            #region Insert

            // The insert has no anchor or existence test, so unlike the update and the delete it
            // has no conflict condition. CreatedByClientId is taken from @sync_client_id rather
            // than from the row, and that value is what later lets the incremental insert query
            // skip the row for the client that sent it. CreatedOn and ModifiedOn are written as
            // the row carries them, so the sender's timestamps decide which later anchor window
            // picks the row up. When the insert succeeds, @@rowcount is 1.
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] ([Pkey], [IsMDREna" +
                "bled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAI" +
                "RunTimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [File" +
                "AllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [Ru" +
                "nSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSp" +
                "eedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSim" +
                "ulationMode], [CalcRingState], [MiTAIPort], [TrafficComportSettings], [HasACDHotD" +
                "esking], [IPAddress_SCR1], [IPAddress_SCR2], [MaxMitaiMonitors], [ClusterIdDigits" +
                "], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Mo" +
                "difiedByClientId], [IsInGdmMode], [PbxVersion], [MaxWorkTimerSeconds], [PrimaryNo" +
                "deId]) VALUES (@Pkey, @IsMDREnabled, @SecondsToDelayOpen, @MaxMessagePerSecond, @" +
                "FKAutoSyncMinutes, @FKMiTAIRunTimeVersion, @SMDRComportSettings, @ACDComportSetti" +
                "ngs, @ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecord" +
                "Errors, @FKNode, @RunSimulationMiTAIIsConnected, @RunSimulationForThisManyPBXDays" +
                ", @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEnd" +
                "Time, @RunInSimulationMode, @CalcRingState, @MiTAIPort, @TrafficComportSettings, " +
                "@HasACDHotDesking, @IPAddress_SCR1, @IPAddress_SCR2, @MaxMitaiMonitors, @ClusterId" +
                "Digits, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @Modif" +
                "iedByClientId, @IsInGdmMode, @PbxVersion, @MaxWorkTimerSeconds, @PrimaryNodeId) S" +
                "ET @sync_row_count = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each four-argument SqlParameter is bound to the row column named in its last
            // argument. For variable-length types the size caps what is sent: a ClusterID of 9
            // characters reaches the server cut to 7. The sizes for Int, Bit, DateTime and
            // UniqueIdentifier match those types' fixed storage sizes.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SecondsToDelayOpen", System.Data.SqlDbType.Int, 4, "SecondsToDelayOpen"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxMessagePerSecond", System.Data.SqlDbType.Int, 4, "MaxMessagePerSecond"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAutoSyncMinutes", System.Data.SqlDbType.Int, 4, "FKAutoSyncMinutes"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMiTAIRunTimeVersion", System.Data.SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationMiTAIIsConnected", System.Data.SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiTAIPort", System.Data.SqlDbType.Int, 4, "MiTAIPort"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HasACDHotDesking", System.Data.SqlDbType.Bit, 1, "HasACDHotDesking"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IPAddress_SCR1", System.Data.SqlDbType.NVarChar, 50, "IPAddress_SCR1"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IPAddress_SCR2", System.Data.SqlDbType.NVarChar, 50, "IPAddress_SCR2"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxMitaiMonitors", System.Data.SqlDbType.Int, 4, "MaxMitaiMonitors"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterIdDigits", System.Data.SqlDbType.NVarChar, 7, "ClusterIdDigits"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The insert binds ModifiedByClientId from the row but has no @CreatedByClientId,
            // because the SQL fills that column from @sync_client_id instead.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsInGdmMode", System.Data.SqlDbType.Bit, 1, "IsInGdmMode"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PbxVersion", System.Data.SqlDbType.NVarChar, 50, "PbxVersion"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxWorkTimerSeconds", System.Data.SqlDbType.Int, 4, "MaxWorkTimerSeconds"));
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrimaryNodeId", System.Data.SqlDbType.NVarChar, 7, "PrimaryNodeId"));
            // @sync_client_id has no source column, so no row value feeds it. Its name matches a
            // Sync Framework session variable, and the provider supplies the value at run time. It
            // is added last even though the SQL uses it in the CreatedByClientId position, because
            // SqlClient binds text-command parameters by name and their order in the collection
            // does not matter.
            syncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The parameter is declared as Output so the value set by the trailing SET in the SQL
            // can be read back after the command runs. A count of 0 tells the provider that the
            // row was not applied.
            System.Data.SqlClient.SqlParameter syncRowCountParam1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncRowCountParam1.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(syncRowCountParam1);

            #endregion

            #region Update
            // The update overwrites every column except Pkey, including CreatedOn, CreatedBy and
            // CreatedByClientId as the row carries them, and it stamps ModifiedByClientId with
            // @sync_client_id. The change lands only if the server row has not been modified since
            // the client last received changes, unless @sync_force_write is 1. For example, with
            // an anchor of 10:00, a server ModifiedOn of 10:03 and a force-write value of 0, no
            // row matches, @sync_row_count is 0 and the provider treats the row as a conflict.
            // With a ModifiedOn of 09:58 the row is updated and the count is 1.
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] SET [IsMDREnabled] = @I" +
                "sMDREnabled, [SecondsToDelayOpen] = @SecondsToDelayOpen, [MaxMessagePerSecond] = " +
                "@MaxMessagePerSecond, [FKAutoSyncMinutes] = @FKAutoSyncMinutes, [FKMiTAIRunTimeVe" +
                "rsion] = @FKMiTAIRunTimeVersion, [SMDRComportSettings] = @SMDRComportSettings, [" +
                "ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDS" +
                "treamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAs" +
                "RecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimu" +
                "lationMiTAIIsConnected] = @RunSimulationMiTAIIsConnected, [RunSimulationForThisMa" +
                "nyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplie" +
                "r] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulatio" +
                "nStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] " +
                "= @RunInSimulationMode, [CalcRingState] = @CalcRingState, [MiTAIPort] = @MiTAIPort" +
                ", [TrafficComportSettings] = @TrafficComportSettings, [HasACDHotDesking] = @HasAC" +
                "DHotDesking, [IPAddress_SCR1] = @IPAddress_SCR1, [IPAddress_SCR2] = @IPAddress_SC" +
                "R2, [MaxMitaiMonitors] = @MaxMitaiMonitors, [ClusterIdDigits] = @ClusterIdDigits," +
                " [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, " +
                "[ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedBy" +
                "ClientId] = @sync_client_id, [IsInGdmMode] = @IsInGdmMode, [PbxVersion] = @PbxVer" +
                "sion, [MaxWorkTimerSeconds] = @MaxWorkTimerSeconds, [PrimaryNodeId] = @PrimaryNod" +
                "eId WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_l" +
                "ast_received_anchor)) SET @sync_row_count = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SecondsToDelayOpen", System.Data.SqlDbType.Int, 4, "SecondsToDelayOpen"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxMessagePerSecond", System.Data.SqlDbType.Int, 4, "MaxMessagePerSecond"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAutoSyncMinutes", System.Data.SqlDbType.Int, 4, "FKAutoSyncMinutes"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMiTAIRunTimeVersion", System.Data.SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationMiTAIIsConnected", System.Data.SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MiTAIPort", System.Data.SqlDbType.Int, 4, "MiTAIPort"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HasACDHotDesking", System.Data.SqlDbType.Bit, 1, "HasACDHotDesking"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IPAddress_SCR1", System.Data.SqlDbType.NVarChar, 50, "IPAddress_SCR1"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IPAddress_SCR2", System.Data.SqlDbType.NVarChar, 50, "IPAddress_SCR2"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxMitaiMonitors", System.Data.SqlDbType.Int, 4, "MaxMitaiMonitors"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterIdDigits", System.Data.SqlDbType.NVarChar, 7, "ClusterIdDigits"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // This is the mirror of the insert. Here CreatedByClientId comes from the row, while
            // ModifiedByClientId has no row binding because the SQL sets it from @sync_client_id.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsInGdmMode", System.Data.SqlDbType.Bit, 1, "IsInGdmMode"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PbxVersion", System.Data.SqlDbType.NVarChar, 50, "PbxVersion"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxWorkTimerSeconds", System.Data.SqlDbType.Int, 4, "MaxWorkTimerSeconds"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrimaryNodeId", System.Data.SqlDbType.NVarChar, 7, "PrimaryNodeId"));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor feed the conflict test in the WHERE
            // clause, and both are session values with no source column. If the anchor is NULL,
            // the ModifiedOn comparison is unknown, so only a force write can match the row.
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter syncRowCountParam2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncRowCountParam2.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(syncRowCountParam2);

            #endregion

            #region Delete
            // @sync_row_count is captured straight after the DELETE, before the tracking
            // statements run. Moving it later would make @@rowcount report the tracking write
            // instead of the delete. It uses the same ModifiedOn/force-write conflict rule as the
            // update. The tombstone upsert in tblConfig_DeleteTracking runs only if the delete
            // count > 0. IF NOT EXISTS keeps at most one tombstone per table and key, and a repeat
            // delete restamps DeletedByClientId and DeletedOn.
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] WHERE ([Pkey] = @Pk" +
                "ey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) S" +
                "ET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecord" +
                "Id1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterpriseConfig_No" +
                "de_Attributes_3300ICPMiTAI\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO " +
                "[tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]" +
                ") VALUES (\'tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI\', @Pkey, @sync_client_" +
                "id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sy" +
                "nc_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node_Attributes_3300ICPMiTA" +
                "I\') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only Pkey is read from the deleted row, and the other three inputs are session
            // values. The same @sync_client_id is written into the tombstone as DeletedByClientId,
            // which is how the incremental delete query later keeps this delete from being sent
            // back to the client that made it. With @sync_force_write at 0, a server row modified
            // after the client's anchor is neither deleted nor tombstoned.
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter syncRowCountParam3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            syncRowCountParam3.Direction = System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(syncRowCountParam3);

            #endregion

            #region Conflict - DELETED ROWS
            // This query is used after a failed apply, to see whether the key has a tombstone in
            // the shared tracking table. A returned row with DeletedOn shows that the server side
            // deleted the row, and an empty result means no delete is recorded for that key. The
            // Tablename filter keeps a matching key that belongs to another table from being
            // reported.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                "name = \'tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI\') AND ([DeletedRecordId1" +
                "] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Pkey is bound from the incoming row's Pkey column, so the lookup targets the same
            // key that failed to apply.
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            #endregion

            #region Conflict - UPDATED ROWS
            // This query returns the current server copy of the row, with the same column list as
            // the incremental queries, so a conflict can set it against the incoming row. No
            // anchor or client filter applies here. If both this query and the tombstone query
            // come back empty, the key is neither on the server nor recorded as deleted.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKA" +
                "utoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSetti" +
                "ngs], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsReco" +
                "rdErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPB" +
                "XDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimula" +
                "tionEndTime], [RunInSimulationMode], [CalcRingState], [MiTAIPort], [TrafficCompor" +
                "tSettings], [HasACDHotDesking], [IPAddress_SCR1], [IPAddress_SCR2], [MaxMitaiMonit" +
                "ors], [ClusterIdDigits], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [IsInGdmMode], [PbxVersion], [MaxWorkTimer" +
                "Seconds], [PrimaryNodeId] FROM tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI WH" +
                "ERE ([Pkey] = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            #endregion

            #region SelectIncrementalInserts

            // This query selects rows created after the last anchor, up to and including the new
            // anchor. For example, with a last anchor of 10:00 and a new anchor of 10:05, a row
            // created at 10:05 is sent now. A row created at exactly 10:00 is not sent, because
            // the previous window ended at 10:00 and already included it, so a row on the boundary
            // goes out once. Rows the requesting client created are left out, so the client does
            // not get its own inserts back. Without the IS NULL branch, a NULL CreatedByClientId
            // would make the <> test unknown and drop the row.
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKA" +
                "utoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSetti" +
                "ngs], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsReco" +
                "rdErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPB" +
                "XDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimula" +
                "tionEndTime], [RunInSimulationMode], [CalcRingState], [MiTAIPort], [TrafficCompor" +
                "tSettings], [HasACDHotDesking], [IPAddress_SCR1], [IPAddress_SCR2], [MaxMitaiMonit" +
                "ors], [ClusterIdDigits], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [IsInGdmMode], [PbxVersion], [MaxWorkTimer" +
                "Seconds], [PrimaryNodeId] FROM tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI WH" +
                "ERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_recei" +
                "ved_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is " +
                "NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // All three parameters are session values with no source column. The two anchors must
            // be DateTime values because they are compared directly with CreatedOn.
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion

            #region SelectIncrementalDeletes
            // The Tablename filter matters because tblConfig_DeleteTracking is shared by several
            // tables. No deletes are returned until @sync_initialized = 1, so a first sync sends
            // no tombstones. DeletedRecordId1 is aliased to Pkey so the row matches the table's
            // key column. This query has an IS NULL branch, so a tombstone with a NULL
            // DeletedByClientId is still returned.
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking " +
                "WHERE (Tablename = \'tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI\') AND ([Delet" +
                "edByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @s" +
                "ync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized gates the whole query, because with 0 the AND makes every
            // tombstone fail. For example, with a window of 10:00 to 10:05, a tombstone with
            // DeletedOn 10:04 and DeletedByClientId of another client is returned. The same
            // tombstone is not returned to the client whose id it carries, so a client does not
            // receive its own delete back.
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion

            #region SelectIncrementalUpdates
            // CreatedOn <= @sync_last_received_anchor leaves out rows created inside the current
            // window. Those rows go out only through the insert query, so a row created and then
            // edited between two syncs is sent once, as an insert, not twice. The IS NULL branch
            // keeps rows whose ModifiedByClientId is NULL, for the same reason as in the insert
            // query.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKA" +
                "utoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSetti" +
                "ngs], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsReco" +
                "rdErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPB" +
                "XDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimula" +
                "tionEndTime], [RunInSimulationMode], [CalcRingState], [MiTAIPort], [TrafficCompor" +
                "tSettings], [HasACDHotDesking], [IPAddress_SCR1], [IPAddress_SCR2], [MaxMitaiMonit" +
                "ors], [ClusterIdDigits], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [IsInGdmMode], [PbxVersion], [MaxWorkTimer" +
                "Seconds], [PrimaryNodeId] FROM tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI WH" +
                "ERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_rec" +
                "eived_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClient" +
                "Id] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // Here is a worked trace with a window of 10:00 to 10:05. Client A creates a row at
            // 10:02, and client B edits it at 10:03. When A syncs, the insert query skips the row
            // because A created it. In this query the CreatedOn test fails, but the second branch
            // holds because CreatedByClientId is A and ModifiedByClientId is B, so A gets the row
            // as an update. When a third client C syncs, the insert query returns the row. This
            // query does not, because CreatedOn is inside the window and C is not the creator, so
            // C receives the row once, as an insert.
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion

            // The adapter is handed back with its eight commands built on this call. Nothing in
            // this method caches it, so changes a caller makes to one returned adapter do not
            // carry over to the next call.
            return syncAdapter;
        }
    }
}
