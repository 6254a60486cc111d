using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		#region Get Adapter tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members
		/// </summary>
		/// <param name="connection">
		/// SQL Connection
		/// </param>
		/// <param name="transaction">
		/// SQL Transaction
		/// </param>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Each command gets its own SqlCommand because the adapter picks one per row by
			// RowState. Added rows use InsertCommand, Modified rows use UpdateCommand and Deleted
			// rows use DeleteCommand.
			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// There is no WHERE clause, so Fill loads every row of the table.
			adapter.SelectCommand.CommandText = @"SELECT [FKOption], [FKSubscriberPlan], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			// When a transaction is set, it must belong to this same connection, and the
			// connection must already be open. Otherwise executing the command throws
			// InvalidOperationException.
			adapter.SelectCommand.Transaction = transaction;

			// This statement is an upsert. If a row with the same FKOption and FKSubscriberPlan
			// pair already exists, it is updated rather than inserted, so an Added row for an
			// existing key does not raise a duplicate-key error. Every non-key column, CreatedOn
			// and CreatedBy included, is written from the DataRow, so the row must carry the
			// values the table should keep.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKOption] , [FKSubscriberPlan] FROM [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] WHERE [FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan) UPDATE [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan ELSE INSERT INTO [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] ([FKOption], [FKSubscriberPlan], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKOption, @FKSubscriberPlan, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";			
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The source-column names must match the DataTable column names exactly. The adapter
			// reads each parameter value from the row by that name, and a missing column makes
			// Update throw.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOption", SqlDbType.UniqueIdentifier, 16, "FKOption"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			// A string parameter with Size 255 sends at most 255 characters. A longer value in the
			// row is cut to that length rather than rejected.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// This is the same upsert text as the insert command. A Modified row whose key no
			// longer exists in the table is inserted again instead of being reported as a
			// concurrency conflict. Because the statement always touches exactly one row, insert
			// and update never trip the adapter's zero-rows check.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] WHERE [FKOption] = @Original_FKOption AND [FKSubscriberPlan] = @Original_FKSubscriberPlan AND NOT ([FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan); IF EXISTS(SELECT [FKOption] , [FKSubscriberPlan] FROM [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] WHERE [FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan) UPDATE [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan ELSE INSERT INTO [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] ([FKOption], [FKSubscriberPlan], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKOption, @FKSubscriberPlan, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";			
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOption", SqlDbType.UniqueIdentifier, 16, "FKOption"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKOption", SqlDbType.UniqueIdentifier, 16, "FKOption")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan")).SourceVersion = DataRowVersion.Original;

			// The delete matches on the key columns only, with no check of other column values. If
			// the key is already gone, zero rows are affected, and the adapter then raises
			// DBConcurrencyException for that row.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members] WHERE [FKOption] = @FKOption AND [FKSubscriberPlan] = @FKSubscriberPlan";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// The key parameters read the current value of a Deleted row, which for a deleted row
			// is its original value. This is why the key columns must not be edited before the row
			// is deleted.
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKOption", SqlDbType.UniqueIdentifier, 16, "FKOption"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));

			return adapter;
		}

		#endregion

		#region Update tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members

		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members
		/// using a new connection
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <remarks>
		/// This function creates its own database connection.
		/// </remarks>
		/// <example>
		/// <code>
		/// // Update Table
		/// DataTable table = new DataTable();
		/// DataAccess.DataAdapters.Tables.Update_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members(table);
		/// </code>
		/// </example>
		public static void Update_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members(DataTable table)
		{
			// The adapter is built on a fresh connection with no transaction. The adapter opens
			// that connection for the update and closes it again afterwards.
			SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members(table, adapter);
			}
		}

		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members
		/// using the supplied connection and transaction
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <param name="connection">
		/// SQL Connection - must be managed externally
		/// </param>
		/// <param name="transaction">
		/// SQL Transaction - can be null and must be managed externally
		/// </param>
		/// <example>
		/// <code>
		/// // Update Table
		/// DataTable table = new DataTable();
		/// SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
		/// connection.Open();
		/// SqlTransaction transaction = connection.BeginTransation();
		/// try {
		///		DataAccess.DataAdapters.Tables.Update_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members(table, connection, transaction);
		///		transaction.Commit()
		///	} catch(Exception ex) {
		///		transaction.Rollback();
		///		throw ex;
		///	} finally {
		///		connection.Close();
		///	}
		/// </code>
		/// </example>
		public static void Update_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// The connection and transaction are passed through unchanged. Commit, rollback and
			// closing stay with the caller, so a failure here leaves earlier rows in the
			// transaction until the caller rolls back.
			SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberPlan_BillingPeriodOption_MembersAdapter(connection, transaction);
			Update_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members(table, adapter);
		}

		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <param name="adapter">
		/// The SqlDataAdapter to use to commit the data
		/// </param>
		/// <remarks>
		/// The function doesn't modify the SqlDataAdapter in any way.  It is up to the caller to
		/// create an appropriate data adapter with the correct structure.
		/// </remarks>
		public static void Update_tblConfig_CA_SubscriberPlan_BillingPeriodOption_Members(DataTable table, SqlDataAdapter adapter)
		{
			// Update walks the table row by row and skips Unchanged rows, so an empty or unedited
			// table sends nothing. Each row that succeeds has AcceptChanges applied, so rows
			// committed before a failing row are already marked Unchanged.
			adapter.Update(table);
		}
		#endregion
		#region Get Adapter tblConfig_CA_SubscriberPlanDNISRates

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_CA_SubscriberPlanDNISRates
		/// </summary>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_CA_SubscriberPlanDNISRates
		/// </returns>
		/// <remarks>
		/// The adapter is initialized with a new connection and no transaction
		/// </remarks>
		public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter()
		{
			// Each call creates a new SqlConnection that nothing else holds. Commands built from
			// one call never share a transaction with those built from another.
			return Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
		}

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_CA_SubscriberPlanDNISRates
		/// </summary>
		/// <param name="connection">
		/// SQL Connection
		/// </param>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_CA_SubscriberPlanDNISRates
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter(SqlConnection connection)
		{
			// Passing a null transaction runs every command outside any transaction. Each row is
			// then committed on its own.
			return Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter(connection, null);
		}

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_CA_SubscriberPlanDNISRates
		/// </summary>
		/// <param name="connection">
		/// SQL Connection
		/// </param>
		/// <param name="transaction">
		/// SQL Transaction
		/// </param>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_CA_SubscriberPlanDNISRates
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Each of the four commands carries its own connection and transaction. All four must
			// point at the same pair, or reads and writes would run in different scopes.
			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// No WHERE clause is used, so the whole table is loaded. The key is the
			// FKSubscriberPlan and FKDNIS pair, while FKRate and FKCallType are ordinary columns.
			adapter.SelectCommand.CommandText = @"SELECT [FKSubscriberPlan], [FKDNIS], [FKRate], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKCallType], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberPlanDNISRates";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// This upsert is keyed on FKSubscriberPlan and FKDNIS, so both must be set on every
			// row. Changing FKRate or FKCallType updates the existing row for that pair rather
			// than adding a new one.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKSubscriberPlan] , [FKDNIS] FROM [tblConfig_CA_SubscriberPlanDNISRates] WHERE [FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS) UPDATE [tblConfig_CA_SubscriberPlanDNISRates] SET [FKRate] = @FKRate, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKCallType] = @FKCallType, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS ELSE INSERT INTO [tblConfig_CA_SubscriberPlanDNISRates] ([FKSubscriberPlan], [FKDNIS], [FKRate], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKCallType], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriberPlan, @FKDNIS, @FKRate, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKCallType, @CreatedByClientId, @ModifiedByClientId);";			
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			// UniqueIdentifier parameters are given size 16, the byte length of a Guid. A DBNull
			// value in the row is sent as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallType", SqlDbType.UniqueIdentifier, 16, "FKCallType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// The update text ends with the insert text, so both row states end up with the same
			// outcome for a given key.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberPlanDNISRates] WHERE [FKSubscriberPlan] = @Original_FKSubscriberPlan AND [FKDNIS] = @Original_FKDNIS AND NOT ([FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS); IF EXISTS(SELECT [FKSubscriberPlan] , [FKDNIS] FROM [tblConfig_CA_SubscriberPlanDNISRates] WHERE [FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS) UPDATE [tblConfig_CA_SubscriberPlanDNISRates] SET [FKRate] = @FKRate, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKCallType] = @FKCallType, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS ELSE INSERT INTO [tblConfig_CA_SubscriberPlanDNISRates] ([FKSubscriberPlan], [FKDNIS], [FKRate], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKCallType], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriberPlan, @FKDNIS, @FKRate, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKCallType, @CreatedByClientId, @ModifiedByClientId);";			
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallType", SqlDbType.UniqueIdentifier, 16, "FKCallType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS")).SourceVersion = DataRowVersion.Original;

			// The delete matches on both key columns and no other column values. A key that is
			// already gone affects zero rows, and the adapter then raises DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_SubscriberPlanDNISRates] WHERE [FKSubscriberPlan] = @FKSubscriberPlan AND [FKDNIS] = @FKDNIS";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriberPlan", SqlDbType.UniqueIdentifier, 16, "FKSubscriberPlan"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDNIS", SqlDbType.UniqueIdentifier, 16, "FKDNIS"));

			return adapter;
		}

		#endregion

		#region Update tblConfig_CA_SubscriberPlanDNISRates

		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CA_SubscriberPlanDNISRates
		/// using a new connection
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <remarks>
		/// This function creates its own database connection.
		/// </remarks>
		/// <example>
		/// <code>
		/// // Update Table
		/// DataTable table = new DataTable();
		/// DataAccess.DataAdapters.Tables.Update_tblConfig_CA_SubscriberPlanDNISRates(table);
		/// </code>
		/// </example>
		public static void Update_tblConfig_CA_SubscriberPlanDNISRates(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_CA_SubscriberPlanDNISRates(table, adapter);
			}
		}
		
		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CA_SubscriberPlanDNISRates
		/// using the supplied connection and transaction
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <param name="connection">
		/// SQL Connection - must be managed externally
		/// </param>
		/// <param name="transaction">
		/// SQL Transaction - can be null and must be managed externally
		/// </param>
		/// <example>
		/// <code>
		/// // Update Table
		/// DataTable table = new DataTable();
		/// SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
		/// connection.Open();
		/// SqlTransaction transaction = connection.BeginTransation();
		/// try {
		///		DataAccess.DataAdapters.Tables.Update_tblConfig_CA_SubscriberPlanDNISRates(table, connection, transaction);
		///		transaction.Commit()
		///	} catch(Exception ex) {
		///		transaction.Rollback();
		///		throw ex;
		///	} finally {
		///		connection.Close();
		///	}
		/// </code>
		/// </example>
		public static void Update_tblConfig_CA_SubscriberPlanDNISRates(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// The caller owns the connection and the transaction. This method neither opens,
			// commits nor closes them.
			SqlDataAdapter adapter = Get_tblConfig_CA_SubscriberPlanDNISRatesAdapter(connection, transaction);
			Update_tblConfig_CA_SubscriberPlanDNISRates(table, adapter);
		}

		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CA_SubscriberPlanDNISRates
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <param name="adapter">
		/// The SqlDataAdapter to use to commit the data
		/// </param>
		/// <remarks>
		/// The function doesn't modify the SqlDataAdapter in any way.  It is up to the caller to
		/// create an appropriate data adapter with the correct structure.
		/// </remarks>
		public static void Update_tblConfig_CA_SubscriberPlanDNISRates(DataTable table, SqlDataAdapter adapter)
		{
			// Rows are sent in table order, one statement per row. An exception stops the loop at
			// the failing row unless the adapter's ContinueUpdateOnError is set.
			adapter.Update(table);
		}
		#endregion
		#region Get Adapter tblConfig_CityExchange

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_CityExchange
		/// </summary>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_CityExchange
		/// </returns>
		/// <remarks>
		/// The adapter is initialized with a new connection and no transaction
		/// </remarks>
		public static SqlDataAdapter Get_tblConfig_CityExchangeAdapter()
		{
			// A new connection string is read on every call, and the adapter opens and closes the
			// connection for each Fill or Update.
			return Get_tblConfig_CityExchangeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
		}

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_CityExchange
		/// </summary>
		/// <param name="connection">
		/// SQL Connection
		/// </param>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_CityExchange
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_CityExchangeAdapter(SqlConnection connection)
		{
			// A null transaction means every command runs in autocommit mode.
			return Get_tblConfig_CityExchangeAdapter(connection, null);
		}

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_CityExchange
		/// </summary>
		/// <param name="connection">
		/// SQL Connection
		/// </param>
		/// <param name="transaction">
		/// SQL Transaction
		/// </param>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_CityExchange
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_CityExchangeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// The single Pkey column is the key here. All other columns, including FKAreaCode, are
			// plain data as far as this adapter is concerned.
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [FKAreaCode], [Name], [CityExchangeCode], [IsCity], [UserDefined], [ContactName], [HideInReports], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CityExchange";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// This upsert is keyed on Pkey alone, so the DataRow must already hold its Guid before
			// Update. An Added row whose Pkey exists overwrites every other column of the stored
			// row.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CityExchange] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CityExchange] SET [FKAreaCode] = @FKAreaCode, [Name] = @Name, [CityExchangeCode] = @CityExchangeCode, [IsCity] = @IsCity, [UserDefined] = @UserDefined, [ContactName] = @ContactName, [HideInReports] = @HideInReports, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CityExchange] ([Pkey], [FKAreaCode], [Name], [CityExchangeCode], [IsCity], [UserDefined], [ContactName], [HideInReports], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAreaCode, @Name, @CityExchangeCode, @IsCity, @UserDefined, @ContactName, @HideInReports, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";			
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAreaCode", SqlDbType.UniqueIdentifier, 16, "FKAreaCode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			// CityExchangeCode is sent as VarChar, not NVarChar, so it has at most 50 characters.
			// Characters outside the database code page may not survive the conversion.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CityExchangeCode", SqlDbType.VarChar, 50, "CityExchangeCode"));
			// Bit parameters take the row's bool values, and a DBNull value is sent as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsCity", SqlDbType.Bit, 1, "IsCity"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@UserDefined", SqlDbType.Bit, 1, "UserDefined"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ContactName", SqlDbType.NVarChar, 255, "ContactName"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@HideInReports", SqlDbType.Bit, 1, "HideInReports"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// This is the same upsert as the insert command. A Modified row whose Pkey was removed
			// in the meantime is inserted again.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CityExchange] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CityExchange] SET [FKAreaCode] = @FKAreaCode, [Name] = @Name, [CityExchangeCode] = @CityExchangeCode, [IsCity] = @IsCity, [UserDefined] = @UserDefined, [ContactName] = @ContactName, [HideInReports] = @HideInReports, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CityExchange] ([Pkey], [FKAreaCode], [Name], [CityExchangeCode], [IsCity], [UserDefined], [ContactName], [HideInReports], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAreaCode, @Name, @CityExchangeCode, @IsCity, @UserDefined, @ContactName, @HideInReports, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";			
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAreaCode", SqlDbType.UniqueIdentifier, 16, "FKAreaCode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CityExchangeCode", SqlDbType.VarChar, 50, "CityExchangeCode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsCity", SqlDbType.Bit, 1, "IsCity"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@UserDefined", SqlDbType.Bit, 1, "UserDefined"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ContactName", SqlDbType.NVarChar, 255, "ContactName"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HideInReports", SqlDbType.Bit, 1, "HideInReports"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// The delete matches on Pkey only, and a missing Pkey makes the adapter raise
			// DBConcurrencyException for that row.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CityExchange] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		#endregion

		#region Update tblConfig_CityExchange

		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CityExchange
		/// using a new connection
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <remarks>
		/// This function creates its own database connection.
		/// </remarks>
		/// <example>
		/// <code>
		/// // Update Table
		/// DataTable table = new DataTable();
		/// DataAccess.DataAdapters.Tables.Update_tblConfig_CityExchange(table);
		/// </code>
		/// </example>
		public static void Update_tblConfig_CityExchange(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_CityExchangeAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_CityExchange(table, adapter);
			}
		}
		
		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CityExchange
		/// using the supplied connection and transaction
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <param name="connection">
		/// SQL Connection - must be managed externally
		/// </param>
		/// <param name="transaction">
		/// SQL Transaction - can be null and must be managed externally
		/// </param>
		/// <example>
		/// <code>
		/// // Update Table
		/// DataTable table = new DataTable();
		/// SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
		/// connection.Open();
		/// SqlTransaction transaction = connection.BeginTransation();
		/// try {
		///		DataAccess.DataAdapters.Tables.Update_tblConfig_CityExchange(table, connection, transaction);
		///		transaction.Commit()
		///	} catch(Exception ex) {
		///		transaction.Rollback();
		///		throw ex;
		///	} finally {
		///		connection.Close();
		///	}
		/// </code>
		/// </example>
		public static void Update_tblConfig_CityExchange(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// The caller keeps ownership of the connection and transaction. The connection must be
			// open whenever the transaction is not null.
			SqlDataAdapter adapter = Get_tblConfig_CityExchangeAdapter(connection, transaction);
			Update_tblConfig_CityExchange(table, adapter);
		}

		/// <summary>
		/// Commits the data from the DataTable to tblConfig_CityExchange
		/// </summary>
		/// <param name="table">
		/// The DataTable containing the updated data
		/// </param>
		/// <param name="adapter">
		/// The SqlDataAdapter to use to commit the data
		/// </param>
		/// <remarks>
		/// The function doesn't modify the SqlDataAdapter in any way.  It is up to the caller to
		/// create an appropriate data adapter with the correct structure.
		/// </remarks>
		public static void Update_tblConfig_CityExchange(DataTable table, SqlDataAdapter adapter)
		{
			// Only Added, Modified and Deleted rows cause a statement to run. Each successful row
			// is accepted, so calling this again with the same table sends nothing more.
			adapter.Update(table);
		}
		#endregion
		#region Get Adapter tblConfig_COR

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_COR
		/// </summary>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_COR
		/// </returns>
		/// <remarks>
		/// The adapter is initialized with a new connection and no transaction
		/// </remarks>
		public static SqlDataAdapter Get_tblConfig_CORAdapter()
		{
			// The adapter gets a fresh, unopened connection and no transaction. Every row is
			// therefore committed on its own.
			return Get_tblConfig_CORAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
		}

		/// <summary>
		/// Gets the SqlDataAdapter for tblConfig_COR
		/// </summary>
		/// <param name="connection">
		/// SQL Connection
		/// </param>
		/// <returns>
		/// The SqlDataAdapter for tblConfig_COR
		/// </returns>
		public static SqlDataAdapter Get_tblConfig_CORAdapter(SqlConnection connection)
		{
			// A null transaction leaves every command in autocommit mode on the given connection.
			return Get_tblConfig_CORAdapter(connection, null);
		}

		#endregion
	}
}
