using System;
using System.Data.SqlClient;
using System.Data;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
	{

		#region CODE TO GENERATED DataAdapter for Table : tblSecurity_DeviceList_TrunkGroup_Members.

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_DeviceList_TrunkGroup_Members' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <param name="transaction">SqlTransaction that the generated adapter will participate in.</param>
        /// <returns>Returns a filled 'tblSecurity_DeviceList_TrunkGroup_Members' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_TrunkGroup_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Each of the four commands gets the same connection and transaction, so reads and
            // writes through this adapter run in the same scope.
            SqlDataAdapter adapter = new SqlDataAdapter();
	
			adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

			adapter.SelectCommand.CommandText = "SELECT [FKTrunkGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_TrunkGroup_Members";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;

            // When connection is null, the commands have no connection, and Fill or Update on this
            // adapter throws until one is assigned. A closed connection is opened by Fill and
            // Update and is closed again when they finish.
            if (connection != null)
                adapter.SelectCommand.Connection = connection;

            // A transaction passed here must belong to the same connection. If the connection has
            // an open local transaction, each command has to carry it or SQL Server rejects the
            // command.
            if (transaction != null)
                adapter.SelectCommand.Transaction = transaction;

			// Both this insert command and the update command below are the same upsert keyed on
			// the FKTrunkGroup and FKDeviceList pair. A row added in the DataTable whose pair
			// already exists in the database updates that row instead of failing on a duplicate
			// key. A modified row whose pair no longer exists is inserted again.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKTrunkGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_TrunkGroup_Members] WHERE [FKTrunkGroup] = @FKTrunkGroup AND [FKDeviceList] = @FKDeviceList) " + 
				"UPDATE [tblSecurity_DeviceList_TrunkGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKTrunkGroup] = @FKTrunkGroup AND [FKDeviceList] = @FKDeviceList " + 
				"ELSE INSERT INTO [tblSecurity_DeviceList_TrunkGroup_Members] ([FKTrunkGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKTrunkGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.InsertCommand.Connection = connection;

            if (transaction != null)
                adapter.InsertCommand.Transaction = transaction;

			// The fourth argument is the DataTable column that supplies the value. The table
			// passed to Update must have a column with each of these names.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// SQL Server datetime covers only the years 1753 to 9999. A DateTime such as
			// DateTime.MinValue in CreatedOn or ModifiedOn makes Update throw before the row is
			// written.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			// A string parameter with a fixed Size sends at most that many characters, here 255,
			// so longer CreatedBy or ModifiedBy values are cut when they are stored.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

			// The key columns appear only in the WHERE and VALUES clauses, never in SET. If a
			// modified row's FKTrunkGroup or FKDeviceList is changed, the current values are
			// matched, so a row is written under the new pair, and the row under the old pair is
			// deleted first.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_TrunkGroup_Members] WHERE [FKTrunkGroup] = @Original_FKTrunkGroup AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKTrunkGroup] = @FKTrunkGroup AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKTrunkGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_TrunkGroup_Members] WHERE [FKTrunkGroup] = @FKTrunkGroup AND [FKDeviceList] = @FKDeviceList) " + 
				"UPDATE [tblSecurity_DeviceList_TrunkGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKTrunkGroup] = @FKTrunkGroup AND [FKDeviceList] = @FKDeviceList " + 
				"ELSE INSERT INTO [tblSecurity_DeviceList_TrunkGroup_Members] ([FKTrunkGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKTrunkGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.UpdateCommand.Connection = connection;

            if (transaction != null)
                adapter.UpdateCommand.Transaction = transaction;

			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = DataRowVersion.Original;

			// When no row matches this delete, it affects zero rows. By default,
			// SqlDataAdapter.Update then throws DBConcurrencyException and stops at that row.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_TrunkGroup_Members] WHERE [FKTrunkGroup] = @FKTrunkGroup AND [FKDeviceList] = @FKDeviceList";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.DeleteCommand.Connection = connection;

            if (transaction != null)
                adapter.DeleteCommand.Transaction = transaction;

			// A delete needs only the two key columns. The other columns of a deleted DataRow are
			// not sent.
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKTrunkGroup", SqlDbType.UniqueIdentifier, 16, "FKTrunkGroup"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));

			return adapter;
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_DeviceList_TrunkGroup_Members' table with default connection settings and transaction.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        public static void Update_tblSecurity_DeviceList_TrunkGroup_Members(DataTable table)
        {
            // The adapter built here owns its own connection. This method disposes that
            // connection and the adapter once the update ends.
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_TrunkGroup_MembersAdapter();
                        
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_DeviceList_TrunkGroup_Members(table, adapter);
            }
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_DeviceList_TrunkGroup_Members' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="connection">SqlConnection to be associated with the DataAdapter that will be updating the data.</param>
        /// <param name="transaction">SqlTransaction to be associated with the DataAdapter that will be updating the data.</param>
        public static void Update_tblSecurity_DeviceList_TrunkGroup_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Passing the caller's transaction lets these writes commit or roll back together with
            // other work on the same connection. Committing is left to the caller.
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_TrunkGroup_MembersAdapter(connection, transaction);

            Update_tblSecurity_DeviceList_TrunkGroup_Members(table, adapter);
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_DeviceList_TrunkGroup_Members' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="adapter">SqlDataAdapter to be used for the update.</param>
        public static void Update_tblSecurity_DeviceList_TrunkGroup_Members(DataTable table, SqlDataAdapter adapter)
        {	
            // Only rows whose RowState is Added, Modified or Deleted are sent. They are sent one
            // command per row, in table order. When the table has no changes, nothing runs and no
            // connection is opened. After a successful row, AcceptChanges is applied to it, so
            // calling Update twice does not repeat the writes.
            adapter.Update(table);
        }
		#endregion
	
		
		#region CODE TO GENERATED DataAdapter for Table : tblSecurity_ProfileList_Members.

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_ProfileList_Members' with default connection and transaction settings.
        /// </summary>
        /// <returns>Returns a filled 'tblSecurity_ProfileList_Members' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_ProfileList_MembersAdapter()
        {
            // A new SqlConnection is created on every call from the configured connection string.
            // It belongs to the returned adapter and is not disposed here.
            return Get_tblSecurity_ProfileList_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_ProfileList_Members' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <returns>Returns a filled 'tblSecurity_ProfileList_Members' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_ProfileList_MembersAdapter(SqlConnection connection)
        {
            // Without a transaction, each command commits on its own when Update runs.
            return Get_tblSecurity_ProfileList_MembersAdapter(connection, null);
        }

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_ProfileList_Members' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <param name="transaction">SqlTransaction that the generated adapter will participate in.</param>
        /// <returns>Returns a filled 'tblSecurity_ProfileList_Members' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_ProfileList_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            adapter.SelectCommand.CommandText = "SELECT [FKProfile], [FKProfileSecurityList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_ProfileList_Members";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;

            // When connection is null, the commands are left without one, and Update throws until
            // a connection is set.
            if (connection != null)
                adapter.SelectCommand.Connection = connection;

            if (transaction != null)
                adapter.SelectCommand.Transaction = transaction;

            // Both this insert command and the update command below are the same upsert keyed on
            // the FKProfile and FKProfileSecurityList pair. An added row with an existing pair
            // updates it, and a modified row whose pair is gone is inserted.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKProfile] , [FKProfileSecurityList] FROM [tblSecurity_ProfileList_Members] WHERE [FKProfile] = @FKProfile AND [FKProfileSecurityList] = @FKProfileSecurityList) " +
                "UPDATE [tblSecurity_ProfileList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKProfile] = @FKProfile AND [FKProfileSecurityList] = @FKProfileSecurityList " +
                "ELSE INSERT INTO [tblSecurity_ProfileList_Members] ([FKProfile], [FKProfileSecurityList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKProfile, @FKProfileSecurityList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.InsertCommand.Connection = connection;

            if (transaction != null)
                adapter.InsertCommand.Transaction = transaction;

            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKProfile", SqlDbType.UniqueIdentifier, 16, "FKProfile"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKProfileSecurityList", SqlDbType.UniqueIdentifier, 16, "FKProfileSecurityList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // datetime accepts only the years 1753 to 9999, so an unset DateTime in these columns
            // fails the update.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            // With Size 255, strings longer than 255 characters are cut to 255 when they are sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

            // The key pair is never in SET. Changing FKProfile or FKProfileSecurityList on a
            // modified row deletes the row under the old pair and writes under the new pair.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_ProfileList_Members] WHERE [FKProfile] = @Original_FKProfile AND [FKProfileSecurityList] = @Original_FKProfileSecurityList AND NOT ([FKProfile] = @FKProfile AND [FKProfileSecurityList] = @FKProfileSecurityList); IF EXISTS(SELECT [FKProfile] , [FKProfileSecurityList] FROM [tblSecurity_ProfileList_Members] WHERE [FKProfile] = @FKProfile AND [FKProfileSecurityList] = @FKProfileSecurityList) " +
                "UPDATE [tblSecurity_ProfileList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKProfile] = @FKProfile AND [FKProfileSecurityList] = @FKProfileSecurityList " +
                "ELSE INSERT INTO [tblSecurity_ProfileList_Members] ([FKProfile], [FKProfileSecurityList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKProfile, @FKProfileSecurityList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.UpdateCommand.Connection = connection;

            if (transaction != null)
                adapter.UpdateCommand.Transaction = transaction;

            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKProfile", SqlDbType.UniqueIdentifier, 16, "FKProfile"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKProfileSecurityList", SqlDbType.UniqueIdentifier, 16, "FKProfileSecurityList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKProfile", SqlDbType.UniqueIdentifier, 16, "FKProfile")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKProfileSecurityList", SqlDbType.UniqueIdentifier, 16, "FKProfileSecurityList")).SourceVersion = DataRowVersion.Original;

            // When no row matches this delete, it affects zero rows, and by default Update throws
            // DBConcurrencyException at that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_ProfileList_Members] WHERE [FKProfile] = @FKProfile AND [FKProfileSecurityList] = @FKProfileSecurityList";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.DeleteCommand.Connection = connection;

            if (transaction != null)
                adapter.DeleteCommand.Transaction = transaction;

            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKProfile", SqlDbType.UniqueIdentifier, 16, "FKProfile"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKProfileSecurityList", SqlDbType.UniqueIdentifier, 16, "FKProfileSecurityList"));

            return adapter;
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_ProfileList_Members' table with default connection settings and transaction.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        public static void Update_tblSecurity_ProfileList_Members(DataTable table)
        {
            // The adapter from the parameterless overload holds a new connection that this method
            // disposes, with the adapter, once the update ends.
            SqlDataAdapter adapter = Get_tblSecurity_ProfileList_MembersAdapter();

            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_ProfileList_Members(table, adapter);
            }
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_ProfileList_Members' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="connection">SqlConnection to be associated with the DataAdapter that will be updating the data.</param>
        /// <param name="transaction">SqlTransaction to be associated with the DataAdapter that will be updating the data.</param>
        public static void Update_tblSecurity_ProfileList_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_ProfileList_MembersAdapter(connection, transaction);

            Update_tblSecurity_ProfileList_Members(table, adapter);
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_ProfileList_Members' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="adapter">SqlDataAdapter to be used for the update.</param>
        public static void Update_tblSecurity_ProfileList_Members(DataTable table, SqlDataAdapter adapter)
        {
            // Only changed rows are sent, one command per row. A row that fails stops the update,
            // and rows that were already written are not rolled back unless a transaction is used.
            adapter.Update(table);
        }
        #endregion
		
		
		#region CODE TO GENERATED DataAdapter for Table : tblSecurity_RealTimeGlobalProfileList.

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeGlobalProfileList' with default connection and transaction settings.
        /// </summary>
        /// <returns>Returns a filled 'tblSecurity_RealTimeGlobalProfileList' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeGlobalProfileListAdapter()
        {
            // A new SqlConnection is created on every call. It belongs to the returned adapter and
            // is not disposed here.
            return Get_tblSecurity_RealTimeGlobalProfileListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeGlobalProfileList' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <returns>Returns a filled 'tblSecurity_RealTimeGlobalProfileList' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeGlobalProfileListAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_RealTimeGlobalProfileListAdapter(connection, null);
        }

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeGlobalProfileList' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <param name="transaction">SqlTransaction that the generated adapter will participate in.</param>
        /// <returns>Returns a filled 'tblSecurity_RealTimeGlobalProfileList' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeGlobalProfileListAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            adapter.SelectCommand.CommandText = "SELECT [Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite] FROM tblSecurity_RealTimeGlobalProfileList";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;

            // When connection is null, the commands are left without one, and Update throws until
            // a connection is assigned.
            if (connection != null)
                adapter.SelectCommand.Connection = connection;

            if (transaction != null)
                adapter.SelectCommand.Transaction = transaction;

            // The insert and update commands are one upsert on Pkey. An added row whose Pkey
            // already exists overwrites every other column of the stored row, Created included.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_RealTimeGlobalProfileList] WHERE [Pkey] = @Pkey) " +
                "UPDATE [tblSecurity_RealTimeGlobalProfileList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey " +
                "ELSE INSERT INTO [tblSecurity_RealTimeGlobalProfileList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.InsertCommand.Connection = connection;

            if (transaction != null)
                adapter.InsertCommand.Transaction = transaction;

            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // ListName and ListDescription are sent with Size 50, so strings longer than 50
            // characters are cut to 50.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            // Created and LastModified must fall within the datetime range, the years 1753 to
            // 9999, or the update fails.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // Pkey is only matched, never set. A modified row with a changed Pkey is written as a
            // new row under that key, and any row under the old key remains.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_RealTimeGlobalProfileList] WHERE [Pkey] = @Pkey) " +
                "UPDATE [tblSecurity_RealTimeGlobalProfileList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey " +
                "ELSE INSERT INTO [tblSecurity_RealTimeGlobalProfileList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.UpdateCommand.Connection = connection;

            if (transaction != null)
                adapter.UpdateCommand.Transaction = transaction;

            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // Deleting a Pkey that is not stored affects zero rows, so by default Update throws
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_RealTimeGlobalProfileList] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.DeleteCommand.Connection = connection;

            if (transaction != null)
                adapter.DeleteCommand.Transaction = transaction;

            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_RealTimeGlobalProfileList' table with default connection settings and transaction.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        public static void Update_tblSecurity_RealTimeGlobalProfileList(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_RealTimeGlobalProfileListAdapter();

            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_RealTimeGlobalProfileList(table, adapter);
            }
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_RealTimeGlobalProfileList' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="connection">SqlConnection to be associated with the DataAdapter that will be updating the data.</param>
        /// <param name="transaction">SqlTransaction to be associated with the DataAdapter that will be updating the data.</param>
        public static void Update_tblSecurity_RealTimeGlobalProfileList(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_RealTimeGlobalProfileListAdapter(connection, transaction);

            Update_tblSecurity_RealTimeGlobalProfileList(table, adapter);
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_RealTimeGlobalProfileList' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="adapter">SqlDataAdapter to be used for the update.</param>
        public static void Update_tblSecurity_RealTimeGlobalProfileList(DataTable table, SqlDataAdapter adapter)
        {
            // Only Added, Modified and Deleted rows produce commands. A table with no changes
            // results in no database calls.
            adapter.Update(table);
        }
        #endregion

		
		#region CODE TO GENERATED DataAdapter for Table : tblSecurity_RealTimeMonitorList.

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeMonitorList' with default connection and transaction settings.
        /// </summary>
        /// <returns>Returns a filled 'tblSecurity_RealTimeMonitorList' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeMonitorListAdapter()
        {
            // A new SqlConnection is created on every call. It belongs to the returned adapter and
            // is not disposed here.
            return Get_tblSecurity_RealTimeMonitorListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeMonitorList' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <returns>Returns a filled 'tblSecurity_RealTimeMonitorList' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeMonitorListAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_RealTimeMonitorListAdapter(connection, null);
        }

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeMonitorList' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <param name="transaction">SqlTransaction that the generated adapter will participate in.</param>
        /// <returns>Returns a filled 'tblSecurity_RealTimeMonitorList' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeMonitorListAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            adapter.SelectCommand.CommandText = "SELECT [Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite] FROM tblSecurity_RealTimeMonitorList";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;

            // When connection is null, no connection is set, and Update fails until one is
            // assigned.
            if (connection != null)
                adapter.SelectCommand.Connection = connection;

            if (transaction != null)
                adapter.SelectCommand.Transaction = transaction;

            // The insert and update commands are one upsert on Pkey. An added row whose Pkey
            // already exists replaces the stored ListName, ListDescription, Created, LastModified
            // and FKSite.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_RealTimeMonitorList] WHERE [Pkey] = @Pkey) " +
                "UPDATE [tblSecurity_RealTimeMonitorList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey " +
                "ELSE INSERT INTO [tblSecurity_RealTimeMonitorList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.InsertCommand.Connection = connection;

            if (transaction != null)
                adapter.InsertCommand.Transaction = transaction;

            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // With Size 50, ListName and ListDescription values longer than 50 characters are cut
            // when they are sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // Pkey is never in SET. Changing it on a modified row inserts or updates under the new
            // key and leaves the old row in place.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_RealTimeMonitorList] WHERE [Pkey] = @Pkey) " +
                "UPDATE [tblSecurity_RealTimeMonitorList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey " +
                "ELSE INSERT INTO [tblSecurity_RealTimeMonitorList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.UpdateCommand.Connection = connection;

            if (transaction != null)
                adapter.UpdateCommand.Transaction = transaction;

            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // A delete that matches no Pkey affects zero rows, and by default Update throws
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_RealTimeMonitorList] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;

            if (connection != null)
                adapter.DeleteCommand.Connection = connection;

            if (transaction != null)
                adapter.DeleteCommand.Transaction = transaction;

            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_RealTimeMonitorList' table with default connection settings and transaction.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        public static void Update_tblSecurity_RealTimeMonitorList(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_RealTimeMonitorListAdapter();

            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_RealTimeMonitorList(table, adapter);
            }
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_RealTimeMonitorList' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="connection">SqlConnection to be associated with the DataAdapter that will be updating the data.</param>
        /// <param name="transaction">SqlTransaction to be associated with the DataAdapter that will be updating the data.</param>
        public static void Update_tblSecurity_RealTimeMonitorList(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_RealTimeMonitorListAdapter(connection, transaction);

            Update_tblSecurity_RealTimeMonitorList(table, adapter);
        }

        /// <summary>
        /// This method allows you to update the 'tblSecurity_RealTimeMonitorList' table.
        /// </summary>
        /// <param name="table">DataTable containing the data.</param>
        /// <param name="adapter">SqlDataAdapter to be used for the update.</param>
        public static void Update_tblSecurity_RealTimeMonitorList(DataTable table, SqlDataAdapter adapter)
        {
            // Rows are sent one command per changed row. Without a transaction, rows before a
            // failing one stay written.
            adapter.Update(table);
        }
        #endregion	
		
		
		#region CODE TO GENERATED DataAdapter for Table : tblSecurity_RealTimeMonitorList_Members.

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeMonitorList_Members' with default connection and transaction settings.
        /// </summary>
        /// <returns>Returns a filled 'tblSecurity_RealTimeMonitorList_Members' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeMonitorList_MembersAdapter()
        {
            // A new SqlConnection is created on every call. It belongs to the returned adapter and
            // is not disposed here.
            return Get_tblSecurity_RealTimeMonitorList_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// This method allows you to get a data adapter for the 'tblSecurity_RealTimeMonitorList_Members' object.
        /// </summary>
        /// <param name="connection">SqlConnection that will be associated with the generated adapter.</param>
        /// <returns>Returns a filled 'tblSecurity_RealTimeMonitorList_Members' DataAdapter.</returns>
        public static SqlDataAdapter Get_tblSecurity_RealTimeMonitorList_MembersAdapter(SqlConnection connection)
        {
            // Without a transaction, each command the adapter runs commits on its own.
            return Get_tblSecurity_RealTimeMonitorList_MembersAdapter(connection, null);
        }
        #endregion	
    }
}
