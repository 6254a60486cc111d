/*
 * Builds SqlDataAdapter objects whose select, insert, update and delete commands map DataTable
 * rows onto the tblConfig_QueueControlPlan and tblConfig_QueueControlPlan_DecisionTree tables, and
 * writes changed rows back through them. For each table, the shorter adapter factories fill in a
 * new connection or a null transaction and hand off to the longest overload, which builds the
 * commands. The Update overloads either own a fresh connection, borrow a caller's connection and
 * transaction, or reuse an adapter that is already built. The insert and update SQL is written as
 * an upsert, so a row reaches the database whether or not its key is already stored. The same
 * chains also cover the QueueAgentGroupMembers_OverflowTime and QueueGroup adapters.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		
        /// <summary>
        /// Saves all pending changes in the table on a connection of its own. The adapter comes
        /// with a new connection, and the using blocks dispose that connection and then the
        /// adapter, whether the write ends normally or throws. SqlDataAdapter.Update opens a closed
        /// connection for the call and closes it again, so no Open call is needed here.
        /// </summary>
        public static void Update_tblConfig_QueueAgentGroupMembers_OverflowTime(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueAgentGroupMembers_OverflowTimeAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_QueueAgentGroupMembers_OverflowTime(table, adapter);
            }
        }
        
        /// <summary>
        /// Caller-owned variant: the connection and transaction are neither opened, committed nor
        /// disposed here. The caller decides when the write becomes durable and when the connection
        /// closes. The adapter built for this call is not disposed either.
        /// </summary>
        public static void Update_tblConfig_QueueAgentGroupMembers_OverflowTime(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueAgentGroupMembers_OverflowTimeAdapter(connection, transaction);
            Update_tblConfig_QueueAgentGroupMembers_OverflowTime(table, adapter);
        }
        
        /// <summary>
        /// adapter.Update walks the rows by RowState. Added rows run InsertCommand, Modified rows
        /// run UpdateCommand, Deleted rows run DeleteCommand, and Unchanged rows send nothing. With
        /// default settings each successful row gets AcceptChanges, while a command reporting zero
        /// rows affected raises DBConcurrencyException and stops the loop.
        /// </summary>
        public static void Update_tblConfig_QueueAgentGroupMembers_OverflowTime(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

		/// <summary>
		/// The new connection comes from ConnectionUtilty.GetConnectionString() and is not opened.
		/// The caller owns the returned adapter and its connection and must dispose both, as
		/// Update_tblConfig_QueueControlPlan(DataTable) does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueControlPlanAdapter()
		{
			return Get_tblConfig_QueueControlPlanAdapter(new SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
		}
		
		/// <summary>
		/// A null transaction means the commands run outside any explicit transaction. If the
		/// connection already has a local transaction open, SqlCommand refuses to execute unless it
		/// is given that transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueControlPlanAdapter(SqlConnection connection)
		{
			return Get_tblConfig_QueueControlPlanAdapter(connection, null);

		}

		/// <summary>
		/// Gives every command the same connection and transaction, so a write through this adapter
		/// joins the caller's transaction when one is passed. A non-null transaction must belong to
		/// that same connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueControlPlanAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// This column list decides which columns a Fill creates. The parameters below read
			// from columns of the same names, so a table filled through this adapter can be passed
			// straight back to Update.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKQueueToMonitor], [FKQueueToAffect], [DNToAffect], [XXSecToDelayOpen], [XXSecToDelayClose], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_QueueControlPlan";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert keyed on Pkey: if a row with that key exists, its other thirteen columns are
			// overwritten; otherwise a new row is inserted. An Added DataRow whose Pkey is already
			// stored therefore updates that row instead of failing on a duplicate key.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueControlPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueControlPlan] SET [FKQueueToMonitor] = @FKQueueToMonitor, [FKQueueToAffect] = @FKQueueToAffect, [DNToAffect] = @DNToAffect, [XXSecToDelayOpen] = @XXSecToDelayOpen, [XXSecToDelayClose] = @XXSecToDelayClose, [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueControlPlan] ([Pkey], [FKQueueToMonitor], [FKQueueToAffect], [DNToAffect], [XXSecToDelayOpen], [XXSecToDelayClose], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @FKQueueToMonitor, @FKQueueToAffect, @DNToAffect, @XXSecToDelayOpen, @XXSecToDelayClose, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter takes its value from the DataRow column named by its last argument,
			// using the row's Current version by default. The table passed to Update needs columns
			// with these names.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueToMonitor", SqlDbType.UniqueIdentifier, 16, "FKQueueToMonitor"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueToAffect", SqlDbType.UniqueIdentifier, 16, "FKQueueToAffect"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DNToAffect", SqlDbType.NVarChar, 50, "DNToAffect"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@XXSecToDelayOpen", SqlDbType.Int, 4, "XXSecToDelayOpen"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@XXSecToDelayClose", SqlDbType.NVarChar, 50, "XXSecToDelayClose"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// The SQL text is the same as InsertCommand's, so a Modified row whose Pkey is no
			// longer stored is inserted again rather than reporting zero rows affected. Matching
			// is on the current Pkey. Editing Pkey in the DataTable therefore writes a row under
			// the new key and leaves the row under the old key in place.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_QueueControlPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_QueueControlPlan] SET [FKQueueToMonitor] = @FKQueueToMonitor, [FKQueueToAffect] = @FKQueueToAffect, [DNToAffect] = @DNToAffect, [XXSecToDelayOpen] = @XXSecToDelayOpen, [XXSecToDelayClose] = @XXSecToDelayClose, [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_QueueControlPlan] ([Pkey], [FKQueueToMonitor], [FKQueueToAffect], [DNToAffect], [XXSecToDelayOpen], [XXSecToDelayClose], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @FKQueueToMonitor, @FKQueueToAffect, @DNToAffect, @XXSecToDelayOpen, @XXSecToDelayClose, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueToMonitor", SqlDbType.UniqueIdentifier, 16, "FKQueueToMonitor"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueToAffect", SqlDbType.UniqueIdentifier, 16, "FKQueueToAffect"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DNToAffect", SqlDbType.NVarChar, 50, "DNToAffect"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@XXSecToDelayOpen", SqlDbType.Int, 4, "XXSecToDelayOpen"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@XXSecToDelayClose", SqlDbType.NVarChar, 50, "XXSecToDelayClose"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// Matches on Pkey alone, so a deleted DataRow removes the stored row whatever its
			// other columns now hold.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueControlPlan] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}

        /// <summary>
        /// Disposing only SelectCommand.Connection is enough here, because
        /// Get_tblConfig_QueueControlPlanAdapter assigns that one connection object to all four
        /// commands.
        /// </summary>
        public static void Update_tblConfig_QueueControlPlan(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueControlPlanAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_QueueControlPlan(table, adapter);
            }
        }
        
        /// <summary>
        /// The adapter gets the caller's connection and transaction, so this write commits or rolls
        /// back with the caller's other work on that transaction.
        /// </summary>
        public static void Update_tblConfig_QueueControlPlan(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueControlPlanAdapter(connection, transaction);
            Update_tblConfig_QueueControlPlan(table, adapter);
        }
        
        /// <summary>
        /// Any adapter with its four commands set works here. A table whose rows are all Unchanged
        /// sends nothing to the database.
        /// </summary>
        public static void Update_tblConfig_QueueControlPlan(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

		/// <summary>
		/// Same ownership rule as the QueueControlPlan factory: the connection is new and unopened,
		/// and the caller disposes it along with the adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueControlPlan_DecisionTreeAdapter()
		{
			return Get_tblConfig_QueueControlPlan_DecisionTreeAdapter(new SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
		}
		
		public static SqlDataAdapter Get_tblConfig_QueueControlPlan_DecisionTreeAdapter(SqlConnection connection)
		{
			return Get_tblConfig_QueueControlPlan_DecisionTreeAdapter(connection, null);

		}

		/// <summary>
		/// Rows of this table are identified by the pair FKPlan and ConditionNumber rather than a
		/// single key column, so every keyed statement below matches on both columns.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueControlPlan_DecisionTreeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Fill creates these twelve columns. The parameter source columns below use the same
			// names, so a filled table can be saved back unchanged.
			adapter.SelectCommand.CommandText = "SELECT [FKPlan], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueControlPlan_DecisionTree";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert keyed on the pair. For plan P and ConditionNumber 3: if (P, 3) is stored, its
			// other ten columns are overwritten; otherwise a new row is inserted. An Added DataRow
			// whose pair already exists becomes an update rather than a duplicate-key error.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKPlan] , [ConditionNumber] FROM [tblConfig_QueueControlPlan_DecisionTree] WHERE [FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber) UPDATE [tblConfig_QueueControlPlan_DecisionTree] SET [FKVariableToEvaluate] = @FKVariableToEvaluate, [FKOperator] = @FKOperator, [ValueToEvaluate] = @ValueToEvaluate, [DecisionTreeLogical] = @DecisionTreeLogical, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber ELSE INSERT INTO [tblConfig_QueueControlPlan_DecisionTree] ([FKPlan], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPlan, @FKVariableToEvaluate, @FKOperator, @ValueToEvaluate, @DecisionTreeLogical, @ConditionNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKPlan", SqlDbType.UniqueIdentifier, 16, "FKPlan"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKVariableToEvaluate", SqlDbType.Int, 4, "FKVariableToEvaluate"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOperator", SqlDbType.Int, 4, "FKOperator"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ValueToEvaluate", SqlDbType.Int, 4, "ValueToEvaluate"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DecisionTreeLogical", SqlDbType.Int, 4, "DecisionTreeLogical"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConditionNumber", SqlDbType.Int, 4, "ConditionNumber"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Handles a row whose key was edited. It first deletes the row stored under the
			// original key, unless the original and current keys are equal, then upserts under the
			// current key. If a row loaded as (P, 1) has ConditionNumber changed to 2, the DELETE
			// removes (P, 1), and (P, 2) is then updated if it exists or inserted if not. If the
			// key is still (P, 1), the NOT clause is false, nothing is deleted, and (P, 1) is
			// updated in place.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_QueueControlPlan_DecisionTree] WHERE [FKPlan] = @Original_FKPlan AND [ConditionNumber] = @Original_ConditionNumber AND NOT ([FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber); IF EXISTS(SELECT [FKPlan] , [ConditionNumber] FROM [tblConfig_QueueControlPlan_DecisionTree] WHERE [FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber) UPDATE [tblConfig_QueueControlPlan_DecisionTree] SET [FKVariableToEvaluate] = @FKVariableToEvaluate, [FKOperator] = @FKOperator, [ValueToEvaluate] = @ValueToEvaluate, [DecisionTreeLogical] = @DecisionTreeLogical, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber ELSE INSERT INTO [tblConfig_QueueControlPlan_DecisionTree] ([FKPlan], [FKVariableToEvaluate], [FKOperator], [ValueToEvaluate], [DecisionTreeLogical], [ConditionNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPlan, @FKVariableToEvaluate, @FKOperator, @ValueToEvaluate, @DecisionTreeLogical, @ConditionNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKPlan", SqlDbType.UniqueIdentifier, 16, "FKPlan"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKVariableToEvaluate", SqlDbType.Int, 4, "FKVariableToEvaluate"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOperator", SqlDbType.Int, 4, "FKOperator"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ValueToEvaluate", SqlDbType.Int, 4, "ValueToEvaluate"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DecisionTreeLogical", SqlDbType.Int, 4, "DecisionTreeLogical"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConditionNumber", SqlDbType.Int, 4, "ConditionNumber"));
			// SourceVersion Original makes these two parameters read the key as it was when the
			// row was loaded or last accepted, while @FKPlan and @ConditionNumber read the edited
			// values. After a successful update, AcceptChanges makes the new key the original one
			// for the next save.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKPlan", SqlDbType.UniqueIdentifier, 16, "FKPlan")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ConditionNumber", SqlDbType.Int, 4, "ConditionNumber")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Matches on both key columns only, so a deleted DataRow removes its stored condition
			// whatever its other columns hold.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueControlPlan_DecisionTree] WHERE [FKPlan] = @FKPlan AND [ConditionNumber] = @ConditionNumber";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKPlan", SqlDbType.UniqueIdentifier, 16, "FKPlan"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ConditionNumber", SqlDbType.Int, 4, "ConditionNumber"));
			return adapter;
		}

        /// <summary>
        /// Same ownership pattern as the QueueControlPlan overload: only the select command's
        /// connection is disposed, because this adapter's factory gives that one connection to all
        /// four commands.
        /// </summary>
        public static void Update_tblConfig_QueueControlPlan_DecisionTree(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueControlPlan_DecisionTreeAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_QueueControlPlan_DecisionTree(table, adapter);
            }
        }
        
        /// <summary>
        /// The caller keeps ownership of the connection and transaction, so a plan row and its
        /// decision-tree rows can be saved under one transaction by calling both table overloads
        /// with it.
        /// </summary>
        public static void Update_tblConfig_QueueControlPlan_DecisionTree(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_QueueControlPlan_DecisionTreeAdapter(connection, transaction);
            Update_tblConfig_QueueControlPlan_DecisionTree(table, adapter);
        }
        
        /// <summary>
        /// Each Modified row runs the delete-then-upsert batch above. The batch ends with the
        /// upsert, which writes one row, so an edited row does not fail for lack of a matching
        /// stored row.
        /// </summary>
        public static void Update_tblConfig_QueueControlPlan_DecisionTree(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

		/// <summary>
		/// Creates an adapter on a new, unopened connection from
		/// ConnectionUtilty.GetConnectionString(). The caller must dispose the connection as well
		/// as the adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueGroupAdapter()
		{
			return Get_tblConfig_QueueGroupAdapter(new SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
		}
		
		/// <summary>
		/// Passes a null transaction, so commands on this adapter run outside any explicit
		/// transaction unless one is set on them later.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_QueueGroupAdapter(SqlConnection connection)
		{
			return Get_tblConfig_QueueGroupAdapter(connection, null);

		}
    }
}
