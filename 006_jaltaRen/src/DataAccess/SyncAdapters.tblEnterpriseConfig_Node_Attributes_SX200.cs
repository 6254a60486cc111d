/*
 * Builds the Sync Services for ADO.NET server-side adapter that maps the SQL Server table
 * tblEnterpriseConfig_Node_Attributes_SX200 onto eight parameterized text commands. Three commands
 * apply client changes (insert, update and delete). Two fetch the server's copy of a row after an
 * apply reports a conflict. Three select the changes a client should download between two datetime
 * anchors. Deleted rows are recorded in tblConfig_DeleteTracking, which the delete-conflict and
 * incremental-delete queries read back. Every client-id filter pairs <> with an IS NULL test,
 * because comparing a NULL client id with <> gives unknown and such a row would otherwise never be
 * sent.
 */
using System;

    
namespace jaltaRen.DataAccess 
{
	public partial class SyncAdapters
	{
public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter()
		{
			// The table name appears in TableName, in the SQL of every command, and as the string
			// literal that the delete, delete-conflict and incremental-delete statements compare
			// with the Tablename column of tblConfig_DeleteTracking. Renaming the table means
			// changing all of these together. Otherwise tracked deletes stop matching, so they are
			// neither found as conflicts nor sent to clients. Each command is created as a
			// SqlCommand but stored through IDbCommand, and SqlParameter objects are added to it.
			Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter0;
			// tblEnterpriseConfig_Node_Attributes_SX200Adapter
			syncAdapter0 = new Microsoft.Synchronization.Data.Server.SyncAdapter ();
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).TableName = "tblEnterpriseConfig_Node_Attributes_SX200";
			// Command  - InsertCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX200] ([Pkey], [IsMDREnabled" +
				"], [SMDRComportSettings], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimul" +
				"ationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [" +
				"RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is" +
				"24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Create" +
				"dByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSe" +
				"ttings, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMult" +
				"iplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @Ca" +
				"lcRingState, @TrafficComportSettings, @ClusterID, @Is24HourClockFormat, @Created" +
				"On, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) S" +
				"ET @sync_row_count = @@rowcount;";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Is24HourClockFormat", System.Data.SqlDbType.Bit, 1, "Is24HourClockFormat"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// Receives @@rowcount after the INSERT, so it reads 1 after a successful single-row
			// insert, and the runtime reads it to judge whether the apply succeeded. The insert
			// fills CreatedByClientId from the session's @sync_client_id rather than from the row.
			// ModifiedByClientId comes from the row's own column. For example, a row uploaded by
			// client A is stored with CreatedByClientId = A. That value later keeps the row out of
			// A's own incremental-inserts download, while other clients still receive it.
			System.Data.SqlClient.SqlParameter p = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// Without Output direction the value assigned inside the SQL would not be copied back
			// to the parameter after execution, so the runtime would see no row count. The update
			// and delete commands declare the same name with their own parameter objects, because
			// a SqlParameter can belong to only one parameter collection at a time.
			p.Direction = System.Data.ParameterDirection.Output;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).InsertCommand.Parameters.Add(p);
			// Command  - UpdateCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_Attributes_SX200] SET [IsMDREnabled] = @IsMDRE" +
				"nabled, [SMDRComportSettings] = @SMDRComportSettings, [FKNode] = @FKNode, [RunSi" +
				"mulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSp" +
				"eedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTi" +
				"me] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [R" +
				"unInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [Tr" +
				"afficComportSettings] = @TrafficComportSettings, [ClusterID] = @ClusterID, [Is24" +
				"HourClockFormat] = @Is24HourClockFormat, [CreatedOn] = @CreatedOn, [CreatedBy] = " +
				"@CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByCli" +
				"entId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey]" +
				" = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_ancho" +
				"r)) SET @sync_row_count = @@rowcount";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Is24HourClockFormat", System.Data.SqlDbType.Bit, 1, "Is24HourClockFormat"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			// Row count for the conditional UPDATE. It matches only when the Pkey exists and
			// either @sync_force_write is 1 or the stored ModifiedOn is not later than
			// @sync_last_received_anchor. Example: with the anchor at 10:00, a server row modified
			// at 09:55 is overwritten and the count is 1. One modified at 10:05 is left alone and
			// the count is 0, which the runtime treats as a conflict. A missing Pkey also gives 0.
			// On success ModifiedByClientId becomes the session client id, and ModifiedOn takes
			// the uploaded row's value.
			System.Data.SqlClient.SqlParameter p1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// Output direction lets the @@rowcount assigned at the end of the UPDATE text be read
			// back after execution. With @sync_force_write = 1 the timestamp test is skipped, so
			// only a missing Pkey yields 0.
			p1.Direction = System.Data.ParameterDirection.Output;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).UpdateCommand.Parameters.Add(p1);
			// Command  - DeleteCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX200] WHERE ([Pkey] = @Pkey) " +
				"AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @" +
				"sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1" +
				"] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterpriseConfig_Node" +
				"_Attributes_SX200\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConf" +
				"ig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUE" +
				"S (\'tblEnterpriseConfig_Node_Attributes_SX200\', @Pkey, @sync_client_id) END ELSE" +
				" BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_" +
				"id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node_Attributes_SX200\') AND ([Delete" +
				"dRecordId1] = @Pkey) END END";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			// @sync_row_count is assigned immediately after the DELETE, before the tracking
			// statements run. That way it counts only rows removed from the data table, not the
			// tracking insert or update that follows. The tracking block runs only if the
			// delete matched a row. A refused delete (row count 0) therefore leaves the
			// tracking table untouched, and an existing entry for the same Pkey has its
			// DeletedByClientId and DeletedOn overwritten rather than duplicated.
			System.Data.SqlClient.SqlParameter p2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			// The delete uses the same guard as the update. A row changed on the server after
			// @sync_last_received_anchor is therefore kept unless @sync_force_write is 1, and this
			// output value is then 0. For such a Pkey the two conflict commands below can look up
			// the server's side. The updated-row query returns every column of the data table. The
			// deleted-row query returns DeletedRecordId1 and DeletedOn from
			// tblConfig_DeleteTracking, so the server's deletion time is available.
			p2.Direction = System.Data.ParameterDirection.Output;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).DeleteCommand.Parameters.Add(p2);
			// Command  - SelectConflictDeletedRowsCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablen" +
				"ame = \'tblEnterpriseConfig_Node_Attributes_SX200\') AND ([DeletedRecordId1] = @Pkey" +
				")";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Command  - SelectConflictUpdatedRowsCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [FKNode], [RunSimulationFor" +
				"ThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime]," +
				" [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSe" +
				"ttings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedO" +
				"n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCon" +
				"fig_Node_Attributes_SX200 WHERE ([Pkey] = @Pkey)";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Command  - SelectIncrementalInsertsCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [FKNode], [RunSimulationFor" +
				"ThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime]," +
				" [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSe" +
				"ttings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedO" +
				"n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCon" +
				"fig_Node_Attributes_SX200 WHERE (([CreatedOn] > @sync_last_received_anchor AND [" +
				"CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_" +
				"id OR [CreatedByClientId] is NULL))";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// Command  - SelectIncrementalDeletesCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
				"ERE (Tablename = \'tblEnterpriseConfig_Node_Attributes_SX200\') AND ([DeletedByClie" +
				"ntId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last" +
				"_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// Command  - SelectIncrementalUpdatesCommand
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [FKNode], [RunSimulationFor" +
				"ThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime]," +
				" [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSe" +
				"ttings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedO" +
				"n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseCon" +
				"fig_Node_Attributes_SX200 WHERE (([ModifiedOn] > @sync_last_received_anchor AND " +
				"[ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
				"([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is " +
				"NULL))";
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			((Microsoft.Synchronization.Data.Server.SyncAdapter)(syncAdapter0)).SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// The three download queries share a window that is open at the lower end and closed
			// at the upper end: a change counts when its timestamp is greater than
			// @sync_last_received_anchor and at most @sync_new_received_anchor. Example with the
			// window (10:00, 11:00]: a row created at 10:00 belonged to the previous window, and
			// one created at 11:00 is sent now. Rows created inside the window normally go out as
			// inserts. If the requesting client created such a row, the insert query skips it.
			// When another client then modified it, the update query sends it instead. Deletes are
			// returned only when @sync_initialized is 1.
			return syncAdapter0;
		}
	}
}
