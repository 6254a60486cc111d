/*
 * Builds SqlDataAdapter objects for a device list table and for the tables linking device lists to
 * account code groups, agent groups and divisions, and writes changed DataTable rows back through
 * them. Each factory comes in overloads, and the shorter ones only supply a new connection or a
 * null transaction before falling through to the overload taking a connection and transaction. The
 * Update overload without a connection disposes the connection it gets from the factory. The
 * overload taking a connection and transaction leaves both to the caller, so several tables can be
 * written in one transaction. Insert and update statements are written as upserts, so a row is
 * stored whether or not it already exists on the server.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {
	public partial class Tables {
        /// <summary>
        /// Gets an adapter from the parameterless factory and disposes the adapter and its select
        /// connection after Update returns or throws. DbDataAdapter.Update opens a closed
        /// connection by itself and closes it again, so no explicit Open is needed here.
        /// </summary>
        public static void Update_tblSecurity_CardDesignList_Members(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblSecurity_CardDesignList_MembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblSecurity_CardDesignList_Members(table, adapter);
			}
		}
		/// <summary>
		/// The connection and transaction belong to the caller and nothing is disposed here. The
		/// commands run inside the transaction, so the caller decides when to commit or roll back.
		/// </summary>
		public static void Update_tblSecurity_CardDesignList_Members(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblSecurity_CardDesignList_MembersAdapter(connection, transaction);
			Update_tblSecurity_CardDesignList_Members(table, adapter);
		}
        /// <summary>
        /// adapter.Update sends each Added row to InsertCommand, each Modified row to UpdateCommand
        /// and each Deleted row to DeleteCommand, and skips Unchanged rows. A row whose command
        /// affects zero rows raises DBConcurrencyException, and rows that are written successfully
        /// are accepted.
        /// </summary>
        public static void Update_tblSecurity_CardDesignList_Members(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
        /// <summary>
        /// Creates a new connection from ConnectionUtilty.GetConnectionString() with no
        /// transaction. The caller owns that connection, reachable as
        /// adapter.SelectCommand.Connection, and must dispose it the way
        /// Update_tblSecurity_DeviceList(table) does.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceListAdapter()
		{
			return Get_tblSecurity_DeviceListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Passes a null transaction, so the commands run outside any transaction on the given
		/// connection.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceListAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblSecurity_DeviceListAdapter(connection, null);
		}
		/// <summary>
		/// All four commands share the one connection and transaction. If the connection has an
		/// open transaction, SqlClient requires each command to carry it, so each command is given
		/// the same transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceListAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			// ' 
			// ' SelectCommand
			// ' 
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
         // There is no WHERE clause, so Fill loads every row. The column order here sets the
         // column order of a DataTable that Fill creates.
         adapter.SelectCommand.CommandText = "SELECT [Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite] FROM tblSecurity_DeviceList";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// ' 
			// ' InsertCommand
			// ' 

         adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_DeviceList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_DeviceList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_DeviceList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
			
			// The insert text is an upsert keyed on Pkey. For example, an Added row with Pkey G,
			// when G already exists on the server, takes the UPDATE branch and overwrites that
			// row's other columns. It does not fail with a duplicate key.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The last argument of each parameter names the DataTable column it reads from. So the
			// table passed to Update needs columns Pkey, ListName, ListDescription, Created,
			// LastModified and FKSite. Sizes are 16 bytes for uniqueidentifier, 8 for DateTime and
			// 50 characters for the NVarChar columns.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// ' 
			// ' UpdateCommand
			// ' 
         adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_DeviceList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_DeviceList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_DeviceList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
			// The update text is the same upsert as the insert, matching on Pkey alone. No
			// original values are compared, so the stored row takes the row's current values. A
			// Modified row whose server row no longer exists is inserted again.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// These parameters read the row's Current values, the default SourceVersion, and they
			// are the same set the insert uses.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// ' 
			// ' DeleteCommand
			// ' 
         adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList] WHERE [Pkey] = @Pkey";
			// The delete matches on Pkey only. If no server row has that key, zero rows are
			// affected and Update raises DBConcurrencyException.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
        /// <summary>
        /// The factory creates a fresh connection here. Because all four commands share it,
        /// disposing SelectCommand.Connection closes the connection used by inserts, updates and
        /// deletes alike.
        /// </summary>
        public static void Update_tblSecurity_DeviceList(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceListAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblSecurity_DeviceList(table, adapter);
			}
		}
		/// <summary>
		/// Caller-owned connection and transaction. This lets device list rows be written in the
		/// same transaction as their member tables.
		/// </summary>
		public static void Update_tblSecurity_DeviceList(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceListAdapter(connection, transaction);
			Update_tblSecurity_DeviceList(table, adapter);
		}
        /// <summary>
        /// Works with any adapter whose commands follow the column mapping built above.
        /// </summary>
        public static void Update_tblSecurity_DeviceList(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
        /// <summary>
        /// New connection from the shared connection string and a null transaction. The caller must
        /// dispose the connection, which is reachable through adapter.SelectCommand.Connection.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_AccountCodeGroup_MembersAdapter()
		{
			return Get_tblSecurity_DeviceList_AccountCodeGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Delegates with a null transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_AccountCodeGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblSecurity_DeviceList_AccountCodeGroup_MembersAdapter(connection, null);
		}
		/// <summary>
		/// In this table the key is the pair FKAccountCodeGroup and FKDeviceList, and Pkey is an
		/// ordinary column. Every statement below matches rows on that pair.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_AccountCodeGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			// ' 
			// ' SelectCommand
			// ' 
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
         // Loads every membership row with no filter.
         adapter.SelectCommand.CommandText = "SELECT [FKAccountCodeGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_AccountCodeGroup_Members";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// ' 
			// ' InsertCommand
			// ' 

         adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKAccountCodeGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_AccountCodeGroup_Members] WHERE [FKAccountCodeGroup] = @FKAccountCodeGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_AccountCodeGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKAccountCodeGroup] = @FKAccountCodeGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_AccountCodeGroup_Members] ([FKAccountCodeGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKAccountCodeGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			
			// The insert is an upsert on the key pair. When the pair already exists, Pkey, the two
			// timestamps and the two user names are overwritten, and no second row is added.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			// The user name columns are NVarChar sized to 255 characters.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// ' 
			// ' UpdateCommand
			// ' 
         adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_AccountCodeGroup_Members] WHERE [FKAccountCodeGroup] = @Original_FKAccountCodeGroup AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKAccountCodeGroup] = @FKAccountCodeGroup AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKAccountCodeGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_AccountCodeGroup_Members] WHERE [FKAccountCodeGroup] = @FKAccountCodeGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_AccountCodeGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKAccountCodeGroup] = @FKAccountCodeGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_AccountCodeGroup_Members] ([FKAccountCodeGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKAccountCodeGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			// The update text first removes the row stored under the original key pair if the pair
			// changed, then upserts under the current pair. For example, original (A, D) edited to
			// (B, D) deletes (A, D) and then inserts (B, D), or overwrites (B, D) if it already
			// exists, so two rows collapse into one. An unchanged pair (A, D) to (A, D) makes the
			// NOT clause false, so nothing is deleted and the UPDATE branch runs.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			// The Original parameters read DataRowVersion.Original, so the DELETE finds the row
			// under the key it had when loaded. All other parameters read the current values.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// ' 
			// ' DeleteCommand
			// ' 
         adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_AccountCodeGroup_Members] WHERE [FKAccountCodeGroup] = @FKAccountCodeGroup AND [FKDeviceList] = @FKDeviceList";
			// The delete matches on both key columns, so only that one membership row is removed.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			return adapter;
		}
        /// <summary>
        /// Same pattern as the device list update: the adapter and its self-created connection are
        /// disposed after Update.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_AccountCodeGroup_Members(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_AccountCodeGroup_MembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblSecurity_DeviceList_AccountCodeGroup_Members(table, adapter);
			}
		}
		/// <summary>
		/// Caller-owned connection and transaction; nothing is disposed here.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_AccountCodeGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_AccountCodeGroup_MembersAdapter(connection, transaction);
			Update_tblSecurity_DeviceList_AccountCodeGroup_Members(table, adapter);
		}
        /// <summary>
        /// Rows are routed by RowState to the upsert, key-changing update and delete commands built
        /// by the factory.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_AccountCodeGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
        /// <summary>
        /// New connection and null transaction. The caller disposes the connection through
        /// adapter.SelectCommand.Connection.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_AgentGroup_MembersAdapter()
		{
			return Get_tblSecurity_DeviceList_AgentGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Delegates with a null transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_AgentGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			return Get_tblSecurity_DeviceList_AgentGroup_MembersAdapter(connection, null);
		}
		/// <summary>
		/// Same layout as the account code group adapter, keyed on the pair FKAgentGroup and
		/// FKDeviceList, with Pkey as an ordinary column.
		/// </summary>
		public static SqlDataAdapter Get_tblSecurity_DeviceList_AgentGroup_MembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			// ' 
			// ' SelectCommand
			// ' 
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
         // Loads every agent group membership row with no filter.
         adapter.SelectCommand.CommandText = "SELECT [FKAgentGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_AgentGroup_Members";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// ' 
			// ' InsertCommand
			// ' 

         adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKAgentGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_AgentGroup_Members] WHERE [FKAgentGroup] = @FKAgentGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_AgentGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKAgentGroup] = @FKAgentGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_AgentGroup_Members] ([FKAgentGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKAgentGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			
			// The insert is an upsert on the key pair. An Added row whose pair exists overwrites
			// Pkey, the timestamps and the user names.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// ' 
			// ' UpdateCommand
			// ' 
         adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_AgentGroup_Members] WHERE [FKAgentGroup] = @Original_FKAgentGroup AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKAgentGroup] = @FKAgentGroup AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKAgentGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_AgentGroup_Members] WHERE [FKAgentGroup] = @FKAgentGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_AgentGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKAgentGroup] = @FKAgentGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_AgentGroup_Members] ([FKAgentGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKAgentGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
			// This works like the account code group update. For example, changing FKAgentGroup
			// from A to B on device list D deletes (A, D) and then inserts (B, D), or overwrites
			// (B, D) if present. An unchanged pair deletes nothing and only updates.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			// Both Original parameters read DataRowVersion.Original so the DELETE can locate the
			// row's old key. Without them a changed key would leave the old row in place.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// ' 
			// ' DeleteCommand
			// ' 
         adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_AgentGroup_Members] WHERE [FKAgentGroup] = @FKAgentGroup AND [FKDeviceList] = @FKDeviceList";
			// Deletes exactly one membership row by its key pair.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			return adapter;
		}
        /// <summary>
        /// The adapter and its self-created connection are disposed after Update.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_AgentGroup_Members(System.Data.DataTable table)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_AgentGroup_MembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblSecurity_DeviceList_AgentGroup_Members(table, adapter);
			}
		}
		/// <summary>
		/// Caller-owned connection and transaction.
		/// </summary>
		public static void Update_tblSecurity_DeviceList_AgentGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblSecurity_DeviceList_AgentGroup_MembersAdapter(connection, transaction);
			Update_tblSecurity_DeviceList_AgentGroup_Members(table, adapter);
		}
        /// <summary>
        /// Applies pending agent group membership changes through the given adapter.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_AgentGroup_Members(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
        /// <summary>
        /// New connection from the shared connection string and a null transaction. The caller owns
        /// that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_Division_MembersAdapter()
		{
			return Get_tblSecurity_DeviceList_Division_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		public static SqlDataAdapter Get_tblSecurity_DeviceList_Division_MembersAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            // Delegates to the overload taking a connection and transaction, passing a null
            // transaction.
            return Get_tblSecurity_DeviceList_Division_MembersAdapter(connection, null);
        }
    }
}
