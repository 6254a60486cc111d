/*
 * Builds and runs a SqlDataAdapter that reads and writes every row of
 * tblEnterpriseConfig_Node_Attributes_SX200RT. The adapter's four commands share the caller's
 * connection and transaction. The insert and update commands both run the same upsert batch keyed
 * on Pkey. The Update overloads all end in a single adapter.Update call, differing only in whether
 * they build a connection and dispose it afterward. Two Callator5000 getters supply a default
 * connection string or a null transaction and hand off to the two-argument overload of that name.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Returns a new adapter whose commands are bound to the given connection and transaction;
        /// it neither opens the connection nor runs anything. The transaction may be null, but if
        /// it is not, it must belong to the same connection or the commands fail when executed.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter ret = new SqlDataAdapter();
            
            // All four commands are created first so the blocks below can set them up in any
            // order.
            ret.SelectCommand = new SqlCommand();
            ret.InsertCommand = new SqlCommand();
            ret.UpdateCommand = new SqlCommand();
            ret.DeleteCommand = new SqlCommand();

			// No WHERE clause, so a Fill loads the whole table. There is no ORDER BY, so row order
			// is whatever the server returns.
			ret.SelectCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200RT";
			ret.SelectCommand.CommandType = CommandType.Text;
			ret.SelectCommand.Connection = connection;
			// Each command gets the same connection and transaction, so one Update call's inserts,
			// updates and deletes all join the caller's transaction when one is given.
			ret.SelectCommand.Transaction = transaction;
			
			// An upsert rather than a plain INSERT: if a row with this Pkey already exists, it is
			// overwritten instead of causing a key violation. For example, an Added row whose Pkey
			// is already stored updates that stored row.
			ret.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX200RT] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX200RT] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [ClusterID] = @ClusterID, [Is24HourClockFormat] = @Is24HourClockFormat, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX200RT] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ACDComportSettings, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @TrafficComportSettings, @ClusterID, @Is24HourClockFormat, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			ret.InsertCommand.CommandType = CommandType.Text;
			ret.InsertCommand.Connection = connection;
			ret.InsertCommand.Transaction = transaction;
			// The fourth argument is the DataTable source column. During Update, each parameter
			// takes its value from that column of the row being saved.
			ret.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@ACDComportSettings", SqlDbType.NVarChar, 250, "ACDComportSettings"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			// ClusterID is declared as NVarChar of size 7, against 250 for the port-settings
			// strings and 255 for CreatedBy and ModifiedBy. These sizes should match the table's
			// column definitions.
			ret.InsertCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@Is24HourClockFormat", SqlDbType.Bit, 1, "Is24HourClockFormat"));
			// The audit columns CreatedOn, CreatedBy, CreatedByClientId and their Modified
			// counterparts are written exactly as the DataTable holds them. Nothing here stamps
			// times or users, so the caller must fill them.
			ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// The same text as the insert command, so a Modified row whose Pkey no longer exists
			// in the table is inserted again rather than being lost. The WHERE clause uses the
			// row's current Pkey, so editing Pkey in a row writes a row under the new key and
			// leaves the old one untouched.
			ret.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX200RT] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX200RT] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [ClusterID] = @ClusterID, [Is24HourClockFormat] = @Is24HourClockFormat, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX200RT] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ACDComportSettings, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @TrafficComportSettings, @ClusterID, @Is24HourClockFormat, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			ret.UpdateCommand.CommandType = CommandType.Text;
			ret.UpdateCommand.Connection = connection;
			ret.UpdateCommand.Transaction = transaction;
			// This parameter list must match the insert list name for name, because both commands
			// run the same SQL text.
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@ACDComportSettings", SqlDbType.NVarChar, 250, "ACDComportSettings"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@FileAllACDStreamRedundantEvents", SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@Is24HourClockFormat", SqlDbType.Bit, 1, "Is24HourClockFormat"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			
			// Deletes by Pkey alone, with no check on other columns. A Deleted row whose key is
			// already gone affects zero rows, which makes adapter.Update throw a
			// DBConcurrencyException.
			ret.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX200RT] WHERE [Pkey] = @Pkey";
			ret.DeleteCommand.CommandType = CommandType.Text;
			ret.DeleteCommand.Connection = connection;
			ret.DeleteCommand.Transaction = transaction;
			ret.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The caller owns the returned adapter and its connection, and is responsible for
			// disposing them.
			return ret;
		}
		
        /// <summary>
        /// Saves the table's pending changes using an adapter from the parameterless overload. It
        /// then disposes both that adapter and its connection, so nothing outlives the call.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX200RT(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter();
            // The using blocks release the connection even if Update throws. The adapter is
            // disposed first and its connection second.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblEnterpriseConfig_Node_Attributes_SX200RT(table, adapter);
            }
        }

        /// <summary>
        /// Saves pending changes through the caller's connection and transaction without disposing
        /// either. This lets several tables be saved in one transaction that the caller commits or
        /// rolls back.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX200RT(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter(connection, transaction);
            Update_tblEnterpriseConfig_Node_Attributes_SX200RT(table, adapter);
        }

        /// <summary>
        /// Shared endpoint of the other two overloads. Any adapter passed in here decides the SQL
        /// that runs.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX200RT(DataTable table, SqlDataAdapter adapter)
        {
            // Routes each row by its RowState: Added rows go to InsertCommand, Modified rows to
            // UpdateCommand and Deleted rows to DeleteCommand; Unchanged rows are skipped. By
            // default, saved rows are marked Unchanged afterward. A closed connection is opened
            // for the call and closed again.
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new connection from ConnectionUtilty.GetConnectionString() with no
        /// transaction. The caller must dispose that connection, which it can reach through the
        /// returned adapter's commands.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter()
        {
            return Tables.Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the caller's connection with a null transaction. This only works while that
        /// connection has no open transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter(SqlConnection connection)
        {
            return Tables.Get_tblEnterpriseConfig_Node_Attributes_Callator5000Adapter(connection, null);
        }
    }
}
