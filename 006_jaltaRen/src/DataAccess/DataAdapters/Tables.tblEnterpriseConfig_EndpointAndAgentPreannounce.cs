using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	/// <summary>
	/// Contains static methods for retrieving database table adapter objects 
	/// and performing updates for each specified table in the database.
	/// </summary>
	public partial class Tables
	{		

		/// <summary>
		///  Gets the adapter for the tblEnterpriseConfig_Endpoint table.
		/// </summary>
		/// <param name="connection">The database connection to use for the select statement.</param>
		/// <param name="transaction">The database transaction to use for the select statement.</param>
		public static SqlDataAdapter Get_tblEnterpriseConfig_EndpointAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Builds one adapter whose four commands all share the given connection and
			// transaction. A null transaction leaves each statement to commit on its own. If the
			// connection has a pending transaction, each command must carry that same transaction
			// or the database client rejects it, so every command below sets it.
			SqlDataAdapter adapter = new SqlDataAdapter();
			//-----------------------------
			// Create SELECT Command
			//-----------------------------
			adapter.SelectCommand = new SqlCommand();
			// Has no WHERE clause, so Fill loads every endpoint row. The column names here become
			// the DataTable column names that the parameter source columns below depend on.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKNode], [Name], [Sip], [LineUri], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Endpoint";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			//-----------------------------
			// Create INSERT Command
			//-----------------------------
			adapter.InsertCommand = new SqlCommand();
			// The insert command is an upsert. An Added row whose Pkey already exists in the
			// database overwrites that record instead of failing on a duplicate key. Either branch
			// affects one row, so Update never reports a concurrency failure for inserts.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Endpoint] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Endpoint] SET [FKNode] = @FKNode, [Name] = @Name, [Sip] = @Sip, [LineUri] = @LineUri, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Endpoint] ([Pkey], [FKNode], [Name], [Sip], [LineUri], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKNode, @Name, @Sip, @LineUri, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The fourth argument is the DataTable source column. It must match a column name
			// exactly, or Update cannot bind the value for that row.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			// For NVarChar parameters, Size caps the value sent, and longer strings are cut to 255
			// characters rather than rejected.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Sip", SqlDbType.NVarChar, 255, "Sip"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LineUri", SqlDbType.NVarChar, 255, "LineUri"));
			// For fixed-length types such as DateTime, Bit and UniqueIdentifier, the size argument
			// has no effect on the value sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			//-----------------------------
			// Create UPDATE Command
			//-----------------------------
			adapter.UpdateCommand = new SqlCommand();
			// This is the same upsert text as the insert command. A Modified row whose record has
			// been deleted from the database is re-inserted rather than lost. The match uses Pkey
			// only, with no check of original values, so the last writer wins. CreatedOn and
			// CreatedBy are also overwritten from the row.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Endpoint] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Endpoint] SET [FKNode] = @FKNode, [Name] = @Name, [Sip] = @Sip, [LineUri] = @LineUri, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Endpoint] ([Pkey], [FKNode], [Name], [Sip], [LineUri], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKNode, @Name, @Sip, @LineUri, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// The parameter list must stay identical to the insert command's, because both run the
			// same SQL text.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Sip", SqlDbType.NVarChar, 255, "Sip"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LineUri", SqlDbType.NVarChar, 255, "LineUri"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			//-----------------------------
			// Create DELETE Command
			//-----------------------------
			adapter.DeleteCommand = new SqlCommand();
			// Deletes by Pkey alone. If the record is already gone, zero rows are affected, and
			// Update raises a concurrency exception for that row.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Endpoint] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// For Deleted rows the adapter reads the original Pkey, because the current version of
			// a deleted row cannot be accessed.
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
			return adapter;
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblEnterpriseConfig_Endpoint table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		public static void Update_tblEnterpriseConfig_Endpoint(DataTable table)
		{
			// Builds the adapter through the parameterless overload, which is not given a
			// transaction. Each statement therefore commits independently, and a failure partway
			// through leaves earlier rows saved.
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_EndpointAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblEnterpriseConfig_Endpoint(table, adapter);
			}
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblEnterpriseConfig_Endpoint table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		/// <param name="connection">The database connection to use for the update.</param>
		/// <param name="transaction">The database transaction to use for the update.</param>
		public static void Update_tblEnterpriseConfig_Endpoint(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// Lets the caller group this save with other table saves in one transaction. The
			// caller keeps ownership of the connection and transaction and must commit, roll back
			// and dispose them.
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_EndpointAdapter(connection, transaction);
			Update_tblEnterpriseConfig_Endpoint(table, adapter);
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblEnterpriseConfig_Endpoint table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		/// <param name="adapter">The database adapter to use for the update.</param>
		public static void Update_tblEnterpriseConfig_Endpoint(DataTable table, SqlDataAdapter adapter)
		{
			// Sends only rows in the Added, Modified or Deleted state. An empty or unchanged table
			// runs no SQL. Rows that save successfully are accepted and become Unchanged. An
			// exception stops processing, so later rows keep their pending state. If the
			// connection is closed, the adapter opens it and closes it again afterwards.
			adapter.Update(table);
		}

		/// <summary>
		///  Gets the adapter for the tblEnterpriseConfig_SIPEndpoint table.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_SIPEndpointAdapter()
		{
			// Creates a new, unopened connection from the configured connection string. The
			// adapter opens and closes it per operation, and nothing here disposes the
			// SqlConnection object.
			return Get_tblEnterpriseConfig_SIPEndpointAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		///  Gets the adapter for the tblEnterpriseConfig_SIPEndpoint table.
		/// </summary>
		/// <param name="connection">The database connection to use for the select statement.</param>
		public static SqlDataAdapter Get_tblEnterpriseConfig_SIPEndpointAdapter(SqlConnection connection)
		{
			// Passes a null transaction, so each command commits on its own.
			return Get_tblEnterpriseConfig_SIPEndpointAdapter(connection, null);
		}

		/// <summary>
		///  Gets the adapter for the tblEnterpriseConfig_SIPEndpoint table.
		/// </summary>
		/// <param name="connection">The database connection to use for the select statement.</param>
		/// <param name="transaction">The database transaction to use for the select statement.</param>
		public static SqlDataAdapter Get_tblEnterpriseConfig_SIPEndpointAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// This follows the same layout as the endpoint adapter. Note that this table's string
			// columns use size 250, not 255.
			SqlDataAdapter adapter = new SqlDataAdapter();
			//-----------------------------
			// Create SELECT Command
			//-----------------------------
			adapter.SelectCommand = new SqlCommand();
			// Column order here differs from the endpoint table, with Name before FKNode. The
			// parameters bind by source column name, so the order does not matter for binding.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [FKNode], [Expression], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_SIPEndpoint";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			//-----------------------------
			// Create INSERT Command
			//-----------------------------
			adapter.InsertCommand = new SqlCommand();
			// This is an upsert keyed on Pkey. Added rows with an existing key update that record
			// instead of failing.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_SIPEndpoint] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_SIPEndpoint] SET [Name] = @Name, [FKNode] = @FKNode, [Expression] = @Expression, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_SIPEndpoint] ([Pkey], [Name], [FKNode], [Expression], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @FKNode, @Expression, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Strings longer than 250 characters are truncated to 250 when sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Expression", SqlDbType.NVarChar, 250, "Expression"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			//-----------------------------
			// Create UPDATE Command
			//-----------------------------
			adapter.UpdateCommand = new SqlCommand();
			// The update uses the same upsert text, so Modified rows missing from the database are
			// inserted. There is no optimistic concurrency check.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_SIPEndpoint] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_SIPEndpoint] SET [Name] = @Name, [FKNode] = @FKNode, [Expression] = @Expression, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_SIPEndpoint] ([Pkey], [Name], [FKNode], [Expression], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @FKNode, @Expression, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Expression", SqlDbType.NVarChar, 250, "Expression"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			//-----------------------------
			// Create DELETE Command
			//-----------------------------
			adapter.DeleteCommand = new SqlCommand();
			// Affects zero rows when the Pkey no longer exists, and Update then throws a
			// concurrency exception.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_SIPEndpoint] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
			return adapter;
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblEnterpriseConfig_SIPEndpoint table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		public static void Update_tblEnterpriseConfig_SIPEndpoint(DataTable table)
		{
			// Each row is committed separately, with no shared transaction.
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_SIPEndpointAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblEnterpriseConfig_SIPEndpoint(table, adapter);
			}
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblEnterpriseConfig_SIPEndpoint table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		/// <param name="connection">The database connection to use for the update.</param>
		/// <param name="transaction">The database transaction to use for the update.</param>
		public static void Update_tblEnterpriseConfig_SIPEndpoint(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// Runs the save inside the caller's transaction so that it can be rolled back together
			// with other saves.
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_SIPEndpointAdapter(connection, transaction);
			Update_tblEnterpriseConfig_SIPEndpoint(table, adapter);
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblEnterpriseConfig_SIPEndpoint table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		/// <param name="adapter">The database adapter to use for the update.</param>
		public static void Update_tblEnterpriseConfig_SIPEndpoint(DataTable table, SqlDataAdapter adapter)
		{
			// Saves Added, Modified and Deleted rows and accepts the changes of each successful
			// row.
			adapter.Update(table);
		}

		/// <summary>
		///  Gets the adapter for the tblConfig_AgentPreannounce table.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AgentPreannounceAdapter()
		{
			// The new connection is opened and closed by the adapter as needed but never disposed
			// here.
			return Get_tblConfig_AgentPreannounceAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		///  Gets the adapter for the tblConfig_AgentPreannounce table.
		/// </summary>
		/// <param name="connection">The database connection to use for the select statement.</param>
		public static SqlDataAdapter Get_tblConfig_AgentPreannounceAdapter(SqlConnection connection)
		{
			return Get_tblConfig_AgentPreannounceAdapter(connection, null);
		}

		/// <summary>
		///  Gets the adapter for the tblConfig_AgentPreannounce table.
		/// </summary>
		/// <param name="connection">The database connection to use for the select statement.</param>
		/// <param name="transaction">The database transaction to use for the select statement.</param>
		public static SqlDataAdapter Get_tblConfig_AgentPreannounceAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// The same pattern applies to agent pre-announcement rows, which add an IsDefault bit
			// column and two foreign keys.
			SqlDataAdapter adapter = new SqlDataAdapter();
			//-----------------------------
			// Create SELECT Command
			//-----------------------------
			adapter.SelectCommand = new SqlCommand();
			// Loads every row with no filter. IsDefault arrives as a Boolean column.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKEmployee], [FKQueue], [IsDefault], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AgentPreannounce";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			//-----------------------------
			// Create INSERT Command
			//-----------------------------
			adapter.InsertCommand = new SqlCommand();
			// This is an upsert keyed on Pkey, so the IsDefault flag and the foreign keys are
			// overwritten as a whole. Nothing in this SQL keeps only one default row per employee
			// or queue.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AgentPreannounce] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AgentPreannounce] SET [FKEmployee] = @FKEmployee, [FKQueue] = @FKQueue, [IsDefault] = @IsDefault, [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AgentPreannounce] ([Pkey], [FKEmployee], [FKQueue], [IsDefault], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKEmployee, @FKQueue, @IsDefault, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			// Bit maps to a Boolean DataTable column. A DBNull value is sent as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			//-----------------------------
			// Create UPDATE Command
			//-----------------------------
			adapter.UpdateCommand = new SqlCommand();
			// The update uses the same upsert text as the insert command, so the two parameter
			// lists must be kept in step.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AgentPreannounce] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AgentPreannounce] SET [FKEmployee] = @FKEmployee, [FKQueue] = @FKQueue, [IsDefault] = @IsDefault, [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AgentPreannounce] ([Pkey], [FKEmployee], [FKQueue], [IsDefault], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKEmployee, @FKQueue, @IsDefault, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDefault", SqlDbType.Bit, 1, "IsDefault"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			//-----------------------------
			// Create DELETE Command
			//-----------------------------
			adapter.DeleteCommand = new SqlCommand();
			// Deletes by Pkey only. A missing record causes a concurrency exception during Update.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AgentPreannounce] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			
			return adapter;
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblConfig_AgentPreannounce table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		public static void Update_tblConfig_AgentPreannounce(DataTable table)
		{
			// Uses its own connection with no transaction, so rows commit one at a time.
			SqlDataAdapter adapter = Get_tblConfig_AgentPreannounceAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AgentPreannounce(table, adapter);
			}
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblConfig_AgentPreannounce table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		/// <param name="connection">The database connection to use for the update.</param>
		/// <param name="transaction">The database transaction to use for the update.</param>
		public static void Update_tblConfig_AgentPreannounce(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// Use this overload when the save must be atomic with other table saves.
			SqlDataAdapter adapter = Get_tblConfig_AgentPreannounceAdapter(connection, transaction);
			Update_tblConfig_AgentPreannounce(table, adapter);
		}

		/// <summary>
		/// Updates all records in the specified data table in the tblConfig_AgentPreannounce table in the database.
		/// </summary>
		/// <param name="table">The table containing the records to update.</param>
		/// <param name="adapter">The database adapter to use for the update.</param>
		public static void Update_tblConfig_AgentPreannounce(DataTable table, SqlDataAdapter adapter)
		{
			// Rows that succeed become Unchanged. After a failure, the remaining rows stay pending
			// and can be saved again.
			adapter.Update(table);
		}

		/// <summary>
		///  Gets the adapter for the tblEnterpriseConfig_Node_Attributes_SIP table.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter()
		{
			// Creates a fresh connection from the configured connection string, with a null
			// transaction.
			return Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		///  Gets the adapter for the tblEnterpriseConfig_Node_Attributes_SIP table.
		/// </summary>
		/// <param name="connection">The database connection to use for the select statement.</param>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter(SqlConnection connection)
		{
			// Passes a null transaction, so each command commits independently on the given
			// connection.
			return Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter(connection, null);
		}
	}
}
