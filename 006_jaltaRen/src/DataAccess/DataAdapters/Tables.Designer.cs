namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeTimeOffTypeRelationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [EmployeeID], [TimeOffTypeID], [FixedAnnualAccrualAmountOverride], [PercentAccrualAmountOverride], [CarryOverAmountOverride] FROM tblCCS_EmployeeTimeOffTypeRelation";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [EmployeeID] , [TimeOffTypeID] FROM [tblCCS_EmployeeTimeOffTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID) UPDATE [tblCCS_EmployeeTimeOffTypeRelation] SET [FixedAnnualAccrualAmountOverride] = @FixedAnnualAccrualAmountOverride, [PercentAccrualAmountOverride] = @PercentAccrualAmountOverride, [CarryOverAmountOverride] = @CarryOverAmountOverride WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID ELSE INSERT INTO [tblCCS_EmployeeTimeOffTypeRelation] ([EmployeeID], [TimeOffTypeID], [FixedAnnualAccrualAmountOverride], [PercentAccrualAmountOverride], [CarryOverAmountOverride]) VALUES (@EmployeeID, @TimeOffTypeID, @FixedAnnualAccrualAmountOverride, @PercentAccrualAmountOverride, @CarryOverAmountOverride);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedAnnualAccrualAmountOverride", System.Data.SqlDbType.BigInt, 8, "FixedAnnualAccrualAmountOverride"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PercentAccrualAmountOverride", System.Data.SqlDbType.Float, 8, "PercentAccrualAmountOverride"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CarryOverAmountOverride", System.Data.SqlDbType.BigInt, 8, "CarryOverAmountOverride"));
            adapter.UpdateCommand.CommandText = @"DELETE FROM [tblCCS_EmployeeTimeOffTypeRelation] WHERE [EmployeeID] = @Original_EmployeeID AND [TimeOffTypeID] = @Original_TimeOffTypeID AND NOT ([EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID); IF EXISTS(SELECT [EmployeeID] , [TimeOffTypeID] FROM [tblCCS_EmployeeTimeOffTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID) UPDATE [tblCCS_EmployeeTimeOffTypeRelation] SET [FixedAnnualAccrualAmountOverride] = @FixedAnnualAccrualAmountOverride, [PercentAccrualAmountOverride] = @PercentAccrualAmountOverride, [CarryOverAmountOverride] = @CarryOverAmountOverride WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID ELSE INSERT INTO [tblCCS_EmployeeTimeOffTypeRelation] ([EmployeeID], [TimeOffTypeID], [FixedAnnualAccrualAmountOverride], [PercentAccrualAmountOverride], [CarryOverAmountOverride]) VALUES (@EmployeeID, @TimeOffTypeID, @FixedAnnualAccrualAmountOverride, @PercentAccrualAmountOverride, @CarryOverAmountOverride);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedAnnualAccrualAmountOverride", System.Data.SqlDbType.BigInt, 8, "FixedAnnualAccrualAmountOverride"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PercentAccrualAmountOverride", System.Data.SqlDbType.Float, 8, "PercentAccrualAmountOverride"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CarryOverAmountOverride", System.Data.SqlDbType.BigInt, 8, "CarryOverAmountOverride"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeTimeOffTypeRelation] WHERE [EmployeeID] = @EmployeeID AN" +
    "D [TimeOffTypeID] = @TimeOffTypeID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
            return adapter;
        }

        public static void Update_tblCCS_EmployeeTimeOffTypeRelation(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_EmployeeTimeOffTypeRelationAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_EmployeeTimeOffTypeRelation(table, adapter);
            }
        }

        public static void Update_tblCCS_EmployeeTimeOffTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_EmployeeTimeOffTypeRelationAdapter(connection, transaction);
            Update_tblCCS_EmployeeTimeOffTypeRelation(table, adapter);
        }

        public static void Update_tblCCS_EmployeeTimeOffTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_ForecastDataAdapter() {
            return Get_tblCCS_ForecastDataAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_ForecastDataAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblCCS_ForecastDataAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_ForecastDataAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [ScheduleID], [StartDateTime], [EndDateTime], [ForecastCount] FROM tblCCS_F" +
    "orecastData";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [ScheduleID] , [StartDateTime] , [EndDateTime] FROM [tblCCS_ForecastData] WHERE [ScheduleID] = @ScheduleID AND [StartDateTime] = @StartDateTime AND [EndDateTime] = @EndDateTime) UPDATE [tblCCS_ForecastData] SET [ForecastCount] = @ForecastCount WHERE [ScheduleID] = @ScheduleID AND [StartDateTime] = @StartDateTime AND [EndDateTime] = @EndDateTime ELSE INSERT INTO [tblCCS_ForecastData] ([ScheduleID], [StartDateTime], [EndDateTime], [ForecastCount]) VALUES (@ScheduleID, @StartDateTime, @EndDateTime, @ForecastCount);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartDateTime", System.Data.SqlDbType.DateTime, 8, "StartDateTime"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDateTime", System.Data.SqlDbType.DateTime, 8, "EndDateTime"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ForecastCount", System.Data.SqlDbType.Int, 4, "ForecastCount"));
            adapter.UpdateCommand.CommandText = @"DELETE FROM [tblCCS_ForecastData] WHERE [ScheduleID] = @Original_ScheduleID AND [StartDateTime] = @Original_StartDateTime AND [EndDateTime] = @Original_EndDateTime AND NOT ([ScheduleID] = @ScheduleID AND [StartDateTime] = @StartDateTime AND [EndDateTime] = @EndDateTime); IF EXISTS(SELECT [ScheduleID] , [StartDateTime] , [EndDateTime] FROM [tblCCS_ForecastData] WHERE [ScheduleID] = @ScheduleID AND [StartDateTime] = @StartDateTime AND [EndDateTime] = @EndDateTime) UPDATE [tblCCS_ForecastData] SET [ForecastCount] = @ForecastCount WHERE [ScheduleID] = @ScheduleID AND [StartDateTime] = @StartDateTime AND [EndDateTime] = @EndDateTime ELSE INSERT INTO [tblCCS_ForecastData] ([ScheduleID], [StartDateTime], [EndDateTime], [ForecastCount]) VALUES (@ScheduleID, @StartDateTime, @EndDateTime, @ForecastCount);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartDateTime", System.Data.SqlDbType.DateTime, 8, "StartDateTime"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDateTime", System.Data.SqlDbType.DateTime, 8, "EndDateTime"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ForecastCount", System.Data.SqlDbType.Int, 4, "ForecastCount"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_StartDateTime", System.Data.SqlDbType.DateTime, 8, "StartDateTime")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EndDateTime", System.Data.SqlDbType.DateTime, 8, "EndDateTime")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ForecastData] WHERE [ScheduleID] = @ScheduleID AND [StartDate" +
    "Time] = @StartDateTime AND [EndDateTime] = @EndDateTime";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartDateTime", System.Data.SqlDbType.DateTime, 8, "StartDateTime"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDateTime", System.Data.SqlDbType.DateTime, 8, "EndDateTime"));
            return adapter;
        }

        public static void Update_tblCCS_ForecastData(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_ForecastDataAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_ForecastData(table, adapter);
            }
        }

        public static void Update_tblCCS_ForecastData(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_ForecastDataAdapter(connection, transaction);
            Update_tblCCS_ForecastData(table, adapter);
        }

        public static void Update_tblCCS_ForecastData(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_HolidayAdapter() {
            return Get_tblCCS_HolidayAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_HolidayAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblCCS_HolidayAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_HolidayAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [HolidayID], [DisplayName], [Type], [Enabled], [IsEveryDate], [Day], [Month" +
    "], [IsEveryPattern], [Count], [Marker], [MarkerMonth], [IsCalculated], [Calculati" +
    "onType], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [C" +
    "reatedBy], [ModifiedBy], [FKSIte], [DayOffset] FROM tblCCS_Holiday";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [HolidayID] FROM [tblCCS_Holiday] WHERE [HolidayID] = @HolidayID) UPDATE [tblCCS_Holiday] SET [DisplayName] = @DisplayName, [Type] = @Type, [Enabled] = @Enabled, [IsEveryDate] = @IsEveryDate, [Day] = @Day, [Month] = @Month, [IsEveryPattern] = @IsEveryPattern, [Count] = @Count, [Marker] = @Marker, [MarkerMonth] = @MarkerMonth, [IsCalculated] = @IsCalculated, [CalculationType] = @CalculationType, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSIte] = @FKSIte, [DayOffset] = @DayOffset WHERE [HolidayID] = @HolidayID ELSE INSERT INTO [tblCCS_Holiday] ([HolidayID], [DisplayName], [Type], [Enabled], [IsEveryDate], [Day], [Month], [IsEveryPattern], [Count], [Marker], [MarkerMonth], [IsCalculated], [CalculationType], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [FKSIte], [DayOffset]) VALUES (@HolidayID, @DisplayName, @Type, @Enabled, @IsEveryDate, @Day, @Month, @IsEveryPattern, @Count, @Marker, @MarkerMonth, @IsCalculated, @CalculationType, @CreatedByClientId, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @FKSIte, @DayOffset);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.NVarChar, 50, "Type"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Enabled", System.Data.SqlDbType.Bit, 1, "Enabled"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEveryDate", System.Data.SqlDbType.Bit, 1, "IsEveryDate"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Day", System.Data.SqlDbType.TinyInt, 1, "Day"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Month", System.Data.SqlDbType.TinyInt, 1, "Month"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEveryPattern", System.Data.SqlDbType.Bit, 1, "IsEveryPattern"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Count", System.Data.SqlDbType.TinyInt, 1, "Count"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Marker", System.Data.SqlDbType.TinyInt, 1, "Marker"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MarkerMonth", System.Data.SqlDbType.TinyInt, 1, "MarkerMonth"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsCalculated", System.Data.SqlDbType.Bit, 1, "IsCalculated"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalculationType", System.Data.SqlDbType.TinyInt, 1, "CalculationType"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSIte", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSIte"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOffset", System.Data.SqlDbType.Int, 4, "DayOffset"));
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [HolidayID] FROM [tblCCS_Holiday] WHERE [HolidayID] = @HolidayID) UPDATE [tblCCS_Holiday] SET [DisplayName] = @DisplayName, [Type] = @Type, [Enabled] = @Enabled, [IsEveryDate] = @IsEveryDate, [Day] = @Day, [Month] = @Month, [IsEveryPattern] = @IsEveryPattern, [Count] = @Count, [Marker] = @Marker, [MarkerMonth] = @MarkerMonth, [IsCalculated] = @IsCalculated, [CalculationType] = @CalculationType, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSIte] = @FKSIte, [DayOffset] = @DayOffset WHERE [HolidayID] = @HolidayID ELSE INSERT INTO [tblCCS_Holiday] ([HolidayID], [DisplayName], [Type], [Enabled], [IsEveryDate], [Day], [Month], [IsEveryPattern], [Count], [Marker], [MarkerMonth], [IsCalculated], [CalculationType], [CreatedByClientId], [ModifiedByClientId], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy], [FKSIte], [DayOffset]) VALUES (@HolidayID, @DisplayName, @Type, @Enabled, @IsEveryDate, @Day, @Month, @IsEveryPattern, @Count, @Marker, @MarkerMonth, @IsCalculated, @CalculationType, @CreatedByClientId, @ModifiedByClientId, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy, @FKSIte, @DayOffset);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.NVarChar, 50, "Type"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Enabled", System.Data.SqlDbType.Bit, 1, "Enabled"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEveryDate", System.Data.SqlDbType.Bit, 1, "IsEveryDate"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Day", System.Data.SqlDbType.TinyInt, 1, "Day"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Month", System.Data.SqlDbType.TinyInt, 1, "Month"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEveryPattern", System.Data.SqlDbType.Bit, 1, "IsEveryPattern"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Count", System.Data.SqlDbType.TinyInt, 1, "Count"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Marker", System.Data.SqlDbType.TinyInt, 1, "Marker"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MarkerMonth", System.Data.SqlDbType.TinyInt, 1, "MarkerMonth"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsCalculated", System.Data.SqlDbType.Bit, 1, "IsCalculated"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CalculationType", System.Data.SqlDbType.TinyInt, 1, "CalculationType"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSIte", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSIte"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOffset", System.Data.SqlDbType.Int, 4, "DayOffset"));
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_Holiday] WHERE [HolidayID] = @HolidayID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
            return adapter;
        }

        public static void Update_tblCCS_Holiday(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_HolidayAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_Holiday(table, adapter);
            }
        }

        public static void Update_tblCCS_Holiday(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_HolidayAdapter(connection, transaction);
            Update_tblCCS_Holiday(table, adapter);
        }

        public static void Update_tblCCS_Holiday(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_JobTimeEventAdapter() {
            return Get_tblCCS_JobTimeEventAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }

        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_JobTimeEventAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblCCS_JobTimeEventAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
    }
}
