namespace jaltaRen.DataAccess {
    /// <summary>
    /// Creates SyncAdapter objects for each TableAdapter defined in the dataset.
    /// </summary>
    public partial class SyncAdapters {
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_Attributes_6150_EmployeeAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            syncAdapter.TableName = "tblConfig_Attributes_6150_Employee";
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Attributes_6150_Employee] ([Pkey], [BackOfficeURL], [FKEmploye" +
                "e], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" +
                "ifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @BackOfficeUR" +
                "L, @FKEmployee, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @CreatedBy, @ModifiedO" +
                "n, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@row" +
                "count;";
            syncAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@BackOfficeURL", global::System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKEmployee", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DeviceIsOk", global::System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DeviceLastTested", global::System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter insert_RowCount_Parameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            insert_RowCount_Parameter.Direction = global::System.Data.ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(insert_RowCount_Parameter);
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Attributes_6150_Employee] SET [BackOfficeURL] = @BackOfficeURL, [" +
                "FKEmployee] = @FKEmployee, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @Devi" +
                "ceLastTested, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = " +
                "@ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId" +
                ", [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_" +
                "write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = " +
                "@@rowcount";
            syncAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@BackOfficeURL", global::System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKEmployee", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DeviceIsOk", global::System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DeviceLastTested", global::System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter update_RowCount_Parameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            update_RowCount_Parameter.Direction = global::System.Data.ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(update_RowCount_Parameter);
            syncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Attributes_6150_Employee] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Attributes_6150_Employee') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_6150_Employee', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_6150_Employee') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter delete_RowCount_Parameter = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            delete_RowCount_Parameter.Direction = global::System.Data.ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(delete_RowCount_Parameter);
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename" +
                " = \'tblConfig_Attributes_6150_Employee\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [BackOfficeURL], [FKEmployee], [DeviceIsOk], [DeviceLastTested], [Cr" +
                "eatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
                "ByClientId] FROM tblConfig_Attributes_6150_Employee WHERE ([Pkey] = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [BackOfficeURL], [FKEmployee], [DeviceIsOk], [DeviceLastTested], [Cr" +
                "eatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
                "ByClientId] FROM tblConfig_Attributes_6150_Employee WHERE (([CreatedOn] > @sync_l" +
                "ast_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedBy" +
                "ClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHER" +
                "E (Tablename = \'tblConfig_Attributes_6150_Employee\') AND ([DeletedByClientId] <>" +
                " @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receiv" +
                "ed_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [BackOfficeURL], [FKEmployee], [DeviceIsOk], [DeviceLastTested], [Cr" +
                "eatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modified" +
                "ByClientId] FROM tblConfig_Attributes_6150_Employee WHERE (([ModifiedOn] > @sync_" +
                "last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [" +
                "ModifiedByClientId] is NULL))";
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            return syncAdapter;
        }
    }
}
