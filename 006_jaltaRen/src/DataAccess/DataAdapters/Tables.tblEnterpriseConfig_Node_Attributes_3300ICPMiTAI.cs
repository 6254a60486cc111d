/*
 * Builds SqlDataAdapter objects for the tblEnterpriseConfig_Node tables and writes a DataTable's
 * pending row changes back to SQL Server. Each group of Update overloads follows one path. The
 * one-argument form builds an adapter on a fresh connection and disposes it afterwards. The
 * connection-and-transaction form binds the adapter to the caller's connection and transaction.
 * Both then reach the form that hands the table to the adapter. The adapter getters chain the same
 * way, filling in a new connection or a null transaction before reaching the overload that sets up
 * the commands, where insert and update share one upsert keyed on Pkey.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.DataAdapters
{
	public static partial class Tables
	{
        /// <summary>
        /// Takes its adapter from Get_tblEnterpriseConfig_NodeAdapter, then disposes both that
        /// adapter and the connection on its SelectCommand when the update ends or throws, so it
        /// suits callers that hold no connection of their own.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node(DataTable table)
        {
            var adapter = Get_tblEnterpriseConfig_NodeAdapter();
            // The using blocks unwind inner first, so the adapter is disposed before the
            // connection, and disposing the connection closes it even when Update throws part way.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblEnterpriseConfig_Node(table, adapter);
            }
        }

        /// <summary>
        /// Runs the update on the caller's connection and inside the caller's transaction, so the
        /// changes commit or roll back with the rest of that transaction; the connection is neither
        /// opened nor disposed here and stays the caller's to close.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            var adapter = Get_tblEnterpriseConfig_NodeAdapter(connection, transaction);
            Update_tblEnterpriseConfig_Node(table, adapter);
        }

        /// <summary>
        /// Shared end point of both overloads. SqlDataAdapter.Update walks the rows by RowState:
        /// Added rows run the InsertCommand, Modified rows the UpdateCommand, Deleted rows the
        /// DeleteCommand, and Unchanged rows are skipped. Each row that succeeds has its changes
        /// accepted, so a second call with no new edits sends nothing. A connection that starts
        /// closed is opened for the call and closed again afterwards.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node(DataTable table, SqlDataAdapter adapter)
        {
            // The first failing row throws and stops the walk; rows already sent stay written
            // unless the caller rolls back a transaction, and the failing row and those after it
            // keep their pending state.
            adapter.Update(table);
        }
		
        /// <summary>
        /// Builds the adapter on a new, unopened connection made from ConnectionUtilty's connection
        /// string, with no transaction; whoever takes it owns that connection and must dispose it,
        /// as the one-argument Update_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI does.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter()
        {
            return Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the given connection with no transaction. If that connection has an open local
        /// transaction, SqlClient rejects commands not enlisted in it, so such callers need the
        /// overload that takes the transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter(SqlConnection connection)
        {
            return Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter(connection, null);
        }
        /// <summary>
        /// Gets a configured data adapter with all four command types: Delete, Insert, Select and Update.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands share one connection and transaction, which is what lets a single
            // Update call run inside the caller's transaction; a non-null transaction has to
            // belong to that same connection or the commands fail when executed.
            var adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Reads the whole table with no filter, so Fill loads every row; its column list
            // matches the parameter lists below, so a filled table can be passed back to Update
            // without extra column mapping.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [MiTAIPort], [TrafficComportSettings], [HasACDHotDesking], [IPAddress_SCR1], [IPAddress_SCR2], [MaxMitaiMonitors], [ClusterIdDigits], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsInGdmMode], [PbxVersion], [MaxWorkTimerSeconds], [PrimaryNodeId] FROM [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI]";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Upsert rather than plain insert: if a row with @Pkey exists, every other column is
            // overwritten; otherwise a new row is inserted. Example: an Added DataRow whose Pkey
            // is already stored takes the UPDATE branch and affects one row. The adapter counts
            // that as success instead of failing on a duplicate key.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] SET [IsMDREnabled] = @IsMDREnabled, [SecondsToDelayOpen] = @SecondsToDelayOpen, [MaxMessagePerSecond] = @MaxMessagePerSecond, [FKAutoSyncMinutes] = @FKAutoSyncMinutes, [FKMiTAIRunTimeVersion] = @FKMiTAIRunTimeVersion, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationMiTAIIsConnected] = @RunSimulationMiTAIIsConnected, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [MiTAIPort] = @MiTAIPort, [TrafficComportSettings] = @TrafficComportSettings, [HasACDHotDesking] = @HasACDHotDesking, [IPAddress_SCR1] = @IPAddress_SCR1, [IPAddress_SCR2] = @IPAddress_SCR2, [MaxMitaiMonitors] = @MaxMitaiMonitors, [ClusterIdDigits] = @ClusterIdDigits, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsInGdmMode] = @IsInGdmMode, [PbxVersion] = @PbxVersion, [MaxWorkTimerSeconds] = @MaxWorkTimerSeconds, [PrimaryNodeId] = @PrimaryNodeId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] ([Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [MiTAIPort], [TrafficComportSettings], [HasACDHotDesking], [IPAddress_SCR1], [IPAddress_SCR2], [MaxMitaiMonitors], [ClusterIdDigits], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsInGdmMode], [PbxVersion], [MaxWorkTimerSeconds], [PrimaryNodeId]) VALUES (@Pkey, @IsMDREnabled, @SecondsToDelayOpen, @MaxMessagePerSecond, @FKAutoSyncMinutes, @FKMiTAIRunTimeVersion, @SMDRComportSettings, @ACDComportSettings, @ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationMiTAIIsConnected, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @MiTAIPort, @TrafficComportSettings, @HasACDHotDesking, @IPAddress_SCR1, @IPAddress_SCR2, @MaxMitaiMonitors, @ClusterIdDigits, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsInGdmMode, @PbxVersion, @MaxWorkTimerSeconds, @PrimaryNodeId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter binds by its source column name to the DataTable column of the same
            // name, so the table passed to Update needs columns named exactly like these; for
            // inserts the adapter reads the row's current values.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SecondsToDelayOpen", SqlDbType.Int, 4, "SecondsToDelayOpen"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxMessagePerSecond", SqlDbType.Int, 4, "MaxMessagePerSecond"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAutoSyncMinutes", SqlDbType.Int, 4, "FKAutoSyncMinutes"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMiTAIRunTimeVersion", SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));
            // For NVarChar parameters the size caps what is sent to the server: a string longer
            // than 250 characters reaches it as its first 250 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ACDComportSettings", SqlDbType.NVarChar, 250, "ACDComportSettings"));
            // The same cap applies across the string columns: ClusterID, ClusterIdDigits and
            // PrimaryNodeId at 7 characters, the two IP address columns and PbxVersion at 50,
            // CreatedBy and ModifiedBy at 255.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
            // FKNode, like Pkey and the two client id columns, is sent as a UniqueIdentifier; a
            // DBNull in this or any other column goes to the server as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationMiTAIIsConnected", SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MiTAIPort", SqlDbType.Int, 4, "MiTAIPort"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HasACDHotDesking", SqlDbType.Bit, 1, "HasACDHotDesking"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IPAddress_SCR1", SqlDbType.NVarChar, 50, "IPAddress_SCR1"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IPAddress_SCR2", SqlDbType.NVarChar, 50, "IPAddress_SCR2"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxMitaiMonitors", SqlDbType.Int, 4, "MaxMitaiMonitors"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClusterIdDigits", SqlDbType.NVarChar, 7, "ClusterIdDigits"));
            // CreatedOn and ModifiedOn are sent exactly as the row holds them, with nothing here
            // stamping times. The UPDATE branch also sets CreatedOn and CreatedBy, so the row's
            // values replace the stored ones.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsInGdmMode", SqlDbType.Bit, 1, "IsInGdmMode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PbxVersion", SqlDbType.NVarChar, 50, "PbxVersion"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxWorkTimerSeconds", SqlDbType.Int, 4, "MaxWorkTimerSeconds"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PrimaryNodeId", SqlDbType.NVarChar, 7, "PrimaryNodeId"));

            // Same upsert text as the InsertCommand, so a Modified row whose record was removed
            // from the table meanwhile is inserted again rather than reported as a concurrency
            // failure. @Pkey takes the row's current value. A row whose Pkey was edited in the
            // DataTable is therefore matched under its new key, and the record under the old key
            // is left in place.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] SET [IsMDREnabled] = @IsMDREnabled, [SecondsToDelayOpen] = @SecondsToDelayOpen, [MaxMessagePerSecond] = @MaxMessagePerSecond, [FKAutoSyncMinutes] = @FKAutoSyncMinutes, [FKMiTAIRunTimeVersion] = @FKMiTAIRunTimeVersion, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationMiTAIIsConnected] = @RunSimulationMiTAIIsConnected, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [MiTAIPort] = @MiTAIPort, [TrafficComportSettings] = @TrafficComportSettings, [HasACDHotDesking] = @HasACDHotDesking, [IPAddress_SCR1] = @IPAddress_SCR1, [IPAddress_SCR2] = @IPAddress_SCR2, [MaxMitaiMonitors] = @MaxMitaiMonitors, [ClusterIdDigits] = @ClusterIdDigits, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsInGdmMode] = @IsInGdmMode, [PbxVersion] = @PbxVersion, [MaxWorkTimerSeconds] = @MaxWorkTimerSeconds, [PrimaryNodeId] = @PrimaryNodeId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] ([Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [MiTAIPort], [TrafficComportSettings], [HasACDHotDesking], [IPAddress_SCR1], [IPAddress_SCR2], [MaxMitaiMonitors], [ClusterIdDigits], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [IsInGdmMode], [PbxVersion], [MaxWorkTimerSeconds], [PrimaryNodeId]) VALUES (@Pkey, @IsMDREnabled, @SecondsToDelayOpen, @MaxMessagePerSecond, @FKAutoSyncMinutes, @FKMiTAIRunTimeVersion, @SMDRComportSettings, @ACDComportSettings, @ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationMiTAIIsConnected, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @MiTAIPort, @TrafficComportSettings, @HasACDHotDesking, @IPAddress_SCR1, @IPAddress_SCR2, @MaxMitaiMonitors, @ClusterIdDigits, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @IsInGdmMode, @PbxVersion, @MaxWorkTimerSeconds, @PrimaryNodeId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These parameters mirror the InsertCommand list one for one; a column added to the
            // statement needs a parameter in both lists, and an entry in the SELECT, to keep all
            // three in step.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SecondsToDelayOpen", SqlDbType.Int, 4, "SecondsToDelayOpen"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxMessagePerSecond", SqlDbType.Int, 4, "MaxMessagePerSecond"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAutoSyncMinutes", SqlDbType.Int, 4, "FKAutoSyncMinutes"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMiTAIRunTimeVersion", SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ACDComportSettings", SqlDbType.NVarChar, 250, "ACDComportSettings"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationMiTAIIsConnected", SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiTAIPort", SqlDbType.Int, 4, "MiTAIPort"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HasACDHotDesking", SqlDbType.Bit, 1, "HasACDHotDesking"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IPAddress_SCR1", SqlDbType.NVarChar, 50, "IPAddress_SCR1"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IPAddress_SCR2", SqlDbType.NVarChar, 50, "IPAddress_SCR2"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxMitaiMonitors", SqlDbType.Int, 4, "MaxMitaiMonitors"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClusterIdDigits", SqlDbType.NVarChar, 7, "ClusterIdDigits"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsInGdmMode", SqlDbType.Bit, 1, "IsInGdmMode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PbxVersion", SqlDbType.NVarChar, 50, "PbxVersion"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxWorkTimerSeconds", SqlDbType.Int, 4, "MaxWorkTimerSeconds"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PrimaryNodeId", SqlDbType.NVarChar, 7, "PrimaryNodeId"));

            // Deletes by key alone, with no check on the other columns. If no stored row has that
            // Pkey, the command affects zero rows and SqlDataAdapter.Update raises a
            // DBConcurrencyException for that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // For Deleted rows the adapter reads @Pkey from the original row version, since a
            // deleted DataRow has no current values.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The adapter is returned with its connection still closed; Fill and Update open a
            // closed connection themselves and close it again when they finish.
            return adapter;
        }

        /// <summary>
        /// Same pattern as the tblEnterpriseConfig_Node overload, using the adapter built above: a
        /// private connection is made for this call and disposed with the adapter when Update
        /// returns or throws. With no transaction each upsert or delete commits on its own, so a
        /// failure part way leaves the earlier rows written.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI(DataTable table)
        {
            var adapter = Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI(table, adapter);
            }
        }

        /// <summary>
        /// Passes the caller's connection and transaction through to every command; committing,
        /// rolling back and closing stay with the caller.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            var adapter = Get_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIAdapter(connection, transaction);
            Update_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI(table, adapter);
        }

        /// <summary>
        /// Worked case: a table holding one Added, one Modified and one Deleted row sends three
        /// statements, two upserts and one DELETE. After success all three are accepted, and the
        /// deleted row leaves the DataTable.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
		
        /// <summary>
        /// Creates a new connection from ConnectionUtilty's connection string and passes it, with a
        /// null transaction, to the Exchange adapter overload that takes a connection and a
        /// transaction; the caller owns the returned connection.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter()
        {
            return Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the caller's connection with a null transaction, handed to the same
        /// connection-and-transaction overload.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter(SqlConnection connection)
        {
            return Get_tblEnterpriseConfig_Node_Attributes_ExchangeAdapter(connection, null);
        }
    }  
}
