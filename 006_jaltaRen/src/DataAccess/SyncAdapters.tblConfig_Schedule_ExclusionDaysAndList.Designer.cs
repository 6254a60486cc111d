namespace jaltaRen.DataAccess {
    using Microsoft.Synchronization.Data.Server;
    
    
    public partial class SyncAdapters {
        
        /// <summary>
        /// Get the select, update, and delete commands that synchronize the base table.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Schedule_ExclusionDaysAdapter() {
            SyncAdapter tblConfig_Schedule_ExclusionDaysAdapter = new SyncAdapter();
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.TableName = "tblConfig_Schedule_ExclusionDays";
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_Schedule_ExclusionDays] ([Uid], [FKExclusionDaysList], [ExcludeDay], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Uid, @FKExclusionDaysList, @ExcludeDay, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExclusionDaysList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExcludeDay", System.Data.SqlDbType.DateTime, 8, "ExcludeDay"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(parameter);
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Schedule_ExclusionDays] SET [FKExclusionDaysList] = @FKExclusionDaysList, " +
                "[ExcludeDay] = @ExcludeDay, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, " +
                "[ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, " +
                "[ModifiedByClientId] = @sync_client_id WHERE ([Uid] = @Uid) AND (@sync_force_write = 1 OR " +
                "([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExclusionDaysList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExcludeDay", System.Data.SqlDbType.DateTime, 8, "ExcludeDay"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter parameter2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter2.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(parameter2);
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Schedule_ExclusionDays] WHERE ([Uid] = @Uid) AND" +
                " (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sy" +
                "nc_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1]" +
                " FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_Schedule_Exclu" +
                "sionDays\') AND ([DeletedRecordId1] = @Uid)) BEGIN INSERT INTO [tblConfi" +
                "g_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES" +
                " (\'tblConfig_Schedule_ExclusionDays\', @Uid, @sync_client_id) END ELSE B" +
                "EGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id" +
                ", [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Schedule_ExclusionDays\') AND ([DeletedRecordId1" +
                "] = @Uid) END END";
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter parameter4 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter4.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Parameters.Add(parameter4);
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_Schedule_ExclusionDays\') AND ([DeletedRecordId1] = @Uid)";
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Uid], [FKExclusionDaysList], [ExcludeDay], [CreatedOn], [CreatedBy], [Mo" +
                "difiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfi" +
                "g_Schedule_ExclusionDays WHERE ([Uid] = @Uid)";
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Uid], [FKExclusionDaysList], [ExcludeDay], [CreatedOn], [CreatedBy], [Mo" +
                "difiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfi" +
                "g_Schedule_ExclusionDays WHERE (([CreatedOn] > @sync_last_received_anchor AND [C" +
                "reatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client" +
                "_id OR [CreatedByClientId] is NULL))";
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Uid], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_Schedule_ExclusionDays\') AND ([DeletedByClientId] <>" +
                " @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receiv" +
                "ed_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Uid], [FKExclusionDaysList], [ExcludeDay], [CreatedOn], [CreatedBy], [Mo" +
                "difiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfi" +
                "g_Schedule_ExclusionDays WHERE (([ModifiedOn] > @sync_last_received_anchor AND [" +
                "ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is N" +
                "ULL))";
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
           return tblConfig_Schedule_ExclusionDaysAdapter;
        }

        public static SyncAdapter Get_tblConfig_Schedule_ExclusionDaysListAdapter() {
            SyncAdapter tblConfig_Schedule_ExclusionDaysListAdapter = new SyncAdapter();
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysListAdapter.TableName = "tblConfig_Schedule_ExclusionDaysList";
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Schedule_ExclusionDaysList] ([PKey], [Name], [CreatedOn]," +
                " [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
                "Id], [FKSite]) VALUES (@PKey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, " +
                "@sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 40, "Name"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter parameter5 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter5.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Schedule_ExclusionDaysListAdapter.InsertCommand.Parameters.Add(parameter5);
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Schedule_ExclusionDaysList] SET [Name] = @Name, [CreatedOn] = @" +
                "CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, " +
                "[CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite " +
                "WHERE ([PKey] = @PKey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_r" +
                "eceived_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 40, "Name"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter parameter7 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter7.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Schedule_ExclusionDaysListAdapter.UpdateCommand.Parameters.Add(parameter7);
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Schedule_ExclusionDaysList] WHERE ([PKey] = @PKe" +
                "y) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) S" +
                "ET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecord" +
                "Id1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_Schedule_Exc" +
                "lusionDaysList\') AND ([DeletedRecordId1] = @PKey)) BEGIN INSERT INTO [tb" +
                "lConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) " +
                "VALUES (\'tblConfig_Schedule_ExclusionDaysList\', @PKey, @sync_client_id) " +
                "END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_" +
                "client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Schedule_ExclusionDaysList\') AND ([Dele" +
                "tedRecordId1] = @PKey) END END";
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter parameter9 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            parameter9.Direction = System.Data.ParameterDirection.Output;
            tblConfig_Schedule_ExclusionDaysListAdapter.DeleteCommand.Parameters.Add(parameter9);
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_Schedule_ExclusionDaysList\') AND ([DeletedRecordId1] = @PKey)";
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [PKey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule_Exclusi" +
                "onDaysList WHERE ([PKey] = @PKey)";
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [PKey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule_Exclusi" +
                "onDaysList WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @" +
                "sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [Created" +
                "ByClientId] is NULL))";
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [PKey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_Schedule_ExclusionDaysList\') AND ([DeletedByClientId" +
                "] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_rec" +
                "eived_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [PKey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule_Exclusi" +
                "onDaysList WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= " +
                "@sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([Mo" +
                "difiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_Schedule_ExclusionDaysListAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            return tblConfig_Schedule_ExclusionDaysListAdapter;
        }
    }
}
