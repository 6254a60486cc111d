namespace jaltaRen.DataAccess.DataAdapters
{
    /// <summary>
    /// Provides the SqlDataAdapters for the database tables
    ///</summary>
    public partial class Tables
    {
        #region tblFlexibleReports Data Adapter
        /// <summary>
        /// Gets the tblFlexibleReportsTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblFlexibleReportsAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Builds an adapter whose four commands all share the caller's connection and
            // transaction. Every command gets the same transaction because SqlClient rejects a
            // command whose Transaction does not match the transaction pending on its connection.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            // The select has no WHERE clause, so Fill loads every row of the table. The column
            // order here fixes the column order of a table created by Fill.
            command.CommandText = "SELECT [Pkey], [ReportTitle], [RDLocation], [FKCreator], [Global], [last_updated_da" +
                "tetime], [ReportType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cre" +
                "atedByClientId], [ModifiedByClientId] FROM tblFlexibleReports";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            // A null transaction runs the select outside any transaction. A non-null one must
            // belong to this same connection, or execution throws.
            command.Transaction = transaction;
            
            // Rows in the Added state are sent through this command when Update runs.
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            // This is an upsert rather than a plain insert. A new DataTable row whose Pkey already
            // exists in the database overwrites that row instead of failing on a duplicate key.
            // Because the key is a uniqueidentifier with no default here, the caller must set Pkey
            // on every new row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblFlexibleReports] WHERE [Pkey] = @Pkey) UPDATE" +
                " [tblFlexibleReports] SET [ReportTitle] = @ReportTitle, [RDLocation] = @RDLocati" +
                "on, [FKCreator] = @FKCreator, [Global] = @Global, [last_updated_datetime] = @last" +
                "_updated_datetime, [ReportType] = @ReportType, [CreatedOn] = @CreatedOn, [Created" +
                "By] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Create" +
                "dByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHE" +
                "RE [Pkey] = @Pkey ELSE INSERT INTO [tblFlexibleReports] ([Pkey], [ReportTitle], [" +
                "RDLocation], [FKCreator], [Global], [last_updated_datetime], [ReportType], [Creat" +
                "edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCl" +
                "ientId]) VALUES (@Pkey, @ReportTitle, @RDLocation, @FKCreator, @Global, @last_upda" +
                "ted_datetime, @ReportType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Cre" +
                "atedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument is the DataTable column the value is read from. The parameter
            // name must match the @ name in the SQL text, and the column name must match the
            // DataTable's column, or Update fails for that row.
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            adapter.InsertCommand.Parameters.Add(parameter);
            // Size caps the length of the value sent: a ReportTitle longer than 250 characters is
            // cut to 250 before it reaches the server, and no error is raised.
            parameter = new System.Data.SqlClient.SqlParameter("@ReportTitle", System.Data.SqlDbType.NVarChar, 250, "ReportTitle");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@RDLocation", System.Data.SqlDbType.NVarChar, 255, "RDLocation");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKCreator", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCreator");
            adapter.InsertCommand.Parameters.Add(parameter);
            // A Bit parameter carries true or false. A DBNull in the row sends NULL.
            parameter = new System.Data.SqlClient.SqlParameter("@Global", System.Data.SqlDbType.Bit, 1, "Global");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@last_updated_datetime", System.Data.SqlDbType.DateTime, 8, "last_updated_datetime");
            adapter.InsertCommand.Parameters.Add(parameter);
            // Int with size 4 matches a 32-bit column. The size is fixed by the type and is not a
            // length limit.
            parameter = new System.Data.SqlClient.SqlParameter("@ReportType", System.Data.SqlDbType.Int, 4, "ReportType");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId");
            adapter.InsertCommand.Parameters.Add(parameter);

			// Rows in the Modified state are sent through this command. It uses the same upsert
			// text as the insert command, so a modified row whose key was deleted from the
			// database meanwhile is inserted again instead of being lost. Because the statement
			// always touches one row, Update never sees zero rows affected from it.
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblFlexibleReports] WHERE [Pkey] = @Pkey) UPDATE" +
				" [tblFlexibleReports] SET [ReportTitle] = @ReportTitle, [RDLocation] = @RDLocati" +
				"on, [FKCreator] = @FKCreator, [Global] = @Global, [last_updated_datetime] = @last" +
				"_updated_datetime, [ReportType] = @ReportType, [CreatedOn] = @CreatedOn, [Created" +
				"By] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Create" +
				"dByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHE" +
				"RE [Pkey] = @Pkey ELSE INSERT INTO [tblFlexibleReports] ([Pkey], [ReportTitle], [" +
				"RDLocation], [FKCreator], [Global], [last_updated_datetime], [ReportType], [Creat" +
				"edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCl" +
				"ientId]) VALUES (@Pkey, @ReportTitle, @RDLocation, @FKCreator, @Global, @last_upda" +
				"ted_datetime, @ReportType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Cre" +
				"atedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;

			// The update command needs its own parameter objects. A SqlParameter can belong to
			// only one command's collection at a time, so the insert command's instances cannot be
			// reused here.
			parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@ReportTitle", System.Data.SqlDbType.NVarChar, 250, "ReportTitle");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@RDLocation", System.Data.SqlDbType.NVarChar, 255, "RDLocation");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@FKCreator", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCreator");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@Global", System.Data.SqlDbType.Bit, 1, "Global");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@last_updated_datetime", System.Data.SqlDbType.DateTime, 8, "last_updated_datetime");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@ReportType", System.Data.SqlDbType.Int, 4, "ReportType");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId");
			adapter.UpdateCommand.Parameters.Add(parameter);

			// Rows in the Deleted state are sent through this command. Only the key is bound, so
			// the row is removed whatever its other columns hold. A key that is no longer present
			// affects zero rows, which Update reports as a concurrency failure.
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblFlexibleReports] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            adapter.DeleteCommand.Parameters.Add(parameter);

            // No command is opened or executed here. The connection keeps whatever state the
            // caller left it in.
            return adapter;

        }

        /// <summary>
        /// Update all changes to the dataset, using the default initial connection and no transaction context.
        /// </summary>
        public static void Update_tblFlexibleReports(System.Data.DataTable table)
        {
			// Uses the default adapter, which carries its own new connection and no transaction.
			// Rows written before a failing row stay written.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblFlexibleReportsAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblFlexibleReports(table, adapter);
            }
        }

        /// <summary>
        /// Update all changes to the dataset, using the specified connection and transaction context.
        ///</summary>
        ///<param name="table">The specific DataTable to update</param>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static void Update_tblFlexibleReports(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
			// Pass an open connection with a transaction to make the whole batch commit or roll
			// back together. Committing or rolling back stays with the caller.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblFlexibleReportsAdapter(connection, transaction);
            Update_tblFlexibleReports(table, adapter);
        }

        /// <summary>
        /// Update all changes to the dataset, using the specified SQLDataAdapter.
        ///</summary>
        ///<param name="table">The specific DataTable to update</param>
        ///<param name="adapter">The data adapter used to apply the changes</param>
        public static void Update_tblFlexibleReports(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
			// The adapter walks the table's changed rows one at a time and picks the insert,
			// update or delete command by each row's state. Unchanged rows are skipped, and an
			// empty table or one with no changes sends nothing. Each row that succeeds has its
			// changes accepted. A failing row throws, leaving the rows before it already written
			// and accepted.
			adapter.Update(table);
        }
        #endregion


        #region tblLicense_Violation Data Adapter
        /// <summary>
        /// Gets the tblLicense_ViolationTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLicense_ViolationAdapter()
        {
            // The new connection is not opened. The adapter opens and closes it around each Fill
            // or Update when it finds it closed. Nothing here disposes the connection, which ends
            // with the adapter's lifetime.
            return Get_tblLicense_ViolationAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLicense_ViolationTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLicense_ViolationAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLicense_ViolationAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            // Equivalent to passing a null transaction.
            return Get_tblLicense_ViolationAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLicense_ViolationTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLicense_ViolationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Same shape as the flexible reports adapter: the select loads all rows, insert and
            // update share one upsert, and delete goes by key.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            // The select takes four columns, and the upsert writes those same four. Columns added
            // to the table but not to this list are neither read nor written.
            command.CommandText = "SELECT [Pkey], [DateOfViolation], [FKViolationType], [FKEmployee] FROM tblLicens" +
                "e_Violation";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            // An added row whose Pkey already exists overwrites the stored violation. The caller
            // must supply Pkey, because the statement inserts the given value.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblLicense_Violation] WHERE [Pkey] = @Pkey) UPDATE" +
                " [tblLicense_Violation] SET [DateOfViolation] = @DateOfViolation, [FKViolationTyp" +
                "e] = @FKViolationType, [FKEmployee] = @FKEmployee WHERE [Pkey] = @Pkey ELSE INSER" +
                "T INTO [tblLicense_Violation] ([Pkey], [DateOfViolation], [FKViolationType], [FKE" +
                "mployee]) VALUES (@Pkey, @DateOfViolation, @FKViolationType, @FKEmployee);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            adapter.InsertCommand.Parameters.Add(parameter);
            // DateTime maps to the SQL datetime type. Values outside its range are rejected when
            // the command runs, not when the row is set.
            parameter = new System.Data.SqlClient.SqlParameter("@DateOfViolation", System.Data.SqlDbType.DateTime, 8, "DateOfViolation");
            adapter.InsertCommand.Parameters.Add(parameter);
            // FKViolationType is an int key while FKEmployee is a uniqueidentifier. Swapping the
            // two column types makes every write fail its conversion.
            parameter = new System.Data.SqlClient.SqlParameter("@FKViolationType", System.Data.SqlDbType.Int, 4, "FKViolationType");
            adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee");
            adapter.InsertCommand.Parameters.Add(parameter);

			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblLicense_Violation] WHERE [Pkey] = @Pkey) UPDATE" +
				" [tblLicense_Violation] SET [DateOfViolation] = @DateOfViolation, [FKViolationTyp" +
				"e] = @FKViolationType, [FKEmployee] = @FKEmployee WHERE [Pkey] = @Pkey ELSE INSER" +
				"T INTO [tblLicense_Violation] ([Pkey], [DateOfViolation], [FKViolationType], [FKE" +
				"mployee]) VALUES (@Pkey, @DateOfViolation, @FKViolationType, @FKEmployee);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;

			// These are fresh parameter instances, because a parameter cannot sit in two commands'
			// collections.
			parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@DateOfViolation", System.Data.SqlDbType.DateTime, 8, "DateOfViolation");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@FKViolationType", System.Data.SqlDbType.Int, 4, "FKViolationType");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee");
			adapter.UpdateCommand.Parameters.Add(parameter);

			// Deletion goes by key only. Other columns of the deleted row are not compared.
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblLicense_Violation] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            parameter = new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey");
            adapter.DeleteCommand.Parameters.Add(parameter);

            // The returned adapter still holds the caller's connection and transaction, so it must
            // not outlive the transaction.
            return adapter;

        }

        /// <summary>
        /// Update all changes to the dataset, using the default initial connection and no transaction context.
        /// </summary>
        public static void Update_tblLicense_Violation(System.Data.DataTable table)
        {
			// Without a transaction, a failure partway leaves earlier rows in the database.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblLicense_ViolationAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblLicense_Violation(table, adapter);
            }
        }

        /// <summary>
        /// Update all changes to the dataset, using the specified connection and transaction context.
        ///</summary>
        ///<param name="table">The specific DataTable to update</param>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static void Update_tblLicense_Violation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
			// The connection and transaction pair must match, because each command is bound to
			// both.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblLicense_ViolationAdapter(connection, transaction);
            Update_tblLicense_Violation(table, adapter);
        }

        /// <summary>
        /// Update all changes to the dataset, using the specified SQLDataAdapter.
        ///</summary>
        ///<param name="table">The specific DataTable to update</param>
        ///<param name="adapter">The data adapter used to apply the changes</param>
        public static void Update_tblLicense_Violation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
			// Rows are sent one by one, in the order the table holds them.
			adapter.Update(table);
        }
        #endregion


        #region tblLookup_AgentTraceEvents Data Adapter
        /// <summary>
        /// Gets the tblLookup_AgentTraceEventsTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AgentTraceEventsAdapter()
        {
            // The connection is created closed and is opened by the adapter only while a Fill
            // runs.
            return Get_tblLookup_AgentTraceEventsAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_AgentTraceEventsTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_AgentTraceEventsAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AgentTraceEventsAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_AgentTraceEventsAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_AgentTraceEventsTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AgentTraceEventsAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Only the select command is given SQL. The insert, update and delete commands are
            // created with no text and no parameters.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The select reads only the key and the name.
            command.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_AgentTraceEvents";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            return adapter;

        }
        #endregion


        #region tblLookup_AlarmAction Data Adapter
        /// <summary>
        /// Gets the tblLookup_AlarmActionTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AlarmActionAdapter()
        {
            // The connection stays closed until the adapter opens it for Fill.
            return Get_tblLookup_AlarmActionAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_AlarmActionTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_AlarmActionAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AlarmActionAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_AlarmActionAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_AlarmActionTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AlarmActionAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Only the select has SQL. The other three commands are empty objects.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The key column is spelled PKey here, unlike Pkey in the report and violation tables.
            // The SQL text and DataTable column names follow each table's own spelling.
            command.CommandText = "SELECT [PKey], [Description] FROM tblLookup_AlarmAction";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            return adapter;

        }
        #endregion


        #region tblLookup_AuditCalls Data Adapter
        /// <summary>
        /// Gets the tblLookup_AuditCallsTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AuditCallsAdapter()
        {
            // The connection is created closed.
            return Get_tblLookup_AuditCallsAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_AuditCallsTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_AuditCallsAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AuditCallsAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_AuditCallsAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_AuditCallsTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AuditCallsAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Only the select has SQL. The other three commands carry no text or parameters.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // ValueSeconds is read along with the audit columns. This adapter writes none of them
            // back.
            command.CommandText = "SELECT [PKey], [Description], [ValueSeconds], [CreatedOn], [CreatedBy], [ModifiedO" +
                "n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AuditC" +
                "alls";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            return adapter;

        }
        #endregion


        #region tblLookup_ConditionType Data Adapter
        /// <summary>
        /// Gets the tblLookup_ConditionTypeTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_ConditionTypeAdapter()
        {
            // The default overload creates a fresh unopened connection with no transaction.
            return Get_tblLookup_ConditionTypeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_ConditionTypeTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_ConditionTypeAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_ConditionTypeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_ConditionTypeAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_ConditionTypeTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_ConditionTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // This lookup, unlike the other lookups shown, gets working insert, update and delete
            // commands.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            command.CommandText = "SELECT [PKey], [Description] FROM tblLookup_ConditionType";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            // The upsert takes PKey as an int supplied by the caller. The key is inserted as given
            // rather than generated, so every new row needs PKey set. An existing key is updated
            // in place.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [PKey] FROM [tblLookup_ConditionType] WHERE [PKey] = @PKey) UP" +
                "DATE [tblLookup_ConditionType] SET [Description] = @Description WHERE [PKey] = @P" +
                "Key ELSE INSERT INTO [tblLookup_ConditionType] ([PKey], [Description]) VALUES (@P" +
                "Key, @Description);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // PKey is an int here, not a uniqueidentifier as in the report tables.
            System.Data.SqlClient.SqlParameter parameter = new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey");
            adapter.InsertCommand.Parameters.Add(parameter);
            // A Description longer than 50 characters is cut to 50 before it is sent.
            parameter = new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description");
            adapter.InsertCommand.Parameters.Add(parameter);
            
			// The update command reuses the upsert text, so a modified row missing from the
			// database is inserted.
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [PKey] FROM [tblLookup_ConditionType] WHERE [PKey] = @PKey) UP" +
				"DATE [tblLookup_ConditionType] SET [Description] = @Description WHERE [PKey] = @P" +
				"Key ELSE INSERT INTO [tblLookup_ConditionType] ([PKey], [Description]) VALUES (@P" +
				"Key, @Description);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;

			// These are separate parameter instances for the update command.
			parameter = new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey");
			adapter.UpdateCommand.Parameters.Add(parameter);
			parameter = new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description");
			adapter.UpdateCommand.Parameters.Add(parameter);

			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Delete goes by PKey only. A key that is already gone affects zero rows and makes
            // Update throw.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblLookup_ConditionType] WHERE [PKey] = @PKey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            parameter = new System.Data.SqlClient.SqlParameter("@PKey", System.Data.SqlDbType.Int, 4, "PKey");
            adapter.DeleteCommand.Parameters.Add(parameter);

            // The commands are bound to the given connection and transaction but are not executed
            // here.
            return adapter;

        }

        /// <summary>
        /// Update all changes to the dataset, using the default initial connection and no transaction context.
        /// </summary>
        public static void Update_tblLookup_ConditionType(System.Data.DataTable table)
        {
			// There is no transaction, so each row commits as it is sent.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblLookup_ConditionTypeAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblLookup_ConditionType(table, adapter);
            }
        }

        /// <summary>
        /// Update all changes to the dataset, using the specified connection and transaction context.
        ///</summary>
        ///<param name="table">The specific DataTable to update</param>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static void Update_tblLookup_ConditionType(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
			// Use this overload to group the writes with other work in one transaction.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblLookup_ConditionTypeAdapter(connection, transaction);
            Update_tblLookup_ConditionType(table, adapter);
        }

        /// <summary>
        /// Update all changes to the dataset, using the specified SQLDataAdapter.
        ///</summary>
        ///<param name="table">The specific DataTable to update</param>
        ///<param name="adapter">The data adapter used to apply the changes</param>
        public static void Update_tblLookup_ConditionType(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
			// Added, modified and deleted rows are dispatched to the matching command. Unchanged
			// rows are skipped.
			adapter.Update(table);
        }
        #endregion


        #region tblLookup_Country Data Adapter
        /// <summary>
        /// Gets the tblLookup_CountryTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CountryAdapter()
        {
            // The connection is created closed.
            return Get_tblLookup_CountryAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_CountryTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_CountryAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CountryAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_CountryAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_CountryTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CountryAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Only the select has SQL. The other three commands are empty.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Code and the audit columns are read with Name. This adapter does not write them.
            command.CommandText = "SELECT [PKey], [Name], [Code], [CreatedOn], [CreatedBy], [ModifiedOn], [Modified" +
                "By], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_Country";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            return adapter;

        }
        #endregion


        #region tblLookup_CWFPayPeriod Data Adapter
        /// <summary>
        /// Gets the tblLookup_CWFPayPeriodTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CWFPayPeriodAdapter()
        {
            // The connection is created closed.
            return Get_tblLookup_CWFPayPeriodAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_CWFPayPeriodTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_CWFPayPeriodAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CWFPayPeriodAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_CWFPayPeriodAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_CWFPayPeriodTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CWFPayPeriodAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Only the select has SQL. The other three commands are empty.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            command.CommandText = "SELECT [PKey], [Name] FROM tblLookup_CWFPayPeriod";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            return adapter;

        }
        #endregion


        #region tblLookup_CWFPayType Data Adapter
        /// <summary>
        /// Gets the tblLookup_CWFPayTypeTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CWFPayTypeAdapter()
        {
            // The connection is created closed.
            return Get_tblLookup_CWFPayTypeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_CWFPayTypeTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_CWFPayTypeAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CWFPayTypeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_CWFPayTypeAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_CWFPayTypeTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_CWFPayTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Only the select has SQL. The other three commands are empty.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            command.CommandText = "SELECT [PKey], [Name] FROM tblLookup_CWFPayType";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            return adapter;

        }
        #endregion


        #region tblLookup_DeviceType Data Adapter
        /// <summary>
        /// Gets the tblLookup_DeviceTypeTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_DeviceTypeAdapter()
        {
            // The connection is created closed.
            return Get_tblLookup_DeviceTypeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_DeviceTypeTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_DeviceTypeAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_DeviceTypeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblLookup_DeviceTypeAdapter(connection, null);
        }
        /// <summary>
        /// Gets the tblLookup_DeviceTypeTableAdapter's SQLDataAdapter with the specified connection and transaction context.
        ///</summary>
        ///<param name="connection"> The Sql connection to be used by the data adapter</param> 
        ///<param name="transaction"> The local transaction to be used by the data adapter. Provide a null value for no transaction context.</param> 
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_DeviceTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // Only the select has SQL. The other three commands are empty.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			adapter.SelectCommand = command;
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // This table spells its key Pkey, unlike the other lookups, which use PKey.
            command.CommandText = "SELECT [Pkey], [Name] FROM tblLookup_DeviceType";
            command.CommandType = System.Data.CommandType.Text;
            command.Connection = connection;
            command.Transaction = transaction;
            
            return adapter;

        }

        #endregion

        #region tblLookup_ExchangeError Data Adapter
        /// <summary>
        /// Gets the tblLookup_ExchangeErrorTableAdapter's SQLDataAdapter with the default initial connection and no transaction context.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_ExchangeErrorAdapter()
        {
            // The connection is created closed and passed with a null transaction.
            return Get_tblLookup_ExchangeErrorAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Gets the tblLookup_ExchangeErrorTableAdapter's SQLDataAdapter with the specified connection and no transaction context.
        ///</summary>
        ///<param name="connection">The tblLookup_ExchangeErrorAdapter's initial connection</param>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_ExchangeErrorAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            // Equivalent to passing a null transaction.
            return Get_tblLookup_ExchangeErrorAdapter(connection, null);
        }
	}
	#endregion
}
