namespace jaltaRen.DataAccess {
    using System;
    
    
    /// <summary>
    ///Represents - a set of adapters used by the Sync Framework generated code to synchronize data between two data stores.
    ///</summary>
    public partial class SyncAdapters {
        
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_WorkLoadMediaTypeAdapter() {
            Microsoft.Synchronization.Data.Server.SyncAdapter _tablewriter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            _tablewriter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            _tablewriter.TableName = "tblConfig_WorkLoadMediaType";
            // 
            // _tablewriter.InsertCommand
            // 
            _tablewriter.InsertCommand.CommandText = "INSERT INTO [tblConfig_WorkLoadMediaType] ([Pkey], [MediaType], [WorkLoadID], [M" +
                "axContacts], [IsExcludedForVoice], [IsExcludedForChat], [IsExcludedForEmail], [I" +
                "sExcludedForOpenMedia], [IsExcludedForSMS], [IsOnHoldForVoice], [IsOnHoldForCha" +
                "t], [IsOnHoldForEmail], [IsOnHoldForOpenMedia], [IsOnHoldForSMS], [CreatedOn], " +
                "[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
                "Id]) VALUES (@Pkey, @MediaType, @WorkLoadID, @MaxContacts, @IsExcludedForVoice, " +
                "@IsExcludedForChat, @IsExcludedForEmail, @IsExcludedForOpenMedia, @IsExcludedFo" +
                "rSMS, @IsOnHoldForVoice, @IsOnHoldForChat, @IsOnHoldForEmail, @IsOnHoldForOpenMe" +
                "dia, @IsOnHoldForSMS, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_cl" +
                "ient_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            _tablewriter.InsertCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MediaType", System.Data.SqlDbType.Int, 4, "MediaType"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WorkLoadID", System.Data.SqlDbType.UniqueIdentifier, 16, "WorkLoadID"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxContacts", System.Data.SqlDbType.Int, 4, "MaxContacts"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForVoice", System.Data.SqlDbType.Bit, 1, "IsExcludedForVoice"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForChat", System.Data.SqlDbType.Bit, 1, "IsExcludedForChat"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForEmail", System.Data.SqlDbType.Bit, 1, "IsExcludedForEmail"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsExcludedForOpenMedia"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForSMS", System.Data.SqlDbType.Bit, 1, "IsExcludedForSMS"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForVoice", System.Data.SqlDbType.Bit, 1, "IsOnHoldForVoice"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForChat", System.Data.SqlDbType.Bit, 1, "IsOnHoldForChat"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForEmail", System.Data.SqlDbType.Bit, 1, "IsOnHoldForEmail"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsOnHoldForOpenMedia"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForSMS", System.Data.SqlDbType.Bit, 1, "IsOnHoldForSMS"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tablewriter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter Sync_row_count_InsertParameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Sync_row_count_InsertParameter.Direction = System.Data.ParameterDirection.Output;
            _tablewriter.InsertCommand.Parameters.Add(Sync_row_count_InsertParameter);
            // 
            // _tablewriter.UpdateCommand
            // 
            _tablewriter.UpdateCommand.CommandText = "UPDATE [tblConfig_WorkLoadMediaType] SET [MediaType] = @MediaType, [WorkLoadID]" +
                " = @WorkLoadID, [MaxContacts] = @MaxContacts, [IsExcludedForVoice] = @IsExcluded" +
                "ForVoice, [IsExcludedForChat] = @IsExcludedForChat, [IsExcludedForEmail] = @IsEx" +
                "cludedForEmail, [IsExcludedForOpenMedia] = @IsExcludedForOpenMedia, [IsExcludedF" +
                "orSMS] = @IsExcludedForSMS, [IsOnHoldForVoice] = @IsOnHoldForVoice, [IsOnHoldFor" +
                "Chat] = @IsOnHoldForChat, [IsOnHoldForEmail] = @IsOnHoldForEmail, [IsOnHoldForOp" +
                "enMedia] = @IsOnHoldForOpenMedia, [IsOnHoldForSMS] = @IsOnHoldForSMS, [CreatedOn" +
                "] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy" +
                "] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = " +
                "@sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn" +
                "] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tablewriter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MediaType", System.Data.SqlDbType.Int, 4, "MediaType"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WorkLoadID", System.Data.SqlDbType.UniqueIdentifier, 16, "WorkLoadID"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxContacts", System.Data.SqlDbType.Int, 4, "MaxContacts"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForVoice", System.Data.SqlDbType.Bit, 1, "IsExcludedForVoice"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForChat", System.Data.SqlDbType.Bit, 1, "IsExcludedForChat"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForEmail", System.Data.SqlDbType.Bit, 1, "IsExcludedForEmail"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsExcludedForOpenMedia"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExcludedForSMS", System.Data.SqlDbType.Bit, 1, "IsExcludedForSMS"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForVoice", System.Data.SqlDbType.Bit, 1, "IsOnHoldForVoice"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForChat", System.Data.SqlDbType.Bit, 1, "IsOnHoldForChat"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForEmail", System.Data.SqlDbType.Bit, 1, "IsOnHoldForEmail"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForOpenMedia", System.Data.SqlDbType.Bit, 1, "IsOnHoldForOpenMedia"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOnHoldForSMS", System.Data.SqlDbType.Bit, 1, "IsOnHoldForSMS"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tablewriter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter Sync_row_count_UpdateParameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Sync_row_count_UpdateParameter.Direction = System.Data.ParameterDirection.Output;
            _tablewriter.UpdateCommand.Parameters.Add(Sync_row_count_UpdateParameter);
            // 
            // _tablewriter.DeleteCommand
            // 
            _tablewriter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_WorkLoadMediaType] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_WorkLoadMediaType') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_WorkLoadMediaType', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_WorkLoadMediaType') AND ([DeletedRecordId1] = @Pkey) END END";
            _tablewriter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tablewriter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tablewriter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tablewriter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter Sync_row_count_DeleteParameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Sync_row_count_DeleteParameter.Direction = System.Data.ParameterDirection.Output;
            _tablewriter.DeleteCommand.Parameters.Add(Sync_row_count_DeleteParameter);
            // 
            // _tablewriter.SelectConflictDeletedRowsCommand
            // 
            _tablewriter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_WorkLoadMediaType\') AND ([DeletedRecordId1] = @Pkey)";
            _tablewriter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tablewriter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [MediaType], [WorkLoadID], [MaxContacts], [IsExcludedForVoice], " +
                "[IsExcludedForChat], [IsExcludedForEmail], [IsExcludedForOpenMedia], [IsExcluded" +
                "ForSMS], [IsOnHoldForVoice], [IsOnHoldForChat], [IsOnHoldForEmail], [IsOnHoldFor" +
                "OpenMedia], [IsOnHoldForSMS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                "y], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_WorkLoadMediaType W" +
                "HERE ([Pkey] = @Pkey)";
            _tablewriter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tablewriter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [MediaType], [WorkLoadID], [MaxContacts], [IsExcludedForVoice], " +
                "[IsExcludedForChat], [IsExcludedForEmail], [IsExcludedForOpenMedia], [IsExcluded" +
                "ForSMS], [IsOnHoldForVoice], [IsOnHoldForChat], [IsOnHoldForEmail], [IsOnHoldFor" +
                "OpenMedia], [IsOnHoldForSMS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                "y], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_WorkLoadMediaType W" +
                "HERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_rec" +
                "eived_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId]" +
                " is NULL))";
            _tablewriter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tablewriter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tablewriter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            _tablewriter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_WorkLoadMediaType\') AND ([DeletedByClientId] <> @sy" +
                "nc_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_a" +
                "nchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tablewriter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tablewriter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            _tablewriter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tablewriter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            _tablewriter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [MediaType], [WorkLoadID], [MaxContacts], [IsExcludedForVoice], " +
                "[IsExcludedForChat], [IsExcludedForEmail], [IsExcludedForOpenMedia], [IsExcluded" +
                "ForSMS], [IsOnHoldForVoice], [IsOnHoldForChat], [IsOnHoldForEmail], [IsOnHoldFor" +
                "OpenMedia], [IsOnHoldForSMS], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedB" +
                "y], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_WorkLoadMediaType W" +
                "HERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_r" +
                "eceived_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByCl" +
                "ientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            _tablewriter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            _tablewriter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tablewriter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tablewriter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return _tablewriter;
        }
    }
}
