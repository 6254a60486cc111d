/*
 * Builds and runs a SqlDataAdapter that reads and saves the whole
 * tblEnterpriseConfig_Node_Attributes_Callator5000 table, keyed by the uniqueidentifier Pkey
 * column. One factory attaches a single connection and transaction to all four commands, and every
 * save overload funnels into adapter.Update. The insert and update commands carry the same upsert
 * batch, so a row is written whether or not its Pkey is already stored. The save overloads differ
 * only in who supplies, and who disposes, the connection. The last two methods give the site
 * table's adapter factory defaults for a missing connection or transaction.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
		public partial class Tables
	{
					/// <summary>
					/// Creates an adapter whose select, insert, update and delete commands all
					/// share the given connection and transaction. If that connection has a pending
					/// local transaction, the same transaction must be passed here, or SqlClient
					/// rejects the commands when they run. A null transaction suits a connection
					/// with no open transaction.
					/// </summary>
					public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter(SqlConnection connection, SqlTransaction transaction)
			{
				SqlDataAdapter adapter = new SqlDataAdapter();
				adapter.SelectCommand = new SqlCommand();
				adapter.InsertCommand = new SqlCommand();
				adapter.UpdateCommand = new SqlCommand();
				adapter.DeleteCommand = new SqlCommand();

				// The select has no WHERE clause, so a Fill through this adapter loads every row
				// of the table.
				adapter.SelectCommand.CommandText = "SELECT [Pkey], [ConnectionString], [GatewayID], [FileAllACDStreamRedundantEvents], [IgnoreStreamSequenceNumberErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_Callator5000";
				adapter.SelectCommand.CommandType = CommandType.Text;
				adapter.SelectCommand.Connection = connection;
				adapter.SelectCommand.Transaction = transaction;

				// The insert is an upsert keyed on Pkey. If a row marked Added has a Pkey already
				// in the table, the IF EXISTS branch overwrites that row instead of failing on a
				// duplicate key. Either branch affects exactly one row, which keeps adapter.Update
				// from treating the write as a concurrency failure.
				adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_Callator5000] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_Callator5000] SET [ConnectionString] = @ConnectionString, [GatewayID] = @GatewayID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreStreamSequenceNumberErrors] = @IgnoreStreamSequenceNumberErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_Callator5000] ([Pkey], [ConnectionString], [GatewayID], [FileAllACDStreamRedundantEvents], [IgnoreStreamSequenceNumberErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @ConnectionString, @GatewayID, @FileAllACDStreamRedundantEvents, @IgnoreStreamSequenceNumberErrors, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
				adapter.InsertCommand.CommandType = CommandType.Text;
				adapter.InsertCommand.Connection = connection;
				adapter.InsertCommand.Transaction = transaction;
				// Each parameter takes its value from the DataTable column named in the last
				// argument, so the table's column names must match these names exactly. The sizes
				// of fixed types are their byte widths: 16 for uniqueidentifier, 4 for int, 1 for
				// bit and 8 for datetime.
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConnectionString", SqlDbType.NVarChar, 250, "ConnectionString"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@GatewayID", SqlDbType.NVarChar, 7, "GatewayID"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@IgnoreStreamSequenceNumberErrors", SqlDbType.Bit, 1, "IgnoreStreamSequenceNumberErrors"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
				adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

				// The update text matches the insert text. If a row marked Modified has had its
				// Pkey deleted from the table, it is inserted again rather than updating zero
				// rows.
				adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_Callator5000] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_Callator5000] SET [ConnectionString] = @ConnectionString, [GatewayID] = @GatewayID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreStreamSequenceNumberErrors] = @IgnoreStreamSequenceNumberErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_Callator5000] ([Pkey], [ConnectionString], [GatewayID], [FileAllACDStreamRedundantEvents], [IgnoreStreamSequenceNumberErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @ConnectionString, @GatewayID, @FileAllACDStreamRedundantEvents, @IgnoreStreamSequenceNumberErrors, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
				adapter.UpdateCommand.CommandType = CommandType.Text;
				adapter.UpdateCommand.Connection = connection;
				adapter.UpdateCommand.Transaction = transaction;
				// This parameter keeps the default Current source version, so the WHERE clause
				// matches on the row's present Pkey. If a caller changes Pkey in memory, the
				// update writes or inserts a row under the new key and leaves the row with the old
				// key in place.
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConnectionString", SqlDbType.NVarChar, 250, "ConnectionString"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@GatewayID", SqlDbType.NVarChar, 7, "GatewayID"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IgnoreStreamSequenceNumberErrors", SqlDbType.Bit, 1, "IgnoreStreamSequenceNumberErrors"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
				adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
				// The delete matches on Pkey alone. If the key is already gone, the command
				// affects zero rows, and adapter.Update then throws a DBConcurrencyException
				// unless ContinueUpdateOnError is set.
				adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_Callator5000] WHERE [Pkey] = @Pkey";
				adapter.DeleteCommand.CommandType = CommandType.Text;
				adapter.DeleteCommand.Connection = connection;
				adapter.DeleteCommand.Transaction = transaction;
				adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

				return adapter;
			}
			
			/// <summary>
			/// Builds an adapter from the parameterless factory and saves the table through it. The
			/// adapter and its connection live only for this one call.
			/// </summary>
			public static void Update_tblEnterpriseConfig_Node_Attributes_Callator5000(DataTable table)
			{
				SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter();
				// Disposes the connection held by the select command, then the adapter, once the
				// update returns or throws. That connection is the one the factory attached to
				// every command.
				using (adapter.SelectCommand.Connection)
				using (adapter)
				{
					Update_tblEnterpriseConfig_Node_Attributes_Callator5000(table, adapter);
				}
			}
			
			/// <summary>
			/// Saves inside the caller's connection and transaction and disposes nothing. The
			/// caller keeps ownership and decides whether the transaction commits or rolls back.
			/// </summary>
			public static void Update_tblEnterpriseConfig_Node_Attributes_Callator5000(DataTable table, SqlConnection connection, SqlTransaction transaction)
			{
				SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter(connection, transaction);
				Update_tblEnterpriseConfig_Node_Attributes_Callator5000(table, adapter);
			}
			
			/// <summary>
			/// adapter.Update runs the insert, update or delete command for each row in the Added,
			/// Modified or Deleted state and skips Unchanged rows. A closed connection is opened
			/// for the call and closed again afterwards. Rows that succeed are accepted, so calling
			/// again with no new edits writes nothing.
			/// </summary>
			public static void Update_tblEnterpriseConfig_Node_Attributes_Callator5000(DataTable table, SqlDataAdapter adapter)
			{
				adapter.Update(table);
			}
					/// <summary>
					/// Opens no connection here but creates a new SqlConnection from the configured
					/// connection string and passes no transaction. The caller must dispose that
					/// connection, for example through the adapter's SelectCommand.Connection.
					/// </summary>
					public static SqlDataAdapter Get_tblEnterpriseConfig_SiteAdapter()
			{
				return Get_tblEnterpriseConfig_SiteAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
			}
			
			/// <summary>
			/// Uses the caller's connection with no transaction. That suits a connection with no
			/// pending local transaction.
			/// </summary>
			public static SqlDataAdapter Get_tblEnterpriseConfig_SiteAdapter(SqlConnection connection)
			{
				return Get_tblEnterpriseConfig_SiteAdapter(connection, null);
			}
	}
}
