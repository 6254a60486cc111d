namespace jaltaRen.DataAccess.DataAdapters {
    
    public partial class Tables {
        
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ScheduleAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter tblConfig_ScheduleAdapter = new System.Data.SqlClient.SqlDataAdapter();
            tblConfig_ScheduleAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_ScheduleAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_ScheduleAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_ScheduleAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            tblConfig_ScheduleAdapter.SelectCommand.CommandText = @"SELECT [Pkey], [Description], [LastModified], [FKMonStartTime], [FKMonEndTime], [FKTuesStartTime], [FKTuesEndTime], [FKWedStartTime], [FKWedEndTime], [FKThursStartTime], [FKThursEndTime], [FKFriStartTime], [FKFriEndTime], [FKSatStartTime], [FKSatEndTime], [FKSunStartTime], [FKSunEndTime], [IsMonEnabled], [IsTueEnabled], [IsWedEnabled], [IsThuEnabled], [IsFriEnabled], [IsSatEnabled], [IsSunEnabled], [FKExclusionDaysList], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule";
            tblConfig_ScheduleAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_ScheduleAdapter.SelectCommand.Connection = connection;
            tblConfig_ScheduleAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            tblConfig_ScheduleAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Schedule] WHERE [Pkey] = @Pkey) UPDATE [tblC" +
                "onfig_Schedule] SET [Description] = @Description, [LastModified] = @LastModified" +
                ", [FKMonStartTime] = @FKMonStartTime, [FKMonEndTime] = @FKMonEndTime, [FKTuesSt" +
                "artTime] = @FKTuesStartTime, [FKTuesEndTime] = @FKTuesEndTime, [FKWedStartTime] " +
                "= @FKWedStartTime, [FKWedEndTime] = @FKWedEndTime, [FKThursStartTime] = @FKThursS" +
                "tartTime, [FKThursEndTime] = @FKThursEndTime, [FKFriStartTime] = @FKFriStartTime" +
                ", [FKFriEndTime] = @FKFriEndTime, [FKSatStartTime] = @FKSatStartTime, [FKSatEndTi" +
                "me] = @FKSatEndTime, [FKSunStartTime] = @FKSunStartTime, [FKSunEndTime] = @FKSunE" +
                "ndTime, [IsMonEnabled] = @IsMonEnabled, [IsTueEnabled] = @IsTueEnabled, [IsWedEna" +
                "bled] = @IsWedEnabled, [IsThuEnabled] = @IsThuEnabled, [IsFriEnabled] = @IsFriEna" +
                "bled, [IsSatEnabled] = @IsSatEnabled, [IsSunEnabled] = @IsSunEnabled, [FKExclusio" +
                "nDaysList] = @FKExclusionDaysList, [CreatedOn] = @CreatedOn, [CreatedBy] = @Creat" +
                "edBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId]" +
                " = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKS" +
                "ite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Schedule] ([Pkey], [Descripti" +
                "on], [LastModified], [FKMonStartTime], [FKMonEndTime], [FKTuesStartTime], [FKTuesE" +
                "ndTime], [FKWedStartTime], [FKWedEndTime], [FKThursStartTime], [FKThursEndTime], [" +
                "FKFriStartTime], [FKFriEndTime], [FKSatStartTime], [FKSatEndTime], [FKSunStartTime" +
                "], [FKSunEndTime], [IsMonEnabled], [IsTueEnabled], [IsWedEnabled], [IsThuEnabled]," +
                " [IsFriEnabled], [IsSatEnabled], [IsSunEnabled], [FKExclusionDaysList], [CreatedOn" +
                "], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
                "Id], [FKSite]) VALUES (@Pkey, @Description, @LastModified, @FKMonStartTime, @FKMon" +
                "EndTime, @FKTuesStartTime, @FKTuesEndTime, @FKWedStartTime, @FKWedEndTime, @FKThur" +
                "sStartTime, @FKThursEndTime, @FKFriStartTime, @FKFriEndTime, @FKSatStartTime, @FKS" +
                "atEndTime, @FKSunStartTime, @FKSunEndTime, @IsMonEnabled, @IsTueEnabled, @IsWedEna" +
                "bled, @IsThuEnabled, @IsFriEnabled, @IsSatEnabled, @IsSunEnabled, @FKExclusionDays" +
                "List, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modifi" +
                "edByClientId, @FKSite);";
            tblConfig_ScheduleAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_ScheduleAdapter.InsertCommand.Connection = connection;
            tblConfig_ScheduleAdapter.InsertCommand.Transaction = transaction;
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 100, "Description"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMonStartTime", System.Data.SqlDbType.Int, 4, "FKMonStartTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMonEndTime", System.Data.SqlDbType.Int, 4, "FKMonEndTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKTuesStartTime", System.Data.SqlDbType.Int, 4, "FKTuesStartTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKTuesEndTime", System.Data.SqlDbType.Int, 4, "FKTuesEndTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKWedStartTime", System.Data.SqlDbType.Int, 4, "FKWedStartTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKWedEndTime", System.Data.SqlDbType.Int, 4, "FKWedEndTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKThursStartTime", System.Data.SqlDbType.Int, 4, "FKThursStartTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKThursEndTime", System.Data.SqlDbType.Int, 4, "FKThursEndTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFriStartTime", System.Data.SqlDbType.Int, 4, "FKFriStartTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFriEndTime", System.Data.SqlDbType.Int, 4, "FKFriEndTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSatStartTime", System.Data.SqlDbType.Int, 4, "FKSatStartTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSatEndTime", System.Data.SqlDbType.Int, 4, "FKSatEndTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSunStartTime", System.Data.SqlDbType.Int, 4, "FKSunStartTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSunEndTime", System.Data.SqlDbType.Int, 4, "FKSunEndTime"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMonEnabled", System.Data.SqlDbType.Bit, 1, "IsMonEnabled"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsTueEnabled", System.Data.SqlDbType.Bit, 1, "IsTueEnabled"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsWedEnabled", System.Data.SqlDbType.Bit, 1, "IsWedEnabled"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsThuEnabled", System.Data.SqlDbType.Bit, 1, "IsThuEnabled"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFriEnabled", System.Data.SqlDbType.Bit, 1, "IsFriEnabled"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSatEnabled", System.Data.SqlDbType.Bit, 1, "IsSatEnabled"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSunEnabled", System.Data.SqlDbType.Bit, 1, "IsSunEnabled"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExclusionDaysList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_ScheduleAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // 
            // UpdateCommand
            // 
            tblConfig_ScheduleAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Schedule] WHERE [Pkey] = @Pkey) UPDATE [tblC" +
                "onfig_Schedule] SET [Description] = @Description, [LastModified] = @LastModified" +
                ", [FKMonStartTime] = @FKMonStartTime, [FKMonEndTime] = @FKMonEndTime, [FKTuesSt" +
                "artTime] = @FKTuesStartTime, [FKTuesEndTime] = @FKTuesEndTime, [FKWedStartTime] " +
                "= @FKWedStartTime, [FKWedEndTime] = @FKWedEndTime, [FKThursStartTime] = @FKThursS" +
                "tartTime, [FKThursEndTime] = @FKThursEndTime, [FKFriStartTime] = @FKFriStartTime" +
                ", [FKFriEndTime] = @FKFriEndTime, [FKSatStartTime] = @FKSatStartTime, [FKSatEndTi" +
                "me] = @FKSatEndTime, [FKSunStartTime] = @FKSunStartTime, [FKSunEndTime] = @FKSunE" +
                "ndTime, [IsMonEnabled] = @IsMonEnabled, [IsTueEnabled] = @IsTueEnabled, [IsWedEna" +
                "bled] = @IsWedEnabled, [IsThuEnabled] = @IsThuEnabled, [IsFriEnabled] = @IsFriEna" +
                "bled, [IsSatEnabled] = @IsSatEnabled, [IsSunEnabled] = @IsSunEnabled, [FKExclusio" +
                "nDaysList] = @FKExclusionDaysList, [CreatedOn] = @CreatedOn, [CreatedBy] = @Creat" +
                "edBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId]" +
                " = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKS" +
                "ite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Schedule] ([Pkey], [Descripti" +
                "on], [LastModified], [FKMonStartTime], [FKMonEndTime], [FKTuesStartTime], [FKTuesE" +
                "ndTime], [FKWedStartTime], [FKWedEndTime], [FKThursStartTime], [FKThursEndTime], [" +
                "FKFriStartTime], [FKFriEndTime], [FKSatStartTime], [FKSatEndTime], [FKSunStartTime" +
                "], [FKSunEndTime], [IsMonEnabled], [IsTueEnabled], [IsWedEnabled], [IsThuEnabled]," +
                " [IsFriEnabled], [IsSatEnabled], [IsSunEnabled], [FKExclusionDaysList], [CreatedOn" +
                "], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
                "Id], [FKSite]) VALUES (@Pkey, @Description, @LastModified, @FKMonStartTime, @FKMon" +
                "EndTime, @FKTuesStartTime, @FKTuesEndTime, @FKWedStartTime, @FKWedEndTime, @FKThur" +
                "sStartTime, @FKThursEndTime, @FKFriStartTime, @FKFriEndTime, @FKSatStartTime, @FKS" +
                "atEndTime, @FKSunStartTime, @FKSunEndTime, @IsMonEnabled, @IsTueEnabled, @IsWedEna" +
                "bled, @IsThuEnabled, @IsFriEnabled, @IsSatEnabled, @IsSunEnabled, @FKExclusionDays" +
                "List, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modifi" +
                "edByClientId, @FKSite);";
            tblConfig_ScheduleAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_ScheduleAdapter.UpdateCommand.Connection = connection;
            tblConfig_ScheduleAdapter.UpdateCommand.Transaction = transaction;
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 100, "Description"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMonStartTime", System.Data.SqlDbType.Int, 4, "FKMonStartTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMonEndTime", System.Data.SqlDbType.Int, 4, "FKMonEndTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKTuesStartTime", System.Data.SqlDbType.Int, 4, "FKTuesStartTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKTuesEndTime", System.Data.SqlDbType.Int, 4, "FKTuesEndTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKWedStartTime", System.Data.SqlDbType.Int, 4, "FKWedStartTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKWedEndTime", System.Data.SqlDbType.Int, 4, "FKWedEndTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKThursStartTime", System.Data.SqlDbType.Int, 4, "FKThursStartTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKThursEndTime", System.Data.SqlDbType.Int, 4, "FKThursEndTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFriStartTime", System.Data.SqlDbType.Int, 4, "FKFriStartTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFriEndTime", System.Data.SqlDbType.Int, 4, "FKFriEndTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSatStartTime", System.Data.SqlDbType.Int, 4, "FKSatStartTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSatEndTime", System.Data.SqlDbType.Int, 4, "FKSatEndTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSunStartTime", System.Data.SqlDbType.Int, 4, "FKSunStartTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSunEndTime", System.Data.SqlDbType.Int, 4, "FKSunEndTime"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsMonEnabled", System.Data.SqlDbType.Bit, 1, "IsMonEnabled"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsTueEnabled", System.Data.SqlDbType.Bit, 1, "IsTueEnabled"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsWedEnabled", System.Data.SqlDbType.Bit, 1, "IsWedEnabled"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsThuEnabled", System.Data.SqlDbType.Bit, 1, "IsThuEnabled"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFriEnabled", System.Data.SqlDbType.Bit, 1, "IsFriEnabled"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSatEnabled", System.Data.SqlDbType.Bit, 1, "IsSatEnabled"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsSunEnabled", System.Data.SqlDbType.Bit, 1, "IsSunEnabled"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExclusionDaysList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_ScheduleAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // 
            // DeleteCommand
            // 
            tblConfig_ScheduleAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Schedule] WHERE [Pkey] = @Pkey";
            tblConfig_ScheduleAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_ScheduleAdapter.DeleteCommand.Connection = connection;
            tblConfig_ScheduleAdapter.DeleteCommand.Transaction = transaction;
            tblConfig_ScheduleAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return tblConfig_ScheduleAdapter;
        }
        public static void Update_tblConfig_Schedule(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_ScheduleAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Schedule(table, adapter);
            }
        }

        public static void Update_tblConfig_Schedule(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_ScheduleAdapter(connection, transaction);
            Update_tblConfig_Schedule(table, adapter);
        }

        public static void Update_tblConfig_Schedule(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Schedule_ExclusionDaysAdapter() {
            return Get_tblConfig_Schedule_ExclusionDaysAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Schedule_ExclusionDaysAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_Schedule_ExclusionDaysAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Schedule_ExclusionDaysAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter tblConfig_Schedule_ExclusionDaysAdapter = new System.Data.SqlClient.SqlDataAdapter();
            tblConfig_Schedule_ExclusionDaysAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            tblConfig_Schedule_ExclusionDaysAdapter.SelectCommand.CommandText = "SELECT [Uid], [FKExclusionDaysList], [ExcludeDay], [CreatedOn], [CreatedBy], [Mod" +
                "ifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_" +
                "Schedule_ExclusionDays";
            tblConfig_Schedule_ExclusionDaysAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.SelectCommand.Connection = connection;
            tblConfig_Schedule_ExclusionDaysAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Uid] FROM [tblConfig_Schedule_ExclusionDays] WHERE [Uid] = @Uid)" +
                " UPDATE [tblConfig_Schedule_ExclusionDays] SET [FKExclusionDaysList] = @FKExclus" +
                "ionDaysList, [ExcludeDay] = @ExcludeDay, [CreatedOn] = @CreatedOn, [CreatedBy] =" +
                " @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByCli" +
                "entId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Uid" +
                "] = @Uid ELSE INSERT INTO [tblConfig_Schedule_ExclusionDays] ([Uid], [FKExclusionD" +
                "aysList], [ExcludeDay], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cre" +
                "atedByClientId], [ModifiedByClientId]) VALUES (@Uid, @FKExclusionDaysList, @Exclude" +
                "Day, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modifie" +
                "dByClientId);";
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Connection = connection;
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Transaction = transaction;
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExclusionDaysList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExcludeDay", System.Data.SqlDbType.DateTime, 8, "ExcludeDay"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Schedule_ExclusionDaysAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // 
            // UpdateCommand
            // 
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Uid] FROM [tblConfig_Schedule_ExclusionDays] WHERE [Uid] = @Uid)" +
                " UPDATE [tblConfig_Schedule_ExclusionDays] SET [FKExclusionDaysList] = @FKExclus" +
                "ionDaysList, [ExcludeDay] = @ExcludeDay, [CreatedOn] = @CreatedOn, [CreatedBy] =" +
                " @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByCli" +
                "entId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Uid" +
                "] = @Uid ELSE INSERT INTO [tblConfig_Schedule_ExclusionDays] ([Uid], [FKExclusionD" +
                "aysList], [ExcludeDay], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cre" +
                "atedByClientId], [ModifiedByClientId]) VALUES (@Uid, @FKExclusionDaysList, @Exclude" +
                "Day, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @Modifie" +
                "dByClientId);";
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Connection = connection;
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Transaction = transaction;
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExclusionDaysList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExcludeDay", System.Data.SqlDbType.DateTime, 8, "ExcludeDay"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_Schedule_ExclusionDaysAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // 
            // DeleteCommand
            // 
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Schedule_ExclusionDays] WHERE [Uid] = @Uid";
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Connection = connection;
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Transaction = transaction;
            tblConfig_Schedule_ExclusionDaysAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Uid", System.Data.SqlDbType.UniqueIdentifier, 16, "Uid"));

            return tblConfig_Schedule_ExclusionDaysAdapter;
        }
        public static void Update_tblConfig_Schedule_ExclusionDays(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Schedule_ExclusionDaysAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Schedule_ExclusionDays(table, adapter);
            }
        }

        public static void Update_tblConfig_Schedule_ExclusionDays(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Schedule_ExclusionDaysAdapter(connection, transaction);
            Update_tblConfig_Schedule_ExclusionDays(table, adapter);
        }

        public static void Update_tblConfig_Schedule_ExclusionDays(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Schedule_ExclusionDaysListAdapter() {
            return Get_tblConfig_Schedule_ExclusionDaysListAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Schedule_ExclusionDaysListAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_Schedule_ExclusionDaysListAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
    }
}
