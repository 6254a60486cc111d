/*
 * Builds a SqlDataAdapter that maps a DataTable to the
 * tblEnterpriseConfig_Node_Attributes_SX2000MiTAI table and writes the table's pending row changes
 * back to the database. The adapter factory sets up a parameterless SELECT of all 31 columns, one
 * upsert statement used for both added and modified rows, and a delete keyed on Pkey, all bound to
 * one connection and optional transaction. The three Update overloads all end in the one that
 * calls SqlDataAdapter.Update. The first builds its own adapter and disposes it with its
 * connection, the second uses a caller-owned connection and transaction, and the third takes a
 * ready adapter. The last two methods forward to the SX2000UCD adapter factory with a null
 * transaction.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		
		/// <summary>
		/// All four commands share the given connection and transaction, so every statement that
		/// one Update call runs joins the same transaction when one is passed. A null transaction
		/// leaves the commands without one. Nothing here opens the connection; SqlDataAdapter.Fill
		/// and Update open a closed connection for the call and close it again afterward. Only the
		/// insert, update and delete commands get parameters, because the SELECT has no WHERE
		/// clause and always reads every row.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			//Create Instance of DataAdapter
			SqlDataAdapter dataAdapter = new SqlDataAdapter();
			//Create Instances of Commands
			dataAdapter.SelectCommand = new SqlCommand(); dataAdapter.InsertCommand = new SqlCommand(); dataAdapter.UpdateCommand = new SqlCommand(); dataAdapter.DeleteCommand = new SqlCommand();
			//Set Command Texts
  			dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [MiTAIPort], [MiTAIIP], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000MiTAI";
			// The insert text is a full upsert, not a plain INSERT. If a row with the same Pkey
			// already exists, its other 30 columns are overwritten. For example, adding a row
			// locally whose Pkey was already saved updates that stored row instead of failing on a
			// duplicate key. Pkey itself is never in the SET list, so the key is only matched,
			// never changed.
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] SET [IsMDREnabled] = @IsMDREnabled, [SecondsToDelayOpen] = @SecondsToDelayOpen, [MaxMessagePerSecond] = @MaxMessagePerSecond, [FKAutoSyncMinutes] = @FKAutoSyncMinutes, [FKMiTAIRunTimeVersion] = @FKMiTAIRunTimeVersion, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationMiTAIIsConnected] = @RunSimulationMiTAIIsConnected, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [IsRedundencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingState] = @CalcRingState, [MiTAIPort] = @MiTAIPort, [MiTAIIP] = @MiTAIIP, [TrafficComportSettings] = @TrafficComportSettings, [VT100Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] ([Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [MiTAIPort], [MiTAIIP], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SecondsToDelayOpen, @MaxMessagePerSecond, @FKAutoSyncMinutes, @FKMiTAIRunTimeVersion, @SMDRComportSettings, @ACDComportSettings, @ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationMiTAIIsConnected, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @IsRedundencyEnabled, @RedundantIP, @CalcRingState, @MiTAIPort, @MiTAIIP, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
		// The update text is identical to the insert text. A Modified row whose Pkey no longer
		// exists in the table is inserted again rather than affecting zero rows. Because of this,
		// the adapter never raises a concurrency error for a missing row on update. No
		// original-value check is made, so the last writer wins on every column.
		dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] SET [IsMDREnabled] = @IsMDREnabled, [SecondsToDelayOpen] = @SecondsToDelayOpen, [MaxMessagePerSecond] = @MaxMessagePerSecond, [FKAutoSyncMinutes] = @FKAutoSyncMinutes, [FKMiTAIRunTimeVersion] = @FKMiTAIRunTimeVersion, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationMiTAIIsConnected] = @RunSimulationMiTAIIsConnected, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [IsRedundencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingState] = @CalcRingState, [MiTAIPort] = @MiTAIPort, [MiTAIIP] = @MiTAIIP, [TrafficComportSettings] = @TrafficComportSettings, [VT100Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] ([Pkey], [IsMDREnabled], [SecondsToDelayOpen], [MaxMessagePerSecond], [FKAutoSyncMinutes], [FKMiTAIRunTimeVersion], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationMiTAIIsConnected], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [MiTAIPort], [MiTAIIP], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SecondsToDelayOpen, @MaxMessagePerSecond, @FKAutoSyncMinutes, @FKMiTAIRunTimeVersion, @SMDRComportSettings, @ACDComportSettings, @ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationMiTAIIsConnected, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @IsRedundencyEnabled, @RedundantIP, @CalcRingState, @MiTAIPort, @MiTAIIP, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			// Deleting a Pkey that is not in the table affects zero rows. SqlDataAdapter.Update
			// treats a zero row count as a concurrency failure and throws DBConcurrencyException
			// unless ContinueUpdateOnError is set on the adapter.
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX2000MiTAI] WHERE [Pkey] = @Pkey";
			//Set CommandTypes
			dataAdapter.SelectCommand.CommandType = CommandType.Text; dataAdapter.InsertCommand.CommandType = CommandType.Text;dataAdapter.UpdateCommand.CommandType = CommandType.Text;dataAdapter.DeleteCommand.CommandType = CommandType.Text;
			//Set Connections
			dataAdapter.SelectCommand.Connection = connection;dataAdapter.InsertCommand.Connection = connection;dataAdapter.UpdateCommand.Connection = connection;dataAdapter.DeleteCommand.Connection = connection;
			//Set Transactions
			dataAdapter.SelectCommand.Transaction = transaction;dataAdapter.InsertCommand.Transaction = transaction;dataAdapter.UpdateCommand.Transaction = transaction;dataAdapter.DeleteCommand.Transaction = transaction;
			//Create Parameter Collections
			dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SecondsToDelayOpen", SqlDbType.Int, 4, "SecondsToDelayOpen"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxMessagePerSecond", SqlDbType.Int, 4, "MaxMessagePerSecond"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAutoSyncMinutes", SqlDbType.Int, 4, "FKAutoSyncMinutes"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMiTAIRunTimeVersion", SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ACDComportSettings", SqlDbType.NVarChar, 250, "ACDComportSettings"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationMiTAIIsConnected", SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Int, 4, "RunInSimulationMode"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsRedundencyEnabled", SqlDbType.Bit, 1, "IsRedundencyEnabled"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RedundantIP", SqlDbType.NVarChar, 50, "RedundantIP"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MiTAIPort", SqlDbType.Int, 4, "MiTAIPort"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MiTAIIP", SqlDbType.NVarChar, 255, "MiTAIIP"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@VT100Connection", SqlDbType.NVarChar, 250, "VT100Connection"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// These parameters mirror the insert parameters one for one, since both commands run
			// the same SQL and need every placeholder bound. Each SourceColumn must match a
			// DataTable column name exactly, or Update cannot fill the value. The explicit sizes
			// limit what is sent for string parameters. For example, a ClusterID of 9 characters
			// is sent as its first 7 characters, and RedundantIP is limited to 50.
			dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SecondsToDelayOpen", SqlDbType.Int, 4, "SecondsToDelayOpen"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxMessagePerSecond", SqlDbType.Int, 4, "MaxMessagePerSecond"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAutoSyncMinutes", SqlDbType.Int, 4, "FKAutoSyncMinutes"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMiTAIRunTimeVersion", SqlDbType.Int, 4, "FKMiTAIRunTimeVersion"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ACDComportSettings", SqlDbType.NVarChar, 250, "ACDComportSettings"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationMiTAIIsConnected", SqlDbType.Bit, 1, "RunSimulationMiTAIIsConnected"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Int, 4, "RunInSimulationMode"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsRedundencyEnabled", SqlDbType.Bit, 1, "IsRedundencyEnabled"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RedundantIP", SqlDbType.NVarChar, 50, "RedundantIP"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiTAIPort", SqlDbType.Int, 4, "MiTAIPort"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MiTAIIP", SqlDbType.NVarChar, 255, "MiTAIIP"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@VT100Connection", SqlDbType.NVarChar, 250, "VT100Connection"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// The delete command binds only @Pkey, because the row is matched by key alone and the
			// other column values are not compared.
			dataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			//Return Adapter
			return dataAdapter;
		}

		/// <summary>
		/// Self-contained overload: it gets an adapter from the parameterless factory overload and
		/// runs the update without any caller-supplied transaction. Each row change is therefore
		/// sent as its own statement, with no surrounding transaction. A failure partway leaves the
		/// rows already sent saved in the database.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI(DataTable table)
		{
			// The parameterless factory overload decides which connection is used; this method
			// passes no connection of its own.
			SqlDataAdapter dataAdapter = Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter();
			// Disposing the SelectCommand's connection here works because the factory gives all
			// four commands the same connection. Both using blocks run even if Update throws, so
			// the adapter is disposed first and the connection last.
			using (dataAdapter.SelectCommand.Connection)
			using (dataAdapter)
			{
				// Delegates to the adapter overload, so the actual row processing is the same for
				// all three update entry points.
				Update_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI(table, dataAdapter);
			}
		}

		/// <summary>
		/// The caller owns the connection and the transaction. Nothing is disposed, committed or
		/// rolled back here, so the caller must commit or roll back after this returns or throws.
		/// The transaction must belong to the same connection, or SqlClient rejects the commands
		/// when they run.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// A new adapter is built on each call, and it is not disposed when the call ends. The
			// connection stays usable for the caller's later work.
			SqlDataAdapter dataAdapter = Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter(connection, transaction);
			// Row changes run inside the caller's transaction, so a rollback by the caller also
			// undoes the upserts and deletes made here.
			Update_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI(table, dataAdapter);
		}

		/// <summary>
		/// Core overload that the other two call. The adapter must already carry working insert,
		/// update and delete commands, and the table's column names must match their SourceColumn
		/// values.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000MiTAI(DataTable table, SqlDataAdapter adapter)
		{
			// SqlDataAdapter.Update walks the rows by RowState. It runs the insert command for
			// Added rows, the update command for Modified rows and the delete command for Deleted
			// rows. Unchanged rows are skipped. Each row that succeeds is accepted, so a second
			// call with no new edits sends nothing. An exception stops the loop, and rows not yet
			// reached keep their pending state.
			adapter.Update(table);
		}


		/// <summary>
		/// Convenience overload that builds a fresh SqlConnection from
		/// ConnectionUtilty.GetConnectionString and passes a null transaction. The caller receives
		/// the adapter and becomes responsible for disposing that connection.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter()
		{
			// The new connection is created unopened here; whichever later operation runs the
			// adapter's commands opens it.
			return Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Forwards a caller-supplied connection with no transaction, for use when the statements
		/// should run outside any explicit transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter(SqlConnection connection)
		{
			// Passing null here gives the same result as the two-argument overload's handling of a
			// missing transaction.
			return Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter(connection, null);
		}
    }
}
