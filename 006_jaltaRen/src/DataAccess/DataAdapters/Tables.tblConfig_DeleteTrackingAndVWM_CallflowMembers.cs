/*
 * Builds SqlDataAdapter objects that read and write three SQL Server tables, and pushes the
 * pending row changes of a DataTable through them. For each table, a factory overload sets up the
 * select, insert, update and delete commands, all on one shared connection and transaction. Three
 * Update overloads then write a table. The single-argument one builds its own adapter and disposes
 * it. The connection-and-transaction one leaves ownership with the caller, so several tables can
 * be written in one transaction. Both end in the adapter overload, which calls DataAdapter.Update.
 * Insert and update share one upsert statement keyed on Pkey, while delete removes by Pkey alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_DeleteTracking.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_DeleteTrackingAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands are created up front and given the same connection and transaction
            // below, so the adapter works against exactly one connection.
            SqlDataAdapter a = new SqlDataAdapter();
            a.SelectCommand = new SqlCommand();
            a.InsertCommand = new SqlCommand();
            a.UpdateCommand = new SqlCommand();
            a.DeleteCommand = new SqlCommand();

            // Fill reads these columns. The parameters below bind to DataTable columns by these
            // exact names, because no table or column mappings are added, so a table written
            // through this adapter needs columns with the same names.
            a.SelectCommand.CommandText = "SELECT [Pkey], [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedRecordIdTypeInt1], [DeletedRecordIdTypeInt2], [DeletedRecordIdTypeInt3], [DeletedOn], [DeletedByClientId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DeleteTracking";
            a.SelectCommand.CommandType = System.Data.CommandType.Text;
            a.SelectCommand.Connection = connection;
            // When the connection has an open local transaction, SqlCommand refuses to run unless
            // its Transaction matches, which is why every command gets it. A null transaction
            // leaves the commands outside any transaction.
            a.SelectCommand.Transaction = transaction;

            // This is an upsert keyed on Pkey rather than a plain INSERT. An Added row whose Pkey
            // is already in the table updates that row in place instead of adding a second row
            // with the same key, and an absent Pkey is inserted.
            a.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_DeleteTracking] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_DeleteTracking] SET [Tablename] = @Tablename, [DeletedRecordId1] = @DeletedRecordId1, [DeletedRecordId2] = @DeletedRecordId2, [DeletedRecordId3] = @DeletedRecordId3, [DeletedRecordIdTypeInt1] = @DeletedRecordIdTypeInt1, [DeletedRecordIdTypeInt2] = @DeletedRecordIdTypeInt2, [DeletedRecordIdTypeInt3] = @DeletedRecordIdTypeInt3, [DeletedOn] = @DeletedOn, [DeletedByClientId] = @DeletedByClientId, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_DeleteTracking] ([Pkey], [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedRecordIdTypeInt1], [DeletedRecordIdTypeInt2], [DeletedRecordIdTypeInt3], [DeletedOn], [DeletedByClientId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Tablename, @DeletedRecordId1, @DeletedRecordId2, @DeletedRecordId3, @DeletedRecordIdTypeInt1, @DeletedRecordIdTypeInt2, @DeletedRecordIdTypeInt3, @DeletedOn, @DeletedByClientId, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            a.InsertCommand.CommandType = System.Data.CommandType.Text;
            a.InsertCommand.Connection = connection;
            a.InsertCommand.Transaction = transaction;
            // The fourth argument is the source column, so at Update time the value is read from
            // the DataRow column of that name. Parameters are bound by name, so their order here
            // need not match the order they appear in the SQL.
            a.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // With an explicit size of 255, at most 255 characters of the string are sent, and any
            // longer value is cut rather than rejected. DBNull in the row is sent as NULL.
            a.InsertCommand.Parameters.Add(new SqlParameter("@Tablename", System.Data.SqlDbType.NVarChar, 255, "Tablename"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordId1", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedRecordId1"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordId2", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedRecordId2"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordId3", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedRecordId3"));
            // Int and DateTime are fixed-size types, so the sizes 4 and 8 here do not change what
            // is sent.
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt1", System.Data.SqlDbType.Int, 4, "DeletedRecordIdTypeInt1"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt2", System.Data.SqlDbType.Int, 4, "DeletedRecordIdTypeInt2"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt3", System.Data.SqlDbType.Int, 4, "DeletedRecordIdTypeInt3"));
            // SQL datetime cannot hold dates before 1753, so a row value such as DateTime.MinValue
            // fails when the parameter is converted, and the Update call throws.
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedOn", System.Data.SqlDbType.DateTime, 8, "DeletedOn"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@DeletedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedByClientId"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // This is the same statement as the insert command. A Modified row whose Pkey has
            // since been deleted from the table is inserted again. Only Pkey is compared, so any
            // changes made by others since the table was filled are overwritten.
            a.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_DeleteTracking] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_DeleteTracking] SET [Tablename] = @Tablename, [DeletedRecordId1] = @DeletedRecordId1, [DeletedRecordId2] = @DeletedRecordId2, [DeletedRecordId3] = @DeletedRecordId3, [DeletedRecordIdTypeInt1] = @DeletedRecordIdTypeInt1, [DeletedRecordIdTypeInt2] = @DeletedRecordIdTypeInt2, [DeletedRecordIdTypeInt3] = @DeletedRecordIdTypeInt3, [DeletedOn] = @DeletedOn, [DeletedByClientId] = @DeletedByClientId, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_DeleteTracking] ([Pkey], [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedRecordIdTypeInt1], [DeletedRecordIdTypeInt2], [DeletedRecordIdTypeInt3], [DeletedOn], [DeletedByClientId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Tablename, @DeletedRecordId1, @DeletedRecordId2, @DeletedRecordId3, @DeletedRecordIdTypeInt1, @DeletedRecordIdTypeInt2, @DeletedRecordIdTypeInt3, @DeletedOn, @DeletedByClientId, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            a.UpdateCommand.CommandType = System.Data.CommandType.Text;
            a.UpdateCommand.Connection = connection;
            a.UpdateCommand.Transaction = transaction;
            // For update commands, the adapter reads the Current row version. If a row's Pkey was
            // edited from A to B, the statement looks up B. When B is absent it inserts B, and the
            // row keyed A stays in the table.
            a.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@Tablename", System.Data.SqlDbType.NVarChar, 255, "Tablename"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordId1", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedRecordId1"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordId2", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedRecordId2"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordId3", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedRecordId3"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt1", System.Data.SqlDbType.Int, 4, "DeletedRecordIdTypeInt1"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt2", System.Data.SqlDbType.Int, 4, "DeletedRecordIdTypeInt2"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedRecordIdTypeInt3", System.Data.SqlDbType.Int, 4, "DeletedRecordIdTypeInt3"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedOn", System.Data.SqlDbType.DateTime, 8, "DeletedOn"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@DeletedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "DeletedByClientId"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // This deletes by key only. If no row has that Pkey, the command reports zero rows
            // affected, and Update throws DBConcurrencyException unless the adapter's
            // ContinueUpdateOnError is set.
            a.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DeleteTracking] WHERE [Pkey] = @Pkey";
            a.DeleteCommand.CommandType = System.Data.CommandType.Text;
            a.DeleteCommand.Connection = connection;
            a.DeleteCommand.Transaction = transaction;
            // For Deleted rows, the adapter takes parameter values from the Original row version,
            // because a deleted row has no current values. The key that was loaded is the one
            // removed.
            a.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The caller receives the adapter with its commands not yet run. Disposing the adapter
            // is left to the caller, and so is the connection that was passed in.
            return a;
        }

        /// <summary>
        /// Update the specified table using a pre-configured SqlDataAdapter with each command assigned to a new SqlConnection (with a connection string from ConnectionUtility) that is closed after each command.
        /// WARNING: This method should not be used for operations that must be included in a transaction (with a connection that must stay open).
        /// </summary>
        ///
        public static void Update_tblConfig_DeleteTracking(DataTable table)
        {
            // The factory gives every command one connection, so the select command's connection
            // is the one the whole adapter uses. Disposing it releases the connection for insert,
            // update and delete as well.
            SqlDataAdapter a = Get_tblConfig_DeleteTrackingAdapter();
            // The two using blocks dispose the adapter first and then the connection, even when
            // Update throws.
            using (a.SelectCommand.Connection)
            using (a)
            {
                // With no transaction, each row statement commits on its own. A failure partway
                // leaves the earlier rows written in the database and accepted in the DataTable,
                // while the failing row keeps its pending state. The adapter opens the closed
                // connection for the update and closes it again.
                Update_tblConfig_DeleteTracking(table, a);
            }
        }

        /// <summary>
        /// Update the specified table using a pre-configured SqlDataAdapter with each command assigned to the provided SqlConnection and SqlTransaction.
        /// </summary>
        ///
        public static void Update_tblConfig_DeleteTracking(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Nothing is disposed here. The adapter is left for garbage collection, and the
            // connection stays open or closed as the caller left it. The caller commits or rolls
            // back the transaction, so a failure can undo every row written under it.
            SqlDataAdapter a = Get_tblConfig_DeleteTrackingAdapter(connection, transaction);
            Update_tblConfig_DeleteTracking(table, a);
        }

        /// <summary>
        /// Update the specified table using the provided (and optionaly pre-configured) SqlDataAdapter.
        /// </summary>
        ///
        public static void Update_tblConfig_DeleteTracking(DataTable table, SqlDataAdapter adapter)
        {
            // DataAdapter.Update sends Added rows through InsertCommand, Modified rows through
            // UpdateCommand and Deleted rows through DeleteCommand, and skips Unchanged rows. Each
            // row that succeeds is accepted. A null table throws ArgumentNullException. A failing
            // row throws unless the supplied adapter has ContinueUpdateOnError set.
            adapter.Update(table);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_CallflowSubroutineMembers.
        /// Note that the SqlDataAdapter's commands will use a connection string from ConnectionUtility and be closed after each command.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_CallflowSubroutineMembersAdapter() {
            // The new SqlConnection is not opened here. Its connection string comes from
            // ConnectionUtilty.GetConnectionString. Whoever takes the adapter must dispose this
            // connection, as the single-argument Update overload does.
            return Get_tblConfig_VWM_CallflowSubroutineMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_CallflowSubroutineMembers.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_CallflowSubroutineMembersAdapter(SqlConnection connection) {
            // A null transaction leaves the commands outside any transaction. If the given
            // connection has a local transaction open, the commands fail when run.
            return Get_tblConfig_VWM_CallflowSubroutineMembersAdapter(connection, null);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_CallflowSubroutineMembers.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_CallflowSubroutineMembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Same construction as the delete-tracking adapter: four commands sharing one
            // connection and one transaction.
            SqlDataAdapter a = new SqlDataAdapter();
            a.SelectCommand = new SqlCommand();
            a.InsertCommand = new SqlCommand();
            a.UpdateCommand = new SqlCommand();
            a.DeleteCommand = new SqlCommand();

            // Pkey is the third column here, but Fill and the parameters bind by name, so the
            // column position does not affect writing.
            a.SelectCommand.CommandText = "SELECT [FKCallflow], [FKSubroutine], [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_VWM_CallflowSubroutineMembers";
            a.SelectCommand.CommandType = System.Data.CommandType.Text;
            a.SelectCommand.Connection = connection;
            a.SelectCommand.Transaction = transaction;

            // This is an upsert keyed on Pkey. Adding a row whose Pkey already exists overwrites
            // FKCallflow, FKSubroutine and the audit columns of the stored row.
            a.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallflowSubroutineMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallflowSubroutineMembers] SET [FKCallflow] = @FKCallflow, [FKSubroutine] = @FKSubroutine, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallflowSubroutineMembers] ([FKCallflow], [FKSubroutine], [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKCallflow, @FKSubroutine, @Pkey, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            a.InsertCommand.CommandType = System.Data.CommandType.Text;
            a.InsertCommand.Connection = connection;
            a.InsertCommand.Transaction = transaction;
            // Both foreign-key values come from the DataRow's Current version. Editing FKCallflow
            // on a Modified row therefore moves that stored row to the new value.
            a.InsertCommand.Parameters.Add(new SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // This is the same statement as the insert command, so a Modified row whose Pkey was
            // removed meanwhile is recreated.
            a.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallflowSubroutineMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallflowSubroutineMembers] SET [FKCallflow] = @FKCallflow, [FKSubroutine] = @FKSubroutine, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallflowSubroutineMembers] ([FKCallflow], [FKSubroutine], [Pkey], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKCallflow, @FKSubroutine, @Pkey, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            a.UpdateCommand.CommandType = System.Data.CommandType.Text;
            a.UpdateCommand.Connection = connection;
            a.UpdateCommand.Transaction = transaction;
            a.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // A Pkey that matches nothing affects zero rows, which makes Update throw
            // DBConcurrencyException unless ContinueUpdateOnError is set.
            a.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_CallflowSubroutineMembers] WHERE [Pkey] = @Pkey";
            a.DeleteCommand.CommandType = System.Data.CommandType.Text;
            a.DeleteCommand.Connection = connection;
            a.DeleteCommand.Transaction = transaction;
            // The key is read from the deleted row's Original version.
            a.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return a;
        }

        /// <summary>
        /// Update the specified table using a pre-configured SqlDataAdapter with each command assigned to a new SqlConnection (with a connection string from ConnectionUtility) that is closed after each command.
        /// WARNING: This method should not be used for operations that must be included in a transaction (with a connection that must stay open).
        /// </summary>
        ///
        public static void Update_tblConfig_VWM_CallflowSubroutineMembers(DataTable table)
        {
            SqlDataAdapter a = Get_tblConfig_VWM_CallflowSubroutineMembersAdapter();
            // The factory shown above gives all four commands the connection created by the
            // parameterless overload. Disposing it here closes that connection, after the adapter
            // itself is disposed.
            using (a.SelectCommand.Connection)
            using (a)
            {
                // This runs without a transaction, so rows written before a failure stay written.
                Update_tblConfig_VWM_CallflowSubroutineMembers(table, a);
            }
        }

        /// <summary>
        /// Update the specified table using a pre-configured SqlDataAdapter with each command assigned to the provided SqlConnection and SqlTransaction.
        /// </summary>
        ///
        public static void Update_tblConfig_VWM_CallflowSubroutineMembers(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The caller's connection and transaction are used for every row. Nothing is disposed
            // here, and an open connection is left open.
            SqlDataAdapter a = Get_tblConfig_VWM_CallflowSubroutineMembersAdapter(connection, transaction);
            Update_tblConfig_VWM_CallflowSubroutineMembers(table, a);
        }

        /// <summary>
        /// Update the specified table using the provided (and optionaly pre-configured) SqlDataAdapter.
        /// </summary>
        ///
        public static void Update_tblConfig_VWM_CallflowSubroutineMembers(DataTable table, SqlDataAdapter adapter)
        {
            // Rows go through the insert, update or delete command according to their RowState,
            // and Unchanged rows are skipped. Rows that succeed are accepted.
            adapter.Update(table);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_PromptUsedInCallflows.
        /// Note that the SqlDataAdapter's commands will use a connection string from ConnectionUtility and be closed after each command.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_PromptUsedInCallflowsAdapter() {
            // This creates an unopened connection from ConnectionUtilty.GetConnectionString with
            // no transaction. The caller owns the connection and must dispose it.
            return Get_tblConfig_VWM_PromptUsedInCallflowsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_PromptUsedInCallflows.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_PromptUsedInCallflowsAdapter(SqlConnection connection) {
            // A null transaction means the commands run outside any transaction on the given
            // connection.
            return Get_tblConfig_VWM_PromptUsedInCallflowsAdapter(connection, null);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_PromptUsedInCallflows.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_PromptUsedInCallflowsAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Same four-command construction on one shared connection and transaction.
            SqlDataAdapter a = new SqlDataAdapter();
            a.SelectCommand = new SqlCommand();
            a.InsertCommand = new SqlCommand();
            a.UpdateCommand = new SqlCommand();
            a.DeleteCommand = new SqlCommand();

            // Unlike the other two tables, this one has no audit columns, only the key, three
            // foreign keys and ActivityName.
            a.SelectCommand.CommandText = "SELECT [Pkey], [FKPrompt], [FKCallflow], [FKSubroutine], [ActivityName] FROM tblConfig_VWM_PromptUsedInCallflows";
            a.SelectCommand.CommandType = System.Data.CommandType.Text;
            a.SelectCommand.Connection = connection;
            a.SelectCommand.Transaction = transaction;

            // This is an upsert on Pkey. Every non-key column is overwritten from the row,
            // including FKSubroutine and ActivityName, which are set to NULL when the row holds
            // DBNull.
            a.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_PromptUsedInCallflows] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_PromptUsedInCallflows] SET [FKPrompt] = @FKPrompt, [FKCallflow] = @FKCallflow, [FKSubroutine] = @FKSubroutine, [ActivityName] = @ActivityName WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_PromptUsedInCallflows] ([Pkey], [FKPrompt], [FKCallflow], [FKSubroutine], [ActivityName]) VALUES (@Pkey, @FKPrompt, @FKCallflow, @FKSubroutine, @ActivityName);";
            a.InsertCommand.CommandType = System.Data.CommandType.Text;
            a.InsertCommand.Connection = connection;
            a.InsertCommand.Transaction = transaction;
            a.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@FKPrompt", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            a.InsertCommand.Parameters.Add(new SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            // ActivityName is sent as VarChar, not NVarChar, so characters outside the database's
            // code page may not survive, and values beyond 255 characters are cut.
            a.InsertCommand.Parameters.Add(new SqlParameter("@ActivityName", System.Data.SqlDbType.VarChar, 255, "ActivityName"));

            // This is the same statement as the insert command. A Modified row whose Pkey no
            // longer exists is inserted again.
            a.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_PromptUsedInCallflows] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_PromptUsedInCallflows] SET [FKPrompt] = @FKPrompt, [FKCallflow] = @FKCallflow, [FKSubroutine] = @FKSubroutine, [ActivityName] = @ActivityName WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_PromptUsedInCallflows] ([Pkey], [FKPrompt], [FKCallflow], [FKSubroutine], [ActivityName]) VALUES (@Pkey, @FKPrompt, @FKCallflow, @FKSubroutine, @ActivityName);";
            a.UpdateCommand.CommandType = System.Data.CommandType.Text;
            a.UpdateCommand.Connection = connection;
            a.UpdateCommand.Transaction = transaction;
            a.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@FKPrompt", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPrompt"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubroutine", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            a.UpdateCommand.Parameters.Add(new SqlParameter("@ActivityName", System.Data.SqlDbType.VarChar, 255, "ActivityName"));

            // This deletes by Pkey alone. Zero affected rows makes Update throw
            // DBConcurrencyException unless ContinueUpdateOnError is set.
            a.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_PromptUsedInCallflows] WHERE [Pkey] = @Pkey";
            a.DeleteCommand.CommandType = System.Data.CommandType.Text;
            a.DeleteCommand.Connection = connection;
            a.DeleteCommand.Transaction = transaction;
            a.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return a;
        }

        /// <summary>
        /// Update the specified table using a pre-configured SqlDataAdapter with each command assigned to a new SqlConnection (with a connection string from ConnectionUtility) that is closed after each command.
        /// WARNING: This method should not be used for operations that must be included in a transaction (with a connection that must stay open).
        /// </summary>
        ///
        public static void Update_tblConfig_VWM_PromptUsedInCallflows(DataTable table)
        {
            // The adapter comes from the parameterless overload, whose new connection is shared by
            // all four commands and disposed below after the adapter.
            SqlDataAdapter a = Get_tblConfig_VWM_PromptUsedInCallflowsAdapter();
            using (a.SelectCommand.Connection)
            using (a)
            {
                // This runs without a transaction, so a failure partway leaves earlier rows
                // committed and accepted.
                Update_tblConfig_VWM_PromptUsedInCallflows(table, a);
            }
        }

        /// <summary>
        /// Update the specified table using a pre-configured SqlDataAdapter with each command assigned to the provided SqlConnection and SqlTransaction.
        /// </summary>
        ///
        public static void Update_tblConfig_VWM_PromptUsedInCallflows(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The adapter is built on the caller's connection and transaction. The caller keeps
            // ownership of both, and the adapter is not disposed here.
            SqlDataAdapter a = Get_tblConfig_VWM_PromptUsedInCallflowsAdapter(connection, transaction);
            Update_tblConfig_VWM_PromptUsedInCallflows(table, a);
        }

        /// <summary>
        /// Update the specified table using the provided (and optionaly pre-configured) SqlDataAdapter.
        /// </summary>
        ///
        public static void Update_tblConfig_VWM_PromptUsedInCallflows(DataTable table, SqlDataAdapter adapter)
        {
            // Rows are dispatched by RowState. A failing row throws unless ContinueUpdateOnError
            // is set on the supplied adapter.
            adapter.Update(table);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_Variables.
        /// Note that the SqlDataAdapter's commands will use a connection string from ConnectionUtility and be closed after each command.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_VariablesAdapter() {
            // This creates an unopened connection from ConnectionUtilty.GetConnectionString and
            // passes a null transaction, so the caller owns and must dispose the connection.
            return Get_tblConfig_VWM_VariablesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get an SqlDataAdapter that is pre-configured and pre-parameterized to update the table tblConfig_VWM_Variables.
        /// </summary>
        ///
        public static SqlDataAdapter Get_tblConfig_VWM_VariablesAdapter(SqlConnection connection) {
            // This passes a null transaction, so the commands run outside any transaction on the
            // given connection.
            return Get_tblConfig_VWM_VariablesAdapter(connection, null);
        }
    }
}
