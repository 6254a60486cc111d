namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    ///Represents a collection of functions used to interact 
    ///with the Tables
    ///</summary>
    public partial class Tables
    {
        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeSchedulingProfile Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeSchedulingProfileAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Every command on this adapter gets the same connection and transaction. When a
            // transaction is passed, it must belong to that connection or SqlClient throws as soon
            // as a command runs. A null transaction runs each statement on its own.
            System.Data.SqlClient.SqlDataAdapter _adapter = new System.Data.SqlClient.SqlDataAdapter();
            _adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The column list sets the schema a DataTable gets when it is filled through this
            // adapter. The insert and update parameters below read those same column names, so a
            // renamed column here must be renamed in every SourceColumn too, spelling included.
            _adapter.SelectCommand.CommandText = @"SELECT [EmployeeID], [HiredDate], [SchedulingPriorityNumber], [IsFixedCarryOverDate], [FixedCarryOverDate], [MinimumTimeBetweenShifts], [MinimumDailyWorkTime], [MaximumDailyWorkTime], [MinimumWeeklyWorkTime], [MaximumWeeklyWorkTime], [MinimumMontlyWorkTime], [MaximumMontlyWorkTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [MinimumYearlyWorkTime], [MaximumYearlyWorkTime] FROM tblCCS_EmployeeSchedulingProfile";
            _adapter.SelectCommand.CommandType = CommandType.Text;
            _adapter.SelectCommand.Connection = connection;
            _adapter.SelectCommand.Transaction = transaction;
            // This is an upsert rather than a plain insert. When a row in the Added state has an
            // EmployeeID that already exists, the stored row is overwritten instead of raising a
            // key violation. Either branch affects one row, so Update never sees zero rows for an
            // insert.
            _adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] FROM [tblCCS_EmployeeSchedulingProfile] WHERE [EmployeeID]" +
                " = @EmployeeID) UPDATE [tblCCS_EmployeeSchedulingProfile] SET [HiredDate] = @Hir" +
                "edDate, [SchedulingPriorityNumber] = @SchedulingPriorityNumber, [IsFixedCarryOve" +
                "rDate] = @IsFixedCarryOverDate, [FixedCarryOverDate] = @FixedCarryOverDate, [Min" +
                "imumTimeBetweenShifts] = @MinimumTimeBetweenShifts, [MinimumDailyWorkTime] = @Mi" +
                "nimumDailyWorkTime, [MaximumDailyWorkTime] = @MaximumDailyWorkTime, [MinimumWeek" +
                "lyWorkTime] = @MinimumWeeklyWorkTime, [MaximumWeeklyWorkTime] = @MaximumWeeklyWor" +
                "kTime, [MinimumMontlyWorkTime] = @MinimumMontlyWorkTime, [MaximumMontlyWorkTime]" +
                " = @MaximumMontlyWorkTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [M" +
                "odifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @Cre" +
                "atedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [MinimumYearlyWorkTim" +
                "e] = @MinimumYearlyWorkTime, [MaximumYearlyWorkTime] = @MaximumYearlyWorkTime WHE" +
                "RE [EmployeeID] = @EmployeeID ELSE INSERT INTO [tblCCS_EmployeeSchedulingProfile]" +
                " ([EmployeeID], [HiredDate], [SchedulingPriorityNumber], [IsFixedCarryOverDate], " +
                "[FixedCarryOverDate], [MinimumTimeBetweenShifts], [MinimumDailyWorkTime], [Maximu" +
                "mDailyWorkTime], [MinimumWeeklyWorkTime], [MaximumWeeklyWorkTime], [MinimumMontly" +
                "WorkTime], [MaximumMontlyWorkTime], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
                "fiedBy], [CreatedByClientId], [ModifiedByClientId], [MinimumYearlyWorkTime], [Max" +
                "imumYearlyWorkTime]) VALUES (@EmployeeID, @HiredDate, @SchedulingPriorityNumber, " +
                "@IsFixedCarryOverDate, @FixedCarryOverDate, @MinimumTimeBetweenShifts, @MinimumDa" +
                "ilyWorkTime, @MaximumDailyWorkTime, @MinimumWeeklyWorkTime, @MaximumWeeklyWorkTim" +
                "e, @MinimumMontlyWorkTime, @MaximumMontlyWorkTime, @CreatedOn, @CreatedBy, @Modif" +
                "iedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @MinimumYearlyWorkTi" +
                "me, @MaximumYearlyWorkTime);";
            _adapter.InsertCommand.CommandType = CommandType.Text;
            _adapter.InsertCommand.Connection = connection;
            _adapter.InsertCommand.Transaction = transaction;
            // Parameters are bound by name, so their order does not have to match the SQL text.
            // Each SourceColumn must name a column of the DataTable passed to Update. Values come
            // from the row's current version.
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HiredDate", SqlDbType.DateTime, 8, "HiredDate"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SchedulingPriorityNumber", SqlDbType.Int, 4, "SchedulingPriorityNumber"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFixedCarryOverDate", SqlDbType.Bit, 1, "IsFixedCarryOverDate"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedCarryOverDate", SqlDbType.DateTime, 8, "FixedCarryOverDate"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumTimeBetweenShifts", SqlDbType.BigInt, 8, "MinimumTimeBetweenShifts"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumDailyWorkTime", SqlDbType.BigInt, 8, "MinimumDailyWorkTime"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumDailyWorkTime", SqlDbType.BigInt, 8, "MaximumDailyWorkTime"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumWeeklyWorkTime", SqlDbType.BigInt, 8, "MinimumWeeklyWorkTime"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumWeeklyWorkTime", SqlDbType.BigInt, 8, "MaximumWeeklyWorkTime"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumMontlyWorkTime", SqlDbType.BigInt, 8, "MinimumMontlyWorkTime"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumMontlyWorkTime", SqlDbType.BigInt, 8, "MaximumMontlyWorkTime"));
            // The upsert writes the audit columns from the row as well. On an existing employee,
            // CreatedOn, CreatedBy and CreatedByClientId are replaced by whatever the DataTable
            // holds, not kept from the database.
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            // SqlClient cuts string values longer than the given Size to 255 characters instead of
            // failing. A longer CreatedBy or ModifiedBy is stored shortened.
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumYearlyWorkTime", SqlDbType.BigInt, 8, "MinimumYearlyWorkTime"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumYearlyWorkTime", SqlDbType.BigInt, 8, "MaximumYearlyWorkTime"));
            // This text is the same as the insert text, so a row in the Modified state whose
            // EmployeeID no longer exists in the table is inserted again rather than reported as a
            // concurrency conflict. The WHERE matches on EmployeeID alone. The last save wins,
            // with no check of the original values.
            _adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [EmployeeID] FROM [tblCCS_EmployeeSchedulingProfile] WHERE [EmployeeID] = @EmployeeID) UPDATE [tblCCS_EmployeeSchedulingProfile] SET [HiredDate] = @HiredDate, [SchedulingPriorityNumber] = @SchedulingPriorityNumber, [IsFixedCarryOverDate] = @IsFixedCarryOverDate, [FixedCarryOverDate] = @FixedCarryOverDate, [MinimumTimeBetweenShifts] = @MinimumTimeBetweenShifts, [MinimumDailyWorkTime] = @MinimumDailyWorkTime, [MaximumDailyWorkTime] = @MaximumDailyWorkTime, [MinimumWeeklyWorkTime] = @MinimumWeeklyWorkTime, [MaximumWeeklyWorkTime] = @MaximumWeeklyWorkTime, [MinimumMontlyWorkTime] = @MinimumMontlyWorkTime, [MaximumMontlyWorkTime] = @MaximumMontlyWorkTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [MinimumYearlyWorkTime] = @MinimumYearlyWorkTime, [MaximumYearlyWorkTime] = @MaximumYearlyWorkTime WHERE [EmployeeID] = @EmployeeID ELSE INSERT INTO [tblCCS_EmployeeSchedulingProfile] ([EmployeeID], [HiredDate], [SchedulingPriorityNumber], [IsFixedCarryOverDate], [FixedCarryOverDate], [MinimumTimeBetweenShifts], [MinimumDailyWorkTime], [MaximumDailyWorkTime], [MinimumWeeklyWorkTime], [MaximumWeeklyWorkTime], [MinimumMontlyWorkTime], [MaximumMontlyWorkTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [MinimumYearlyWorkTime], [MaximumYearlyWorkTime]) VALUES (@EmployeeID, @HiredDate, @SchedulingPriorityNumber, @IsFixedCarryOverDate, @FixedCarryOverDate, @MinimumTimeBetweenShifts, @MinimumDailyWorkTime, @MaximumDailyWorkTime, @MinimumWeeklyWorkTime, @MaximumWeeklyWorkTime, @MinimumMontlyWorkTime, @MaximumMontlyWorkTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @MinimumYearlyWorkTime, @MaximumYearlyWorkTime);";
            _adapter.UpdateCommand.CommandType = CommandType.Text;
            _adapter.UpdateCommand.Connection = connection;
            _adapter.UpdateCommand.Transaction = transaction;
            // This parameter list must mirror the insert list above. Any column added to the
            // upsert needs a parameter in both commands, or SQL Server fails with an undeclared
            // variable when that row state is saved.
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HiredDate", SqlDbType.DateTime, 8, "HiredDate"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SchedulingPriorityNumber", SqlDbType.Int, 4, "SchedulingPriorityNumber"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFixedCarryOverDate", SqlDbType.Bit, 1, "IsFixedCarryOverDate"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FixedCarryOverDate", SqlDbType.DateTime, 8, "FixedCarryOverDate"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumTimeBetweenShifts", SqlDbType.BigInt, 8, "MinimumTimeBetweenShifts"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumDailyWorkTime", SqlDbType.BigInt, 8, "MinimumDailyWorkTime"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumDailyWorkTime", SqlDbType.BigInt, 8, "MaximumDailyWorkTime"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumWeeklyWorkTime", SqlDbType.BigInt, 8, "MinimumWeeklyWorkTime"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumWeeklyWorkTime", SqlDbType.BigInt, 8, "MaximumWeeklyWorkTime"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumMontlyWorkTime", SqlDbType.BigInt, 8, "MinimumMontlyWorkTime"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumMontlyWorkTime", SqlDbType.BigInt, 8, "MaximumMontlyWorkTime"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinimumYearlyWorkTime", SqlDbType.BigInt, 8, "MinimumYearlyWorkTime"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaximumYearlyWorkTime", SqlDbType.BigInt, 8, "MaximumYearlyWorkTime"));
            // The delete matches on the key only, so it removes the stored row whatever its other
            // columns hold. If the key is already gone, zero rows are affected, and
            // SqlDataAdapter.Update then throws DBConcurrencyException for that row.
            _adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeSchedulingProfile] WHERE [EmployeeID] = @EmployeeID";
            _adapter.DeleteCommand.CommandType = CommandType.Text;
            _adapter.DeleteCommand.Connection = connection;
            _adapter.DeleteCommand.Transaction = transaction;
            _adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            return _adapter;
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeSchedulingProfile Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        public static void Update_tblCCS_EmployeeSchedulingProfile(System.Data.DataTable table)
        {
            // The adapter built here holds its own connection. SqlDataAdapter.Update opens a
            // closed connection for the batch and closes it again afterwards. Each row is then
            // committed by itself, since no transaction is attached.
            System.Data.SqlClient.SqlDataAdapter _adapter = Get_tblCCS_EmployeeSchedulingProfileAdapter();
            using (_adapter.SelectCommand.Connection)
            using (_adapter)
            {
                Update_tblCCS_EmployeeSchedulingProfile(table, _adapter);
            }
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeSchedulingProfile Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        public static void Update_tblCCS_EmployeeSchedulingProfile(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Use this overload to save several tables atomically. Pass an open connection and its
            // transaction, and commit or roll back after all the Update calls return.
            System.Data.SqlClient.SqlDataAdapter _adapter = Get_tblCCS_EmployeeSchedulingProfileAdapter(connection, transaction);
            Update_tblCCS_EmployeeSchedulingProfile(table, _adapter);
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeSchedulingProfile Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        /// <param name="adapter">The <see cref="SqlDataAdapter"/> to be used to persist the Table.  The Select
        ///Command must Contain a '*' or Contain the fields for the specified Table.</param>
        public static void Update_tblCCS_EmployeeSchedulingProfile(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // DataAdapter.Update runs the insert, update or delete command for each Added,
            // Modified or Deleted row and accepts the changes on each row it saves. Unchanged rows
            // are skipped. A null table throws ArgumentNullException. If a row fails, the rows
            // saved before it stay saved unless a transaction is rolled back.
            adapter.Update(table);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeShiftTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeShiftTypeRelationAdapter()
        {
            // The new connection is not opened here. Update opens and closes it around each call.
            return Get_tblCCS_EmployeeShiftTypeRelationAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeShiftTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeShiftTypeRelationAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            // Without a transaction, each statement commits as soon as it runs.
            return Get_tblCCS_EmployeeShiftTypeRelationAdapter(connection, null);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeShiftTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeShiftTypeRelationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The key of this table is the full triple of EmployeeID, ShiftTypeID and DayOfWeek.
            // There are no other columns, so a row either exists or it does not.
            System.Data.SqlClient.SqlDataAdapter _adapter = new System.Data.SqlClient.SqlDataAdapter();
            _adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // DayOfWeek is read as a SQL tinyint, which maps to a byte column when the DataTable
            // is filled through this adapter. Values from 0 to 255 fit.
            _adapter.SelectCommand.CommandText = @"SELECT [EmployeeID], [ShiftTypeID], [DayOfWeek] FROM tblCCS_EmployeeShiftTypeRelation";
            _adapter.SelectCommand.CommandType = CommandType.Text;
            _adapter.SelectCommand.Connection = connection;
            _adapter.SelectCommand.Transaction = transaction;
            // When the triple already exists, the UPDATE branch sets each key column to the value
            // it just matched, so nothing changes. The statement then acts as an insert that
            // ignores duplicates.
            _adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] , [ShiftTypeID] , [DayOfWeek] FROM [tblCCS_EmployeeShi" +
                "ftTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [ShiftTypeID] = @ShiftTypeI" +
                "D AND [DayOfWeek] = @DayOfWeek) UPDATE [tblCCS_EmployeeShiftTypeRelation] SET [Em" +
                "ployeeID] = @EmployeeID, [ShiftTypeID] = @ShiftTypeID, [DayOfWeek] = @DayOfWeek " +
                "WHERE [EmployeeID] = @EmployeeID AND [ShiftTypeID] = @ShiftTypeID AND [DayOfWeek" +
                "] = @DayOfWeek ELSE INSERT INTO [tblCCS_EmployeeShiftTypeRelation] ([EmployeeID], " +
                "[ShiftTypeID], [DayOfWeek]) VALUES (@EmployeeID, @ShiftTypeID, @DayOfWeek);";
            _adapter.InsertCommand.CommandType = CommandType.Text;
            _adapter.InsertCommand.Connection = connection;
            _adapter.InsertCommand.Transaction = transaction;
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            // TinyInt with size 1. A DataTable value above 255 or below 0 fails when the command
            // runs, not when the value is set on the row.
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOfWeek", SqlDbType.TinyInt, 1, "DayOfWeek"));
            // Parameters take the row's current values. If a Modified row changes its ShiftTypeID
            // or DayOfWeek, the row holding the old triple is deleted and the new triple is
            // upserted.
            _adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_EmployeeShiftTypeRelation] WHERE [EmployeeID] = @Original_EmployeeID AND [ShiftTypeID] = @Original_ShiftTypeID AND [DayOfWeek] = @Original_DayOfWeek AND NOT ([EmployeeID] = @EmployeeID AND [ShiftTypeID] = @ShiftTypeID AND [DayOfWeek] = @DayOfWeek); " +
                "IF EXISTS(SELECT [EmployeeID] , [ShiftTypeID] , [DayOfWeek] FROM [tblCCS_EmployeeSh" +
                "iftTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [ShiftTypeID] = @ShiftType" +
                "ID AND [DayOfWeek] = @DayOfWeek) UPDATE [tblCCS_EmployeeShiftTypeRelation] SET [E" +
                "mployeeID] = @EmployeeID, [ShiftTypeID] = @ShiftTypeID, [DayOfWeek] = @DayOfWeek" +
                " WHERE [EmployeeID] = @EmployeeID AND [ShiftTypeID] = @ShiftTypeID AND [DayOfWee" +
                "k] = @DayOfWeek ELSE INSERT INTO [tblCCS_EmployeeShiftTypeRelation] ([EmployeeID]" +
                ", [ShiftTypeID], [DayOfWeek]) VALUES (@EmployeeID, @ShiftTypeID, @DayOfWeek);";
            _adapter.UpdateCommand.CommandType = CommandType.Text;
            _adapter.UpdateCommand.Connection = connection;
            _adapter.UpdateCommand.Transaction = transaction;
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOfWeek", SqlDbType.TinyInt, 1, "DayOfWeek"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID")).SourceVersion = DataRowVersion.Original;
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID")).SourceVersion = DataRowVersion.Original;
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_DayOfWeek", SqlDbType.TinyInt, 1, "DayOfWeek")).SourceVersion = DataRowVersion.Original;
            // All three key columns must match. Deleting a triple that is no longer stored affects
            // zero rows, and Update then throws DBConcurrencyException.
            _adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeShiftTypeRelation] WHERE [EmployeeID] = @EmployeeID AN" +
                "D [ShiftTypeID] = @ShiftTypeID AND [DayOfWeek] = @DayOfWeek";
            _adapter.DeleteCommand.CommandType = CommandType.Text;
            _adapter.DeleteCommand.Connection = connection;
            _adapter.DeleteCommand.Transaction = transaction;
            _adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            _adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOfWeek", SqlDbType.TinyInt, 1, "DayOfWeek"));
            return _adapter;
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeShiftTypeRelation Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        public static void Update_tblCCS_EmployeeShiftTypeRelation(System.Data.DataTable table)
        {
            // This uses a fresh connection with no transaction, so rows saved before a failing row
            // stay in the database.
            System.Data.SqlClient.SqlDataAdapter _adapter = Get_tblCCS_EmployeeShiftTypeRelationAdapter();
            using (_adapter.SelectCommand.Connection)
            using (_adapter)
            {
                Update_tblCCS_EmployeeShiftTypeRelation(table, _adapter);
            }
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeShiftTypeRelation Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        public static void Update_tblCCS_EmployeeShiftTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The connection and transaction are passed through unchanged. The caller keeps
            // ownership of both and must commit, roll back and dispose them.
            System.Data.SqlClient.SqlDataAdapter _adapter = Get_tblCCS_EmployeeShiftTypeRelationAdapter(connection, transaction);
            Update_tblCCS_EmployeeShiftTypeRelation(table, _adapter);
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeShiftTypeRelation Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        /// <param name="adapter">The <see cref="SqlDataAdapter"/> to be used to persist the Table.  The Select
        ///Command must Contain a '*' or Contain the fields for the specified Table.</param>
        public static void Update_tblCCS_EmployeeShiftTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Rows are sent in table order, one statement per changed row. Deleted rows are not
            // grouped before inserts, so a delete and a re-add of the same triple in one table
            // depend on where the two rows sit.
            adapter.Update(table);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeSkillTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeSkillTypeRelationAdapter()
        {
            return Get_tblCCS_EmployeeSkillTypeRelationAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeSkillTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeSkillTypeRelationAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblCCS_EmployeeSkillTypeRelationAdapter(connection, null);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeSkillTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeSkillTypeRelationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The key here is EmployeeID plus SkillTypeID. EmployeeSkillLevel is the only value
            // that an existing row can change.
            System.Data.SqlClient.SqlDataAdapter _adapter = new System.Data.SqlClient.SqlDataAdapter();
            _adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // This is the column set that Update expects in the DataTable.
            _adapter.SelectCommand.CommandText = @"SELECT [EmployeeID], [SkillTypeID], [EmployeeSkillLevel] FROM tblCCS_EmployeeSkillTypeRelation";
            _adapter.SelectCommand.CommandType = CommandType.Text;
            _adapter.SelectCommand.Connection = connection;
            _adapter.SelectCommand.Transaction = transaction;
            // The upsert writes only EmployeeSkillLevel when the pair exists, so the key columns
            // are never rewritten. A second Added row for the same pair replaces the level instead
            // of failing.
            _adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [EmployeeID] , [SkillTypeID] FROM [tblCCS_EmployeeSkillTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [SkillTypeID] = @SkillTypeID) UPDATE [tblCCS_EmployeeSkillTypeRelation] SET [EmployeeSkillLevel] = @EmployeeSkillLevel WHERE [EmployeeID] = @EmployeeID AND [SkillTypeID] = @SkillTypeID ELSE INSERT INTO [tblCCS_EmployeeSkillTypeRelation] ([EmployeeID], [SkillTypeID], [EmployeeSkillLevel]) VALUES (@EmployeeID, @SkillTypeID, @EmployeeSkillLevel);";
            _adapter.InsertCommand.CommandType = CommandType.Text;
            _adapter.InsertCommand.Connection = connection;
            _adapter.InsertCommand.Transaction = transaction;
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));
            // SmallInt with size 2, so levels must fit between -32768 and 32767.
            _adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeSkillLevel", SqlDbType.SmallInt, 2, "EmployeeSkillLevel"));
            // This is the same upsert as the insert. A Modified row whose pair was deleted
            // elsewhere is inserted again, and a changed SkillTypeID upserts the new pair after
            // the old pair is deleted.
            _adapter.UpdateCommand.CommandText = @"DELETE FROM [tblCCS_EmployeeSkillTypeRelation] WHERE [EmployeeID] = @Original_EmployeeID AND [SkillTypeID] = @Original_SkillTypeID AND NOT ([EmployeeID] = @EmployeeID AND [SkillTypeID] = @SkillTypeID); IF EXISTS(SELECT [EmployeeID] , [SkillTypeID] FROM [tblCCS_EmployeeSkillTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [SkillTypeID] = @SkillTypeID) UPDATE [tblCCS_EmployeeSkillTypeRelation] SET [EmployeeSkillLevel] = @EmployeeSkillLevel WHERE [EmployeeID] = @EmployeeID AND [SkillTypeID] = @SkillTypeID ELSE INSERT INTO [tblCCS_EmployeeSkillTypeRelation] ([EmployeeID], [SkillTypeID], [EmployeeSkillLevel]) VALUES (@EmployeeID, @SkillTypeID, @EmployeeSkillLevel);";
            _adapter.UpdateCommand.CommandType = CommandType.Text;
            _adapter.UpdateCommand.Connection = connection;
            _adapter.UpdateCommand.Transaction = transaction;
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID")).SourceVersion = DataRowVersion.Original;
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID")).SourceVersion = DataRowVersion.Original;
            _adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeSkillLevel", SqlDbType.SmallInt, 2, "EmployeeSkillLevel"));
            // Only the key pair is matched, so a level changed in the database since the read does
            // not stop the delete.
            _adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeSkillTypeRelation] WHERE [EmployeeID] = @EmployeeID AN" +
                "D [SkillTypeID] = @SkillTypeID";
            _adapter.DeleteCommand.CommandType = CommandType.Text;
            _adapter.DeleteCommand.Connection = connection;
            _adapter.DeleteCommand.Transaction = transaction;
            _adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            _adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));
            return _adapter;
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeSkillTypeRelation Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        public static void Update_tblCCS_EmployeeSkillTypeRelation(System.Data.DataTable table)
        {
            // This path opens a short-lived connection through Update and attaches no transaction.
            System.Data.SqlClient.SqlDataAdapter _adapter = Get_tblCCS_EmployeeSkillTypeRelationAdapter();
            using (_adapter.SelectCommand.Connection)
            using (_adapter)
            {
                Update_tblCCS_EmployeeSkillTypeRelation(table, _adapter);
            }
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeSkillTypeRelation Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        public static void Update_tblCCS_EmployeeSkillTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Pass the same connection and transaction used for the other tables to save them as
            // one unit.
            System.Data.SqlClient.SqlDataAdapter _adapter = Get_tblCCS_EmployeeSkillTypeRelationAdapter(connection, transaction);
            Update_tblCCS_EmployeeSkillTypeRelation(table, _adapter);
        }

        /// <summary>
        ///Persist Changes made to a <see cref="DataTable"/> in the tblCCS_EmployeeSkillTypeRelation Table 
        ///to the Database.  Note: It is recommended that you call <see cref="DataTable.GetChanges"/>
        ///Prior to calling this method to reduce computation time
        ///</summary>
        /// <param name="table">The Table to be updated to the database</param>
        /// <param name="adapter">The <see cref="SqlDataAdapter"/> to be used to persist the Table.  The Select
        ///Command must Contain a '*' or Contain the fields for the specified Table.</param>
        public static void Update_tblCCS_EmployeeSkillTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // A row that fails on the server raises SqlException, and the rows after it are not
            // sent. ContinueUpdateOnError is left at its default.
            adapter.Update(table);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeTimeOffTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeTimeOffTypeRelationAdapter()
        {
            // The new connection is created unopened and passed on with no transaction.
            return Get_tblCCS_EmployeeTimeOffTypeRelationAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        ///Gets an SqlDataAdapter that can be used 
        ///to manage Instances of the tblCCS_EmployeeTimeOffTypeRelation Table
        ///</summary>
        /// <returns>Returns a configured SqlDataAdapter</returns>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeTimeOffTypeRelationAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            // This delegates with a null transaction, so each statement commits by itself.
            return Get_tblCCS_EmployeeTimeOffTypeRelationAdapter(connection, null);
        }
    }
}
