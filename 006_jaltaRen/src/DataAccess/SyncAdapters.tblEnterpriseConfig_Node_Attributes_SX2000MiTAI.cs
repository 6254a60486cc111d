/*
 * Builds a Microsoft Sync Framework server-side SyncAdapter for one SQL Server table. It covers
 * two directions: applying a client's inserts, updates and deletes to the server, and choosing
 * which server changes a client downloads. Uploads of updates and deletes are guarded by comparing
 * ModifiedOn with the client's last received anchor, and every upload reports its affected-row
 * count through @sync_row_count. Downloads are limited to the window between the last and new
 * received anchors, measured on CreatedOn, ModifiedOn or DeletedOn, and are filtered by the
 * requesting client's id so its own changes are not sent back to it. A delete leaves a tombstone
 * in tblConfig_DeleteTracking, which both the incremental-delete query and the conflict-delete
 * query read.
 */
namespace jaltaRen.DataAccess {
    using System.Data;
    using System.Data.SqlClient;
    using System;
    using Microsoft.Synchronization.Data.Server;
    
    
    public partial class SyncAdapters {
        
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter() {
            global::Microsoft.Synchronization.Data.Server.SyncAdapter _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            // All eight commands are created before any text or parameter is set. The later lines
            // write CommandText and Parameters through these properties and would throw
            // NullReferenceException if any command were left unset.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // The two conflict commands run when an applied change reports zero rows. They fetch
            // the server's current row, or its tombstone, for the same Pkey.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            // The three incremental selects serve the download direction. Each is run with the
            // anchor window the provider computes for the requesting client.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // The provider matches this adapter to the client's table by this name, so it must
            // equal the sync table name used on the client side. The same text is also hard-coded
            // as the Tablename literal in every tombstone query below.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000MiTAI";
            // Stores the client row as given, including the client's own CreatedOn and ModifiedOn
            // values, so later download windows compare against timestamps the client supplied.
            // CreatedByClientId is filled from @sync_client_id rather than a row value, which lets
            // SelectIncrementalInsertsCommand skip the row for the client that uploaded it.
            // @@rowcount is copied into @sync_row_count directly after the INSERT; it is 1 when
            // the row was written, and the provider reads it to decide whether the insert applied.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] ([Pkey], [IsMDREnabled" +
                "], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAIRun" +
                "TimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAll" +
                "ACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSi" +
                "mulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSpee" +
                "dAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimu" +
                "lationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [MiTAIPort], " +
                "[MiTAIIP], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy]" +
                ", [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (" +
                "@Pkey, @IsMDREnabled, @SecondsToDelayOpen, @MaxMessagePerSecond, @FKAutoSyncMinu" +
                "tes, @FKMiTAIRunTimeVersion, @SMDRComportSettings, @ACDComportSettings, @Cluster" +
                "ID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNo" +
                "de, @RunSimulationMiTAIIsConnected, @RunSimulationForThisManyPBXDays, @RunSimula" +
                "tionSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunIn" +
                "SimulationMode, @IsRedundencyEnabled, @RedundantIP, @CalcRingState, @MiTAIPort, @" +
                "MiTAIIP, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @Mod" +
                "ifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count " +
                "= @@rowcount;";
            // Text means the SQL above is sent as an ad hoc batch, not treated as a stored
            // procedure name. The same setting is repeated for every command.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // The key is a uniqueidentifier taken from the client row's Pkey column, so the key
            // value comes from the client.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For fixed-size types such as Bit, Int, DateTime and UniqueIdentifier, the Size
            // argument only restates the type's byte width and places no limit on the value.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsMDREnabled", global::System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SecondsToDelayOpen", global::System.Data.SqlDbType.Int, 4, "SecondsToDelayOpen"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@MaxMessagePerSecond", global::System.Data.SqlDbType.Int, 4, "MaxMessagePerSecond"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKAutoSyncMinutes", global::System.Data.SqlDbType.Int, 4, "FKAutoSyncMinutes"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKMiTAIRunTimeVersion", global::System.Data.SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));
            // For NVarChar parameters, Size is the most data sent: SqlClient cuts a longer input
            // string to that many characters before sending it. Widening a column therefore also
            // needs this number raised, here and in the update parameters.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SMDRComportSettings", global::System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ACDComportSettings", global::System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
            // ClusterID is sized 7, so a nine-character value reaches the server as its first
            // seven characters.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClusterID", global::System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", global::System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", global::System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationMiTAIIsConnected", global::System.Data.SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", global::System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", global::System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", global::System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", global::System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunInSimulationMode", global::System.Data.SqlDbType.Int, 4, "RunInSimulationMode"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", global::System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RedundantIP", global::System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CalcRingState", global::System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@MiTAIPort", global::System.Data.SqlDbType.Int, 4, "MiTAIPort"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@MiTAIIP", global::System.Data.SqlDbType.NVarChar, 255, "MiTAIIP"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TrafficComportSettings", global::System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VT100Connection", global::System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
            // DateTime maps to SQL Server datetime, which stores time in steps of about 3.33
            // milliseconds. Values are rounded to that precision on write, and that rounding
            // carries into the anchor comparisons made on CreatedOn and ModifiedOn.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is taken from the row. CreatedByClientId has no parameter of its
            // own in the insert, because the SQL fills it from @sync_client_id. A DBNull here is
            // stored as NULL, and the update select's client filter lets NULL through.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column, so it is not bound from the row. The provider
            // sets it to the id of the client whose changes are being applied.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // Output parameter that carries the batch's @@rowcount back to the provider once the
            // command has run.
            global::System.Data.SqlClient.SqlParameter insertCommand_RowCountParam = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            // Without Output direction, the value assigned inside the batch would not be copied
            // back into the parameter after execution.
            insertCommand_RowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.InsertCommand.Parameters.Add(insertCommand_RowCountParam);
            // SET writes every column except Pkey from the client row, including CreatedOn and
            // CreatedBy; only ModifiedByClientId takes @sync_client_id instead. WHERE applies the
            // change only if the server row was not modified after the client's last download,
            // unless force write is set. Example: with a last anchor of 10:00, a server ModifiedOn
            // of 09:55 updates one row and returns 1, while 10:05 matches nothing and returns 0,
            // which the provider treats as a conflict. A NULL server ModifiedOn makes the
            // comparison unknown, so that row is updated only under force write.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] SET [IsMDREnabled] = @IsM" +
                "DREnabled, [SecondsToDelayOpen] = @SecondsToDelayOpen, [MaxMessagePerSecond] = @M" +
                "axMessagePerSecond, [FKAutoSyncMinutes] = @FKAutoSyncMinutes, [FKMiTAIRunTimeVers" +
                "ion] = @FKMiTAIRunTimeVersion, [SMDRComportSettings] = @SMDRComportSettings, [AC" +
                "DComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDSt" +
                "reamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsR" +
                "ecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimul" +
                "ationMiTAIIsConnected] = @RunSimulationMiTAIIsConnected, [RunSimulationForThisMan" +
                "yPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier" +
                "] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulatio" +
                "nStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode]" +
                " = @RunInSimulationMode, [IsRedundencyEnabled] = @IsRedundencyEnabled, [Redundant" +
                "IP] = @RedundantIP, [CalcRingState] = @CalcRingState, [MiTAIPort] = @MiTAIPort, " +
                "[MiTAIIP] = @MiTAIIP, [TrafficComportSettings] = @TrafficComportSettings, [VT100C" +
                "onnection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy" +
                ", [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @" +
                "CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) " +
                "AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @" +
                "sync_row_count = @@rowcount";
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // @Pkey appears only in the WHERE clause, so this command never changes a row's key. A
            // key that is not on the server gives 0 rows, the same result as an anchor conflict.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsMDREnabled", global::System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SecondsToDelayOpen", global::System.Data.SqlDbType.Int, 4, "SecondsToDelayOpen"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@MaxMessagePerSecond", global::System.Data.SqlDbType.Int, 4, "MaxMessagePerSecond"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKAutoSyncMinutes", global::System.Data.SqlDbType.Int, 4, "FKAutoSyncMinutes"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKMiTAIRunTimeVersion", global::System.Data.SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@SMDRComportSettings", global::System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ACDComportSettings", global::System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ClusterID", global::System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", global::System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", global::System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationMiTAIIsConnected", global::System.Data.SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", global::System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", global::System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", global::System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", global::System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunInSimulationMode", global::System.Data.SqlDbType.Int, 4, "RunInSimulationMode"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", global::System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RedundantIP", global::System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CalcRingState", global::System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@MiTAIPort", global::System.Data.SqlDbType.Int, 4, "MiTAIPort"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@MiTAIIP", global::System.Data.SqlDbType.NVarChar, 255, "MiTAIIP"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@TrafficComportSettings", global::System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@VT100Connection", global::System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
            // CreatedOn is overwritten with the client's value. The download selects split inserts
            // from updates by CreatedOn, so the value written here decides which of the two later
            // returns this row.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update takes CreatedByClientId from the row. The creating
            // client's id therefore survives only if the uploading client sends the stored value
            // back.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            // This value becomes ModifiedByClientId, which SelectIncrementalUpdatesCommand uses to
            // keep this client from downloading its own edit.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // The provider sets this bit to 1 when a conflicting change is retried with force
            // write. It then bypasses the ModifiedOn check, and the client row overwrites the
            // server row.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            // The time of the client's previous download. The update goes through only when the
            // server's ModifiedOn is at or before it.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // A value of 0 means nothing was updated, either because the key is absent or because
            // the server row is newer than the client's last download.
            global::System.Data.SqlClient.SqlParameter updateCommand_RowCountParam = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            updateCommand_RowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.UpdateCommand.Parameters.Add(updateCommand_RowCountParam);
            // The DELETE uses the same anchor/force-write check as the update, and @sync_row_count
            // is taken right after it, before the tracking statements change @@rowcount. The
            // tracking step then runs only if a row was removed. It keeps at most one
            // tracking row per table name and key: it inserts one the first time and otherwise
            // re-stamps DeletedByClientId and DeletedOn. This keeps SelectIncrementalDeletesCommand
            // from returning the delete to the client that made it.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] WHERE ([Pkey] = @Pkey" +
                ") AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET" +
                " @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordI" +
                "d1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterpriseConfig_Nod" +
                "e_Attributes_SX2000MiTAI\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [" +
                "tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId])" +
                " VALUES (\'tblEnterpriseConfig_Node_Attributes_SX2000MiTAI\', @Pkey, @sync_client_i" +
                "d) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sy" +
                "nc_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node_Attributes_SX2000MiTAI" +
                "\') AND ([DeletedRecordId1] = @Pkey) END END";
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Only the key is bound, since no other column of the deleted row is needed. The same
            // @Pkey is reused for the tombstone lookup, insert and update inside the batch.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Stored as DeletedByClientId on the tombstone, so SelectIncrementalDeletesCommand
            // does not return this delete to the client that made it.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // As in the update, a value of 1 removes the row whatever its ModifiedOn is.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            // A server row modified after this anchor is not deleted. The batch then writes no
            // tombstone and reports 0.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The provider reads a 0 here as a delete that did not apply and goes on to conflict
            // handling with the two commands that follow.
            global::System.Data.SqlClient.SqlParameter deleteCommand_RowCountParam = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            deleteCommand_RowCountParam.Direction = global::System.Data.ParameterDirection.Output;
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.DeleteCommand.Parameters.Add(deleteCommand_RowCountParam);
            // Looks up the tombstone for one key. A returned row tells the provider the server
            // already deleted the record the client is trying to change. The key comes back under
            // the tracking column name DeletedRecordId1, together with DeletedOn.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablen" +
                "ame = \'tblEnterpriseConfig_Node_Attributes_SX2000MiTAI\') AND ([DeletedRecordId1] " +
                "= @Pkey)";
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            // Bound from the Pkey column of the client row that failed to apply.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of one row, with the same columns the download
            // selects return, so the provider can show the server side of an update or delete
            // conflict. No row comes back when the key is not on the server.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAuto" +
                "SyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSetting" +
                "s], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecord" +
                "Errors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXD" +
                "ays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulat" +
                "ionEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRi" +
                "ngState], [MiTAIPort], [MiTAIIP], [TrafficComportSettings], [VT100Connection], [C" +
                "reatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
                "ByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000MiTAI WHERE ([Pkey] = " +
                "@Pkey)";
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            // Bound from the failed row's Pkey, as in the deleted-rows lookup.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns rows created strictly after the last anchor and at or before the new one, so
            // a row on a boundary is sent in exactly one download. Example: for a 10:00 to 10:30
            // window, a row created at 10:00 went out in the previous download, and one created at
            // 10:30 goes out now but not next time. Rows whose CreatedByClientId is the requesting
            // client are left out. A NULL CreatedByClientId is still sent, because the <> test
            // alone would drop it.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAuto" +
                "SyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSetting" +
                "s], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecord" +
                "Errors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXD" +
                "ays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulat" +
                "ionEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRi" +
                "ngState], [MiTAIPort], [MiTAIIP], [TrafficComportSettings], [VT100Connection], [C" +
                "reatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
                "ByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000MiTAI WHERE (([Created" +
                "On] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND" +
                " ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            // The requesting client's id, compared with CreatedByClientId.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Upper bound of the window. The provider passes the anchor it records as this
            // client's next last received anchor, so consecutive windows meet without gap or
            // overlap.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // @sync_initialized = 1 is required, so the first sync for a client returns no
            // deletes. Deleted rows are simply absent from the initial insert set.
            // DeletedByClientId is compared with <> or IS NULL, so a tombstone whose
            // DeletedByClientId is NULL is also returned. DeletedRecordId1 is aliased to Pkey so
            // the schema matches the table's key column.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHE" +
                "RE (Tablename = \'tblEnterpriseConfig_Node_Attributes_SX2000MiTAI\') AND ([DeletedBy" +
                "ClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_" +
                "last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // The provider sets this bit to 1 once the client has synchronized this table before.
            // When it is 0, the AND makes the whole WHERE false whatever the anchors are.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            // Applies the same half-open window to DeletedOn that the insert select applies to
            // CreatedOn. Deleting an already tombstoned key resets DeletedOn to the column
            // default, which can move the tombstone into a later window.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Only rows created at or before the last anchor are sent as updates (CreatedOn <=
            // @sync_last_received_anchor). A row both created and edited within the window appears
            // only once, through SelectIncrementalInsertsCommand. With a last anchor of 10:00, a
            // row created at 10:10 and edited at 10:20 goes out as an insert only. Changes made by
            // the receiving client itself are excluded by ModifiedByClientId, and NULL values are
            // let through as in the insert select.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAuto" +
                "SyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSetting" +
                "s], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecord" +
                "Errors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXD" +
                "ays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulat" +
                "ionEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRi" +
                "ngState], [MiTAIPort], [MiTAIIP], [TrafficComportSettings], [VT100Connection], [C" +
                "reatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
                "ByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000MiTAI WHERE (([Modifie" +
                "dOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor A" +
                "ND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_" +
                "client_id OR [ModifiedByClientId] is NULL))";
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            // Compared with both CreatedByClientId and ModifiedByClientId in the WHERE clause.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // Both the ModifiedOn window and the CreatedOn test use this anchor. Example: with a
            // last anchor of 10:00, client A creates a row at 10:10 and client B edits it at
            // 10:20. CreatedOn fails the 10:00 test, but the creator branch holds for A, so A
            // receives the edit here; B is excluded by ModifiedByClientId.
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The caller receives the only reference to this adapter, since nothing here keeps or
            // caches it.
            return _tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter;
        }
    }
}
