/*
 * Builds the server-side sync adapter that tells the Microsoft Synchronization data framework how
 * to read and write the tblEnterpriseConfig_Node_Attributes_SX2000UCD table. One static method
 * creates eight SQL text commands. Three apply changes arriving from a client (insert, update,
 * delete), two fetch the server's copy of a row or its tombstone when a write collides, and three
 * pick out rows changed inside an anchor window for sending to a client. Change detection rests on
 * the CreatedOn and ModifiedOn datetime columns and on the client-id columns. Deletes leave
 * tombstones in the shared tblConfig_DeleteTracking table, keyed by table name and Pkey.
 */
namespace jaltaRen.DataAccess {

    public partial class SyncAdapters {

        /// <summary>
        /// Get tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter for SyncFramework
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000UCDAdapter() {
            // A fresh adapter and fresh commands are built on every call, and nothing is cached or
            // shared between callers. No connection is set on any command here, so one has to be
            // attached elsewhere before any command can run.
            Microsoft.Synchronization.Data.Server.SyncAdapter tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // Each slot gets its own SqlCommand with its own parameter collection. The commands
            // share no parameter objects, which is why the row-count output parameter below is
            // created three times.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // TableName names the table this adapter serves. The same literal is repeated inside
            // the delete, tombstone and incremental-delete SQL, so a rename has to change every
            // copy, or tombstones would be written and read under the old name.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.TableName = "tblEnterpriseConfig_Node_Attributes_SX2000UCD";
            // Inserts a row sent by a client, keeping the Pkey it arrives with, and applies no
            // anchor test. CreatedByClientId is filled from @sync_client_id, which lets the
            // incremental inserts query later hold this row back from the same client. @@rowcount
            // is copied into @sync_row_count in the same batch, straight after the INSERT, before
            // any other statement could reset it.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX2000UCD] ([Pkey], [IsMDREnabled], " +
                    "[SMDRComportSettings], [ClusterID], [FKNode], [RunInSimulationMode], [RunSimulat" +
                    "ionStartTime], [RunSimulationEndTime], [RunSimulationForThisManyPBXDays], [RunSi" +
                    "mulationSpeedAtThisMultiplier], [IsRedundencyEnabled], [RedundantIP], [CalcRingS" +
                    "tate], [TrafficComportSettings], [VT100Connection], [CreatedOn], [CreatedBy], [M" +
                    "odifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey" +
                    ", @IsMDREnabled, @SMDRComportSettings, @ClusterID, @FKNode, @RunInSimulationMode" +
                    ", @RunSimulationStartTime, @RunSimulationEndTime, @RunSimulationForThisManyPBXDay" +
                    "s, @RunSimulationSpeedAtThisMultiplier, @IsRedundencyEnabled, @RedundantIP, @Cal" +
                    "cRingState, @TrafficComportSettings, @VT100Connection, @CreatedOn, @CreatedBy, @" +
                    "ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_cou" +
                    "nt = @@rowcount;";
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each column parameter names its DataRow source column as the fourth argument, so its
            // value is read from the row being applied. Sizes such as 250, 7 and 50 bound the
            // NVarChar values sent. The order of Add calls need not follow the SQL text, because
            // SqlClient binds these named parameters by name.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is taken from the incoming row as it stands. CreatedByClientId
            // has no row parameter of its own and is always set from @sync_client_id in the SQL
            // text.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // @sync_client_id has no source column. Its value is supplied per session by the sync
            // framework, matched on the parameter name, so the name must stay exactly as written.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output parameter that carries the number of rows the insert wrote back to the
            // framework; a value of 0 tells it the insert did not take effect.
            System.Data.SqlClient.SqlParameter tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            // The output direction is what lets the value assigned inside the SQL batch come back
            // to the caller after execution; as an input parameter it would never be read back.
            tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter.Direction = System.Data.ParameterDirection.Output;
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.InsertCommand.Parameters.Add(tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter);
            // Overwrites every column except Pkey, but only when @sync_force_write is 1 or the
            // server row was last modified at or before the client's last received anchor.
            // Example: the anchor is 10:00 and another client changed the server row at 10:02. The
            // WHERE matches nothing, @sync_row_count is 0 and the change is reported as a
            // conflict. ModifiedOn is taken from the client's row, not from the server clock, so
            // later windows depend on that value. ModifiedByClientId becomes the sender.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Node_Attributes_SX2000UCD] SET [IsMDREnabled] = @IsMDRE" +
                    "nabled, [SMDRComportSettings] = @SMDRComportSettings, [ClusterID] = @ClusterID," +
                    " [FKNode] = @FKNode, [RunInSimulationMode] = @RunInSimulationMode, [RunSimulatio" +
                    "nStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEn" +
                    "dTime, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [Run" +
                    "SimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [IsRedun" +
                    "dencyEnabled] = @IsRedundencyEnabled, [RedundantIP] = @RedundantIP, [CalcRingSta" +
                    "te] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [VT100" +
                    "Connection] = @VT100Connection, [CreatedOn] = @CreatedOn, [CreatedBy] = @Created" +
                    "By, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] =" +
                    " @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey" +
                    ") AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET" +
                    " @sync_row_count = @@rowcount";
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // @Pkey appears only in the WHERE clause, so an update never changes a row's key.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMDREnabled", System.Data.SqlDbType.Bit, 1, "IsMDREnabled"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SMDRComportSettings", System.Data.SqlDbType.NVarChar, 250, "SMDRComportSettings"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClusterID", System.Data.SqlDbType.NVarChar, 7, "ClusterID"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunInSimulationMode", System.Data.SqlDbType.Bit, 1, "RunInSimulationMode"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationStartTime", System.Data.SqlDbType.Int, 4, "RunSimulationStartTime"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationEndTime", System.Data.SqlDbType.Int, 4, "RunSimulationEndTime"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationForThisManyPBXDays", System.Data.SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RunSimulationSpeedAtThisMultiplier", System.Data.SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRedundencyEnabled", System.Data.SqlDbType.Bit, 1, "IsRedundencyEnabled"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RedundantIP", System.Data.SqlDbType.NVarChar, 50, "RedundantIP"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalcRingState", System.Data.SqlDbType.Bit, 1, "CalcRingState"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrafficComportSettings", System.Data.SqlDbType.NVarChar, 250, "TrafficComportSettings"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VT100Connection", System.Data.SqlDbType.NVarChar, 250, "VT100Connection"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update writes CreatedByClientId from the incoming row. It has
            // no @ModifiedByClientId parameter, because that column takes @sync_client_id in the
            // SQL text.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A value of 1 bypasses the ModifiedOn test entirely. If it arrives as null, the
            // comparison with 1 is unknown, and only the anchor test can still let the row
            // through.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Typed DateTime to match ModifiedOn. If the anchor is null the comparison is unknown,
            // so without force write no row is updated and the count comes back 0.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A second output parameter object is needed because a SqlParameter can belong to only
            // one parameter collection at a time; adding the insert's object here would throw.
            System.Data.SqlClient.SqlParameter tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter1.Direction = System.Data.ParameterDirection.Output;
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.UpdateCommand.Parameters.Add(tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter1);
            // Removes the row under the same force-write or anchor test as the update. Only when a
            // row was actually removed does it record a tombstone. If none exists for this table
            // and Pkey, it inserts one; otherwise it refreshes DeletedByClientId and resets
            // DeletedOn to the column default. This keeps the command from adding a second entry
            // for the same key. @sync_row_count is assigned right after the DELETE, so it reports
            // the delete itself, not the tombstone write. If the row is already gone, the count is
            // 0 and no tombstone is touched.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX2000UCD] WHERE ([Pkey] = @Pkey) " +
                    "AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @" +
                    "sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1" +
                    "] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblEnterpriseConfig_Node_" +
                    "Attributes_SX2000UCD\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblCo" +
                    "nfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALU" +
                    "ES (\'tblEnterpriseConfig_Node_Attributes_SX2000UCD\', @Pkey, @sync_client_id) END " +
                    "ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_clie" +
                    "nt_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblEnterpriseConfig_Node_Attributes_SX2000UCD\') AND " +
                    "([DeletedRecordId1] = @Pkey) END END";
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key and the session parameters are needed; none of the deleted row's other
            // columns are read.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A third, separate row-count output parameter, for the same
            // one-collection-per-parameter reason as the update's.
            System.Data.SqlClient.SqlParameter tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter2.Direction = System.Data.ParameterDirection.Output;
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.DeleteCommand.Parameters.Add(tblEnterpriseConfig_Node_Attributes_SX2000UCD_sync_row_count_Parameter2);
            // Looks up the tombstone for a conflicting key, returning the deleted key and when it
            // was deleted. An empty result means no delete of that key is recorded, so it can be
            // told apart from a row that simply never existed on the server.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablena" +
                    "me = \'tblEnterpriseConfig_Node_Attributes_SX2000UCD\') AND ([DeletedRecordId1] = @" +
                    "Pkey)";
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // @Pkey is read from the conflicting row's Pkey column, so this lookup needs the
            // incoming row to carry its key.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of the row with all 21 columns, using the same
            // column list as the incremental selects. This gives the framework the server version
            // to set against the client's version when a write reports a conflict.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ClusterID], [FKNode], [RunIn" +
                    "SimulationMode], [RunSimulationStartTime], [RunSimulationEndTime], [RunSimulatio" +
                    "nForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [IsRedundencyEnabled" +
                    "], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [" +
                    "CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modif" +
                    "iedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000UCD WHERE ([Pkey] " +
                    "= @Pkey)";
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Picks rows created inside the half-open window (last anchor, new anchor]. With last
            // 10:00 and new 10:05, a row created at exactly 10:00 went out in the previous window
            // and one created at 10:05 goes out now, so no row falls between two windows or into
            // both. Rows whose CreatedByClientId is the requesting client are skipped. The
            // explicit IS NULL test is needed because a NULL CreatedByClientId makes the <>
            // comparison unknown, which would otherwise drop rows that carry no client id.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ClusterID], [FKNode], [RunIn" +
                    "SimulationMode], [RunSimulationStartTime], [RunSimulationEndTime], [RunSimulatio" +
                    "nForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [IsRedundencyEnabled" +
                    "], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [" +
                    "CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modif" +
                    "iedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000UCD WHERE (([Create" +
                    "dOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) " +
                    "AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // Unlike the deletes query, this one has no @sync_initialized test; it returns
            // whatever falls in the window it is given.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Reads tombstones for this table inside the same (last, new] window, renaming
            // DeletedRecordId1 to Pkey so the result lines up with the table's key column. Deletes
            // made by the requesting client are left out, with the same IS NULL handling as the
            // inserts query. The @sync_initialized = 1 test returns nothing when that flag is 0,
            // so a client not yet initialized receives no deletes at all.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHER" +
                    "E (Tablename = \'tblEnterpriseConfig_Node_Attributes_SX2000UCD\') AND ([DeletedBy" +
                    "ClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_" +
                    "last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Bit flag. A null value makes the @sync_initialized = 1 test unknown, which likewise
            // returns no rows.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Updates cover rows modified inside the window (last anchor, new anchor] that were
            // created on or before the last anchor. A row both created and modified in the same
            // window has CreatedOn after the last anchor, so it is sent only once, through the
            // insert query, and never a second time as an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [ClusterID], [FKNode], [RunIn" +
                    "SimulationMode], [RunSimulationStartTime], [RunSimulationEndTime], [RunSimulatio" +
                    "nForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [IsRedundencyEnabled" +
                    "], [RedundantIP], [CalcRingState], [TrafficComportSettings], [VT100Connection], [" +
                    "CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modif" +
                    "iedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX2000UCD WHERE (([Modif" +
                    "iedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor" +
                    " AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @syn" +
                    "c_client_id OR [ModifiedByClientId] is NULL))";
            // Example in the window (10:00, 10:05]: client A creates a row at 10:03 and client B
            // modifies it at 10:04. A receives it as an update, since A created it and B modified
            // it. B receives nothing, because B made the last change. A third client C receives it
            // only through the inserts query, because CreatedOn 10:03 is after the last anchor.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The outer client-id filter keeps rows whose ModifiedByClientId is NULL, which the <>
            // test alone would drop as unknown. The inner branch for the creating client, though,
            // needs a non-null ModifiedByClientId that differs from it.
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns the fully configured adapter; each call yields independent command and
            // parameter objects, so changing one caller's commands does not affect another's.
            return tblEnterpriseConfig_Node_Attributes_SX2000UCDSyncAdapter;
        }
    }
}
