/*
 * Builds SqlDataAdapters that load and save whole DataTables for several configuration tables,
 * plus helpers that write pending row changes back. For each table a factory attaches SELECT,
 * insert, update and delete commands to one shared connection and optional transaction. The
 * Update_ overloads either build their own adapter and dispose its connection afterwards, or reuse
 * a caller's connection and transaction and leave disposal and commit to the caller. A usual
 * sequence is: get an adapter, Fill a DataTable, edit rows, then pass the table to Update_, which
 * sends each changed row to the matching command. The insert and update commands run the same
 * key-based upsert, so a row's state only picks which command runs, not what the SQL does.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    #region Using Directives
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using jaltaRen.Framework.Common;
    using System.Data.SqlTypes;
    #endregion

    		public partial class Tables
		{
        		/// <summary>
        		/// Every command gets the same connection and transaction, so one Fill or Update
        		/// runs entirely inside the caller's transaction when one is given. The transaction
        		/// must belong to that connection; SqlClient rejects a command whose Transaction is
        		/// on a different connection. It also rejects a null Transaction while the
        		/// connection has an open local transaction.
        		/// </summary>
        		public static SqlDataAdapter Get_tblConfig_CA_BillingPeriodOptionAdapter(SqlConnection connection,SqlTransaction transaction)
		{
			// All four commands are created empty here and filled in below, so an adapter from
			// this factory can both Fill a table and save Added, Modified and Deleted rows.
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// With no WHERE clause, Fill loads every row of the table. With no ORDER BY, the row
			// order in the filled DataTable is whatever the server returns.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Description], [SimplePercentMarkup], [SurchargeAmount], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ReOccuranceType], [IsPercentage], [ApplyToSubtotal], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_BillingPeriodOption";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert by key: if a row with @Pkey exists, all of its other columns are overwritten;
			// otherwise a new row is inserted. Example: a DataRow added in memory with a Pkey that
			// is already stored does not fail as a duplicate. It becomes an UPDATE that also
			// replaces CreatedOn and CreatedBy with the in-memory values.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_BillingPeriodOption] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_BillingPeriodOption] SET [Name] = @Name, [Description] = @Description, [SimplePercentMarkup] = @SimplePercentMarkup, [SurchargeAmount] = @SurchargeAmount, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [ReOccuranceType] = @ReOccuranceType, [IsPercentage] = @IsPercentage, [ApplyToSubtotal] = @ApplyToSubtotal, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_BillingPeriodOption] ([Pkey], [Name], [Description], [SimplePercentMarkup], [SurchargeAmount], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ReOccuranceType], [IsPercentage], [ApplyToSubtotal], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Description, @SimplePercentMarkup, @SurchargeAmount, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @ReOccuranceType, @IsPercentage, @ApplyToSubtotal, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The fourth argument is the DataTable source column. At Update time the adapter
			// copies each row's value from that column into the parameter, and DBNull goes to the
			// server as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
			// Money, DateTime, Int, Bit and UniqueIdentifier are fixed-width types, so the sizes
			// 8, 8, 4, 1 and 16 only restate their storage widths. Only the NVarChar sizes set a
			// length.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SimplePercentMarkup", SqlDbType.Money, 8, "SimplePercentMarkup"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SurchargeAmount", SqlDbType.Money, 8, "SurchargeAmount"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ReOccuranceType", SqlDbType.Int, 4, "ReOccuranceType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsPercentage", SqlDbType.Bit, 1, "IsPercentage"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ApplyToSubtotal", SqlDbType.Bit, 1, "ApplyToSubtotal"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Same text as the insert command. Because the WHERE uses only the key and no original
			// column values, a Modified row overwrites whatever is stored, including changes made
			// by others since the Fill. If the stored row was deleted meanwhile, it is inserted
			// again.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_BillingPeriodOption] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_BillingPeriodOption] SET [Name] = @Name, [Description] = @Description, [SimplePercentMarkup] = @SimplePercentMarkup, [SurchargeAmount] = @SurchargeAmount, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [ReOccuranceType] = @ReOccuranceType, [IsPercentage] = @IsPercentage, [ApplyToSubtotal] = @ApplyToSubtotal, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_BillingPeriodOption] ([Pkey], [Name], [Description], [SimplePercentMarkup], [SurchargeAmount], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [ReOccuranceType], [IsPercentage], [ApplyToSubtotal], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Description, @SimplePercentMarkup, @SurchargeAmount, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @ReOccuranceType, @IsPercentage, @ApplyToSubtotal, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// @Pkey takes the row's current key value. Example: if a Modified row's Pkey was
			// edited from A to B, the lookup searches for B, finds nothing and inserts B, while
			// the row with key A stays in the table.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 50, "Description"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SimplePercentMarkup", SqlDbType.Money, 8, "SimplePercentMarkup"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SurchargeAmount", SqlDbType.Money, 8, "SurchargeAmount"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ReOccuranceType", SqlDbType.Int, 4, "ReOccuranceType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsPercentage", SqlDbType.Bit, 1, "IsPercentage"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ApplyToSubtotal", SqlDbType.Bit, 1, "ApplyToSubtotal"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Deletes by key alone. If no row has that key, zero rows are affected, and the
			// DataAdapter treats that as a concurrency failure and throws DBConcurrencyException
			// unless ContinueUpdateOnError is set.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_BillingPeriodOption] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The caller owns the returned adapter and, through its commands, the connection
			// passed in.
			return adapter;
		}
                		/// <summary>
                		/// Self-contained save: gets an adapter from the parameterless factory
                		/// overload and disposes its connection and the adapter once the rows are
                		/// written.
                		/// </summary>
                		public static void Update_tblConfig_CA_BillingPeriodOption(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_CA_BillingPeriodOptionAdapter();
			// The using is on SelectCommand.Connection because the factory gives all four commands
			// the same connection, so disposing that one releases the connection used by every
			// statement.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// Update opens the connection if it is closed and closes it again afterwards, so
				// this path needs no explicit Open.
				Update_tblConfig_CA_BillingPeriodOption(table, adapter);
			}
		}
                		/// <summary>
                		/// For saving inside a larger unit of work: nothing is disposed or
                		/// committed here, so the caller's connection and transaction stay usable
                		/// and the caller decides whether to commit or roll back.
                		/// </summary>
                		public static void Update_tblConfig_CA_BillingPeriodOption(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// A new adapter is built on every call, so there is no state left over from an earlier
			// save.
			SqlDataAdapter adapter = Get_tblConfig_CA_BillingPeriodOptionAdapter(connection, transaction);
			Update_tblConfig_CA_BillingPeriodOption(table, adapter);
		}
                		/// <summary>
                		/// Core save used by both overloads above. Unchanged rows are skipped.
                		/// Added rows go to InsertCommand, Modified rows to UpdateCommand and
                		/// Deleted rows to DeleteCommand.
                		/// </summary>
                		public static void Update_tblConfig_CA_BillingPeriodOption(DataTable table, SqlDataAdapter adapter)
		{
			// Any adapter with suitable commands works here. Successful rows are accepted, which
			// clears their pending state; the count of affected rows that Update returns is
			// discarded.
			adapter.Update(table);
		}
        		/// <summary>
        		/// Creates a new, unopened connection from the configured connection string and no
        		/// transaction. The caller must dispose it, for example through
        		/// SelectCommand.Connection as the matching Update_ overload does.
        		/// </summary>
        		public static SqlDataAdapter Get_tblConfig_CA_CallTypeAdapter()
		{
			return Get_tblConfig_CA_CallTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
                		/// <summary>
                		/// No transaction. This fails at execution if the connection already has an
                		/// open local transaction.
                		/// </summary>
                		public static SqlDataAdapter Get_tblConfig_CA_CallTypeAdapter(SqlConnection connection)
		{
			return Get_tblConfig_CA_CallTypeAdapter(connection, null);
		}
                		/// <summary>
                		/// Same construction as the other factories in this class, with the
                		/// CallType table's eight columns.
                		/// </summary>
                		public static SqlDataAdapter Get_tblConfig_CA_CallTypeAdapter(SqlConnection connection,SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Loads every CallType row, in no defined order.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CallType";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Same upsert pattern: an existing Pkey updates every non-key column, and a missing
			// one inserts the full row, so Added and Modified rows get the same SQL.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_CallType] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_CallType] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_CallType] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Parameter order and source columns match the SQL text. A column added to the table
			// must be added to the SELECT, both SQL strings and both parameter lists, or it is
			// neither loaded nor saved.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Identical to the insert text, so changing one without the other would make the
			// effect of a save depend on the row's state.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_CallType] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_CallType] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_CallType] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Key-only delete. A Deleted row whose key is already gone affects zero rows and
			// raises DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_CallType] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
                		/// <summary>
                		/// Builds a private connection through the parameterless factory, saves the
                		/// table, then disposes the connection and the adapter.
                		/// </summary>
                		public static void Update_tblConfig_CA_CallType(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_CA_CallTypeAdapter();
			// All four commands share SelectCommand's connection, so this single using covers each
			// statement Update runs.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_CA_CallType(table, adapter);
			}
		}
                		/// <summary>
                		/// Uses the caller's connection and transaction and leaves both open and
                		/// uncommitted.
                		/// </summary>
                		public static void Update_tblConfig_CA_CallType(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_CA_CallTypeAdapter(connection, transaction);
			Update_tblConfig_CA_CallType(table, adapter);
		}
                		/// <summary>
                		/// Sends each changed row to the matching command and accepts the rows that
                		/// succeed.
                		/// </summary>
                		public static void Update_tblConfig_CA_CallType(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
        		/// <summary>
        		/// Creates a new connection from the configured string with no transaction. The
        		/// returned adapter's SelectCommand.Connection is the handle to dispose.
        		/// </summary>
        		public static SqlDataAdapter Get_tblConfig_CA_CarrierPlanAdapter()
		{
			return Get_tblConfig_CA_CarrierPlanAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
                		/// <summary>
                		/// No transaction, so it cannot be used while a local transaction is open
                		/// on this connection.
                		/// </summary>
                		public static SqlDataAdapter Get_tblConfig_CA_CarrierPlanAdapter(SqlConnection connection)
		{
			return Get_tblConfig_CA_CarrierPlanAdapter(connection, null);
		}
                		/// <summary>
                		/// Same construction as the other factories, for the CarrierPlan table's
                		/// twelve columns, including three pattern-root keys and a minimum
                		/// duration.
                		/// </summary>
                		public static SqlDataAdapter Get_tblConfig_CA_CarrierPlanAdapter(SqlConnection connection,SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Loads all carrier plans with their three pattern-root references, in no defined
			// order.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [MinDurationToCost], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_CarrierPlan";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert by Pkey. The three FK columns are overwritten together with the rest, so a
			// null in the row clears the stored reference.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_CarrierPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_CarrierPlan] SET [Name] = @Name, [MinDurationToCost] = @MinDurationToCost, [FKInboundPatternRoot] = @FKInboundPatternRoot, [FKInternalPatternRoot] = @FKInternalPatternRoot, [FKOutboundPatternRoot] = @FKOutboundPatternRoot, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_CarrierPlan] ([Pkey], [Name], [MinDurationToCost], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @MinDurationToCost, @FKInboundPatternRoot, @FKInternalPatternRoot, @FKOutboundPatternRoot, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			// MinDurationToCost is a plain Int. A DBNull in that column is sent as NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MinDurationToCost", SqlDbType.Int, 4, "MinDurationToCost"));
			// The pattern-root columns are GUIDs like Pkey and take their values from the
			// same-named DataTable columns.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInternalPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKOutboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Same text as the insert command, so a Modified row whose key is no longer stored is
			// inserted again.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_CarrierPlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_CarrierPlan] SET [Name] = @Name, [MinDurationToCost] = @MinDurationToCost, [FKInboundPatternRoot] = @FKInboundPatternRoot, [FKInternalPatternRoot] = @FKInternalPatternRoot, [FKOutboundPatternRoot] = @FKOutboundPatternRoot, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_CarrierPlan] ([Pkey], [Name], [MinDurationToCost], [FKInboundPatternRoot], [FKInternalPatternRoot], [FKOutboundPatternRoot], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @MinDurationToCost, @FKInboundPatternRoot, @FKInternalPatternRoot, @FKOutboundPatternRoot, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinDurationToCost", SqlDbType.Int, 4, "MinDurationToCost"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInboundPatternRoot"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInternalPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKInternalPatternRoot"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKOutboundPatternRoot", SqlDbType.UniqueIdentifier, 16, "FKOutboundPatternRoot"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Key-only delete. Zero affected rows makes the DataAdapter throw
			// DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_CarrierPlan] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
                		/// <summary>
                		/// Self-contained save for carrier plans. The factory-made connection and
                		/// the adapter are disposed after Update returns or throws.
                		/// </summary>
                		public static void Update_tblConfig_CA_CarrierPlan(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_CA_CarrierPlanAdapter();
			// Disposing this connection releases the connection all four commands share.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_CA_CarrierPlan(table, adapter);
			}
		}
                		/// <summary>
                		/// Runs inside the caller's transaction, so a failure partway through
                		/// leaves the caller to roll back rows already written.
                		/// </summary>
                		public static void Update_tblConfig_CA_CarrierPlan(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_CA_CarrierPlanAdapter(connection, transaction);
			Update_tblConfig_CA_CarrierPlan(table, adapter);
		}
                		/// <summary>
                		/// Sends each changed row to the matching command and accepts the rows that
                		/// succeed.
                		/// </summary>
                		public static void Update_tblConfig_CA_CarrierPlan(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
        		/// <summary>
        		/// Creates a new, unopened connection with no transaction. The caller must dispose
        		/// it.
        		/// </summary>
        		public static SqlDataAdapter Get_tblConfig_CA_CarrierPlanDNISRatesAdapter()
		{
			return Get_tblConfig_CA_CarrierPlanDNISRatesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
                		/// <summary>
                		/// Forwards with a null transaction. The connection must not have an open
                		/// local transaction when the commands run.
                		/// </summary>
                		public static SqlDataAdapter Get_tblConfig_CA_CarrierPlanDNISRatesAdapter(SqlConnection connection)
		{
			return Get_tblConfig_CA_CarrierPlanDNISRatesAdapter(connection, null);
		}
	}
}
