/*
 * Builds the server-side sync adapter for tblEnterpriseConfig_Node_Attributes_SX2000ACD. It holds
 * eight SQL Server text commands: three apply a client's inserts, updates and deletes, two read
 * server rows and tombstones for conflict checks, and three select the changes a client has not
 * yet received. Change tracking depends on four columns of the table (CreatedOn, ModifiedOn,
 * CreatedByClientId and ModifiedByClientId) and on tombstone rows in tblConfig_DeleteTracking,
 * which the delete command writes and two select commands read. The sync runtime fills every
 * parameter whose name starts with @sync_ and reads @sync_row_count back. All other parameters are
 * bound by source column to the incoming row. The commands share no state beyond these two tables,
 * and each call builds a new adapter.
 */
namespace jaltaRen.DataAccess {
    
    
    /// <summary>
    /// Class for setting up the SyncFx artifacts, such as adapters, commands, etc..
    /// </summary>
    public partial class SyncAdapters {
        /// <summary>
        /// Returns a newly built SyncAdapter on every call and keeps no reference to it, so two
        /// adapters obtained from separate calls never share command objects. The method only
        /// assembles objects. It runs no SQL, and nothing here touches a database.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter() {
                // The local adapter is the single owner of all eight commands. The blocks below
                // reach each command through the adapter's properties rather than through separate
                // variables.
                Microsoft.Synchronization.Data.Server.SyncAdapter sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
                // Each command starts empty; its text, CommandType.Text and parameters are filled
                // in by its block below. No Connection or Transaction is assigned here, so
                // whatever executes these commands has to supply one.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
                // TableName is the name under which the runtime pairs this adapter with the
                // matching table on the client side. It has to stay identical to the table name
                // used there, and to the literal in the tombstone queries below.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000ACD";
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_InsertCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000ACD] ([Pkey], [IsMDREnabled" +
                    "], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRe" +
                    "dundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationFo" +
                    "rThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime" +
                    "], [RunSimulationEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [Redunda" +
                    "ntIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [CreatedOn]" +
                    ", [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClien" +
                    "tId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ACDComportSettings, @" +
                    "ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors" +
                    ", @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier" +
                    ", @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @IsRedund" +
                    "encyEnabled, @RedundantIP, @CalcRingState, @TrafficComportSettings, @VT100Connec" +
                    "tion, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @Modifi" +
                    "edByClientId) SET @sync_row_count = @@rowcount;";
                // The insert stores the client's own CreatedOn and ModifiedOn values, not server
                // time, so the incremental queries later compare anchors against timestamps the
                // client chose. CreatedByClientId is not taken from the row: the VALUES list puts
                // @sync_client_id in that position. This stamps the row with the sending client,
                // so SelectIncrementalInsertsCommand does not send the row back to it.
                // @sync_row_count captures @@rowcount right after the INSERT, which is 1 when the
                // row was written.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                // Each four-argument SqlParameter gives the name, the SQL type, a size and the row
                // column the value is read from. Sizes are 16 for uniqueidentifier, 4 for int, 8
                // for datetime and 1 for bit. For nvarchar the size is a character count, such as
                // 250.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // Bit parameters carry the row's boolean values. A DBNull in the source column is
                // sent as SQL NULL.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
                // ClusterID is limited to 7 characters here and RedundantIP to 50. SqlClient cuts
                // a longer string input down to the parameter Size before sending it.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
                // The four simulation settings are copied as plain int values. Nothing here checks
                // their ranges, or that RunSimulationStartTime comes before RunSimulationEndTime.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
                // TrafficComportSettings and VT100Connection are free-text values up to 250
                // characters and are passed through unchanged.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
                // CreatedOn is later compared with the anchors in SelectIncrementalInsertsCommand
                // and SelectIncrementalUpdatesCommand. The value sent here therefore decides in
                // which sync window other clients receive the row, and whether they receive it as
                // an insert or as an update.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
                // ModifiedOn is the value that the update and delete guards later compare with
                // @sync_last_received_anchor. SelectIncrementalUpdatesCommand also uses it to
                // place the row in a window.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
                // ModifiedByClientId is copied from the row. CreatedByClientId is handled
                // differently: it comes from @sync_client_id, which is why the insert has no
                // @CreatedByClientId parameter.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                // This parameter has no source column; the runtime supplies the id of the client
                // whose change is being applied.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // The row-count parameter is built separately so its Direction can be set to
                // Output before it is added. The runtime reads its value after execution to learn
                // whether the row was applied.
                System.Data.SqlClient.SqlParameter sync_InsCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                sync_InsCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD.Direction = System.Data.ParameterDirection.Output;
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.InsertCommand.Parameters.Add(sync_InsCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD);
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_UpdateCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.CommandText = @"UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000ACD] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [IsRedundencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [VT100Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
                // Every column except Pkey is overwritten. ModifiedByClientId is set from
                // @sync_client_id rather than from the row, so SelectIncrementalUpdatesCommand
                // skips this edit when the same client next syncs. The WHERE guard applies the
                // change only when forced, or when the server row has not changed since the
                // client's last received anchor. Example: the client's last anchor is 10:00 and
                // another client's edit set ModifiedOn to 10:20. Since 10:20 <= 10:00 is false,
                // nothing is updated and @sync_row_count is 0. With @sync_force_write = 1, the row
                // is overwritten. A Pkey that matches no row also yields 0.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                // @Pkey appears only in the WHERE clause, so an update never changes a row's key.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
                // Because the client's ModifiedOn is written back, the next guard check on this
                // row compares against the timestamp this client sent. Server time is not used.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
                // Unlike the insert, the update writes CreatedByClientId from the row, so the row
                // keeps whatever creator id the client holds for it.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // @sync_force_write and @sync_last_received_anchor have no source column; the
                // runtime sets them. When force write is 1, the ModifiedOn comparison in the guard
                // no longer matters.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                // This follows the same output pattern as the insert. A 0 here means the guard or
                // the key match stopped the update.
                System.Data.SqlClient.SqlParameter sync_UpdCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                sync_UpdCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD.Direction = System.Data.ParameterDirection.Output;
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.UpdateCommand.Parameters.Add(sync_UpdCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD);
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_DeleteCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX2000ACD] WHERE ([Pkey] = @Pkey" +
                    ") AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SE" +
                    "T @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordI" +
                    "d1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterpriseConfig_Node" +
                    "_Attributes_SX2000ACD\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tbl" +
                    "Config_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) V" +
                    "ALUES (\'tblEnterpriseConfig_Node_Attributes_SX2000ACD\', @Pkey, @sync_client_id) E" +
                    "ND ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_" +
                    "client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node_Attributes_SX2000ACD\') AN" +
                    "D ([DeletedRecordId1] = @Pkey) END END";
                // The DELETE uses the same guard as the UPDATE: a row changed after the client's
                // anchor is not removed, and the row count returns 0. The row count is captured
                // immediately after the DELETE, before the tracking statements run, because any
                // later statement would replace @@rowcount. The tombstone in
                // tblConfig_DeleteTracking is then inserted, or its DeletedByClientId and
                // DeletedOn are refreshed, only if a row was actually deleted. As a result there
                // is at most one tombstone per table name and Pkey, and it always names the last
                // client whose delete took effect.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                // Only Pkey comes from the deleted row. The tombstone statements reuse @Pkey as
                // DeletedRecordId1 and @sync_client_id as DeletedByClientId.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // The client id is used only by the tombstone statements. A delete blocked by the
                // guard writes no tombstone, so in that case this id is not recorded.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // These are the same guard inputs as the update's, with the same effect: a forced
                // delete ignores how recently the server row was changed.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                // The runtime reads this count; it is 0 when the guard or a missing key stopped
                // the delete.
                System.Data.SqlClient.SqlParameter sync_DelCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                sync_DelCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD.Direction = System.Data.ParameterDirection.Output;
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.DeleteCommand.Parameters.Add(sync_DelCmd_RCnt_tblEnterpriseConfig_Node_Attributes_SX2000ACD);
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_SelectConflictDeletedRowsCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Node_Attributes_SX2000ACD') AND ([DeletedRecordId1] = @Pkey)";
                // This command is used during conflict detection. It finds the tombstone for a
                // Pkey, so the runtime can tell that a row the client updated was already deleted
                // on the server. It returns no rows when no tombstone exists. DeletedOn is read
                // from the tracking table and is only set to its column default by this adapter.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
                // The row's Pkey is matched against DeletedRecordId1, the column in which the
                // delete command stores the key.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_SelectConflictUpdatedRowsCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [Clu" +
                    "sterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors]" +
                    ", [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultipli" +
                    "er], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [I" +
                    "sRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [" +
                    "VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Created" +
                    "ByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200" +
                    "0ACD WHERE ([Pkey] = @Pkey)";
                // Returns the current server row for one Pkey, with the same 24 columns in the
                // same order as the incremental select commands, so it can be set beside the
                // client's version during conflict handling. It returns no row when the key no
                // longer exists in the table.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
                // Bound to the Pkey column of the client row whose change is being checked.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_SelectIncrementalInsertsCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [Clu" +
                    "sterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors]" +
                    ", [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultipli" +
                    "er], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [I" +
                    "sRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [" +
                    "VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Created" +
                    "ByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200" +
                    "0ACD WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_n" +
                    "ew_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByCli" +
                    "entId] is NULL))";
                // Selects rows whose CreatedOn lies in the half-open window (last anchor, new
                // anchor]. Example: with a last anchor of 10:00 and a new anchor of 11:00, a row
                // created at exactly 10:00 belonged to the previous window and is skipped, while a
                // row created at 11:00 is included. A row with a NULL CreatedOn matches neither
                // bound, so this command never returns it. Rows stamped by this client's own
                // inserts are excluded. Rows with a NULL CreatedByClientId are kept by the
                // explicit IS NULL test, because <> against NULL is never true.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
                // None of the three parameters is bound to a row column; the runtime supplies the
                // client id and both anchors.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                // @sync_new_received_anchor is the inclusive upper bound. When each sync's new
                // anchor becomes the next sync's last anchor, consecutive windows touch without
                // overlapping, so each CreatedOn falls in exactly one of them.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_SelectIncrementalDeletesCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                    "HERE (Tablename = \'tblEnterpriseConfig_Node_Attributes_SX2000ACD\') AND ([Deleted" +
                    "ByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sy" +
                    "nc_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
                // Tombstones are returned only when @sync_initialized = 1. On a client's first
                // sync, nothing is sent here, since that client has no rows yet that would need
                // deleting. The DeletedOn window is the same half-open (last, new] range used for
                // inserts. The client's own deletes are excluded, and because of SQL null
                // comparison, tombstones with a NULL DeletedByClientId are kept explicitly. The
                // tombstone Pkey is aliased back to Pkey so that it matches the key column of the
                // table.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
                // As with the other select commands, these parameters come from the runtime and
                // none is read from a row.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // @sync_initialized is a bit the runtime sets; the tombstone query returns nothing
                // unless it is 1.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                // These are the same two bounds as in the inserts command, applied here to
                // DeletedOn.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                
                // 
                // tblEnterpriseConfig_Node_Attributes_SX2000ACD_SelectIncrementalUpdatesCommand
                // 
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [Clu" +
                    "sterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors]" +
                    ", [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultipli" +
                    "er], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [I" +
                    "sRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [" +
                    "VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Created" +
                    "ByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200" +
                    "0ACD WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync" +
                    "_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([Modifi" +
                    "edByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
                // Updates require a ModifiedOn inside the window and a CreatedOn at or before the
                // last anchor. A row both created and changed within the same window is therefore
                // sent once, as an insert, and never again as an update. For example, with a
                // window of (10:00, 11:00], a row created at 10:30 and edited at 10:45 goes out as
                // an insert only. Rows last modified by this client are skipped, and rows with a
                // NULL ModifiedByClientId are included.
                // A row's creating client gets no insert, so it still receives other clients' edits as updates.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
                // These are the same three runtime-supplied values as in the inserts command. Both
                // commands must receive the same window, or a row could be sent both as an insert
                // and as an update, or as neither.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                // @sync_new_received_anchor caps ModifiedOn, so an edit made after it is picked up
                // by a later sync, in whose window it then falls.
                sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                // The caller receives the fully built adapter and owns it from here on; nothing in
                // this class keeps a reference to it.
                return sync_adapter_tblEnterpriseConfig_Node_Attributes_SX2000ACD_Adapter;
            }
    }
}
