#pragma warning disable 1591

namespace jaltaRen.DataAccess {
    
    public partial class SyncAdapters {

        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_NodeMembersAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter.@InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@TableName = "tblEnterpriseConfig_NodeMembers";
            // 
            // InsertCommand
            // 
            syncAdapter.@InsertCommand.@CommandText = @"INSERT INTO [tblEnterpriseConfig_NodeMembers] ([Pkey], [FKComputer], [FKNode], [Priority], [Threshold], [ApplicationId], [ApplicationGruu], [TrustedApplicationPort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKComputer, @FKNode, @Priority, @Threshold, @ApplicationId, @ApplicationGruu, @TrustedApplicationPort, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            syncAdapter.@InsertCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKComputer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Threshold", System.Data.SqlDbType.Int, 4, "Threshold"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationId", System.Data.SqlDbType.NVarChar, 250, "ApplicationId"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationGruu", System.Data.SqlDbType.NVarChar, 250, "ApplicationGruu"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrustedApplicationPort", System.Data.SqlDbType.Int, 4, "TrustedApplicationPort"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter param_syncInsert_RowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param_syncInsert_RowCount.@Direction = System.Data.ParameterDirection.Output;
            syncAdapter.@InsertCommand.@Parameters.Add(param_syncInsert_RowCount);
            // 
            // UpdateCommand
            // 
            syncAdapter.@UpdateCommand.@CommandText = @"UPDATE [tblEnterpriseConfig_NodeMembers] SET [FKComputer] = @FKComputer, [FKNode] = @FKNode, [Priority] = @Priority, [Threshold] = @Threshold, [ApplicationId] = @ApplicationId, [ApplicationGruu] = @ApplicationGruu, [TrustedApplicationPort] = @TrustedApplicationPort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            syncAdapter.@UpdateCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKComputer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Threshold", System.Data.SqlDbType.Int, 4, "Threshold"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationId", System.Data.SqlDbType.NVarChar, 250, "ApplicationId"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ApplicationGruu", System.Data.SqlDbType.NVarChar, 250, "ApplicationGruu"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@TrustedApplicationPort", System.Data.SqlDbType.Int, 4, "TrustedApplicationPort"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter param_syncUpdate_RowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param_syncUpdate_RowCount.@Direction = System.Data.ParameterDirection.Output;
            syncAdapter.@UpdateCommand.@Parameters.Add(param_syncUpdate_RowCount);
            // 
            // DeleteCommand
            // 
            syncAdapter.@DeleteCommand.@CommandText = @"DELETE FROM [tblEnterpriseConfig_NodeMembers] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_NodeMembers') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_NodeMembers', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_NodeMembers') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.@DeleteCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter param_syncDelete_RowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param_syncDelete_RowCount.@Direction = System.Data.ParameterDirection.Output;
            syncAdapter.@DeleteCommand.@Parameters.Add(param_syncDelete_RowCount);
            // 
            // SelectConflictDeletedRowsCommand
            // 
            syncAdapter.@SelectConflictDeletedRowsCommand.@CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_NodeMembers') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.@SelectConflictDeletedRowsCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectConflictDeletedRowsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // SelectConflictUpdatedRowsCommand
            // 
            syncAdapter.@SelectConflictUpdatedRowsCommand.@CommandText = @"SELECT [Pkey], [FKComputer], [FKNode], [Priority], [Threshold], [ApplicationId], [ApplicationGruu], [TrustedApplicationPort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_NodeMembers WHERE ([Pkey] = @Pkey)";
            syncAdapter.@SelectConflictUpdatedRowsCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectConflictUpdatedRowsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // SelectIncrementalInsertsCommand
            // 
            syncAdapter.@SelectIncrementalInsertsCommand.@CommandText = @"SELECT [Pkey], [FKComputer], [FKNode], [Priority], [Threshold], [ApplicationId], [ApplicationGruu], [TrustedApplicationPort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_NodeMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.@SelectIncrementalInsertsCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectIncrementalInsertsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@SelectIncrementalInsertsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.@SelectIncrementalInsertsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalDeletesCommand
            // 
            syncAdapter.@SelectIncrementalDeletesCommand.@CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_NodeMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.@SelectIncrementalDeletesCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalUpdatesCommand
            // 
            syncAdapter.@SelectIncrementalUpdatesCommand.@CommandText = @"SELECT [Pkey], [FKComputer], [FKNode], [Priority], [Threshold], [ApplicationId], [ApplicationGruu], [TrustedApplicationPort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_NodeMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            syncAdapter.@SelectIncrementalUpdatesCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectIncrementalUpdatesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@SelectIncrementalUpdatesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.@SelectIncrementalUpdatesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return syncAdapter;
        }
        
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblEnterpriseConfig_EndpointAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter.@InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter.@TableName = "tblEnterpriseConfig_Endpoint";
            // 
            // InsertCommand
            // 
            syncAdapter.@InsertCommand.@CommandText = @"INSERT INTO [tblEnterpriseConfig_Endpoint] ([Pkey], [FKNode], [Name], [Sip], [LineUri], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKNode, @Name, @Sip, @LineUri, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            syncAdapter.@InsertCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sip", System.Data.SqlDbType.NVarChar, 255, "Sip"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@LineUri", System.Data.SqlDbType.NVarChar, 255, "LineUri"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.@InsertCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter param_syncInsert_RowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param_syncInsert_RowCount.@Direction = System.Data.ParameterDirection.Output;
            syncAdapter.@InsertCommand.@Parameters.Add(param_syncInsert_RowCount);
            // 
            // UpdateCommand
            // 
            syncAdapter.@UpdateCommand.@CommandText = @"UPDATE [tblEnterpriseConfig_Endpoint] SET [FKNode] = @FKNode, [Name] = @Name, [Sip] = @Sip, [LineUri] = @LineUri, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            syncAdapter.@UpdateCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sip", System.Data.SqlDbType.NVarChar, 255, "Sip"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@LineUri", System.Data.SqlDbType.NVarChar, 255, "LineUri"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.@UpdateCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter param_syncUpdate_RowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param_syncUpdate_RowCount.@Direction = System.Data.ParameterDirection.Output;
            syncAdapter.@UpdateCommand.@Parameters.Add(param_syncUpdate_RowCount);
            // 
            // DeleteCommand
            // 
            syncAdapter.@DeleteCommand.@CommandText = @"DELETE FROM [tblEnterpriseConfig_Endpoint] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblEnterpriseConfig_Endpoint') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Endpoint', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblEnterpriseConfig_Endpoint') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.@DeleteCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter.@DeleteCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter param_syncDelete_RowCount = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            param_syncDelete_RowCount.@Direction = System.Data.ParameterDirection.Output;
            syncAdapter.@DeleteCommand.@Parameters.Add(param_syncDelete_RowCount);
            // 
            // SelectConflictDeletedRowsCommand
            // 
            syncAdapter.@SelectConflictDeletedRowsCommand.@CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Endpoint') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.@SelectConflictDeletedRowsCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectConflictDeletedRowsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // SelectConflictUpdatedRowsCommand
            // 
            syncAdapter.@SelectConflictUpdatedRowsCommand.@CommandText = @"SELECT [Pkey], [FKNode], [Name], [Sip], [LineUri], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Endpoint WHERE ([Pkey] = @Pkey)";
            syncAdapter.@SelectConflictUpdatedRowsCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectConflictUpdatedRowsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // SelectIncrementalInsertsCommand
            // 
            syncAdapter.@SelectIncrementalInsertsCommand.@CommandText = @"SELECT [Pkey], [FKNode], [Name], [Sip], [LineUri], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Endpoint WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.@SelectIncrementalInsertsCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectIncrementalInsertsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@SelectIncrementalInsertsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.@SelectIncrementalInsertsCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalDeletesCommand
            // 
            syncAdapter.@SelectIncrementalDeletesCommand.@CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Endpoint') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.@SelectIncrementalDeletesCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.@SelectIncrementalDeletesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalUpdatesCommand
            // 
            syncAdapter.@SelectIncrementalUpdatesCommand.@CommandText = @"SELECT [Pkey], [FKNode], [Name], [Sip], [LineUri], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Endpoint WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            syncAdapter.@SelectIncrementalUpdatesCommand.@CommandType = System.Data.CommandType.Text;
            syncAdapter.@SelectIncrementalUpdatesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.@SelectIncrementalUpdatesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter.@SelectIncrementalUpdatesCommand.@Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return syncAdapter;
        }
    }
}

#pragma warning restore 1591
