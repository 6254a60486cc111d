/*
 * Builds ADO.NET SqlDataAdapter objects that read and write several callback configuration tables,
 * and writes changed DataTable rows back to SQL Server through them. For each table, a factory
 * fills all four adapter commands with hand-written SQL and gives every command the same
 * connection and transaction, so Fill and Update run inside whatever transaction the caller
 * passes. Shorter factory overloads either create a new SqlConnection from
 * ConnectionUtilty.GetConnectionString() or take a connection, and pass a null transaction on. The
 * three Update overloads for each table all end in one adapter.Update(table) call and differ only
 * in who owns the connection and the adapter.
 */
using System;

using jaltaRen.DataAccess.DataAdapters;

using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// The connection and transaction are only stored on the four commands; they are not opened
        /// or checked here. The caller must keep them alive until Fill or Update has run, and a
        /// non-null transaction must belong to that same connection or command execution fails.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackCaller_CollectedDigitsAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands are created first so that the blocks below can set their
            // properties directly. Update needs insert, update and delete commands for Added,
            // Modified and Deleted rows respectively.
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            dataAdapter.SelectCommand = new SqlCommand();
            dataAdapter.InsertCommand = new SqlCommand();
            dataAdapter.UpdateCommand = new SqlCommand();
            dataAdapter.DeleteCommand = new SqlCommand();

            // There is no WHERE clause, so Fill loads every row of the table. Any filtering has to
            // happen after loading or through a different select command.
            dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [FKCallbackRequest], [FKVariable], [Data], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy] FROM tblConfig_VWM_CallbackCaller_CollectedDigits";
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;

            // Insert and update use the same upsert text. If a row with @Pkey exists it is
            // overwritten, otherwise it is inserted. An Added row whose key is already stored
            // therefore replaces that row instead of raising a duplicate key error. The update
            // branch also sets CreatedOn and CreatedBy, so a row must still carry its creation
            // values or they are replaced.
            dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackCaller_CollectedDigits] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackCaller_CollectedDigits] SET [FKCallbackRequest] = @FKCallbackRequest, [FKVariable] = @FKVariable, [Data] = @Data, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackCaller_CollectedDigits] ([Pkey], [FKCallbackRequest], [FKVariable], [Data], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]) VALUES (@Pkey, @FKCallbackRequest, @FKVariable, @Data, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy);";
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            // The fourth argument names the source column. During Update the adapter reads the
            // parameter value from that column of the row being saved, so it must match the
            // DataTable's column name exactly. The sizes follow the SQL types: 16 bytes for a
            // uniqueidentifier and 8 for a datetime.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackRequest", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackRequest"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKVariable", System.Data.SqlDbType.UniqueIdentifier, 16, "FKVariable"));
            // Data is sent as VarChar, not Unicode like the audit names, so text is converted to
            // the server's non-Unicode code page. Size 255 is the largest length declared for the
            // value sent.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data", System.Data.SqlDbType.VarChar, 255, "Data"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // CreatedBy and ModifiedBy come from the row as the caller set them. No user or
            // timestamp is filled in here, and DBNull in the row is sent as NULL.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));

            // This is the same upsert as the insert command, so whether a row is Added or Modified
            // does not change the SQL that runs. A Modified row whose key was deleted elsewhere is
            // inserted again instead of affecting zero rows.
            dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackCaller_CollectedDigits] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackCaller_CollectedDigits] SET [FKCallbackRequest] = @FKCallbackRequest, [FKVariable] = @FKVariable, [Data] = @Data, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackCaller_CollectedDigits] ([Pkey], [FKCallbackRequest], [FKVariable], [Data], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]) VALUES (@Pkey, @FKCallbackRequest, @FKVariable, @Data, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy);";
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackRequest", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackRequest"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKVariable", System.Data.SqlDbType.UniqueIdentifier, 16, "FKVariable"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data", System.Data.SqlDbType.VarChar, 255, "Data"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));

            // A delete affects zero rows if the key is already gone. The adapter treats zero
            // affected rows as a concurrency violation and throws DBConcurrencyException unless
            // ContinueUpdateOnError is set.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_CallbackCaller_CollectedDigits] WHERE [Pkey] = @Pkey";
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            // A deleted row has no current values, so for delete commands the adapter takes the
            // original version of the Pkey column, which is the key the row had when it was loaded
            // or last accepted.
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The adapter is returned undisposed. The caller owns it and the connection its
            // commands share.
            return dataAdapter;
        }

        /// <summary>
        /// This overload saves on its own connection with no transaction. Each row's command
        /// commits by itself, so an exception partway through leaves the earlier rows saved.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackCaller_CollectedDigits(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_VWM_CallbackCaller_CollectedDigitsAdapter();
            // The three-argument factory gives all four commands one connection object, so
            // disposing the select command's connection also closes the connection used by insert,
            // update and delete. The adapter is disposed by the second using.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                // SqlDataAdapter.Update opens a closed connection itself and closes it again
                // afterwards, so the new connection does not need to be opened here.
                Update_tblConfig_VWM_CallbackCaller_CollectedDigits(table, dataAdapter);
            }
        }

        /// <summary>
        /// For callers that manage their own connection and transaction. Nothing is disposed here:
        /// the caller commits or rolls back and closes the connection. A new adapter with new
        /// commands is built on every call.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackCaller_CollectedDigits(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_VWM_CallbackCaller_CollectedDigitsAdapter(connection, transaction);
            Update_tblConfig_VWM_CallbackCaller_CollectedDigits(table, dataAdapter);
        }

        /// <summary>
        /// Each Update overload ends here. The adapter runs the insert, update or delete command
        /// for each row whose RowState is Added, Modified or Deleted, skips Unchanged rows, and
        /// accepts the changes of each row it saves. The count of saved rows that Update returns is
        /// discarded.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackCaller_CollectedDigits(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // A table with no pending changes sends nothing to the server. If a command throws,
            // the exception propagates and the rows not yet processed keep their pending state, so
            // the same table can be passed in again.
            adapter.Update(table);
        }

        /// <summary>
        /// The new SqlConnection stays closed until Fill or Update opens it. Whoever takes the
        /// adapter must dispose that connection, as the one-argument Update overload does through
        /// the select command.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter()
        {
            // A null transaction means every command runs and commits on its own.
            return Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }

        /// <summary>
        /// Uses the caller's connection without a transaction. The caller still owns and disposes
        /// the connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter(SqlConnection connection)
        {
            return Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter(connection, (SqlTransaction)null);
        }

        /// <summary>
        /// Has the same structure as the collected digits factory, with twelve mapped columns: an
        /// int limit, two bit flags, two foreign keys and client-id audit columns besides the usual
        /// created and modified pairs.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            dataAdapter.SelectCommand = new SqlCommand();
            dataAdapter.InsertCommand = new SqlCommand();
            dataAdapter.UpdateCommand = new SqlCommand();
            dataAdapter.DeleteCommand = new SqlCommand();

            // The adapter maps parameters to columns by source column name, not by position, so
            // the column order here does not have to match the parameter order below.
            dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [CallbacksAllowedPerHourIPAddress], [AllowCallbackRequestOnAbandon], [AllowCallbackRequestOnShortAbandon], [FKQueueForCallbackAbandon], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKOutboundCallbackWorkflowAbandon] FROM tblConfig_VWM_CallbackGlobalProperties";
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;

            // This is the same upsert rule. The update branch rewrites CreatedOn, CreatedBy and
            // CreatedByClientId too, so rows must keep their original creation values to avoid
            // overwriting them.
            dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackGlobalProperties] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackGlobalProperties] SET [CallbacksAllowedPerHourIPAddress] = @CallbacksAllowedPerHourIPAddress, [AllowCallbackRequestOnAbandon] = @AllowCallbackRequestOnAbandon, [AllowCallbackRequestOnShortAbandon] = @AllowCallbackRequestOnShortAbandon, [FKQueueForCallbackAbandon] = @FKQueueForCallbackAbandon, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKOutboundCallbackWorkflowAbandon] = @FKOutboundCallbackWorkflowAbandon WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackGlobalProperties] ([Pkey], [CallbacksAllowedPerHourIPAddress], [AllowCallbackRequestOnAbandon], [AllowCallbackRequestOnShortAbandon], [FKQueueForCallbackAbandon], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKOutboundCallbackWorkflowAbandon]) VALUES (@Pkey, @CallbacksAllowedPerHourIPAddress, @AllowCallbackRequestOnAbandon, @AllowCallbackRequestOnShortAbandon, @FKQueueForCallbackAbandon, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKOutboundCallbackWorkflowAbandon);";
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The Int parameter carries a 32-bit value. A DataTable value outside the Int32 range
            // fails to convert when the command runs, not when the parameter is added.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallbacksAllowedPerHourIPAddress", System.Data.SqlDbType.Int, 4, "CallbacksAllowedPerHourIPAddress"));
            // Bit parameters take the row's value as stored: a Boolean column sends true as 1 and
            // false as 0, and DBNull as NULL.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnAbandon", System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnAbandon"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnShortAbandon", System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnShortAbandon"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueForCallbackAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueForCallbackAbandon"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The client-id columns are uniqueidentifier, so the DataTable columns should hold
            // Guid values or DBNull for the conversion to succeed.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOutboundCallbackWorkflowAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));

            // Modified rows also go through the upsert, so both row states end with exactly one
            // stored row for the key.
            dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackGlobalProperties] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackGlobalProperties] SET [CallbacksAllowedPerHourIPAddress] = @CallbacksAllowedPerHourIPAddress, [AllowCallbackRequestOnAbandon] = @AllowCallbackRequestOnAbandon, [AllowCallbackRequestOnShortAbandon] = @AllowCallbackRequestOnShortAbandon, [FKQueueForCallbackAbandon] = @FKQueueForCallbackAbandon, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKOutboundCallbackWorkflowAbandon] = @FKOutboundCallbackWorkflowAbandon WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackGlobalProperties] ([Pkey], [CallbacksAllowedPerHourIPAddress], [AllowCallbackRequestOnAbandon], [AllowCallbackRequestOnShortAbandon], [FKQueueForCallbackAbandon], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKOutboundCallbackWorkflowAbandon]) VALUES (@Pkey, @CallbacksAllowedPerHourIPAddress, @AllowCallbackRequestOnAbandon, @AllowCallbackRequestOnShortAbandon, @FKQueueForCallbackAbandon, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKOutboundCallbackWorkflowAbandon);";
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallbacksAllowedPerHourIPAddress", System.Data.SqlDbType.Int, 4, "CallbacksAllowedPerHourIPAddress"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnAbandon", System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnAbandon"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowCallbackRequestOnShortAbandon", System.Data.SqlDbType.Bit, 1, "AllowCallbackRequestOnShortAbandon"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueForCallbackAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueForCallbackAbandon"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOutboundCallbackWorkflowAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));

            // Deletes by key only. A key that is already missing raises DBConcurrencyException
            // during Update, as for the collected digits table.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_CallbackGlobalProperties] WHERE [Pkey] = @Pkey";
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return dataAdapter;
        }

        /// <summary>
        /// Creates a new connection and adapter for one save and disposes both afterwards. There is
        /// no transaction, so rows commit one by one.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackGlobalProperties(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter();
            // Disposing the select command's connection covers all four commands, because the
            // factory gives each of them the same connection object.
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                Update_tblConfig_VWM_CallbackGlobalProperties(table, dataAdapter);
            }
        }

        /// <summary>
        /// Caller-owned connection and transaction. The new adapter is not disposed here and the
        /// transaction is not committed.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackGlobalProperties(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_VWM_CallbackGlobalPropertiesAdapter(connection, transaction);
            Update_tblConfig_VWM_CallbackGlobalProperties(table, dataAdapter);
        }

        /// <summary>
        /// Runs the pending Added, Modified and Deleted rows through the adapter's commands and
        /// accepts each saved row's changes. Any failure propagates to the caller.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackGlobalProperties(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened connection for the prioritization rules adapter. Disposing it is
        /// the caller's job.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter()
        {
            // A null transaction makes each command commit independently.
            return Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }

        /// <summary>
        /// Uses the caller's connection with no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter(SqlConnection connection)
        {
            return Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter(connection, (SqlTransaction)null);
        }

        /// <summary>
        /// Has the same structure as the other factories, mapping eight columns: the key, one
        /// foreign key, two int values and the created and modified audit pair.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            dataAdapter.SelectCommand = new SqlCommand();
            dataAdapter.InsertCommand = new SqlCommand();
            dataAdapter.UpdateCommand = new SqlCommand();
            dataAdapter.DeleteCommand = new SqlCommand();

            // Selects the whole table without a filter or ORDER BY, so the order of loaded rows is
            // whatever the server returns.
            dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [FKCallbackGlobalSetting], [Priority], [PriorityType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy] FROM tblConfig_VWM_CallbackPrioritizationRules";
            dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.SelectCommand.Connection = connection;
            dataAdapter.SelectCommand.Transaction = transaction;

            // The upsert lets an Added row with an existing Pkey overwrite that row. The update
            // branch also rewrites the created audit columns from the row.
            dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackPrioritizationRules] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackPrioritizationRules] SET [FKCallbackGlobalSetting] = @FKCallbackGlobalSetting, [Priority] = @Priority, [PriorityType] = @PriorityType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackPrioritizationRules] ([Pkey], [FKCallbackGlobalSetting], [Priority], [PriorityType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]) VALUES (@Pkey, @FKCallbackGlobalSetting, @Priority, @PriorityType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy);";
            dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.InsertCommand.Connection = connection;
            dataAdapter.InsertCommand.Transaction = transaction;
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackGlobalSetting", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackGlobalSetting"));
            // Priority and PriorityType are plain ints. No range or uniqueness check happens here,
            // only what the table itself enforces on write.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriorityType", System.Data.SqlDbType.Int, 4, "PriorityType"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));

            // The same upsert text is used for Modified rows, so changing one of the two commands
            // without the other makes Added and Modified rows behave differently.
            dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackPrioritizationRules] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackPrioritizationRules] SET [FKCallbackGlobalSetting] = @FKCallbackGlobalSetting, [Priority] = @Priority, [PriorityType] = @PriorityType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackPrioritizationRules] ([Pkey], [FKCallbackGlobalSetting], [Priority], [PriorityType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]) VALUES (@Pkey, @FKCallbackGlobalSetting, @Priority, @PriorityType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy);";
            dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.UpdateCommand.Connection = connection;
            dataAdapter.UpdateCommand.Transaction = transaction;
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackGlobalSetting", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackGlobalSetting"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriorityType", System.Data.SqlDbType.Int, 4, "PriorityType"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));

            // Removes one rule by key. A missing key affects zero rows and makes Update throw
            // DBConcurrencyException.
            dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_CallbackPrioritizationRules] WHERE [Pkey] = @Pkey";
            dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            dataAdapter.DeleteCommand.Connection = connection;
            dataAdapter.DeleteCommand.Transaction = transaction;
            dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return dataAdapter;
        }

        /// <summary>
        /// Saves on its own connection without a transaction and disposes the connection and
        /// adapter when the save ends, even if it throws.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackPrioritizationRules(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter();
            using (dataAdapter.SelectCommand.Connection)
            using (dataAdapter)
            {
                Update_tblConfig_VWM_CallbackPrioritizationRules(table, dataAdapter);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction. Commit, rollback and disposal stay with
        /// the caller.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackPrioritizationRules(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter dataAdapter = Get_tblConfig_VWM_CallbackPrioritizationRulesAdapter(connection, transaction);
            Update_tblConfig_VWM_CallbackPrioritizationRules(table, dataAdapter);
        }

        /// <summary>
        /// Changes are accepted only for rows the adapter saved successfully, so a failed save can
        /// be retried with the same table.
        /// </summary>
        public static void Update_tblConfig_VWM_CallbackPrioritizationRules(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a closed connection from ConnectionUtilty.GetConnectionString() for the queue
        /// control plan adapter and passes no transaction. The caller must dispose the connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackQueueControlPlanAdapter()
        {
            return Get_tblConfig_VWM_CallbackQueueControlPlanAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
        }

        /// <summary>
        /// Passes the caller's connection with a null transaction, so commands through this adapter
        /// commit individually.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackQueueControlPlanAdapter(SqlConnection connection)
        {
            return Get_tblConfig_VWM_CallbackQueueControlPlanAdapter(connection, (SqlTransaction)null);
        }
    }
}
