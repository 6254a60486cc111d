namespace jaltaRen.DataAccess
{
    
    
    public partial class SyncAdapters {

        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_TrunkGroupAdapter() {
            global::Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.TableName = @"tblConfig_TrunkGroup";
            syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_TrunkGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_TrunkGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_TrunkGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_TrunkGroup') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter deleteRowCount = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            deleteRowCount.Direction = global::System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(deleteRowCount);
            
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_TrunkGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CallCosting_DoNotCostCalls], [CallCosting_IsIntraSwitch], [CallCosting_OutboundCarrierPlan], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CallCosting_DoNotCostCalls, @CallCosting_IsIntraSwitch, @CallCosting_OutboundCarrierPlan, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallCosting_DoNotCostCalls", global::System.Data.SqlDbType.Bit, 1, "CallCosting_DoNotCostCalls"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallCosting_IsIntraSwitch", global::System.Data.SqlDbType.Bit, 1, "CallCosting_IsIntraSwitch"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallCosting_OutboundCarrierPlan", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CallCosting_OutboundCarrierPlan"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter insertRowCount = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            insertRowCount.Direction = global::System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(insertRowCount);
            
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_TrunkGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CallCosting_DoNotCostCalls] = @CallCosting_DoNotCostCalls, [CallCosting_IsIntraSwitch] = @CallCosting_IsIntraSwitch, [CallCosting_OutboundCarrierPlan] = @CallCosting_OutboundCarrierPlan, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallCosting_DoNotCostCalls", global::System.Data.SqlDbType.Bit, 1, "CallCosting_DoNotCostCalls"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallCosting_IsIntraSwitch", global::System.Data.SqlDbType.Bit, 1, "CallCosting_IsIntraSwitch"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CallCosting_OutboundCarrierPlan", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CallCosting_OutboundCarrierPlan"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter updateRowCount = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            updateRowCount.Direction = global::System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(updateRowCount);
            
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_TrunkGroup') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CallCos" +
                "ting_DoNotCostCalls], [CallCosting_IsIntraSwitch], [CallCosting_OutboundCarrierP" +
                "lan], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedBy" +
                "ClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_TrunkGroup WHERE ([Pkey]" +
                " = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_TrunkGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CallCosting_DoNotCostCalls], [CallCosting_IsIntraSwitch], [CallCosting_OutboundCarrierPlan], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_TrunkGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CallCos" +
                "ting_DoNotCostCalls], [CallCosting_IsIntraSwitch], [CallCosting_OutboundCarrierP" +
                "lan], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedBy" +
                "ClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_TrunkGroup WHERE (([Mod" +
                "ifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anc" +
                "hor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> " +
                "@sync_client_id OR [ModifiedByClientId] is NULL))";
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            return syncAdapter;
        }
    }
}
