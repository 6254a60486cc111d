/*
 * Builds SqlDataAdapters that copy pending DataTable changes into the overtime type, preference
 * and recurrence tables, and runs those updates. Each table has factory overloads that fill in a
 * default connection or transaction, plus Update overloads that all end in one
 * SqlDataAdapter.Update call. The factories give the select, insert, update and delete commands of
 * an adapter the same connection and transaction, so a whole batch runs on one connection. The
 * insert and update texts are upserts: they update the row with the key if it exists and insert it
 * otherwise. A row's state, not the command's name, decides which text runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        

        #region tblCCS_OvertimeType

        /// <summary>
        /// Builds the overtime type adapter on the caller's connection and transaction, which the
        /// caller keeps owning. Each parameter names its source DataTable column, so the table
        /// passed to Update must use the column names of the select text. No parameter here sets
        /// SourceVersion, so the insert and update commands read each row's current values.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_OvertimeTypeAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Reads all nineteen columns with no WHERE clause, so Fill loads every overtime type.
            // Its column names are the ones the parameters below expect.
            adapter.SelectCommand.CommandText = "SELECT [OvertimeTypeID], [DisplayName], [RateMultiplier], [Color], [IsTimeWorkedTriggered], [DailyTimeWorked], [WeeklyTimeWorked], [IsDayOfWeekTriggered], [Monday], [Tuesday], [Wednesday], [Thursday], [Friday], [Saturday], [Sunday], [IsDayOfYearTriggered], [DayOfYear], [IsHolidayTriggered], [HolidayID] FROM tblCCS_OvertimeType";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // An Added row whose OvertimeTypeID is already stored updates that row instead of
            // adding a second one. Either branch touches one row, so Update does not report a
            // zero-row concurrency failure for this command.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [OvertimeTypeID] FROM [tblCCS_OvertimeType] WHERE [OvertimeTypeID] = @OvertimeTypeID) UPDATE [tblCCS_OvertimeType] SET [DisplayName] = @DisplayName, [RateMultiplier] = @RateMultiplier, [Color] = @Color, [IsTimeWorkedTriggered] = @IsTimeWorkedTriggered, [DailyTimeWorked] = @DailyTimeWorked, [WeeklyTimeWorked] = @WeeklyTimeWorked, [IsDayOfWeekTriggered] = @IsDayOfWeekTriggered, [Monday] = @Monday, [Tuesday] = @Tuesday, [Wednesday] = @Wednesday, [Thursday] = @Thursday, [Friday] = @Friday, [Saturday] = @Saturday, [Sunday] = @Sunday, [IsDayOfYearTriggered] = @IsDayOfYearTriggered, [DayOfYear] = @DayOfYear, [IsHolidayTriggered] = @IsHolidayTriggered, [HolidayID] = @HolidayID WHERE [OvertimeTypeID] = @OvertimeTypeID ELSE INSERT INTO [tblCCS_OvertimeType] ([OvertimeTypeID], [DisplayName], [RateMultiplier], [Color], [IsTimeWorkedTriggered], [DailyTimeWorked], [WeeklyTimeWorked], [IsDayOfWeekTriggered], [Monday], [Tuesday], [Wednesday], [Thursday], [Friday], [Saturday], [Sunday], [IsDayOfYearTriggered], [DayOfYear], [IsHolidayTriggered], [HolidayID]) VALUES (@OvertimeTypeID, @DisplayName, @RateMultiplier, @Color, @IsTimeWorkedTriggered, @DailyTimeWorked, @WeeklyTimeWorked, @IsDayOfWeekTriggered, @Monday, @Tuesday, @Wednesday, @Thursday, @Friday, @Saturday, @Sunday, @IsDayOfYearTriggered, @DayOfYear, @IsHolidayTriggered, @HolidayID);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // One parameter feeds every @OvertimeTypeID in the text. The third argument is the
            // size: 50 characters for DisplayName and the byte width for fixed-size types.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OvertimeTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "OvertimeTypeID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RateMultiplier", System.Data.SqlDbType.Float, 8, "RateMultiplier"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Color", System.Data.SqlDbType.Int, 4, "Color"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsTimeWorkedTriggered", System.Data.SqlDbType.Bit, 1, "IsTimeWorkedTriggered"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyTimeWorked", System.Data.SqlDbType.BigInt, 8, "DailyTimeWorked"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WeeklyTimeWorked", System.Data.SqlDbType.BigInt, 8, "WeeklyTimeWorked"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsDayOfWeekTriggered", System.Data.SqlDbType.Bit, 1, "IsDayOfWeekTriggered"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Monday", System.Data.SqlDbType.Bit, 1, "Monday"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tuesday", System.Data.SqlDbType.Bit, 1, "Tuesday"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Wednesday", System.Data.SqlDbType.Bit, 1, "Wednesday"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Thursday", System.Data.SqlDbType.Bit, 1, "Thursday"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Friday", System.Data.SqlDbType.Bit, 1, "Friday"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Saturday", System.Data.SqlDbType.Bit, 1, "Saturday"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sunday", System.Data.SqlDbType.Bit, 1, "Sunday"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsDayOfYearTriggered", System.Data.SqlDbType.Bit, 1, "IsDayOfYearTriggered"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOfYear", System.Data.SqlDbType.DateTime, 8, "DayOfYear"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsHolidayTriggered", System.Data.SqlDbType.Bit, 1, "IsHolidayTriggered"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
            // Same upsert as the insert text. It finds the row only by the current OvertimeTypeID
            // and has no original-key parameters. A row whose ID was edited is therefore written
            // under its new ID, and the row under the old ID is left as it was. A Modified row
            // whose stored copy was deleted is inserted again.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [OvertimeTypeID] FROM [tblCCS_OvertimeType] WHERE [OvertimeTypeID] = @OvertimeTypeID) UPDATE [tblCCS_OvertimeType] SET [DisplayName] = @DisplayName, [RateMultiplier] = @RateMultiplier, [Color] = @Color, [IsTimeWorkedTriggered] = @IsTimeWorkedTriggered, [DailyTimeWorked] = @DailyTimeWorked, [WeeklyTimeWorked] = @WeeklyTimeWorked, [IsDayOfWeekTriggered] = @IsDayOfWeekTriggered, [Monday] = @Monday, [Tuesday] = @Tuesday, [Wednesday] = @Wednesday, [Thursday] = @Thursday, [Friday] = @Friday, [Saturday] = @Saturday, [Sunday] = @Sunday, [IsDayOfYearTriggered] = @IsDayOfYearTriggered, [DayOfYear] = @DayOfYear, [IsHolidayTriggered] = @IsHolidayTriggered, [HolidayID] = @HolidayID WHERE [OvertimeTypeID] = @OvertimeTypeID ELSE INSERT INTO [tblCCS_OvertimeType] ([OvertimeTypeID], [DisplayName], [RateMultiplier], [Color], [IsTimeWorkedTriggered], [DailyTimeWorked], [WeeklyTimeWorked], [IsDayOfWeekTriggered], [Monday], [Tuesday], [Wednesday], [Thursday], [Friday], [Saturday], [Sunday], [IsDayOfYearTriggered], [DayOfYear], [IsHolidayTriggered], [HolidayID]) VALUES (@OvertimeTypeID, @DisplayName, @RateMultiplier, @Color, @IsTimeWorkedTriggered, @DailyTimeWorked, @WeeklyTimeWorked, @IsDayOfWeekTriggered, @Monday, @Tuesday, @Wednesday, @Thursday, @Friday, @Saturday, @Sunday, @IsDayOfYearTriggered, @DayOfYear, @IsHolidayTriggered, @HolidayID);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OvertimeTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "OvertimeTypeID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RateMultiplier", System.Data.SqlDbType.Float, 8, "RateMultiplier"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Color", System.Data.SqlDbType.Int, 4, "Color"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsTimeWorkedTriggered", System.Data.SqlDbType.Bit, 1, "IsTimeWorkedTriggered"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyTimeWorked", System.Data.SqlDbType.BigInt, 8, "DailyTimeWorked"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WeeklyTimeWorked", System.Data.SqlDbType.BigInt, 8, "WeeklyTimeWorked"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsDayOfWeekTriggered", System.Data.SqlDbType.Bit, 1, "IsDayOfWeekTriggered"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Monday", System.Data.SqlDbType.Bit, 1, "Monday"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Tuesday", System.Data.SqlDbType.Bit, 1, "Tuesday"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Wednesday", System.Data.SqlDbType.Bit, 1, "Wednesday"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Thursday", System.Data.SqlDbType.Bit, 1, "Thursday"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Friday", System.Data.SqlDbType.Bit, 1, "Friday"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Saturday", System.Data.SqlDbType.Bit, 1, "Saturday"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sunday", System.Data.SqlDbType.Bit, 1, "Sunday"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsDayOfYearTriggered", System.Data.SqlDbType.Bit, 1, "IsDayOfYearTriggered"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DayOfYear", System.Data.SqlDbType.DateTime, 8, "DayOfYear"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsHolidayTriggered", System.Data.SqlDbType.Bit, 1, "IsHolidayTriggered"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HolidayID", System.Data.SqlDbType.UniqueIdentifier, 16, "HolidayID"));
            // Matches on the key alone and compares no other column, so it deletes the row
            // whatever its stored values are. If no row has that key, the command affects zero
            // rows, and Update reports that as a DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_OvertimeType] WHERE [OvertimeTypeID] = @OvertimeTypeID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OvertimeTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "OvertimeTypeID"));
            return adapter;
        }


        /// <summary>
        /// Self-contained overload that gets an adapter from the parameterless factory, writes the
        /// table and then releases the adapter and its connection. Nothing here starts a
        /// transaction.
        /// </summary>
        public static void Update_tblCCS_OvertimeType(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblCCS_OvertimeTypeAdapter();
            // The inner using disposes the adapter first, then the outer one disposes the select
            // command's connection, even when Update throws. The factories shown give every
            // command that same connection, so disposing it covers all four.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Passes the adapter to the shared overload so the row-to-command dispatch lives
                // in one place.
                Update_tblCCS_OvertimeType(table, adapter);
            }
        }


        /// <summary>
        /// For batches inside a caller's transaction. Nothing is disposed, committed or rolled back
        /// here, so the caller must do that after this returns or throws. The transaction has to
        /// belong to the given connection.
        /// </summary>
        public static void Update_tblCCS_OvertimeType(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblCCS_OvertimeTypeAdapter(connection, transaction);
            Update_tblCCS_OvertimeType(table, adapter);
        }




        /// <summary>
        /// The step every overload reaches. Added rows run the insert command, Modified rows the
        /// update command and Deleted rows the delete command. Unchanged rows send nothing. Each
        /// row's changes are accepted once its command succeeds. If the connection is closed,
        /// Update opens it for the batch and closes it afterwards.
        /// </summary>
        public static void Update_tblCCS_OvertimeType(DataTable table, SqlDataAdapter adapter)
        {
            // On a failure, rows already written stay accepted in the table. Rows not yet reached
            // keep their pending state.
            adapter.Update(table);
        }
        #endregion

        #region tblCCS_Preference

        /// <summary>
        /// Creates an unopened connection from ConnectionUtilty.GetConnectionString() and passes no
        /// transaction. The caller must dispose that connection, as Update_tblCCS_Preference(table)
        /// does.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_PreferenceAdapter()
        {
            return Get_tblCCS_PreferenceAdapter(new SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the given connection with no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_PreferenceAdapter(SqlConnection connection)
        {
            return Get_tblCCS_PreferenceAdapter(connection, null);
        }


        /// <summary>
        /// Builds the preference adapter. A row is identified by the pair EmployeeID and
        /// PreferenceID, so every command matches on both columns together.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_PreferenceAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Loads every stored preference for all employees.
            adapter.SelectCommand.CommandText = "SELECT [EmployeeID], [PreferenceID], [Value] FROM tblCCS_Preference";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on the key pair: an Added row whose pair is already stored only replaces
            // Value.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] , [PreferenceID] FROM [tblCCS_Preference] WHERE [EmployeeID] = @EmployeeID AND [PreferenceID] = @PreferenceID) UPDATE [tblCCS_Preference] SET [Value] = @Value WHERE [EmployeeID] = @EmployeeID AND [PreferenceID] = @PreferenceID ELSE INSERT INTO [tblCCS_Preference] ([EmployeeID], [PreferenceID], [Value]) VALUES (@EmployeeID, @PreferenceID, @Value);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PreferenceID", System.Data.SqlDbType.SmallInt, 2, "PreferenceID"));
            // 1073741823 is the ntext character limit, so the parameter's size does not shorten
            // long preference values.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.NText, 1073741823, "Value"));
            // Apart from its leading delete of the original key, this must stay identical to the
            // insert text above, so that new and edited preference rows both use the upsert.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_Preference] WHERE [EmployeeID] = @Original_EmployeeID AND [PreferenceID] = @Original_PreferenceID AND NOT ([EmployeeID] = @EmployeeID AND [PreferenceID] = @PreferenceID); IF EXISTS(SELECT [EmployeeID] , [PreferenceID] FROM [tblCCS_Preference] WHERE [EmployeeID] = @EmployeeID AND [PreferenceID] = @PreferenceID) UPDATE [tblCCS_Preference] SET [Value] = @Value WHERE [EmployeeID] = @EmployeeID AND [PreferenceID] = @PreferenceID ELSE INSERT INTO [tblCCS_Preference] ([EmployeeID], [PreferenceID], [Value]) VALUES (@EmployeeID, @PreferenceID, @Value);";
            // Example: a row loaded as (E, 3) and edited to (E, 5) first deletes (E, 3), then
            // updates or inserts (E, 5). If the pair was not edited, the NOT clause stops the
            // delete, and only Value is rewritten.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PreferenceID", System.Data.SqlDbType.SmallInt, 2, "PreferenceID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.NText, 1073741823, "Value"));
            // Reads the key from the row's Original version, meaning the values as loaded or as
            // last accepted. This lets the update text find the stored row after the key was
            // edited in memory.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_PreferenceID", System.Data.SqlDbType.SmallInt, 2, "PreferenceID")).SourceVersion = System.Data.DataRowVersion.Original;
            // Removes the preference for the key pair. If no row matches, the command affects zero
            // rows, which Update reports as a concurrency failure.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_Preference] WHERE [EmployeeID] = @EmployeeID AND [PreferenceID] = @PreferenceID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PreferenceID", System.Data.SqlDbType.SmallInt, 2, "PreferenceID"));
            return adapter;
        }


        /// <summary>
        /// Self-contained overload that owns a fresh connection for one batch. It disposes the
        /// adapter and then the connection, whether or not Update succeeds.
        /// </summary>
        public static void Update_tblCCS_Preference(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblCCS_PreferenceAdapter();
            // Disposing the select command's connection covers every command, because the factory
            // gave all four the same connection.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_Preference(table, adapter);
            }
        }


        /// <summary>
        /// Runs on the caller's open connection and transaction. The caller disposes, commits or
        /// rolls back.
        /// </summary>
        public static void Update_tblCCS_Preference(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblCCS_PreferenceAdapter(connection, transaction);
            Update_tblCCS_Preference(table, adapter);
        }




        /// <summary>
        /// Shared dispatch for preference rows. Edited keys rely on the original-version parameters
        /// set up in the factory, so a table whose changes were accepted before this call loses the
        /// old key.
        /// </summary>
        public static void Update_tblCCS_Preference(DataTable table, SqlDataAdapter adapter)
        {
            // A DataTable with no pending changes makes this a no-op.
            adapter.Update(table);
        }
        #endregion

        #region tblCCS_Recurrence

        /// <summary>
        /// Creates an unopened connection from ConnectionUtilty.GetConnectionString() and passes no
        /// transaction. The caller owns and disposes that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_RecurrenceAdapter()
        {
            return Get_tblCCS_RecurrenceAdapter(new SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the given connection with a null transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblCCS_RecurrenceAdapter(SqlConnection connection)
        {
            return Get_tblCCS_RecurrenceAdapter(connection, null);
        }
        #endregion
    }
}
