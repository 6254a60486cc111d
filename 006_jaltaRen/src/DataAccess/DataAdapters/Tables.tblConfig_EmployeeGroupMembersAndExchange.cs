/*
 * Builds SqlDataAdapters that read and write several configuration tables, and pushes the pending
 * changes of a DataTable back to SQL Server through them. Each three-argument factory wires its
 * Select, Insert, Update and Delete commands to one connection and one optional transaction. The
 * shorter factory overloads fill in a new connection from ConnectionUtilty.GetConnectionString()
 * or a null transaction. The Insert and Update commands are both upserts: IF EXISTS on the key
 * chooses between UPDATE and INSERT. Each table's Update_ overloads end in SqlDataAdapter.Update,
 * either on a connection they create and dispose or on a connection and transaction the caller
 * owns.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    
    public partial class Tables {
        /// <summary>
        /// Builds the adapter for the membership table, whose rows are keyed by the pair FKEmployee
        /// plus FKEmployeeGroup rather than by a single column. The connection is only attached to
        /// the commands, not opened. Fill and Update open a closed connection and close it again,
        /// while an open one is left open.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_EmployeeGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            // All four commands are created because Update needs a command for each row state it
            // meets. Without one, a table holding an Added, Modified or Deleted row would throw
            // when that row is reached.
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            dataAdapter.SelectCommand.CommandText = "SELECT [FKEmployee], [FKEmployeeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_EmployeeGr" +
                "oupMembers";
            // The select has no WHERE clause, so Fill loads every membership row with these eight
            // columns. The write commands are bound to those same column names through each
            // parameter's SourceColumn.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            // Every command gets the same transaction. SqlCommand refuses to execute on a
            // connection that has a pending transaction unless its Transaction property is set to
            // it.
            dataAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKEmployee] , [FKEmployeeGroup] FROM [tblConfig_EmployeeGroupMembers] WHERE [FKEmployee] = @FKEmployee AND [FKEmployeeGroup] = @FKEmployeeGroup) UPDATE [tblConfig_EmployeeGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKEmployee] = @FKEmployee AND [FKEmployeeGroup] = @FKEmployeeGroup ELSE INSERT INTO [tblConfig_EmployeeGroupMembers] ([FKEmployee], [FKEmployeeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKEmployee, @FKEmployeeGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // Because of the IF EXISTS test, an Added row whose key pair is already stored
            // overwrites the six audit columns of the stored row. It does not fail with a
            // duplicate-key error.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // Parameters bind to the Current version of the named column by default. Editing a key
            // column in the DataTable is handled by the UpdateCommand, which matches the row on
            // the Original key version and moves it to the new key.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            // Sizes 8 and 16 match the fixed storage of datetime and uniqueidentifier. They do not
            // limit the values.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // For NVarChar the size caps what is sent: a 300-character CreatedBy value is sent as
            // its first 255 characters.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // 
            // UpdateCommand
            // 
            dataAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [FKEmployee] , [FKEmployeeGroup] FROM [tblConfig_EmployeeGroupMembers] WHERE [FKEmployee] = @Original_FKEmployee AND [FKEmployeeGroup] = @Original_FKEmployeeGroup) UPDATE [tblConfig_EmployeeGroupMembers] SET [FKEmployee] = @FKEmployee, [FKEmployeeGroup] = @FKEmployeeGroup, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKEmployee] = @Original_FKEmployee AND [FKEmployeeGroup] = @Original_FKEmployeeGroup ELSE INSERT INTO [tblConfig_EmployeeGroupMembers] ([FKEmployee], [FKEmployeeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKEmployee, @FKEmployeeGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // The row is found by the key pair it had when loaded, and SET can move it to a new
            // pair. If no row with the old pair exists any more, the ELSE branch inserts the
            // current values, so the row ends up stored either way.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            // These two unprefixed key parameters carry the new, Current key values. They are used
            // both by the SET clause and by the fallback INSERT.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            // This long constructor spells out: input direction, not nullable, precision 0, scale
            // 0, source column FKEmployee, DataRowVersion.Original and no fixed value. The adapter
            // fills the value from each row as it is sent.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.Input, false, 0, 0, "FKEmployee", System.Data.DataRowVersion.Original, null));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.Input, false, 0, 0, "FKEmployeeGroup", System.Data.DataRowVersion.Original, null));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // 
            // DeleteCommand
            // 
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_EmployeeGroupMembers] WHERE [FKEmployee] = @FKEmployee AND" +
                " [FKEmployeeGroup] = @FKEmployeeGroup";
            // The delete matches only the two key columns and compares no audit column. A stored
            // row is removed even if it changed after Fill. If no row matches, Update reports zero
            // affected records and raises a DBConcurrencyException.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployeeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            // The adapter is returned with its connection still attached. Disposing that
            // connection is the caller's job, or that of the Update_ overload that created it.
            return dataAdapter;
        }

        /// <summary>
        /// Saves the table on an adapter and connection it owns, with no caller transaction.
        /// </summary>
        public static void Update_tblConfig_EmployeeGroupMembers(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_EmployeeGroupMembersAdapter();
            // The inner using disposes the adapter first, then the connection held by the select
            // command. The connection is released even when Update throws partway through the
            // rows.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                Update_tblConfig_EmployeeGroupMembers(table, dataAdapter);
            }
        }

        /// <summary>
        /// Runs on the caller's connection and transaction and disposes neither. Committing or
        /// rolling back stays with the caller. The transaction must belong to this same connection.
        /// </summary>
        public static void Update_tblConfig_EmployeeGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_EmployeeGroupMembersAdapter(connection, transaction);
            Update_tblConfig_EmployeeGroupMembers(table, dataAdapter);
        }

        /// <summary>
        /// Update walks the table's rows and sends Added rows through InsertCommand, Modified rows
        /// through UpdateCommand and Deleted rows through DeleteCommand, skipping Unchanged ones.
        /// Each row that succeeds is accepted. On the first failure it throws, and rows sent before
        /// it stay written unless the caller rolls back a surrounding transaction.
        /// </summary>
        public static void Update_tblConfig_EmployeeGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened connection from the configured connection string with no
        /// transaction. Whoever receives the adapter must dispose that connection, as the
        /// single-argument Update_tblConfig_Exchange_Response does.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Exchange_ResponseAdapter() {
            return Get_tblConfig_Exchange_ResponseAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passing null as the transaction makes the commands run outside any transaction. This
        /// fails if the given connection already has a pending one.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Exchange_ResponseAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_Exchange_ResponseAdapter(connection, null);
        }

        /// <summary>
        /// Builds the adapter for the response table, whose rows are keyed by the single
        /// uniqueidentifier column Pkey.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Exchange_ResponseAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Description], [Body], [isHTML], [Last_Modified], [CreatedOn], [Cr" +
                "eatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblConfig_Exchange_Response";
            // Without a WHERE clause, Fill reads every response row, including the full Body text
            // of each.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Exchange_Response] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Exchange_Response] SET [Description] = @Description, [Body] = @Body, [isHTML] = @isHTML, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Exchange_Response] ([Pkey], [Description], [Body], [isHTML], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Description, @Body, @isHTML, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // Same upsert pattern keyed on Pkey: an Added row whose Pkey is already stored
            // rewrites every other column of that row.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // The SQL generates no key. Each row must already carry its Pkey value, which is sent
            // as both the lookup value and the inserted key.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Description is capped at 50 characters when sent, so a 60-character description is
            // stored as its first 50.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
            // 1073741823 is 2^30 − 1, the largest character count an ntext value can hold, so Body
            // is in effect not truncated.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Body", System.Data.SqlDbType.NText, 1073741823, "Body"));
            // isHTML is sent as a single bit: true as 1, false as 0.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isHTML", System.Data.SqlDbType.Bit, 1, "isHTML"));
            // Last_Modified, like the audit columns, is written exactly as the row holds it.
            // Neither statement stamps a time on the server.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // 
            // UpdateCommand
            // 
            dataAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Exchange_Response] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Exchange_Response] SET [Description] = @Description, [Body] = @Body, [isHTML] = @isHTML, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Exchange_Response] ([Pkey], [Description], [Body], [isHTML], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Description, @Body, @isHTML, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // Identical to the insert text and matched on the Current Pkey, with no Original
            // parameter. After the Pkey of a loaded row is edited, the row is written under the
            // new Pkey through the ELSE branch, and the row stored under the old Pkey is left as
            // it was.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Body", System.Data.SqlDbType.NText, 1073741823, "Body"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isHTML", System.Data.SqlDbType.Bit, 1, "isHTML"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // 
            // DeleteCommand
            // 
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Exchange_Response] WHERE [Pkey] = @Pkey";
            // Deletes by Pkey alone. A Pkey that is no longer stored affects zero rows, which
            // Update reports as a DBConcurrencyException.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The returned adapter shares one connection across its four commands. Disposing that
            // connection once releases it for all of them.
            return dataAdapter;
        }

        /// <summary>
        /// Saves the table on its own new connection, which is disposed after the adapter even when
        /// Update throws.
        /// </summary>
        public static void Update_tblConfig_Exchange_Response(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_Exchange_ResponseAdapter();
            // The select command's connection is the one the write commands use too, because the
            // factory attached the same object to all four.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                Update_tblConfig_Exchange_Response(table, dataAdapter);
            }
        }

        /// <summary>
        /// The caller keeps ownership of the connection and transaction. This overload only builds
        /// an adapter on them and saves.
        /// </summary>
        public static void Update_tblConfig_Exchange_Response(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_Exchange_ResponseAdapter(connection, transaction);
            Update_tblConfig_Exchange_Response(table, dataAdapter);
        }

        /// <summary>
        /// Only the rows whose RowState is not Unchanged reach the database, and each is accepted
        /// after it succeeds. An empty or unchanged table sends nothing.
        /// </summary>
        public static void Update_tblConfig_Exchange_Response(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened connection and no transaction. The adapter's caller is
        /// responsible for disposing it.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExchangeErrorsAdapter() {
            return Get_tblConfig_ExchangeErrorsAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Null transaction: the commands run outside any transaction on the given connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExchangeErrorsAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_ExchangeErrorsAdapter(connection, null);
        }

        /// <summary>
        /// Builds the adapter for the error table, keyed by Pkey. The other columns hold an error
        /// date and message, several uniqueidentifier references, an integer error reference and
        /// three free-text fields.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExchangeErrorsAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();
            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            dataAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // 
            // SelectCommand
            // 
            dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [ExceptionDate], [ExceptionMessage], [FKQueue], [FKAgentGroup], [F" +
                "KEmployee], [FKExchangeError], [ExecutingMethodName], [FKMediaServer], [Data1], " +
                "[Data2], [Data3] FROM tblConfig_ExchangeErrors";
            // Fill loads all twelve columns of every error row, since there is no filter.
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;
            // 
            // InsertCommand
            // 
            dataAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_ExchangeErrors] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ExchangeErrors] SET [ExceptionDate] = @ExceptionDate, [ExceptionMessage] = @ExceptionMessage, [FKQueue] = @FKQueue, [FKAgentGroup] = @FKAgentGroup, [FKEmployee] = @FKEmployee, [FKExchangeError] = @FKExchangeError, [ExecutingMethodName] = @ExecutingMethodName, [FKMediaServer] = @FKMediaServer, [Data1] = @Data1, [Data2] = @Data2, [Data3] = @Data3 WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ExchangeErrors] ([Pkey], [ExceptionDate], [ExceptionMessage], [FKQueue], [FKAgentGroup], [FKEmployee], [FKExchangeError], [ExecutingMethodName], [FKMediaServer], [Data1], [Data2], [Data3]) VALUES (@Pkey, @ExceptionDate, @ExceptionMessage, @FKQueue, @FKAgentGroup, @FKEmployee, @FKExchangeError, @ExecutingMethodName, @FKMediaServer, @Data1, @Data2, @Data3);";
            // An Added row whose Pkey is already stored overwrites every other column of that
            // stored row instead of adding a second one.
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionDate", System.Data.SqlDbType.DateTime, 8, "ExceptionDate"));
            // ExceptionMessage is capped at 1024 characters when sent, so a 1500-character message
            // is stored as its first 1024.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionMessage", System.Data.SqlDbType.NVarChar, 1024, "ExceptionMessage"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            // FKExchangeError is the one integer reference here. Size 4 is the storage of int and
            // sets no limit.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExchangeError", System.Data.SqlDbType.Int, 4, "FKExchangeError"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExecutingMethodName", System.Data.SqlDbType.NVarChar, 255, "ExecutingMethodName"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaServer"));
            // Each of Data1, Data2 and Data3 is capped at 512 characters when sent.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data1", System.Data.SqlDbType.NVarChar, 512, "Data1"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data2", System.Data.SqlDbType.NVarChar, 512, "Data2"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data3", System.Data.SqlDbType.NVarChar, 512, "Data3"));
            // 
            // UpdateCommand
            // 
            dataAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_ExchangeErrors] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ExchangeErrors] SET [ExceptionDate] = @ExceptionDate, [ExceptionMessage] = @ExceptionMessage, [FKQueue] = @FKQueue, [FKAgentGroup] = @FKAgentGroup, [FKEmployee] = @FKEmployee, [FKExchangeError] = @FKExchangeError, [ExecutingMethodName] = @ExecutingMethodName, [FKMediaServer] = @FKMediaServer, [Data1] = @Data1, [Data2] = @Data2, [Data3] = @Data3 WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ExchangeErrors] ([Pkey], [ExceptionDate], [ExceptionMessage], [FKQueue], [FKAgentGroup], [FKEmployee], [FKExchangeError], [ExecutingMethodName], [FKMediaServer], [Data1], [Data2], [Data3]) VALUES (@Pkey, @ExceptionDate, @ExceptionMessage, @FKQueue, @FKAgentGroup, @FKEmployee, @FKExchangeError, @ExecutingMethodName, @FKMediaServer, @Data1, @Data2, @Data3);";
            // Matched on the Current Pkey only. A Modified row whose stored counterpart was
            // deleted is inserted again by the ELSE branch instead of reporting zero affected
            // rows.
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionDate", System.Data.SqlDbType.DateTime, 8, "ExceptionDate"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExceptionMessage", System.Data.SqlDbType.NVarChar, 1024, "ExceptionMessage"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExchangeError", System.Data.SqlDbType.Int, 4, "FKExchangeError"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExecutingMethodName", System.Data.SqlDbType.NVarChar, 255, "ExecutingMethodName"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaServer"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data1", System.Data.SqlDbType.NVarChar, 512, "Data1"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data2", System.Data.SqlDbType.NVarChar, 512, "Data2"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data3", System.Data.SqlDbType.NVarChar, 512, "Data3"));
            // 
            // DeleteCommand
            // 
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ExchangeErrors] WHERE [Pkey] = @Pkey";
            // Deletes by Pkey alone. A Pkey no longer present affects zero rows, and Update raises
            // a DBConcurrencyException.
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return dataAdapter;
        }

        /// <summary>
        /// Saves the table on its own new connection and disposes the adapter, then the connection.
        /// </summary>
        public static void Update_tblConfig_ExchangeErrors(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_ExchangeErrorsAdapter();
            // The connection is reached through the select command because the factory attached it
            // to all four commands.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                Update_tblConfig_ExchangeErrors(table, dataAdapter);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction and disposes neither. The transaction must
        /// belong to that connection.
        /// </summary>
        public static void Update_tblConfig_ExchangeErrors(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_ExchangeErrorsAdapter(connection, transaction);
            Update_tblConfig_ExchangeErrors(table, dataAdapter);
        }

        /// <summary>
        /// Rows are sent in table order by RowState. The first failing row throws and stops the
        /// save, leaving earlier rows written unless a caller's transaction is rolled back.
        /// </summary>
        public static void Update_tblConfig_ExchangeErrors(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// Hands a new, unopened connection and no transaction to the connection-and-transaction
        /// overload. The caller must dispose the connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExtensionAdapter() {
            return Get_tblConfig_ExtensionAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes a null transaction, so the adapter's commands run on the given connection outside
        /// any transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExtensionAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_ExtensionAdapter(connection, null);
        }
    }
}
