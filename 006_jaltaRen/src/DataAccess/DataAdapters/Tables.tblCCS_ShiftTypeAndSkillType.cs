namespace jaltaRen.DataAccess.DataAdapters {
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class Tables {
        
        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_ShiftType table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param> 
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Create the AdapterCommandSet.
            SqlDataAdapter adapter = new SqlDataAdapter();

            // Set the SELECT command.
            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [ShiftTypeID], [DisplayName], [MinimumDuration], [TypicalDuration], [MaximumDuration], [MinimumStartTime], [MaximumStartTime], " +
                "[Color], [IsFixed] " +
                "FROM tblCCS_ShiftType";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Set the INSERT command.
            adapter.InsertCommand = new SqlCommand();
            // The INSERT command is an upsert: if a row with this ShiftTypeID already exists it is
            // overwritten rather than raising a duplicate key error. This lets a DataTable row
            // marked Added be saved even when the database already holds that key, for example
            // when the same new row is saved twice.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ShiftTypeID] FROM [tblCCS_ShiftType] WHERE [ShiftTypeID] = @ShiftTypeID) " +
                "UPDATE [tblCCS_ShiftType] SET [DisplayName] = @DisplayName, [MinimumDuration] = @MinimumDuration, [TypicalDuration] = @TypicalDuration, " +
                "[MaximumDuration] = @MaximumDuration, [MinimumStartTime] = @MinimumStartTime, [MaximumStartTime] = @MaximumStartTime, [Color] = @Color, " +
                "[IsFixed] = @IsFixed " +
                "WHERE [ShiftTypeID] = @ShiftTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_ShiftType] ([ShiftTypeID], [DisplayName], [MinimumDuration], [TypicalDuration], [MaximumDuration], [MinimumStartTime], [MaximumStartTime], [Color], " +
                "[IsFixed]) VALUES (@ShiftTypeID, @DisplayName, @MinimumDuration, @TypicalDuration, @MaximumDuration, @MinimumStartTime, @MaximumStartTime, @Color, @IsFixed);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Every parameter gives a source column, so the adapter copies the current value of
            // that DataTable column into the parameter for each row. The DataTable must have
            // columns with exactly these names or Update fails for that row.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            // Size 50 limits the value sent for DisplayName to 50 characters. Longer text is cut
            // at the parameter, not rejected.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", SqlDbType.NVarChar, 50, "DisplayName"));
            // The durations and start times are sent as 64-bit integers. The shown code does not
            // fix their unit; the DataTable must hold values that fit in a long.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumDuration", SqlDbType.BigInt, 8, "MinimumDuration"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TypicalDuration", SqlDbType.BigInt, 8, "TypicalDuration"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumDuration", SqlDbType.BigInt, 8, "MaximumDuration"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumStartTime", SqlDbType.BigInt, 8, "MinimumStartTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumStartTime", SqlDbType.BigInt, 8, "MaximumStartTime"));
            // Color is sent as a 32-bit integer, so whatever form the caller keeps the colour in
            // must be converted to an int in the DataTable.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Color", SqlDbType.Int, 4, "Color"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFixed", SqlDbType.Bit, 1, "IsFixed"));

            // Set the UPDATE command.
            adapter.UpdateCommand = new SqlCommand();
            // The UPDATE command uses the same upsert text as the INSERT command. A row marked
            // Modified whose key no longer exists in the database is inserted again instead of
            // reporting zero rows affected, so the adapter does not raise a concurrency exception
            // for it.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [ShiftTypeID] FROM [tblCCS_ShiftType] WHERE [ShiftTypeID] = @ShiftTypeID) " +
                "UPDATE [tblCCS_ShiftType] SET [DisplayName] = @DisplayName, [MinimumDuration] = @MinimumDuration, [TypicalDuration] = @TypicalDuration, " +
                "[MaximumDuration] = @MaximumDuration, [MinimumStartTime] = @MinimumStartTime, [MaximumStartTime] = @MaximumStartTime, [Color] = @Color, " +
                "[IsFixed] = @IsFixed " +
                "WHERE [ShiftTypeID] = @ShiftTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_ShiftType] ([ShiftTypeID], [DisplayName], [MinimumDuration], [TypicalDuration], [MaximumDuration], [MinimumStartTime], [MaximumStartTime], [Color], " +
                "[IsFixed]) VALUES (@ShiftTypeID, @DisplayName, @MinimumDuration, @TypicalDuration, @MaximumDuration, @MinimumStartTime, @MaximumStartTime, @Color, @IsFixed);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These parameters must stay in step with the INSERT command above, because both
            // commands run the same statement text.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", SqlDbType.NVarChar, 50, "DisplayName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumDuration", SqlDbType.BigInt, 8, "MinimumDuration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TypicalDuration", SqlDbType.BigInt, 8, "TypicalDuration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumDuration", SqlDbType.BigInt, 8, "MaximumDuration"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumStartTime", SqlDbType.BigInt, 8, "MinimumStartTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumStartTime", SqlDbType.BigInt, 8, "MaximumStartTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Color", SqlDbType.Int, 4, "Color"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFixed", SqlDbType.Bit, 1, "IsFixed"));

            // Set the DELETE command.
            adapter.DeleteCommand = new SqlCommand();
            // Deletion matches on the key alone, so a row is removed whatever its other columns
            // hold in the database. If the key is already gone, zero rows are affected, which
            // SqlDataAdapter reports as a DBConcurrencyException unless ContinueUpdateOnError is
            // set.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ShiftType] WHERE [ShiftTypeID] = @ShiftTypeID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));

            return adapter;
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_ShiftType table using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        public static void Update_tblCCS_ShiftType(DataTable table) {
            // The adapter built here has no transaction, so each row is saved by its own statement
            // and rows saved before a failure stay saved.
            SqlDataAdapter adapter = Get_tblCCS_ShiftTypeAdapter();
            
            // Fire the update method.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_ShiftType(table, adapter);
            }
        }

        /// <summary>
        /// Updates the rows in the tblCCS_ShiftType table using the supplied DataTable, SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param>
        public static void Update_tblCCS_ShiftType(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            // Passing the caller's transaction lets several tables be saved together and rolled
            // back as one. The transaction must belong to the same connection, or SqlCommand
            // throws when the adapter runs.
            SqlDataAdapter adapter = Get_tblCCS_ShiftTypeAdapter(connection, transaction);
            
            // Fire the update method.
            Update_tblCCS_ShiftType(table, adapter);
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_ShiftType table using the supplied DataTable and DataAdapter.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="adapter">The adapter to use during the update</param>
        public static void Update_tblCCS_ShiftType(DataTable table, SqlDataAdapter adapter) {
            // Fire the update method.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_ShiftTypeBreakTypeRelation table.
        /// </summary>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeBreakTypeRelationAdapter() {
            // A new connection is created for each call and is not opened here. SqlDataAdapter
            // opens a closed connection for the duration of Update and closes it again afterwards.
            SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
            return Get_tblCCS_ShiftTypeBreakTypeRelationAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_ShiftTypeBreakTypeRelation table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeBreakTypeRelationAdapter(SqlConnection connection) {
            return Get_tblCCS_ShiftTypeBreakTypeRelationAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_ShiftTypeBreakTypeRelation table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param> 
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeBreakTypeRelationAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Create the AdapterCommandSet.
            SqlDataAdapter adapter = new SqlDataAdapter();

            // Set the SELECT command.
            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [ShiftTypeID], [BreakTypeID] " +
                "FROM tblCCS_ShiftTypeBreakTypeRelation";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Set the INSERT command.
            adapter.InsertCommand = new SqlCommand();
            // This table has no columns besides its two-part key, so the UPDATE branch only sets
            // both keys to the values they already have. In effect the statement inserts the pair
            // once and otherwise does nothing, so saving a duplicate pair does not fail.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ShiftTypeID] , [BreakTypeID] FROM [tblCCS_ShiftTypeBreakTypeRelation] WHERE [ShiftTypeID] = @ShiftTypeID AND [BreakTypeID] = @BreakTypeID) " +
                "UPDATE [tblCCS_ShiftTypeBreakTypeRelation] SET [ShiftTypeID] = @ShiftTypeID, [BreakTypeID] = @BreakTypeID " +
                "WHERE [ShiftTypeID] = @ShiftTypeID AND [BreakTypeID] = @BreakTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_ShiftTypeBreakTypeRelation] ([ShiftTypeID], [BreakTypeID]) VALUES (@ShiftTypeID, @BreakTypeID);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BreakTypeID", SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));

            // Set the UPDATE command.
            adapter.UpdateCommand = new SqlCommand();
            // Same statement as the INSERT command, preceded by a DELETE of the original pair. A
            // Modified row that changed one of its key columns is matched on the new values, and
            // that DELETE, using original-version parameters, removes the old pair.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_ShiftTypeBreakTypeRelation] WHERE [ShiftTypeID] = @Original_ShiftTypeID AND [BreakTypeID] = @Original_BreakTypeID AND NOT ([ShiftTypeID] = @ShiftTypeID AND [BreakTypeID] = @BreakTypeID); IF EXISTS(SELECT [ShiftTypeID] , [BreakTypeID] FROM [tblCCS_ShiftTypeBreakTypeRelation] WHERE [ShiftTypeID] = @ShiftTypeID AND [BreakTypeID] = @BreakTypeID) " +
                "UPDATE [tblCCS_ShiftTypeBreakTypeRelation] SET [ShiftTypeID] = @ShiftTypeID, [BreakTypeID] = @BreakTypeID " +
                "WHERE [ShiftTypeID] = @ShiftTypeID AND [BreakTypeID] = @BreakTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_ShiftTypeBreakTypeRelation] ([ShiftTypeID], [BreakTypeID]) VALUES (@ShiftTypeID, @BreakTypeID);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BreakTypeID", SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_BreakTypeID", SqlDbType.UniqueIdentifier, 16, "BreakTypeID")).SourceVersion = DataRowVersion.Original;

            // Set the DELETE command.
            adapter.DeleteCommand = new SqlCommand();
            // Both key columns must match, so only that one shift type and break type pairing is
            // removed.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ShiftTypeBreakTypeRelation] WHERE [ShiftTypeID] = @ShiftTypeID AND [BreakTypeID] = @BreakTypeID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // These delete parameters read the current row version by default. For a deleted
            // DataRow the adapter reads the original values, since a deleted row has no current
            // version.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@BreakTypeID", SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));

            return adapter;
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_ShiftTypeBreakTypeRelation table using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        public static void Update_tblCCS_ShiftTypeBreakTypeRelation(DataTable table) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftTypeBreakTypeRelationAdapter();
            
            // Fire the update method.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_ShiftTypeBreakTypeRelation(table, adapter);
            }
        }

        /// <summary>
        /// Updates the rows in the tblCCS_ShiftTypeBreakTypeRelation table using the supplied DataTable, SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param>
        public static void Update_tblCCS_ShiftTypeBreakTypeRelation(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftTypeBreakTypeRelationAdapter(connection, transaction);
            
            // Fire the update method.
            Update_tblCCS_ShiftTypeBreakTypeRelation(table, adapter);
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_ShiftTypeBreakTypeRelation table using the supplied DataTable and DataAdapter.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="adapter">The adapter to use during the update</param>
        public static void Update_tblCCS_ShiftTypeBreakTypeRelation(DataTable table, SqlDataAdapter adapter) {
            // Fire the update method.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_ShiftTypeJobTypeRelation table.
        /// </summary>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeJobTypeRelationAdapter() {
            SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
            return Get_tblCCS_ShiftTypeJobTypeRelationAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_ShiftTypeJobTypeRelation table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeJobTypeRelationAdapter(SqlConnection connection) {
            return Get_tblCCS_ShiftTypeJobTypeRelationAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_ShiftTypeJobTypeRelation table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param> 
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_ShiftTypeJobTypeRelationAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Create the AdapterCommandSet.
            SqlDataAdapter adapter = new SqlDataAdapter();

            // Set the SELECT command.
            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [ShiftTypeID], [JobTypeID] " +
                "FROM tblCCS_ShiftTypeJobTypeRelation";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Set the INSERT command.
            adapter.InsertCommand = new SqlCommand();
            // Like the break type relation, this upsert inserts a new shift type and job type pair
            // or leaves an existing one unchanged, so duplicates do not raise a key violation.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ShiftTypeID] , [JobTypeID] FROM [tblCCS_ShiftTypeJobTypeRelation] WHERE [ShiftTypeID] = @ShiftTypeID AND [JobTypeID] = @JobTypeID) " +
                "UPDATE [tblCCS_ShiftTypeJobTypeRelation] SET [ShiftTypeID] = @ShiftTypeID, [JobTypeID] = @JobTypeID " +
                "WHERE [ShiftTypeID] = @ShiftTypeID AND [JobTypeID] = @JobTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_ShiftTypeJobTypeRelation] ([ShiftTypeID], [JobTypeID]) VALUES (@ShiftTypeID, @JobTypeID);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));

            // Set the UPDATE command.
            adapter.UpdateCommand = new SqlCommand();
            // The upsert matches on the current values and a leading DELETE on the original ones,
            // so changing a key column in a Modified row replaces the old pairing with the new one.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_ShiftTypeJobTypeRelation] WHERE [ShiftTypeID] = @Original_ShiftTypeID AND [JobTypeID] = @Original_JobTypeID AND NOT ([ShiftTypeID] = @ShiftTypeID AND [JobTypeID] = @JobTypeID); IF EXISTS(SELECT [ShiftTypeID] , [JobTypeID] FROM [tblCCS_ShiftTypeJobTypeRelation] WHERE [ShiftTypeID] = @ShiftTypeID AND [JobTypeID] = @JobTypeID) " +
                "UPDATE [tblCCS_ShiftTypeJobTypeRelation] SET [ShiftTypeID] = @ShiftTypeID, [JobTypeID] = @JobTypeID " +
                "WHERE [ShiftTypeID] = @ShiftTypeID AND [JobTypeID] = @JobTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_ShiftTypeJobTypeRelation] ([ShiftTypeID], [JobTypeID]) VALUES (@ShiftTypeID, @JobTypeID);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID")).SourceVersion = DataRowVersion.Original;

            // Set the DELETE command.
            adapter.DeleteCommand = new SqlCommand();
            // Removes only the single pairing whose two keys both match.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_ShiftTypeJobTypeRelation] WHERE [ShiftTypeID] = @ShiftTypeID AND [JobTypeID] = @JobTypeID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@JobTypeID", SqlDbType.UniqueIdentifier, 16, "JobTypeID"));

            return adapter;
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_ShiftTypeJobTypeRelation table using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        public static void Update_tblCCS_ShiftTypeJobTypeRelation(DataTable table) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftTypeJobTypeRelationAdapter();
            
            // Fire the update method.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_ShiftTypeJobTypeRelation(table, adapter);
            }
        }

        /// <summary>
        /// Updates the rows in the tblCCS_ShiftTypeJobTypeRelation table using the supplied DataTable, SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param>
        public static void Update_tblCCS_ShiftTypeJobTypeRelation(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_ShiftTypeJobTypeRelationAdapter(connection, transaction);
            
            // Fire the update method.
            Update_tblCCS_ShiftTypeJobTypeRelation(table, adapter);
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_ShiftTypeJobTypeRelation table using the supplied DataTable and DataAdapter.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="adapter">The adapter to use during the update</param>
        public static void Update_tblCCS_ShiftTypeJobTypeRelation(DataTable table, SqlDataAdapter adapter) {
            // Fire the update method.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_SkillType table.
        /// </summary>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_SkillTypeAdapter() {
            SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
            return Get_tblCCS_SkillTypeAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_SkillType table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_SkillTypeAdapter(SqlConnection connection) {
            return Get_tblCCS_SkillTypeAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_SkillType table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param> 
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_SkillTypeAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Create the AdapterCommandSet.
            SqlDataAdapter adapter = new SqlDataAdapter();

            // Set the SELECT command.
            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [SkillTypeID], [DisplayName] " +
                "FROM tblCCS_SkillType";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Set the INSERT command.
            adapter.InsertCommand = new SqlCommand();
            // Only DisplayName is written when the SkillTypeID already exists; the key itself is
            // never changed.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [SkillTypeID] FROM [tblCCS_SkillType] WHERE [SkillTypeID] = @SkillTypeID) " +
                "UPDATE [tblCCS_SkillType] SET [DisplayName] = @DisplayName " +
                "WHERE [SkillTypeID] = @SkillTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_SkillType] ([SkillTypeID], [DisplayName]) VALUES (@SkillTypeID, @DisplayName);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // SkillTypeID is the only key, so two DataTable rows with the same id both end up
            // writing the same database row, and the later one wins.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", SqlDbType.NVarChar, 50, "DisplayName"));

            // Set the UPDATE command.
            adapter.UpdateCommand = new SqlCommand();
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [SkillTypeID] FROM [tblCCS_SkillType] WHERE [SkillTypeID] = @SkillTypeID) " +
                "UPDATE [tblCCS_SkillType] SET [DisplayName] = @DisplayName " +
                "WHERE [SkillTypeID] = @SkillTypeID " +
                "ELSE " +
                "INSERT INTO [tblCCS_SkillType] ([SkillTypeID], [DisplayName]) VALUES (@SkillTypeID, @DisplayName);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", SqlDbType.NVarChar, 50, "DisplayName"));

            // Set the DELETE command.
            adapter.DeleteCommand = new SqlCommand();
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SkillType] WHERE [SkillTypeID] = @SkillTypeID";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@SkillTypeID", SqlDbType.UniqueIdentifier, 16, "SkillTypeID"));

            return adapter;
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_SkillType table using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        public static void Update_tblCCS_SkillType(DataTable table) {
            SqlDataAdapter adapter = Get_tblCCS_SkillTypeAdapter();
            
            // Fire the update method.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_SkillType(table, adapter);
            }
        }

        /// <summary>
        /// Updates the rows in the tblCCS_SkillType table using the supplied DataTable, SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param>
        public static void Update_tblCCS_SkillType(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = Get_tblCCS_SkillTypeAdapter(connection, transaction);
            
            // Fire the update method.
            Update_tblCCS_SkillType(table, adapter);
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_SkillType table using the supplied DataTable and DataAdapter.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="adapter">The adapter to use during the update</param>
        public static void Update_tblCCS_SkillType(DataTable table, SqlDataAdapter adapter) {
            // Fire the update method.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_TimeOffOverride table.
        /// </summary>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_TimeOffOverrideAdapter() {
            SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
            return Get_tblCCS_TimeOffOverrideAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_TimeOffOverride table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_TimeOffOverrideAdapter(SqlConnection connection) {
            return Get_tblCCS_TimeOffOverrideAdapter(connection, null);
        }

        /// <summary>
        /// Gets an <see cref="IDataAdapter"/> used to update the tblCCS_TimeOffOverride table.
        /// </summary>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param> 
        /// <returns>The <see cref="IDataAdapter"/> object.</returns>
        public static SqlDataAdapter Get_tblCCS_TimeOffOverrideAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Create the AdapterCommandSet.
            SqlDataAdapter adapter = new SqlDataAdapter();

            // Set the SELECT command.
            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [EmployeeID], [TimeOffTypeID], [OverrideDate], [OverrideValue] " +
                "FROM tblCCS_TimeOffOverride";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // Set the INSERT command.
            adapter.InsertCommand = new SqlCommand();
            // The key is the employee, the time-off type and the date together. On a match only
            // OverrideValue is changed, so the statement saves at most one value per employee,
            // type and date.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] , [TimeOffTypeID] , [OverrideDate] FROM [tblCCS_TimeOffOverride] WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID AND [OverrideDate] = @OverrideDate) " +
                "UPDATE [tblCCS_TimeOffOverride] SET [OverrideValue] = @OverrideValue " +
                "WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID AND [OverrideDate] = @OverrideDate " +
                "ELSE " +
                "INSERT INTO [tblCCS_TimeOffOverride] ([EmployeeID], [TimeOffTypeID], [OverrideDate], [OverrideValue]) VALUES (@EmployeeID, @TimeOffTypeID, @OverrideDate, @OverrideValue);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeOffTypeID", SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
            // OverrideDate is sent as SQL Server datetime and compared for exact equality. A
            // time-of-day part in the DataTable value takes part in the match, so 08:00 and
            // midnight on the same day are different keys.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@OverrideDate", SqlDbType.DateTime, 8, "OverrideDate"));
            // OverrideValue is sent as a SQL float, an 8-byte double, matching a double column in
            // the DataTable.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@OverrideValue", SqlDbType.Float, 8, "OverrideValue"));

            // Set the UPDATE command.
            adapter.UpdateCommand = new SqlCommand();
            // Same upsert as the INSERT command, so a Modified row whose key is missing in the
            // database is added again.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_TimeOffOverride] WHERE [EmployeeID] = @Original_EmployeeID AND [TimeOffTypeID] = @Original_TimeOffTypeID AND [OverrideDate] = @Original_OverrideDate AND NOT ([EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID AND [OverrideDate] = @OverrideDate); IF EXISTS(SELECT [EmployeeID] , [TimeOffTypeID] , [OverrideDate] FROM [tblCCS_TimeOffOverride] WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID AND [OverrideDate] = @OverrideDate) " +
                "UPDATE [tblCCS_TimeOffOverride] SET [OverrideValue] = @OverrideValue " +
                "WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID AND [OverrideDate] = @OverrideDate " +
                "ELSE " +
                "INSERT INTO [tblCCS_TimeOffOverride] ([EmployeeID], [TimeOffTypeID], [OverrideDate], [OverrideValue]) VALUES (@EmployeeID, @TimeOffTypeID, @OverrideDate, @OverrideValue);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeOffTypeID", SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OverrideDate", SqlDbType.DateTime, 8, "OverrideDate"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OverrideValue", SqlDbType.Float, 8, "OverrideValue"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_TimeOffTypeID", SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_OverrideDate", SqlDbType.DateTime, 8, "OverrideDate")).SourceVersion = DataRowVersion.Original;

            // Set the DELETE command.
            adapter.DeleteCommand = new SqlCommand();
            // All three key parts must match; a date that differs only in its time part deletes
            // nothing.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_TimeOffOverride] WHERE [EmployeeID] = @EmployeeID AND [TimeOffTypeID] = @TimeOffTypeID AND [OverrideDate] = @OverrideDate";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@TimeOffTypeID", SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
            // OverrideValue is not needed to find the row, so the delete command takes no
            // parameter for it.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@OverrideDate", SqlDbType.DateTime, 8, "OverrideDate"));

            return adapter;
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_TimeOffOverride table using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        public static void Update_tblCCS_TimeOffOverride(DataTable table) {
            // Without a transaction each override row commits on its own as the adapter reaches
            // it.
            SqlDataAdapter adapter = Get_tblCCS_TimeOffOverrideAdapter();
            
            // Fire the update method.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_TimeOffOverride(table, adapter);
            }
        }

        /// <summary>
        /// Updates the rows in the tblCCS_TimeOffOverride table using the supplied DataTable, SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="connection">The <see cref="SqlConnection"/> to use.</param>
        /// <param name="transaction">The <see cref="SqlTransaction"/> to use.</param>
        public static void Update_tblCCS_TimeOffOverride(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            // Use this overload to save overrides in the same transaction as other tables, so that
            // a failure rolls all of them back together.
            SqlDataAdapter adapter = Get_tblCCS_TimeOffOverrideAdapter(connection, transaction);
            
            // Fire the update method.
            Update_tblCCS_TimeOffOverride(table, adapter);
        }
        
        /// <summary>
        /// Updates the rows in the tblCCS_TimeOffOverride table using the supplied DataTable and DataAdapter.
        /// </summary>
        /// <param name="table">The DataTable containing the rows.</param>
        /// <param name="adapter">The adapter to use during the update</param>
        public static void Update_tblCCS_TimeOffOverride(DataTable table, SqlDataAdapter adapter) {
            // Fire the update method.
            adapter.Update(table);
        }
    }
}
