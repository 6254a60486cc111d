/*
 * Builds SqlDataAdapter objects for the charge band and region configuration tables and writes
 * DataTable changes back through them. Each Get_…Adapter overload that takes a connection and a
 * transaction sets up all four commands on that one connection. The shorter overloads pass a null
 * transaction or create a new connection from ConnectionUtilty. The Update_… overloads form a
 * chain. The table-only form owns and disposes its connection, the connection-and-transaction form
 * leaves ownership with the caller, and every form ends in adapter.Update. Inserts and updates
 * share one upsert statement, so a row's state decides which command runs but not what happens in
 * the database.
 */
namespace jaltaRen.DataAccess.DataAdapters {
	using System; 
	using System.Data; 
	using System.Data.SqlClient;
	using jaltaRen.Framework.Common;

    public partial class Tables
    {
		/// <summary>
		/// Every command gets the same connection and transaction, so a non-null transaction must
		/// belong to that connection and the connection must already be open. With a null
		/// transaction, Update opens a closed connection itself and closes it again afterwards. No
		/// SQL runs here; the commands execute only when the adapter is used.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CA_ChargeBandAdapter(SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter result = new SqlDataAdapter();
			result.SelectCommand = new SqlCommand();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();

			// Reads every row with no filter. These column names are the source columns the
			// parameters below map to, so adding a column means changing the select, both upsert
			// texts and both parameter lists together.
			result.SelectCommand.CommandText = @"SELECT [Pkey], [FKTimeSlot], [FKRate], [FirstCost], [FirstCostIntervalSeconds], [SubsequentCost], [SubsequentCostIntervalSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_ChargeBand";
			result.SelectCommand.CommandType = CommandType.Text;
			result.SelectCommand.Connection = connection;
			result.SelectCommand.Transaction = transaction;
			// Added rows run this upsert: if the Pkey already exists, the row is overwritten,
			// otherwise it is inserted. For example, a row added locally with a Pkey that is
			// already in the table ends as an update rather than a duplicate-key error. CreatedOn
			// and CreatedBy are overwritten on the update path too, so the row must carry their
			// stored values.
			result.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_ChargeBand] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_ChargeBand] SET [FKTimeSlot] = @FKTimeSlot, [FKRate] = @FKRate, [FirstCost] = @FirstCost, [FirstCostIntervalSeconds] = @FirstCostIntervalSeconds, [SubsequentCost] = @SubsequentCost, [SubsequentCostIntervalSeconds] = @SubsequentCostIntervalSeconds, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_ChargeBand] ([Pkey], [FKTimeSlot], [FKRate], [FirstCost], [FirstCostIntervalSeconds], [SubsequentCost], [SubsequentCostIntervalSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKTimeSlot, @FKRate, @FirstCost, @FirstCostIntervalSeconds, @SubsequentCost, @SubsequentCostIntervalSeconds, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			result.InsertCommand.CommandType = CommandType.Text;
			result.InsertCommand.Connection = connection;
			result.InsertCommand.Transaction = transaction;
			// Each parameter takes its value from the DataRow column named in its last argument.
			// The sizes 16, 8 and 4 match the fixed widths of uniqueidentifier, money or datetime,
			// and int.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKTimeSlot", SqlDbType.UniqueIdentifier, 16, "FKTimeSlot"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FirstCost", SqlDbType.Money, 8, "FirstCost"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FirstCostIntervalSeconds", SqlDbType.Int, 4, "FirstCostIntervalSeconds"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@SubsequentCost", SqlDbType.Money, 8, "SubsequentCost"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@SubsequentCostIntervalSeconds", SqlDbType.Int, 4, "SubsequentCostIntervalSeconds"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			// String parameters of size 255 send at most 255 characters, so longer CreatedBy or
			// ModifiedBy values are cut to that length rather than rejected.
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Modified rows run the same text as inserts. A modified row whose Pkey has been
			// removed from the table is therefore inserted again instead of raising a concurrency
			// error.
			result.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_ChargeBand] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA_ChargeBand] SET [FKTimeSlot] = @FKTimeSlot, [FKRate] = @FKRate, [FirstCost] = @FirstCost, [FirstCostIntervalSeconds] = @FirstCostIntervalSeconds, [SubsequentCost] = @SubsequentCost, [SubsequentCostIntervalSeconds] = @SubsequentCostIntervalSeconds, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_CA_ChargeBand] ([Pkey], [FKTimeSlot], [FKRate], [FirstCost], [FirstCostIntervalSeconds], [SubsequentCost], [SubsequentCostIntervalSeconds], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKTimeSlot, @FKRate, @FirstCost, @FirstCostIntervalSeconds, @SubsequentCost, @SubsequentCostIntervalSeconds, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Connection = connection;
			result.UpdateCommand.Transaction = transaction;
			// This list must stay identical to the insert list, because both commands use the same
			// statement text and every @name in it needs a matching parameter.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKTimeSlot", SqlDbType.UniqueIdentifier, 16, "FKTimeSlot"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKRate", SqlDbType.UniqueIdentifier, 16, "FKRate"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FirstCost", SqlDbType.Money, 8, "FirstCost"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FirstCostIntervalSeconds", SqlDbType.Int, 4, "FirstCostIntervalSeconds"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@SubsequentCost", SqlDbType.Money, 8, "SubsequentCost"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@SubsequentCostIntervalSeconds", SqlDbType.Int, 4, "SubsequentCostIntervalSeconds"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Deletes by key alone and compares no other columns. Deleting a Pkey that is no
			// longer in the table affects zero rows, which SqlDataAdapter.Update reports as a
			// DBConcurrencyException.
			result.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_ChargeBand] WHERE [Pkey] = @Pkey";
			result.DeleteCommand.CommandType = CommandType.Text;
			result.DeleteCommand.Connection = connection;
			result.DeleteCommand.Transaction = transaction;
			result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return result;
		}

        /// <summary>
        /// The adapter here is built without a connection argument, so the connection it carries
        /// belongs to this method.
        /// </summary>
        public static void Update_tblConfig_CA_ChargeBand(DataTable table) {
			SqlDataAdapter adapter = Get_tblConfig_CA_ChargeBandAdapter();
			// The select command's connection is the one all four commands share. The two using
			// blocks dispose the adapter first and then that connection, even when Update throws.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_CA_ChargeBand(table, adapter);
			}
		}

        /// <summary>
        /// Ownership of the connection and transaction stays with the caller: nothing is disposed
        /// here, and commit or rollback is left to the caller.
        /// </summary>
        public static void Update_tblConfig_CA_ChargeBand(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblConfig_CA_ChargeBandAdapter(connection, transaction);
			Update_tblConfig_CA_ChargeBand(table, adapter);
		}

        /// <summary>
        /// Update walks the table's rows and runs the insert, update or delete command according to
        /// each row's state. It accepts changes on each row that succeeds, and unchanged rows send
        /// nothing. An empty table, or one with no pending changes, does no database work.
        /// </summary>
        public static void Update_tblConfig_CA_ChargeBand(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}
		
		/// <summary>
		/// Creates a new, unopened connection from the configured connection string, with no
		/// transaction. The caller owns that connection and must dispose it, as
		/// Update_tblConfig_Region(DataTable) does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_RegionAdapter() {
			return Get_tblConfig_RegionAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		
		/// <summary>
		/// Builds the same adapter without a transaction, on a connection that the caller supplies
		/// and disposes.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_RegionAdapter(SqlConnection connection) {
			return Get_tblConfig_RegionAdapter(connection, null);
		}
		
		/// <summary>
		/// Matches the charge band factory for the region table: one shared connection and
		/// transaction on all four commands, and the same upsert text for inserts and updates.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_RegionAdapter(SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter result = new SqlDataAdapter();
			result.SelectCommand = new SqlCommand();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();

			result.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Region";
			result.SelectCommand.CommandType = CommandType.Text;
			result.SelectCommand.Connection = connection;
			result.SelectCommand.Transaction = transaction;
			result.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Region] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Region] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Region] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			result.InsertCommand.CommandType = CommandType.Text;
			result.InsertCommand.Connection = connection;
			result.InsertCommand.Transaction = transaction;
			result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Name is sent as non-Unicode VarChar, while the audit columns use NVarChar. All of
			// them are limited to 255 characters.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// As with charge bands, added and modified rows both land in this upsert, so row state
			// alone never causes a duplicate-key failure on Pkey.
			result.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Region] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Region] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Region] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Connection = connection;
			result.UpdateCommand.Transaction = transaction;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Key-only delete. A Pkey already gone from the table affects zero rows, and Update
			// then throws DBConcurrencyException.
			result.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Region] WHERE [Pkey] = @Pkey";
			result.DeleteCommand.CommandType = CommandType.Text;
			result.DeleteCommand.Connection = connection;
			result.DeleteCommand.Transaction = transaction;
			result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return result;
		}
		
        /// <summary>
        /// Owns the connection that the parameterless factory creates. The finally block releases
        /// it, along with the four commands and the adapter, whether the update succeeds or throws.
        /// </summary>
        public static void Update_tblConfig_Region(DataTable table) {
			SqlDataAdapter adapter = Get_tblConfig_RegionAdapter();
			try {
				Update_tblConfig_Region(table, adapter);
			}
			finally {
				// All four commands share this connection, so disposing it through the select
				// command closes it for every command.
				adapter.SelectCommand.Connection.Dispose();
				adapter.SelectCommand.Dispose();
				adapter.InsertCommand.Dispose();
				adapter.UpdateCommand.Dispose();
				adapter.DeleteCommand.Dispose();
				adapter.Dispose();
			}
		}
		
        /// <summary>
        /// Writes inside the caller's transaction; the caller keeps the connection and transaction
        /// and decides when to commit or roll back.
        /// </summary>
        public static void Update_tblConfig_Region(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblConfig_RegionAdapter(connection, transaction);
			Update_tblConfig_Region(table, adapter);
		}
		
        /// <summary>
        /// Lets a caller reuse one configured adapter across several calls. The adapter's own
        /// commands decide which connection and transaction the writes use.
        /// </summary>
        public static void Update_tblConfig_Region(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}
		
		/// <summary>
		/// Supplies a new, unopened connection from the configured string. The caller owns and
		/// disposes it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_CallflowAdapter() {
			// The cast makes null bind to the SqlTransaction parameter when the overload is
			// chosen.
			return Get_tblConfig_VWM_CallflowAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
		}
		
		/// <summary>
		/// Uses the caller's connection without a transaction, and the caller keeps ownership of
		/// that connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_CallflowAdapter(SqlConnection connection) {
			return Get_tblConfig_VWM_CallflowAdapter(connection, (SqlTransaction)null);
		}
	}
	
}
