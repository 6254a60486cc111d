/*
 * Builds SqlDataAdapter objects whose select, insert, update and delete commands each target one
 * configuration table, and writes a DataTable's pending changes back through them. Each table has
 * a family of methods: a getter without arguments creates a new, unopened SqlConnection from
 * ConnectionUtilty.GetConnectionString, a one-argument getter passes a null transaction, and the
 * three-argument getter wires every command to the given connection and transaction. The Update
 * overloads chain the same way and end in a single adapter.Update call, which picks a command for
 * each row by its row state. Both the insert and the update texts are written as upserts, so what
 * decides the SQL branch is whether the key already exists in the database, not the row state the
 * DataTable reports.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Wires all four commands of a new adapter to the same connection and transaction, so
        /// whatever opens, commits or disposes that connection acts on every command. Rows are
        /// keyed by the Pkey column alone. With a null transaction, each statement commits on its
        /// own as soon as it runs.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackQueueControlPlanAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            
            // There is no WHERE clause, so Fill reads every row of the table. The eight selected
            // column names match the source columns of the parameters below, which is how each
            // parameter finds its value in a DataRow.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM " +
                "tblConfig_VWM_CallbackQueueControlPlan";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // Runs for Added rows, but checks the key first: if a row with this Pkey already
            // exists, it is overwritten instead of raising a duplicate-key error. CreatedOn and
            // CreatedBy are written in both branches, so an overwrite replaces them with the
            // DataRow's values.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackQueueControlPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackQueueControlPlan] SET " +
                "[Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, " +
                "[ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackQueueControlPlan] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], " +
                "[ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument of each parameter names its DataRow source column. Sizes are 16
            // bytes for uniqueidentifier, 8 for datetime and 255 characters for the text columns,
            // and a longer string is cut to that size when sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // Uses the same upsert text as the insert command, so a Modified row whose Pkey has
            // vanished from the database is inserted again rather than reported as a concurrency
            // failure. No original values are compared, so the last write wins.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_CallbackQueueControlPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_CallbackQueueControlPlan] " +
                "SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, " +
                "[ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_CallbackQueueControlPlan] ([Pkey], [Name], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // Deletes by Pkey only. If no row matches, zero rows are affected, and
            // DataAdapter.Update then raises a DBConcurrencyException unless ContinueUpdateOnError
            // is set.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_CallbackQueueControlPlan] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // For a Deleted DataRow the adapter binds delete parameters from the Original version,
            // which is where the Pkey of a deleted row is still held.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            return adapter;
        }
        
        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_VWM_CallbackQueueControlPlanAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        public static void Update_tblConfig_VWM_CallbackQueueControlPlan(DataTable table)
        {
            // Uses the getter without arguments, so the adapter owns a fresh connection made from
            // the configured connection string and runs with no transaction. Update opens that
            // connection itself and closes it afterwards.
            SqlDataAdapter adapter = Get_tblConfig_VWM_CallbackQueueControlPlanAdapter();
            // All four commands share this one connection, so disposing it through the select
            // command releases it for the whole adapter. Disposal happens even when Update throws,
            // and rows written before the failure stay committed because there is no transaction.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_VWM_CallbackQueueControlPlan(table, adapter);
            }
        }
        
        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_VWM_CallbackQueueControlPlanAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        /// <param name="connection">An open connection to the database you wish to work with (the adapter will neither open nor close the connection).</param>
        /// <param name="transaction">A transaction that has already been started on the connection that will be associated with the adapter commands.</param>
        public static void Update_tblConfig_VWM_CallbackQueueControlPlan(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The adapter is not disposed here, and the connection stays as the caller left it.
            // Committing or rolling back the transaction is the caller's job, and the transaction
            // must belong to this connection or the commands fail when they run.
            SqlDataAdapter adapter = Get_tblConfig_VWM_CallbackQueueControlPlanAdapter(connection, transaction);
            Update_tblConfig_VWM_CallbackQueueControlPlan(table, adapter);
        }

        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_VWM_CallbackQueueControlPlanAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        /// <param name="adapter">A customized SqlDataAdapter that will be used to update the table.</param>
        public static void Update_tblConfig_VWM_CallbackQueueControlPlan(DataTable table, SqlDataAdapter adapter)
        {
            // Update walks the table's rows and sends Added rows to InsertCommand, Modified rows
            // to UpdateCommand and Deleted rows to DeleteCommand, skipping Unchanged ones. It
            // accepts each row's changes once its command succeeds. An adapter passed in from
            // elsewhere is used as it stands, so if it lacks the command for a row state present
            // in the table, Update throws.
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened connection on every call. The caller owns it and must dispose
        /// it, as the one-argument Update does through the select command.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_SubroutineHierarchyAdapter()
        {
            return Get_tblConfig_VWM_SubroutineHierarchyAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes a null transaction, so every statement commits on its own as soon as it runs.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_SubroutineHierarchyAdapter(SqlConnection connection)
        {
            return Get_tblConfig_VWM_SubroutineHierarchyAdapter(connection, null);
        }

        /// <summary>
        /// Follows the same layout as the callback plan adapter: one shared connection and
        /// transaction for all four commands, Pkey as the sole key, and upsert text for both insert
        /// and update.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_SubroutineHierarchyAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            
            // Seven columns are read, matching the seven parameters on the insert and update
            // commands. Unlike the callback plan table, this table has no client-id columns.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKSubroutine], [FKParent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy] FROM " +
                "tblConfig_VWM_SubroutineHierarchy";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // An Added row with an existing Pkey updates that row. For example, a new DataRow
            // whose Pkey was already saved earlier overwrites the saved FKSubroutine and FKParent
            // instead of failing.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_SubroutineHierarchy] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_SubroutineHierarchy] SET " +
                "[FKSubroutine] = @FKSubroutine, [FKParent] = @FKParent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy WHERE [Pkey] = @Pkey " +
                "ELSE INSERT INTO [tblConfig_VWM_SubroutineHierarchy] ([Pkey], [FKSubroutine], [FKParent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]) VALUES " +
                "(@Pkey, @FKSubroutine, @FKParent, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Both link columns map to uniqueidentifier parameters, and a DBNull in the DataRow is
            // sent as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubroutine", SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKParent", SqlDbType.UniqueIdentifier, 16, "FKParent"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            
            // A Modified row whose Pkey is no longer in the table falls into the INSERT branch and
            // is recreated with all seven columns.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_SubroutineHierarchy] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_SubroutineHierarchy] " +
                "SET [FKSubroutine] = @FKSubroutine, [FKParent] = @FKParent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy WHERE " +
                "[Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_SubroutineHierarchy] ([Pkey], [FKSubroutine], [FKParent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy]) VALUES " +
                "(@Pkey, @FKSubroutine, @FKParent, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubroutine", SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKParent", SqlDbType.UniqueIdentifier, 16, "FKParent"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            
            // This is the same Pkey-only delete as above: a row already removed elsewhere gives
            // zero affected rows, and Update then raises a DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_SubroutineHierarchy] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            return adapter;
        }

        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_VWM_SubroutineHierarchyAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        public static void Update_tblConfig_VWM_SubroutineHierarchy(DataTable table)
        {
            // Builds a throwaway adapter on its own connection, so this overload cannot join a
            // caller's transaction.
            SqlDataAdapter adapter = Get_tblConfig_VWM_SubroutineHierarchyAdapter();
            // The select command's connection is the one all four commands use, so this using
            // closes it for the whole adapter even when Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_VWM_SubroutineHierarchy(table, adapter);
            }
        }

        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_VWM_SubroutineHierarchyAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        /// <param name="connection">An open connection to the database you wish to work with (the adapter will neither open nor close the connection).</param>
        /// <param name="transaction">A transaction that has already been started on the connection that will be associated with the adapter commands.</param>
        public static void Update_tblConfig_VWM_SubroutineHierarchy(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Builds a new adapter for each call, bound to the caller's connection and
            // transaction. Nothing is disposed here, so the connection outlives the call.
            SqlDataAdapter adapter = Get_tblConfig_VWM_SubroutineHierarchyAdapter(connection, transaction);
            Update_tblConfig_VWM_SubroutineHierarchy(table, adapter);
        }

        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_VWM_SubroutineHierarchyAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        /// <param name="adapter">A customized SqlDataAdapter that will be used to update the table.</param>
        public static void Update_tblConfig_VWM_SubroutineHierarchy(DataTable table, SqlDataAdapter adapter)
        {
            // All the work happens in adapter.Update. Nothing here checks that the adapter's
            // commands target this table, so any adapter whose parameters map to the table's
            // columns is accepted.
            adapter.Update(table);
        }

        /// <summary>
        /// Like the other getters without arguments, this one gives the adapter its own unopened
        /// connection and no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_QueueCondition_DecisionTreeAdapter()
        {
            return Get_tblConfig_QueueCondition_DecisionTreeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes a null transaction, so each statement commits on its own.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_QueueCondition_DecisionTreeAdapter(SqlConnection connection)
        {
            return Get_tblConfig_QueueCondition_DecisionTreeAdapter(connection, null);
        }

        /// <summary>
        /// This table has no single key: each row is identified by the pair FKQueueCondition and
        /// ConditionNumber, so every existence check, update filter and delete matches on both
        /// columns.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_QueueCondition_DecisionTreeAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            
            // ConditionNumber forms the second half of the key. FKVariableToEvaluate, FKOperator
            // and DecisionTreeLogical are int columns and are read as plain numbers.
            adapter.SelectCommand.CommandText = "SELECT [FKQueueCondition], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueCondition_DecisionTree";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // Upserts on the key pair: an Added row for a pair that already exists rewrites the
            // other ten columns of that row instead of inserting a second one.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKQueueCondition] , [ConditionNumber] FROM [tblConfig_QueueCondition_DecisionTree] WHERE [FKQueueCondition] = " +
                "@FKQueueCondition AND [ConditionNumber] = @ConditionNumber) UPDATE [tblConfig_QueueCondition_DecisionTree] SET [FKVariableToEvaluate] = @FKVariableToEvaluate, [FKOperator] = @FKOperator, " +
                "[ValueToEvaluate] = @ValueToEvaluate, [DecisionTreeLogical] = @DecisionTreeLogical, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, " +
                "[ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKQueueCondition] = @FKQueueCondition AND " +
                "[ConditionNumber] = @ConditionNumber ELSE INSERT INTO [tblConfig_QueueCondition_DecisionTree] ([FKQueueCondition], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], " +
                "[DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueueCondition, " +
                "@FKVariableToEvaluate, @FKOperator, @ValueToEvaluate, @DecisionTreeLogical, @ConditionNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueCondition", SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKVariableToEvaluate", SqlDbType.Int, 4, "FKVariableToEvaluate"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOperator", SqlDbType.Int, 4, "FKOperator"));
            // ValueToEvaluate is limited to 50 characters, and a longer string in the DataRow is
            // cut to 50 when sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ValueToEvaluate", SqlDbType.NVarChar, 50, "ValueToEvaluate"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DecisionTreeLogical", SqlDbType.Int, 4, "DecisionTreeLogical"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConditionNumber", SqlDbType.Int, 4, "ConditionNumber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // The text is the insert command after a delete of the original pair, so a Modified
            // row whose pair no longer exists is inserted again.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_QueueCondition_DecisionTree] WHERE [FKQueueCondition] = @Original_FKQueueCondition AND [ConditionNumber] = @Original_ConditionNumber AND NOT ([FKQueueCondition] = @FKQueueCondition AND [ConditionNumber] = @ConditionNumber); IF EXISTS(SELECT [FKQueueCondition] , [ConditionNumber] FROM [tblConfig_QueueCondition_DecisionTree] WHERE [FKQueueCondition] = @FKQueueCondition AND " +
                "[ConditionNumber] = @ConditionNumber) UPDATE [tblConfig_QueueCondition_DecisionTree] SET [FKVariableToEvaluate] = @FKVariableToEvaluate, [FKOperator] = @FKOperator, [ValueToEvaluate] = " +
                "@ValueToEvaluate, [DecisionTreeLogical] = @DecisionTreeLogical, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, " +
                "[CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKQueueCondition] = @FKQueueCondition AND [ConditionNumber] = @ConditionNumber ELSE INSERT INTO " +
                "[tblConfig_QueueCondition_DecisionTree] ([FKQueueCondition], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKQueueCondition, @FKVariableToEvaluate, @FKOperator, @ValueToEvaluate, @DecisionTreeLogical, @ConditionNumber, " +
                "@CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These twelve parameters read the Current version, so the existence check, the update
            // and the insert all use the row's new key pair.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueCondition", SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKVariableToEvaluate", SqlDbType.Int, 4, "FKVariableToEvaluate"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOperator", SqlDbType.Int, 4, "FKOperator"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ValueToEvaluate", SqlDbType.NVarChar, 50, "ValueToEvaluate"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DecisionTreeLogical", SqlDbType.Int, 4, "DecisionTreeLogical"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConditionNumber", SqlDbType.Int, 4, "ConditionNumber"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The two Original_ parameters read the key pair as it was when the row was loaded or
            // last accepted. For example, a row changed from (G, 1) to (G, 2) deletes the stored
            // (G, 1) row, then updates (G, 2) if it exists and inserts it otherwise, so any row
            // already holding (G, 2) is overwritten. When the pair is unchanged, the NOT clause is
            // false and nothing is deleted.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKQueueCondition", SqlDbType.UniqueIdentifier, 16, "FKQueueCondition")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ConditionNumber", SqlDbType.Int, 4, "ConditionNumber")).SourceVersion = DataRowVersion.Original;
            
            // Matches on both halves of the key. For a Deleted row the adapter binds these
            // parameters from the Original version, so the pair removed is the one last saved
            // rather than any edit made before deletion.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueCondition_DecisionTree] WHERE [FKQueueCondition] = @FKQueueCondition AND [ConditionNumber] = @ConditionNumber";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKQueueCondition", SqlDbType.UniqueIdentifier, 16, "FKQueueCondition"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ConditionNumber", SqlDbType.Int, 4, "ConditionNumber"));
            
            return adapter;
        }

        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_QueueCondition_DecisionTreeAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        public static void Update_tblConfig_QueueCondition_DecisionTree(DataTable table)
        {
            // The adapter owns a fresh connection with no transaction, and the using below
            // releases that connection through the select command once Update finishes or fails.
            SqlDataAdapter adapter = Get_tblConfig_QueueCondition_DecisionTreeAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_QueueCondition_DecisionTree(table, adapter);
            }
        }

        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_QueueCondition_DecisionTreeAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        /// <param name="connection">An open connection to the database you wish to work with (the adapter will neither open nor close the connection).</param>
        /// <param name="transaction">A transaction that has already been started on the connection that will be associated with the adapter commands.</param>
        public static void Update_tblConfig_QueueCondition_DecisionTree(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The adapter is bound to the caller's connection and transaction and is left
            // undisposed, so the caller keeps control of both.
            SqlDataAdapter adapter = Get_tblConfig_QueueCondition_DecisionTreeAdapter(connection, transaction);
            Update_tblConfig_QueueCondition_DecisionTree(table, adapter);
        }

        /// <summary>
        /// Updates a table using the adapter configuration found in Get_tblConfig_QueueCondition_DecisionTreeAdapter
        /// </summary>
        /// <param name="table">Table that contains the modified records to update.</param>
        /// <param name="adapter">A customized SqlDataAdapter that will be used to update the table.</param>
        public static void Update_tblConfig_QueueCondition_DecisionTree(DataTable table, SqlDataAdapter adapter)
        {
            // Deleted rows go through the two-column delete, and Modified rows go through the
            // delete-then-upsert text, which means a key change is applied as a move to the new
            // pair.
            adapter.Update(table);
        }

        /// <summary>
        /// Gives the adapter a fresh, unopened connection with a null transaction on every call,
        /// and the caller must dispose that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListAdapter()
        {
            return Get_tblConfig_PlayListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Leaves the transaction null, so the commands built for the given connection run outside
        /// any transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_PlayListAdapter(SqlConnection connection)
        {
            return Get_tblConfig_PlayListAdapter(connection, null);
        }

    }
}
