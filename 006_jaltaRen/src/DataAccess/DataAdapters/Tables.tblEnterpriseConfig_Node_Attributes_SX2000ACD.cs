/*
 * Builds SQL Server data adapters for the tblEnterpriseConfig_Node_Attributes_SX2000ACD table and
 * writes DataTable changes back through them. The two-argument getter sets up four commands on the
 * caller's connection and transaction: a select of all 24 columns, one insert-or-update statement
 * used for both added and modified rows, and a delete by Pkey. The three Update overloads all end
 * in the one that takes an adapter. The table-only form builds its own adapter and disposes it and
 * its connection afterwards, while the connection-and-transaction form leaves both to the caller.
 * The two SX2000MiTAI getters supply a new connection or a null transaction and pass them on to a
 * two-argument overload of the same name.
 */
#pragma warning disable 1591

namespace jaltaRen.DataAccess.DataAdapters
{
	
	/// <summary>
	///Represents the DataAdapters for the database</summary>
	public partial class Tables
	{
		/// <summary>
		///DataAdapter for jaltaRen_SuperSet.Common User Schema's table tblEnterpriseConfig_Node_Attributes_SX2000ACD.</summary>
		/// <param name="connection">The SqlConnection to be used for all SQL calls.</param>
		/// <param name="transaction">The SqlTransaction to be used for all SQL calls. If null, no transaction will be used.</param>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// The adapter holds four separate command objects. Each one below gets the same
			// connection and transaction, so a single Update call runs every statement it issues
			// in the same session.
			System.Data.SqlClient.SqlDataAdapter returnValue = new System.Data.SqlClient.SqlDataAdapter();
			returnValue.SelectCommand = new System.Data.SqlClient.SqlCommand();
			returnValue.InsertCommand = new System.Data.SqlClient.SqlCommand();
			returnValue.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			returnValue.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			// There is no WHERE clause and no parameters, so Fill loads every row of the table.
			// The column names here match the source column names of the parameters below one for
			// one. A DataTable filled through this command therefore has every column those
			// parameters read when saving.
			returnValue.SelectCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [ClusterID" +
				"], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNo" +
				"de], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [R" +
				"unSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [IsRedunde" +
				"ncyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Conn" +
				"ection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId" +
				"], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000ACD";
			returnValue.SelectCommand.CommandType = System.Data.CommandType.Text;
			
			// If transaction is null while the connection has a pending local transaction,
			// SqlClient refuses to run the command. If it is not null, it must belong to this same
			// connection.
			returnValue.SelectCommand.Connection = connection;
			returnValue.SelectCommand.Transaction = transaction;

			// The command is an upsert, not a plain insert. Example: a row with Pkey A is already
			// stored, and a new DataTable holds an Added row with Pkey A. IF EXISTS is true, so
			// the UPDATE branch runs and overwrites all 23 other columns, including CreatedOn and
			// CreatedBy, instead of failing on a duplicate key.
			returnValue.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX2000ACD] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000ACD] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [IsRedundencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [VT100Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000ACD] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ACDComportSettings, @ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @IsRedundencyEnabled, @RedundantIP, @CalcRingState, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			returnValue.InsertCommand.CommandType = System.Data.CommandType.Text;
			returnValue.InsertCommand.Connection = connection;
			returnValue.InsertCommand.Transaction = transaction;
			// Each parameter names its source column, so for every changed row Update copies that
			// column's value into the parameter before running the command. The 16 is the byte
			// size of a uniqueidentifier.
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
			// For NVarChar the size counts characters, and strings longer than the size set here
			// are cut to it by the parameter. A change to this column width therefore has to be
			// made here and in the update parameter list too.
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
			// ClusterID is limited to 7 characters, far shorter than the other text columns.
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			// The four RunSimulation values are plain 4-byte ints, including the start and end
			// times. Any conversion from a time value has to happen before the row reaches this
			// adapter.
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
			// These are SqlDbType.DateTime parameters. A row value outside the SQL datetime range,
			// such as DateTime.MinValue, makes the command fail when it runs.
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			// A DBNull in the row's column is sent as NULL. Whether the table accepts that is
			// decided by the database.
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			returnValue.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// This text is identical to InsertCommand. So a Modified row whose record has been
			// deleted from the database in the meantime is inserted again instead of being
			// reported. The WHERE clause uses the row's current Pkey, so editing Pkey in the
			// DataTable writes under the new key and leaves the record under the old key in place.
			returnValue.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX2000ACD] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000ACD] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ACDComportSettings] = @ACDComportSettings, [ClusterID] = @ClusterID, [FileAllACDStreamRedundantEvents] = @FileAllACDStreamRedundantEvents, [IgnoreACDRTSeqErrorsAsRecordErrors] = @IgnoreACDRTSeqErrorsAsRecordErrors, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [IsRedundencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [VT100Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000ACD] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [ACDComportSettings], [ClusterID], [FileAllACDStreamRedundantEvents], [IgnoreACDRTSeqErrorsAsRecordErrors], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ACDComportSettings, @ClusterID, @FileAllACDStreamRedundantEvents, @IgnoreACDRTSeqErrorsAsRecordErrors, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @IsRedundencyEnabled, @RedundantIP, @CalcRingState, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			returnValue.UpdateCommand.CommandType = System.Data.CommandType.Text;
			returnValue.UpdateCommand.Connection = connection;
			returnValue.UpdateCommand.Transaction = transaction;
			// The parameter list has to be built a second time. A SqlParameter can belong to only
			// one parameter collection, and adding the insert command's objects here would throw.
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDComportSettings", System.Data.SqlDbType.NVarChar, 250, "ACDComportSettings"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FileAllACDStreamRedundantEvents", System.Data.SqlDbType.Bit, 1, "FileAllACDStreamRedundantEvents"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreACDRTSeqErrorsAsRecordErrors", System.Data.SqlDbType.Bit, 1, "IgnoreACDRTSeqErrorsAsRecordErrors"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			returnValue.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Only the key is used, so a Deleted row is removed whatever its other columns hold.
			// If no record matches, the statement affects zero rows, and DataAdapter.Update
			// reports that as a DBConcurrencyException.
			returnValue.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX2000ACD] WHERE [Pkey] = @Pkey";
			returnValue.DeleteCommand.CommandType = System.Data.CommandType.Text;
			returnValue.DeleteCommand.Connection = connection;
			returnValue.DeleteCommand.Transaction = transaction;
			// This is the only parameter the delete needs. The other 23 columns of a Deleted row
			// are never read.
			returnValue.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The connection is returned unopened and is not owned by the adapter. Fill and Update
			// open a closed connection for the length of the call and close it again. Disposing
			// the adapter does not dispose the connection, which is why the table-only Update
			// disposes the connection on its own.
			return returnValue;
		}

        /// <summary>
        ///DataAdapter for jaltaRen_SuperSet.Common User Schema's table tblEnterpriseConfig_Node_Attributes_SX2000ACD.  This method will call Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter and update the database with the resulting adapter.</summary>
        /// <param name="table">The DataTable (either typed or untyped) used to update the database.</param>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000ACD(System.Data.DataTable table)
        {
            // Instantiate an DataAdapter (will enlist it in a newly created connection).
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter();

            // Call our overloaded version of Update
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Update walks the table's rows. Added rows run the InsertCommand, Modified rows
                // the UpdateCommand and Deleted rows the DeleteCommand, while unchanged rows are
                // skipped. Each row that is saved has its changes accepted. If a row fails, the
                // remaining rows are not sent, and whether the earlier rows stay written depends
                // on the transaction the commands carry. Both using blocks end after this call
                // even when it throws. The adapter is disposed first, then the connection taken
                // from the select command, which is the connection all four commands share.
                Update_tblEnterpriseConfig_Node_Attributes_SX2000ACD(table, adapter);
            }
        }

        /// <summary>
        ///DataAdapter for jaltaRen_SuperSet.Common User Schema's table tblEnterpriseConfig_Node_Attributes_SX2000ACD.  This method will call Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter and update the database with the resulting adapter.</summary>
        /// <param name="table">The DataTable (either typed or untyped) used to update the database.</param>
        /// <param name="connection">The SqlConnection to be used for all SQL calls.</param>
        /// <param name="transaction">The SqlTransaction to be used for all SQL calls. If null, no transaction will be used.</param>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000ACD(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Instantiate an DataAdapter
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter(connection, transaction);

            // Call our overloaded version of Update
            Update_tblEnterpriseConfig_Node_Attributes_SX2000ACD(table, adapter);
        }

        /// <summary>
        ///DataAdapter for jaltaRen_SuperSet.Common User Schema's table tblEnterpriseConfig_Node_Attributes_SX2000ACD.  This method will call adapter.Update(table).</summary>
        /// <param name="table">The DataTable (either typed or untyped) used to update the database.</param>
        /// <param name="adapter">The SqlDataAdapter being used to update the table.</param>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000ACD(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Update the database using the supplied DataAdapter.
            adapter.Update(table);
        }

		/// <summary>
		///DataAdapter for jaltaRen_SuperSet.Common User Schema's table tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.</summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter()
		{
			// A new, unopened connection is built from ConnectionUtilty.GetConnectionString() for
			// each call. Whoever receives the adapter owns that connection and must dispose it, as
			// the table-only Update above does. A null transaction means the commands run without
			// one.
			return Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), (System.Data.SqlClient.SqlTransaction)null);
		}

		/// <summary>
		///DataAdapter for jaltaRen_SuperSet.Common User Schema's table tblEnterpriseConfig_Node_Attributes_SX2000MiTAI.</summary>
		/// <param name="connection">The SqlConnection to be used for all SQL calls.</param>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			// The caller's connection is used as is and stays the caller's to open, close and
			// dispose. Passing null for the transaction makes execution fail if this connection
			// already has a pending local transaction.
			return Get_tblEnterpriseConfig_Node_Attributes_SX2000MiTAIAdapter(connection, (System.Data.SqlClient.SqlTransaction)null);
		}



	}
}

#pragma warning restore 1591
