namespace jaltaRen.DataAccess {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    
    
    /// <summary>
    ///Representation of SyncAdapters
    ///</summary>
    public partial class SyncAdapters {
        
        /// <summary>
        /// Create a SyncAdapter instance for table "tblConfig_CA_BillingPeriodOption"
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_BillingPeriodOptionAdapter()
        {
            SyncAdapter currentSyncAdapter = new SyncAdapter();
            currentSyncAdapter.InsertCommand = new SqlCommand();
            currentSyncAdapter.UpdateCommand = new SqlCommand();
            currentSyncAdapter.DeleteCommand = new SqlCommand();
            currentSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            currentSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            currentSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            currentSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            currentSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            currentSyncAdapter.TableName = "tblConfig_CA_BillingPeriodOption";
            currentSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_BillingPeriodOption] ([Pkey], [Name], [Description], [Si" +
                "mplePercentMarkup], [SurchargeAmount], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [ReOccuranceType], [IsPercentage], [ApplyToSubtotal], [CreatedByCli" +
                "entId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Description, @SimplePercen" +
                "tMarkup, @SurchargeAmount, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Re" +
                "OccuranceType, @IsPercentage, @ApplyToSubtotal, @sync_client_id, @ModifiedByClie" +
                "ntId) SET @sync_row_count = @@rowcount;";
            currentSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SimplePercentMarkup", System.Data.SqlDbType.Money, 8, "SimplePercentMarkup"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SurchargeAmount", System.Data.SqlDbType.Money, 8, "SurchargeAmount"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ReOccuranceType", System.Data.SqlDbType.Int, 4, "ReOccuranceType"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsPercentage", System.Data.SqlDbType.Bit, 1, "IsPercentage"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ApplyToSubtotal", System.Data.SqlDbType.Bit, 1, "ApplyToSubtotal"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter parameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter1.Direction = ParameterDirection.Output;
            currentSyncAdapter.InsertCommand.Parameters.Add(parameter1);
            currentSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_BillingPeriodOption] SET [Name] = @Name, [Description] = @De" +
                "scription, [SimplePercentMarkup] = @SimplePercentMarkup, [SurchargeAmount] = @Su" +
                "rchargeAmount, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] " +
                "= @ModifiedOn, [ModifiedBy] = @ModifiedBy, [ReOccuranceType] = @ReOccuranceType," +
                " [IsPercentage] = @IsPercentage, [ApplyToSubtotal] = @ApplyToSubtotal, [Created" +
                "ByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE (" +
                "[Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_receiv" +
                "ed_anchor)) SET @sync_row_count = @@rowcount";
            currentSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SimplePercentMarkup", System.Data.SqlDbType.Money, 8, "SimplePercentMarkup"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SurchargeAmount", System.Data.SqlDbType.Money, 8, "SurchargeAmount"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ReOccuranceType", System.Data.SqlDbType.Int, 4, "ReOccuranceType"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsPercentage", System.Data.SqlDbType.Bit, 1, "IsPercentage"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ApplyToSubtotal", System.Data.SqlDbType.Bit, 1, "ApplyToSubtotal"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter parameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = ParameterDirection.Output;
            currentSyncAdapter.UpdateCommand.Parameters.Add(parameter2);
            currentSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_BillingPeriodOption] WHERE ([Pkey] = @Pkey) AND (@sync" +
                "_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_c" +
                "ount = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tbl" +
                "Config_DeleteTracking] WHERE ([Tablename] = \'tblConfig_CA_BillingPeriodOption\') " +
                "AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([" +
                "Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_CA_Billi" +
                "ngPeriodOption\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_Delete" +
                "Tracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblCon" +
                "fig_CA_BillingPeriodOption\') AND ([DeletedRecordId1] = @Pkey) END END";
            currentSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter parameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter3.Direction = ParameterDirection.Output;
            currentSyncAdapter.DeleteCommand.Parameters.Add(parameter3);
            currentSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tab" +
                "lename = \'tblConfig_CA_BillingPeriodOption\') AND ([DeletedRecordId1] = @Pkey)";
            currentSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [SimplePercentMarkup], [SurchargeAmount], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ReOccuranceType], [IsPerce" +
                "ntage], [ApplyToSubtotal], [CreatedByClientId], [ModifiedByClientId] FROM tblCon" +
                "fig_CA_BillingPeriodOption WHERE ([Pkey] = @Pkey)";
            currentSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [SimplePercentMarkup], [SurchargeAmount], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ReOccuranceType], [IsPerce" +
                "ntage], [ApplyToSubtotal], [CreatedByClientId], [ModifiedByClientId] FROM tblCon" +
                "fig_CA_BillingPeriodOption WHERE (([CreatedOn] > @sync_last_received_anchor AND " +
                "[CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_clien" +
                "t_id OR [CreatedByClientId] is NULL))";
            currentSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking " +
                "WHERE (Tablename = \'tblConfig_CA_BillingPeriodOption\') AND ([DeletedByClientId] " +
                "<> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_recei" +
                "ved_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            currentSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Description], [SimplePercentMarkup], [SurchargeAmount], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ReOccuranceType], [IsPerce" +
                "ntage], [ApplyToSubtotal], [CreatedByClientId], [ModifiedByClientId] FROM tblCon" +
                "fig_CA_BillingPeriodOption WHERE (([ModifiedOn] > @sync_last_received_anchor AND" +
                " [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is" +
                " NULL))";
            currentSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return currentSyncAdapter;
        }
        
        /// <summary>
        /// Create a SyncAdapter instance for table "tblConfig_CA_CallType"
        /// </summary>
        public static SyncAdapter Get_tblConfig_CA_CallTypeAdapter()
        {
            SyncAdapter currentSyncAdapter = new SyncAdapter();
            currentSyncAdapter.InsertCommand = new SqlCommand();
            currentSyncAdapter.UpdateCommand = new SqlCommand();
            currentSyncAdapter.DeleteCommand = new SqlCommand();
            currentSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            currentSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            currentSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            currentSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            currentSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            currentSyncAdapter.TableName = "tblConfig_CA_CallType";
            currentSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_CallType] ([Pkey], [Name], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@P" +
                "key, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @M" +
                "odifiedByClientId) SET @sync_row_count = @@rowcount;";
            currentSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            currentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            SqlParameter parameter4 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter4.Direction = ParameterDirection.Output;
            currentSyncAdapter.InsertCommand.Parameters.Add(parameter4);
            currentSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_CallType] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [Cre" +
                "atedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [C" +
                "reatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id W" +
                "HERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_r" +
                "eceived_anchor)) SET @sync_row_count = @@rowcount";
            currentSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            currentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter parameter5 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter5.Direction = ParameterDirection.Output;
            currentSyncAdapter.UpdateCommand.Parameters.Add(parameter5);
            currentSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_CallType] WHERE ([Pkey] = @Pkey) AND (@sync_force_writ" +
                "e = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@ro" +
                "wcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_Dele" +
                "teTracking] WHERE ([Tablename] = \'tblConfig_CA_CallType\') AND ([DeletedRecordId1] " +
                "= @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRec" +
                "ordId1], [DeletedByClientId]) VALUES (\'tblConfig_CA_CallType\', @Pkey, @sync_clien" +
                "t_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = " +
                "@sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_CA_CallType\') AND ([DeletedRecordId" +
                "1] = @Pkey) END END";
            currentSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            currentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter parameter6 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter6.Direction = ParameterDirection.Output;
            currentSyncAdapter.DeleteCommand.Parameters.Add(parameter6);
            currentSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tab" +
                "lename = \'tblConfig_CA_CallType\') AND ([DeletedRecordId1] = @Pkey)";
            currentSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [C" +
                "reatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CallType WHERE ([Pkey]" +
                " = @Pkey)";
            currentSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            currentSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [C" +
                "reatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CallType WHERE (([Creat" +
                "edOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor)" +
                " AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            currentSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking " +
                "WHERE (Tablename = \'tblConfig_CA_CallType\') AND ([DeletedByClientId] <> @sync_cli" +
                "ent_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor" +
                " AND [DeletedOn] <= @sync_new_received_anchor)";
            currentSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [C" +
                "reatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CallType WHERE (([Modif" +
                "iedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_ancho" +
                "r AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sy" +
                "nc_client_id OR [ModifiedByClientId] is NULL))";
            currentSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            currentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            currentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            currentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return currentSyncAdapter;
        }
    }
}
