/*
 * Builds SqlDataAdapter objects for the tables tblConfig_AgentGroupMembers_SkillLevel and
 * tblConfig_Alarm, and writes DataTable changes back through them. The tblConfig_ANI overloads at
 * the end forward to a (connection, transaction) form in the same way. Each Get_...Adapter
 * overload chain ends in that (connection, transaction) form. It wires a whole-table SELECT and
 * parameterised insert, update and delete commands to the given connection and transaction. Insert
 * and update share one upsert statement keyed on the table's single key column, so a row is
 * written whether or not its key already exists. The Update_... overloads differ only in who owns
 * the connection: the one-argument form creates and disposes its own, while the other forms leave
 * connection and transaction to the caller.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    
    
    /// <summary>
    ///Represents the Tables class providing adapter and table adapter creation functions.
    ///</summary>
    public partial class Tables {
        /// <summary>
        ///Gets a data adapter for the tblConfig_AgentGroupMembers_SkillLevel table.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_AgentGroupMembers_SkillLevelAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            
            // Create the data adapter associated with the tblConfig_AgentGroupMembers_SkillLevel table
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            // Create the commands to perform the Select, Insert, Update, and Delete operations 
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            // SqlDataAdapter.Update throws when it meets a row whose state needs a command that is
            // not set, so all three write commands are created even if a caller only ever adds
            // rows.
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // The delete command gets only the key parameter below, unlike insert and update,
            // which carry every column.
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Set the select command.
            dataAdapter.SelectCommand.CommandText = "SELECT [FKAgentGroupMembers], [SkillLevel] FROM tblConfig_AgentGroupMembers_Ski" +
                "llLevel";
            // The SELECT has no WHERE clause, so Fill loads every row. Its column names become the
            // DataTable column names that the SourceColumn arguments below look up.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            // All four commands share this one connection object, so a single Fill or Update call
            // runs every statement over the same connection.
            dataAdapter.SelectCommand.Connection = connection;
            // A null transaction runs the commands outside any transaction. A non-null one must
            // belong to the connection above, or SqlClient refuses to execute the command.
            dataAdapter.SelectCommand.Transaction = transaction;
            // Set the insert command.
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKAgentGroupMembers] FROM [tblConfig_AgentGroupMembers_SkillLevel] WHERE [FKAgentGroupMembers] = @FKAgentGroupMembers) UPDATE [tblConfig_AgentGroupMembers_SkillLevel] SET [SkillLevel] = @SkillLevel WHERE [FKAgentGroupMembers] = @FKAgentGroupMembers ELSE INSERT INTO [tblConfig_AgentGroupMembers_SkillLevel] ([FKAgentGroupMembers], [SkillLevel]) VALUES (@FKAgentGroupMembers, @SkillLevel);";
            // The insert text is the same upsert as the update command. For example, an Added row
            // whose FKAgentGroupMembers already exists in the table becomes an UPDATE of
            // SkillLevel instead of a second row with that key.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            // The transaction is repeated on every command because each SqlCommand keeps its own
            // Transaction property. Missing it on one command would run that statement outside the
            // caller's transaction.
            dataAdapter.InsertCommand.Transaction = transaction;
            // SourceColumn "FKAgentGroupMembers" makes the adapter copy each row's value into this
            // parameter; 16 is the byte length of a uniqueidentifier. If the DataTable has no
            // column of that name, the update fails for that row.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroupMembers", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroupMembers"));
            // Int with size 4 matches a 32-bit int. A DBNull in the row is sent as SQL NULL.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillLevel", System.Data.SqlDbType.Int, 4, "SkillLevel"));
            // Set the update command.
            dataAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [FKAgentGroupMembers] FROM [tblConfig_AgentGroupMembers_SkillLevel] WHERE [FKAgentGroupMembers] = @FKAgentGroupMembers) UPDATE [tblConfig_AgentGroupMembers_SkillLevel] SET [SkillLevel] = @SkillLevel WHERE [FKAgentGroupMembers] = @FKAgentGroupMembers ELSE INSERT INTO [tblConfig_AgentGroupMembers_SkillLevel] ([FKAgentGroupMembers], [SkillLevel]) VALUES (@FKAgentGroupMembers, @SkillLevel);";
            // The update command repeats the upsert. A Modified row whose key has meanwhile
            // vanished from the database is inserted again, so it still reports one affected row
            // instead of zero.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            // The parameter keeps the default SourceVersion Current, so the WHERE clause uses the
            // row's current key. If the key was edited in the DataTable, the statement targets the
            // new key and the old database row stays untouched.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroupMembers", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroupMembers"));
            // SqlClient binds parameters by name, so their order in the collection need not follow
            // the order in the SQL text.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillLevel", System.Data.SqlDbType.Int, 4, "SkillLevel"));
            // Set the delete command.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AgentGroupMembers_SkillLevel] WHERE [FKAgentGroupMembers] " +
                "= @FKAgentGroupMembers";
            // The delete removes every database row with the given key value, which for this
            // single-key table is one row or none.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            // Only the key is needed to delete. If no database row has that key, the statement
            // affects zero rows, which the adapter reports as a DBConcurrencyException unless
            // ContinueUpdateOnError is set.
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroupMembers", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroupMembers"));
            
            // Return the data adapter
            return dataAdapter;
        }
        
        /// <summary>
        ///Updates the table using its data adapter.
        ///</summary>
        public static void Update_tblConfig_AgentGroupMembers_SkillLevel(System.Data.DataTable table) {
            // Get the table's data adapter
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_AgentGroupMembers_SkillLevelAdapter();
            // Update the data source
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The call runs inside both using blocks, so the adapter is disposed first and
                // then the connection it was built on. This happens even when Update throws
                // partway through the table.
                Update_tblConfig_AgentGroupMembers_SkillLevel(table, adapter);
            }
        }
        
        /// <summary>
        ///Updates the table using a connection and transaction.
        ///</summary>
        public static void Update_tblConfig_AgentGroupMembers_SkillLevel(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // Get the table's data adapter
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_AgentGroupMembers_SkillLevelAdapter(connection, transaction);
            // Update the data source
            Update_tblConfig_AgentGroupMembers_SkillLevel(table, adapter);
        }
        
        /// <summary>
        ///Updates the table using the specified adapter.
        ///</summary>
        public static void Update_tblConfig_AgentGroupMembers_SkillLevel(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // Update the data source
            adapter.Update(table);
        }
        
        /// <summary>
        ///Gets a data adapter for the tblConfig_Alarm table.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_AlarmAdapter() {
            // Each call creates a new, unopened connection from
            // ConnectionUtilty.GetConnectionString with no transaction. Fill and Update open such
            // a closed connection and close it again afterwards. Disposing the connection is left
            // to the caller, as the one-argument Update overload does.
            return Get_tblConfig_AlarmAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        ///Gets a data adapter for the tblConfig_Alarm table.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_AlarmAdapter(System.Data.SqlClient.SqlConnection connection) {
            // Forwards with a null transaction, so statements run on the caller's connection
            // without an explicit transaction.
            return Get_tblConfig_AlarmAdapter(connection, null);
        }
        
        /// <summary>
        ///Gets a data adapter for the tblConfig_Alarm table.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_AlarmAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            
            // Create the data adapter associated with the tblConfig_Alarm table
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            // Create the commands to perform the Select, Insert, Update, and Delete operations 
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            // As with the skill-level table, every write command exists even when the caller only
            // needs some of them.
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // The delete command is keyed on Pkey alone.
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Set the select command.
            dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [DataSourcePath], [MinorThresholdValue], [MinorThresholdVa" +
                "lueIntervalSeconds], [MajorThresholdValue], [MajorThresholdValueIntervalSecond" +
                "s], [CriticalThresholdValue], [CriticalThresholdValueIntervalSeconds], [Execut" +
                "eActionsOnValueChange], [FKBusinessHoursSchedule], [Enabled], [EnableOn], [Modi" +
                "fiedOn], [ModifiedBy], [CreatedBy], [CreatedOn], [EmailActionEnabled], [Service" +
                "RestartActionEnabled], [ServiceRestartActionNames], [MinorThresholdType], [Majo" +
                "rThresholdType], [CriticalThresholdType], [ClassifierType], [DisabledClassifier" +
                "s], [ValueConverterExpression], [CategoryType], [IgnoreBusinessHoursForCriticalA" +
                "lerts] FROM tblConfig_Alarm";
            // The 28 selected columns are exactly the ones written back below. Adding a column
            // means editing this SELECT, both upsert strings and both parameter lists together, or
            // Update will not carry the new column.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            // Connection and transaction are set on each of the four commands separately, so all
            // of them take part in the same transaction when one is supplied.
            dataAdapter.SelectCommand.Connection = connection;
            // A null transaction leaves each statement to commit on its own. When a transaction is
            // supplied, the caller must commit or roll it back after Update returns.
            dataAdapter.SelectCommand.Transaction = transaction;
            // Set the insert command.
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Alarm] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Alarm] SET [Name] = @Name, [DataSourcePath] = @DataSourcePath, [MinorThresholdValue] = @MinorThresholdValue, [MinorThresholdValueIntervalSeconds] = @MinorThresholdValueIntervalSeconds, [MajorThresholdValue] = @MajorThresholdValue, [MajorThresholdValueIntervalSeconds] = @MajorThresholdValueIntervalSeconds, [CriticalThresholdValue] = @CriticalThresholdValue, [CriticalThresholdValueIntervalSeconds] = @CriticalThresholdValueIntervalSeconds, [ExecuteActionsOnValueChange] = @ExecuteActionsOnValueChange, [FKBusinessHoursSchedule] = @FKBusinessHoursSchedule, [Enabled] = @Enabled, [EnableOn] = @EnableOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [EmailActionEnabled] = @EmailActionEnabled, [ServiceRestartActionEnabled] = @ServiceRestartActionEnabled, [ServiceRestartActionNames] = @ServiceRestartActionNames, [MinorThresholdType] = @MinorThresholdType, [MajorThresholdType] = @MajorThresholdType, [CriticalThresholdType] = @CriticalThresholdType, [ClassifierType] = @ClassifierType, [DisabledClassifiers] = @DisabledClassifiers, [ValueConverterExpression] = @ValueConverterExpression, [CategoryType] = @CategoryType, [IgnoreBusinessHoursForCriticalAlerts] = @IgnoreBusinessHoursForCriticalAlerts WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Alarm] ([Pkey], [Name], [DataSourcePath], [MinorThresholdValue], [MinorThresholdValueIntervalSeconds], [MajorThresholdValue], [MajorThresholdValueIntervalSeconds], [CriticalThresholdValue], [CriticalThresholdValueIntervalSeconds], [ExecuteActionsOnValueChange], [FKBusinessHoursSchedule], [Enabled], [EnableOn], [ModifiedOn], [ModifiedBy], [CreatedBy], [CreatedOn], [EmailActionEnabled], [ServiceRestartActionEnabled], [ServiceRestartActionNames], [MinorThresholdType], [MajorThresholdType], [CriticalThresholdType], [ClassifierType], [DisabledClassifiers], [ValueConverterExpression], [CategoryType], [IgnoreBusinessHoursForCriticalAlerts]) VALUES (@Pkey, @Name, @DataSourcePath, @MinorThresholdValue, @MinorThresholdValueIntervalSeconds, @MajorThresholdValue, @MajorThresholdValueIntervalSeconds, @CriticalThresholdValue, @CriticalThresholdValueIntervalSeconds, @ExecuteActionsOnValueChange, @FKBusinessHoursSchedule, @Enabled, @EnableOn, @ModifiedOn, @ModifiedBy, @CreatedBy, @CreatedOn, @EmailActionEnabled, @ServiceRestartActionEnabled, @ServiceRestartActionNames, @MinorThresholdType, @MajorThresholdType, @CriticalThresholdType, @ClassifierType, @DisabledClassifiers, @ValueConverterExpression, @CategoryType, @IgnoreBusinessHoursForCriticalAlerts);";
            // Insert and update share the upsert keyed on Pkey. For example, an Added row with a
            // Pkey already in tblConfig_Alarm overwrites all 27 other columns of that row instead
            // of adding a duplicate.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            // When the caller passes a transaction, an exception thrown by Update leaves the rows
            // already written inside that transaction, so rolling it back undoes all of them.
            dataAdapter.InsertCommand.Transaction = transaction;
            // Pkey is the uniqueidentifier that both the IF EXISTS test and the UPDATE WHERE
            // clause match on.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // With an explicit size of 255, SqlParameter cuts longer strings to 255 characters
            // before sending them, so an overlong Name is stored shortened without an error.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            // DataSourcePath has the same 255-character limit as Name.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DataSourcePath", System.Data.SqlDbType.VarChar, 255, "DataSourcePath"));
            // Float with size 8 is the SQL float that maps to a .NET double, so the DataTable
            // column should hold double values.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinorThresholdValue", System.Data.SqlDbType.Float, 8, "MinorThresholdValue"));
            // The interval seconds are sent as 32-bit ints; a value outside int range in the row
            // fails when the parameter value is set.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinorThresholdValueIntervalSeconds", System.Data.SqlDbType.Int, 4, "MinorThresholdValueIntervalSeconds"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MajorThresholdValue", System.Data.SqlDbType.Float, 8, "MajorThresholdValue"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MajorThresholdValueIntervalSeconds", System.Data.SqlDbType.Int, 4, "MajorThresholdValueIntervalSeconds"));
            // The critical threshold uses the same double mapping as the minor and major
            // thresholds above.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CriticalThresholdValue", System.Data.SqlDbType.Float, 8, "CriticalThresholdValue"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CriticalThresholdValueIntervalSeconds", System.Data.SqlDbType.Int, 4, "CriticalThresholdValueIntervalSeconds"));
            // Bit maps to a .NET bool; DBNull in the row becomes NULL.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExecuteActionsOnValueChange", System.Data.SqlDbType.Bit, 1, "ExecuteActionsOnValueChange"));
            // FKBusinessHoursSchedule is a uniqueidentifier like Pkey; a row may hold DBNull here,
            // which is sent as NULL.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKBusinessHoursSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKBusinessHoursSchedule"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Enabled", System.Data.SqlDbType.Bit, 1, "Enabled"));
            // SqlDbType.DateTime only accepts dates from the year 1753 onwards. A row holding
            // DateTime.MinValue makes the whole Update call throw, not just this row.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableOn", System.Data.SqlDbType.DateTime, 8, "EnableOn"));
            // ModifiedOn is written from the row like any other column; nothing here stamps it
            // automatically.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            // ModifiedBy and CreatedBy share the 255-character truncation rule of the other
            // VarChar parameters.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.VarChar, 255, "ModifiedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
            // CreatedOn is also overwritten by the UPDATE branch of the upsert, so the DataTable
            // row must carry the original creation values.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailActionEnabled", System.Data.SqlDbType.Bit, 1, "EmailActionEnabled"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceRestartActionEnabled", System.Data.SqlDbType.Bit, 1, "ServiceRestartActionEnabled"));
            // Size -1 declares nvarchar(max), so no length limit is applied and Unicode text is
            // kept, unlike the VarChar parameters above.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceRestartActionNames", System.Data.SqlDbType.NVarChar, -1, "ServiceRestartActionNames"));
            // The threshold and classifier type columns are plain ints; any enum mapping lives
            // with whoever fills the DataTable.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinorThresholdType", System.Data.SqlDbType.Int, 4, "MinorThresholdType"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MajorThresholdType", System.Data.SqlDbType.Int, 4, "MajorThresholdType"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CriticalThresholdType", System.Data.SqlDbType.Int, 4, "CriticalThresholdType"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClassifierType", System.Data.SqlDbType.Int, 4, "ClassifierType"));
            // DisabledClassifiers is nvarchar(max) like ServiceRestartActionNames, and its content
            // is passed through unchanged.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisabledClassifiers", System.Data.SqlDbType.NVarChar, -1, "DisabledClassifiers"));
            // ValueConverterExpression is stored as unrestricted nvarchar(max) text.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueConverterExpression", System.Data.SqlDbType.NVarChar, -1, "ValueConverterExpression"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CategoryType", System.Data.SqlDbType.Int, 4, "CategoryType"));
            // This is the 28th parameter, matching the 28 columns named in the insert column list
            // and the SELECT.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreBusinessHoursForCriticalAlerts", System.Data.SqlDbType.Bit, 1, "IgnoreBusinessHoursForCriticalAlerts"));
            // Set the update command.
            dataAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Alarm] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Alarm] SET [Name] = @Name, [DataSourcePath] = @DataSourcePath, [MinorThresholdValue] = @MinorThresholdValue, [MinorThresholdValueIntervalSeconds] = @MinorThresholdValueIntervalSeconds, [MajorThresholdValue] = @MajorThresholdValue, [MajorThresholdValueIntervalSeconds] = @MajorThresholdValueIntervalSeconds, [CriticalThresholdValue] = @CriticalThresholdValue, [CriticalThresholdValueIntervalSeconds] = @CriticalThresholdValueIntervalSeconds, [ExecuteActionsOnValueChange] = @ExecuteActionsOnValueChange, [FKBusinessHoursSchedule] = @FKBusinessHoursSchedule, [Enabled] = @Enabled, [EnableOn] = @EnableOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [EmailActionEnabled] = @EmailActionEnabled, [ServiceRestartActionEnabled] = @ServiceRestartActionEnabled, [ServiceRestartActionNames] = @ServiceRestartActionNames, [MinorThresholdType] = @MinorThresholdType, [MajorThresholdType] = @MajorThresholdType, [CriticalThresholdType] = @CriticalThresholdType, [ClassifierType] = @ClassifierType, [DisabledClassifiers] = @DisabledClassifiers, [ValueConverterExpression] = @ValueConverterExpression, [CategoryType] = @CategoryType, [IgnoreBusinessHoursForCriticalAlerts] = @IgnoreBusinessHoursForCriticalAlerts WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Alarm] ([Pkey], [Name], [DataSourcePath], [MinorThresholdValue], [MinorThresholdValueIntervalSeconds], [MajorThresholdValue], [MajorThresholdValueIntervalSeconds], [CriticalThresholdValue], [CriticalThresholdValueIntervalSeconds], [ExecuteActionsOnValueChange], [FKBusinessHoursSchedule], [Enabled], [EnableOn], [ModifiedOn], [ModifiedBy], [CreatedBy], [CreatedOn], [EmailActionEnabled], [ServiceRestartActionEnabled], [ServiceRestartActionNames], [MinorThresholdType], [MajorThresholdType], [CriticalThresholdType], [ClassifierType], [DisabledClassifiers], [ValueConverterExpression], [CategoryType], [IgnoreBusinessHoursForCriticalAlerts]) VALUES (@Pkey, @Name, @DataSourcePath, @MinorThresholdValue, @MinorThresholdValueIntervalSeconds, @MajorThresholdValue, @MajorThresholdValueIntervalSeconds, @CriticalThresholdValue, @CriticalThresholdValueIntervalSeconds, @ExecuteActionsOnValueChange, @FKBusinessHoursSchedule, @Enabled, @EnableOn, @ModifiedOn, @ModifiedBy, @CreatedBy, @CreatedOn, @EmailActionEnabled, @ServiceRestartActionEnabled, @ServiceRestartActionNames, @MinorThresholdType, @MajorThresholdType, @CriticalThresholdType, @ClassifierType, @DisabledClassifiers, @ValueConverterExpression, @CategoryType, @IgnoreBusinessHoursForCriticalAlerts);";
            // The update command repeats the same upsert. A Modified row whose Pkey was deleted
            // from the database meanwhile is recreated rather than reported as a concurrency
            // failure.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            // With the default Current source version, an edited Pkey in the DataTable makes the
            // upsert look for the new key. If that key is absent, a new database row is inserted
            // and the old row remains.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The update parameters must stay identical to the insert parameters, because both
            // commands run the same SQL text.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DataSourcePath", System.Data.SqlDbType.VarChar, 255, "DataSourcePath"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinorThresholdValue", System.Data.SqlDbType.Float, 8, "MinorThresholdValue"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinorThresholdValueIntervalSeconds", System.Data.SqlDbType.Int, 4, "MinorThresholdValueIntervalSeconds"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MajorThresholdValue", System.Data.SqlDbType.Float, 8, "MajorThresholdValue"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MajorThresholdValueIntervalSeconds", System.Data.SqlDbType.Int, 4, "MajorThresholdValueIntervalSeconds"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CriticalThresholdValue", System.Data.SqlDbType.Float, 8, "CriticalThresholdValue"));
            // As in the insert list, every parameter is bound by name, so its position here need
            // not match the SQL.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CriticalThresholdValueIntervalSeconds", System.Data.SqlDbType.Int, 4, "CriticalThresholdValueIntervalSeconds"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExecuteActionsOnValueChange", System.Data.SqlDbType.Bit, 1, "ExecuteActionsOnValueChange"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKBusinessHoursSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKBusinessHoursSchedule"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Enabled", System.Data.SqlDbType.Bit, 1, "Enabled"));
            // The same 1753 lower bound applies to EnableOn, ModifiedOn and CreatedOn on updates.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableOn", System.Data.SqlDbType.DateTime, 8, "EnableOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.VarChar, 255, "ModifiedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmailActionEnabled", System.Data.SqlDbType.Bit, 1, "EmailActionEnabled"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceRestartActionEnabled", System.Data.SqlDbType.Bit, 1, "ServiceRestartActionEnabled"));
            // This is nvarchar(max) again, so changes to this string are never shortened by the
            // parameter.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceRestartActionNames", System.Data.SqlDbType.NVarChar, -1, "ServiceRestartActionNames"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinorThresholdType", System.Data.SqlDbType.Int, 4, "MinorThresholdType"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MajorThresholdType", System.Data.SqlDbType.Int, 4, "MajorThresholdType"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CriticalThresholdType", System.Data.SqlDbType.Int, 4, "CriticalThresholdType"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClassifierType", System.Data.SqlDbType.Int, 4, "ClassifierType"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DisabledClassifiers", System.Data.SqlDbType.NVarChar, -1, "DisabledClassifiers"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueConverterExpression", System.Data.SqlDbType.NVarChar, -1, "ValueConverterExpression"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CategoryType", System.Data.SqlDbType.Int, 4, "CategoryType"));
            // The update list ends with the same 28th parameter as the insert list.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IgnoreBusinessHoursForCriticalAlerts", System.Data.SqlDbType.Bit, 1, "IgnoreBusinessHoursForCriticalAlerts"));
            // Set the delete command.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Alarm] WHERE [Pkey] = @Pkey";
            // The delete command is plain SQL text using the Pkey parameter below.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            // The delete command shares the caller's transaction, so deletions roll back together
            // with the upserts.
            dataAdapter.DeleteCommand.Transaction = transaction;
            // If no row with this Pkey exists, the delete affects zero rows and the adapter raises
            // a DBConcurrencyException by default.
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // Return the data adapter
            return dataAdapter;
        }
        
        /// <summary>
        ///Updates the table using its data adapter.
        ///</summary>
        public static void Update_tblConfig_Alarm(System.Data.DataTable table) {
            // Get the table's data adapter
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_AlarmAdapter();
            // Update the data source
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The call runs inside both using blocks, so the adapter and then its self-created
                // connection are disposed even if Update throws on some row.
                Update_tblConfig_Alarm(table, adapter);
            }
        }
        
        /// <summary>
        ///Updates the table using a connection and transaction.
        ///</summary>
        public static void Update_tblConfig_Alarm(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // Get the table's data adapter
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_AlarmAdapter(connection, transaction);
            // Update the data source
            Update_tblConfig_Alarm(table, adapter);
        }
        
        /// <summary>
        ///Updates the table using the specified adapter.
        ///</summary>
        public static void Update_tblConfig_Alarm(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            // Update the data source
            adapter.Update(table);
        }
        
        /// <summary>
        ///Gets a data adapter for the tblConfig_ANI table.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ANIAdapter() {
            // This creates a new unopened connection from the same connection string with no
            // transaction; the caller is responsible for disposing it.
            return Get_tblConfig_ANIAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        ///Gets a data adapter for the tblConfig_ANI table.
        ///</summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ANIAdapter(System.Data.SqlClient.SqlConnection connection) {
            // This forwards with a null transaction, leaving the connection's lifetime to the
            // caller.
            return Get_tblConfig_ANIAdapter(connection, null);
        }
    }
}
