/*
 * Builds and uses SQL Server data adapters for tblEnterpriseConfig_Node_Attributes_SX2000UCD, and
 * adds shortcuts that build adapters for the SX200RT table. One builder puts four text commands on
 * a single adapter. Select reads the whole table, Insert and Update both run the same upsert keyed
 * on Pkey, and Delete removes by Pkey. The Update overloads differ only in where the adapter comes
 * from: a freshly built one that is disposed afterwards, or one built on a caller's connection and
 * transaction. All of them end in the two-argument overload, which hands the DataTable to
 * SqlDataAdapter.Update.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {
        /// <summary>
        /// Builds a fresh adapter on each call. All four commands share the given connection and
        /// transaction, and nothing is opened or executed here. Passing a null transaction leaves
        /// the commands outside any transaction. The caller keeps ownership of the connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // All four command objects are created before any is configured, so the properties set
            // below never hit a null command.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // There is no WHERE clause, so a Fill reads every row. It returns 21 columns, the same
            // set that the insert and update parameters write back.
            dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ClusterID], [FKNode], [RunInSimulationMode], [RunSimulationStartTime], [RunSimulationEndTime], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000UCD";
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            // If the connection has an open transaction, each command must carry it, which is why
            // the same transaction is set on all four commands.
            dataAdapter.SelectCommand.Transaction = transaction;
            // Written as an upsert: if a row with @Pkey already exists it is updated, otherwise it
            // is inserted. For example, a DataTable row added with a Pkey that is already stored
            // overwrites the stored row, including CreatedOn and CreatedBy, instead of failing on
            // a duplicate key. Either branch affects one row, so the adapter sees the expected row
            // count.
            dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX2000UCD] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000UCD] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ClusterID] = @ClusterID, [FKNode] = @FKNode, [RunInSimulationMode] = @RunInSimulationMode, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [IsRedundencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [VT100Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000UCD] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [ClusterID], [FKNode], [RunInSimulationMode], [RunSimulationStartTime], [RunSimulationEndTime], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ClusterID, @FKNode, @RunInSimulationMode, @RunSimulationStartTime, @RunSimulationEndTime, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @IsRedundencyEnabled, @RedundantIP, @CalcRingState, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // Each parameter takes its value from the DataRow column named by its last argument.
            // The DataTable's column names must therefore match these strings. SqlClient binds by
            // parameter name, so the order of the Add calls does not matter.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            // The size arguments give the string lengths sent for each column: 250 here, 7 for
            // ClusterID, 50 for RedundantIP, 255 for the CreatedBy and ModifiedBy names. A schema
            // change needs the matching size changed in both parameter lists.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            // The four RunSimulation values are sent as plain 4-byte integers. This code applies
            // no unit or range to them.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
            // Both audit timestamps are sent as SQL datetime, which has a narrower range and
            // precision than .NET DateTime.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This is the same upsert text as the insert command. A Modified row whose Pkey no
            // longer exists in the table is therefore re-inserted rather than updating zero rows.
            dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX2000UCD] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000UCD] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [ClusterID] = @ClusterID, [FKNode] = @FKNode, [RunInSimulationMode] = @RunInSimulationMode, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [IsRedundencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [VT100Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000UCD] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [ClusterID], [FKNode], [RunInSimulationMode], [RunSimulationStartTime], [RunSimulationEndTime], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [IsRedundencyEnabled], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @ClusterID, @FKNode, @RunInSimulationMode, @RunSimulationStartTime, @RunSimulationEndTime, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @IsRedundencyEnabled, @RedundantIP, @CalcRingState, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            // This list mirrors the insert parameters one for one. Adding or removing a column
            // means editing the select text, both SQL texts and both parameter lists together.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Deletes by primary key only, with no check on other columns. If no stored row has
            // that Pkey, zero rows are affected, and by default the adapter reports that as a
            // concurrency violation.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX2000UCD] WHERE [Pkey] = @Pkey";
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            // Only the key is needed to delete, so this is the delete command's single parameter.
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return dataAdapter;
        }
        
        /// <summary>
        /// Updates the specified data source with data from the specified DataTable.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000UCD(System.Data.DataTable table) {
            // Takes an adapter from the parameterless builder, which supplies its own connection,
            // so disposing that connection below is this method's job.
            System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter();
            // Disposes the select command's connection and then the adapter once the update
            // finishes or throws, so the connection is not left open.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Does the actual work through the overload that takes an existing adapter.
                Tables.Update_tblEnterpriseConfig_Node_Attributes_SX2000UCD(table, adapter);
            }
        }
        
        /// <summary>
        /// Updates the specified data source with data from the specified DataTable.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000UCD(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // The caller owns the connection and transaction, and nothing is disposed here.
            // Committing or rolling back the transaction is left to the caller.
            System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter(connection, transaction);
            // Every row change runs on the caller's connection, inside the given transaction when
            // one is passed.
            Tables.Update_tblEnterpriseConfig_Node_Attributes_SX2000UCD(table, adapter);
        }
        
        /// <summary>
        /// Updates the specified data source with data from the specified DataTable.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Node_Attributes_SX2000UCD(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // Update sends each row according to its RowState: Added rows through InsertCommand,
            // Modified rows through UpdateCommand, and Deleted rows through DeleteCommand.
            // Unchanged rows are skipped, so a table with no pending changes sends nothing. The
            // adapter opens a closed connection for the call and closes it again afterwards.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new SqlDataAdapter. The new adapter will have all the required
        /// SelectCommand, InsertCommand, UpdateCommand, and DeleteCommand properties defined.
        /// A new connection will be created, please dispose the adapter
        /// appropriately.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter() {
            // A new, unopened connection is built from ConnectionUtilty.GetConnectionString(). The
            // caller must dispose it along with the adapter. Casting the null to SqlTransaction
            // selects the connection-and-transaction overload and leaves the commands without a
            // transaction.
            return Tables.Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        /// <summary>
        /// Creates a new SqlDataAdapter. The new adapter will have all the required
        /// SelectCommand, InsertCommand, UpdateCommand, and DeleteCommand properties defined.
        /// The provided connection will be assigned to the command objects.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter(System.Data.SqlClient.SqlConnection connection) {
            // Uses the given connection with no transaction. The caller keeps ownership of the
            // connection and must dispose it.
            return Tables.Get_tblEnterpriseConfig_Node_Attributes_SX200RTAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
    }
}
