/*
 * Builds SqlDataAdapter objects for the site list table, the user list table and their two
 * membership tables, and sends a DataTable's pending changes to SQL Server through them. Each
 * table has three adapter factories. The parameterless one makes its own connection from
 * ConnectionUtilty.GetConnectionString with no transaction, the others take the caller's
 * connection and optional transaction, and the shorter ones forward to the overload that builds
 * the four commands. Each table also has three Update methods: the table-only one disposes the
 * connection it creates, the connection-and-transaction one works inside the caller's transaction,
 * and both end in adapter.Update. Insert and update commands are upserts keyed on the table's key,
 * so an added row whose key is already stored overwrites that row, and a modified row that is no
 * longer stored is inserted again.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {

        /// <summary>
        /// Takes its adapter from Get_tblSecurity_RoleAdapter. It disposes the connection held by
        /// the adapter's select command, and then the adapter, once the update returns or throws.
        /// </summary>
        public static void Update_tblSecurity_Role(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_RoleAdapter();
            // Only the select command's connection is put in a using block here, so this overload
            // relies on it being the connection the other commands use.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_Role(table, adapter);
            }
        }
        /// <summary>
        /// The caller owns the connection and transaction. Nothing is disposed, committed or rolled
        /// back here, so finishing the transaction and closing the connection stay with the caller.
        /// </summary>
        public static void Update_tblSecurity_Role(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_RoleAdapter(connection, transaction);
            Update_tblSecurity_Role(table, adapter);
        }
        
        /// <summary>
        /// adapter.Update sends one command for each Added, Modified or Deleted row, chosen by the
        /// row's state, and accepts each row's changes once it succeeds. Unchanged rows, and an
        /// empty table, issue no commands. A closed connection is opened for the call and closed
        /// again, and an open connection is left open.
        /// </summary>
        public static void Update_tblSecurity_Role(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        /// <summary>
        /// The adapter gets a new connection of its own. Whoever calls this owns that connection
        /// and must dispose it, as Update_tblSecurity_SiteList(DataTable) does.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_SiteListAdapter()
        {
            return Get_tblSecurity_SiteListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Same as the three-argument overload with no transaction. If the connection already has a
        /// pending local transaction, SqlClient rejects commands that carry none, so use the
        /// three-argument form then.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_SiteListAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_SiteListAdapter(connection, null);
        }
        
        /// <summary>
        /// Every command gets the same connection and transaction, so Fill and Update both run
        /// inside the caller's transaction when one is given. Parameter source columns name
        /// DataTable columns, so a table passed to Update needs Pkey, ListName, ListDescription,
        /// Created and LastModified columns.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_SiteListAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // There is no WHERE clause, so Fill loads every row of tblSecurity_SiteList.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [ListName], [ListDescription], [Created], [LastModified] FROM tblSecurity_SiteList";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert keyed on Pkey. When the Pkey is already stored, every other column is
            // rewritten, Created included. A row added in the DataTable with a stored Pkey
            // therefore replaces that row's values instead of adding a second row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_SiteList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_SiteList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_SiteList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            // The text matches the insert text, so a modified row whose Pkey has since been
            // removed from the database is inserted again. Either branch touches one row, so this
            // command never reports zero rows affected.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_SiteList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_SiteList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_SiteList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These parameters read current row values. If Pkey itself is edited in the DataTable,
            // the new Pkey is looked up and inserted when absent, and the row stored under the old
            // Pkey is left in place.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            // The delete matches on Pkey alone, with no check of other columns. When no row
            // matches, zero rows are affected, and SqlDataAdapter.Update reports that as a
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_SiteList] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }

        /// <summary>
        /// The connection made by the parameterless factory is disposed when the update returns or
        /// throws. No transaction is used, so if one row fails, the rows written before it stay in
        /// the database.
        /// </summary>
        public static void Update_tblSecurity_SiteList(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_SiteListAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_SiteList(table, adapter);
            }
        }

        /// <summary>
        /// Commands are enlisted in the caller's transaction, so all row changes commit or roll
        /// back together with the caller's other work. Nothing is disposed here.
        /// </summary>
        public static void Update_tblSecurity_SiteList(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_SiteListAdapter(connection, transaction);
            Update_tblSecurity_SiteList(table, adapter);
        }

        /// <summary>
        /// Takes any adapter whose commands fit this table's columns, such as one from
        /// Get_tblSecurity_SiteListAdapter kept for reuse.
        /// </summary>
        public static void Update_tblSecurity_SiteList(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

     
        /// <summary>
        /// The caller owns the new connection and must dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_SiteList_MembersAdapter()
        {
            return Get_tblSecurity_SiteList_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Forwards with no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_SiteList_MembersAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_SiteList_MembersAdapter(connection, null);
        }
        
        /// <summary>
        /// In this membership table, rows are identified by the FKSite and FKSiteList pair, not by
        /// Pkey. Pkey is an ordinary column that the upsert writes like the dates and names.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_SiteList_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKSite], [FKSiteList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_SiteList_Members";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert keyed on the pair. For example, if a row (S1, L1) is added while (S1, L1) is
            // already stored, the UPDATE branch overwrites that row's Pkey, CreatedOn, ModifiedOn,
            // CreatedBy and ModifiedBy instead of inserting.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKSite] , [FKSiteList] FROM [tblSecurity_SiteList_Members] WHERE [FKSite] = @FKSite AND [FKSiteList] = @FKSiteList) UPDATE [tblSecurity_SiteList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKSite] = @FKSite AND [FKSiteList] = @FKSiteList ELSE INSERT INTO [tblSecurity_SiteList_Members] ([FKSite], [FKSiteList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKSite, @FKSiteList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSiteList", SqlDbType.UniqueIdentifier, 16, "FKSiteList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Same upsert text as the insert, keyed on the FKSite and FKSiteList pair. A row whose
            // FKSite or FKSiteList has been edited in the table is written under the new pair. The
            // row stored under the old pair is deleted first, matched on the original values.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_SiteList_Members] WHERE [FKSite] = @Original_FKSite AND [FKSiteList] = @Original_FKSiteList AND NOT ([FKSite] = @FKSite AND [FKSiteList] = @FKSiteList); IF EXISTS(SELECT [FKSite] , [FKSiteList] FROM [tblSecurity_SiteList_Members] WHERE [FKSite] = @FKSite AND [FKSiteList] = @FKSiteList) UPDATE [tblSecurity_SiteList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKSite] = @FKSite AND [FKSiteList] = @FKSiteList ELSE INSERT INTO [tblSecurity_SiteList_Members] ([FKSite], [FKSiteList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKSite, @FKSiteList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSiteList", SqlDbType.UniqueIdentifier, 16, "FKSiteList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The two Original parameters read the values the row had when it was loaded or last
            // accepted, and the rest read current values. Example: a row loaded as (S1, L1) and
            // edited to (S2, L1) deletes (S1, L1), then upserts (S2, L1). If (S2, L1) is already
            // stored it is overwritten, which leaves one row. When the pair is unedited, the NOT
            // clause is false, the DELETE matches nothing and only the upsert runs.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKSiteList", SqlDbType.UniqueIdentifier, 16, "FKSiteList")).SourceVersion = DataRowVersion.Original;
            // The delete matches the pair alone. A pair no longer stored affects zero rows, which
            // the adapter reports as a concurrency error.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_SiteList_Members] WHERE [FKSite] = @FKSite AND [FKSiteList] = @FKSiteList";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSiteList", SqlDbType.UniqueIdentifier, 16, "FKSiteList"));
            return adapter;
        }

        /// <summary>
        /// Disposes the connection and adapter made by the parameterless factory. With no
        /// transaction, rows written before a failing row stay written.
        /// </summary>
        public static void Update_tblSecurity_SiteList_Members(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_SiteList_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_SiteList_Members(table, adapter);
            }
        }

        /// <summary>
        /// Runs in the caller's transaction, so the delete-then-upsert of an edited pair commits or
        /// rolls back with everything else.
        /// </summary>
        public static void Update_tblSecurity_SiteList_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_SiteList_MembersAdapter(connection, transaction);
            Update_tblSecurity_SiteList_Members(table, adapter);
        }

        /// <summary>
        /// A reused adapter is fine as long as it carries the Original parameters; without them the
        /// update text's DELETE has no old pair to match.
        /// </summary>
        public static void Update_tblSecurity_SiteList_Members(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

       
        /// <summary>
        /// The caller owns the new connection and must dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_UserListAdapter()
        {
            return Get_tblSecurity_UserListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Forwards with no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_UserListAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_UserListAdapter(connection, null);
        }
        
        /// <summary>
        /// The same layout as the site list adapter, with an FKSite column added to every select,
        /// insert and update. A table passed to Update therefore needs an FKSite column as well.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_UserListAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // There is no filter, so Fill loads the user lists of every site.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite] FROM tblSecurity_UserList";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // The upsert keyed on Pkey also rewrites FKSite, so changing a list's FKSite in the
            // DataTable moves it to another site in place.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_UserList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_UserList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_UserList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // The text matches the insert text, so a modified row whose Pkey is gone from the
            // database is recreated rather than failing.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_UserList] WHERE [Pkey] = @Pkey) UPDATE [tblSecurity_UserList] SET [ListName] = @ListName, [ListDescription] = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_UserList] ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VALUES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListName", SqlDbType.NVarChar, 50, "ListName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ListDescription", SqlDbType.NVarChar, 50, "ListDescription"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", SqlDbType.DateTime, 8, "Created"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Matches on Pkey only. A missing row affects zero rows and raises a concurrency error
            // from Update.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_UserList] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }

        /// <summary>
        /// Same ownership as the site list overload: the created connection is disposed on return
        /// or on an exception.
        /// </summary>
        public static void Update_tblSecurity_UserList(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_UserListAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_UserList(table, adapter);
            }
        }

        /// <summary>
        /// Enlists the commands in the caller's transaction and leaves the connection and
        /// transaction open.
        /// </summary>
        public static void Update_tblSecurity_UserList(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_UserListAdapter(connection, transaction);
            Update_tblSecurity_UserList(table, adapter);
        }

        /// <summary>
        /// Sends pending changes through whichever adapter is passed.
        /// </summary>
        public static void Update_tblSecurity_UserList(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

       
        /// <summary>
        /// The caller owns the new connection and must dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_UserList_MembersAdapter()
        {
            return Get_tblSecurity_UserList_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Forwards with no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_UserList_MembersAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_UserList_MembersAdapter(connection, null);
        }
        
        /// <summary>
        /// Mirrors the site membership adapter, with rows identified by the FKUser and FKUserList
        /// pair and Pkey written as an ordinary column.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_UserList_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKUser], [FKUserList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_UserList_Members";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert keyed on the FKUser and FKUserList pair. An added pair that is already stored
            // overwrites the stored row's other columns.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKUser] , [FKUserList] FROM [tblSecurity_UserList_Members] WHERE [FKUser] = @FKUser AND [FKUserList] = @FKUserList) UPDATE [tblSecurity_UserList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKUser] = @FKUser AND [FKUserList] = @FKUserList ELSE INSERT INTO [tblSecurity_UserList_Members] ([FKUser], [FKUserList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKUser, @FKUserList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKUserList", SqlDbType.UniqueIdentifier, 16, "FKUserList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Delete-then-upsert: a row loaded as (U1, L1) and edited to (U1, L2) removes (U1,
            // L1), then updates or inserts (U1, L2). When the pair is unchanged, the DELETE
            // matches nothing.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_UserList_Members] WHERE [FKUser] = @Original_FKUser AND [FKUserList] = @Original_FKUserList AND NOT ([FKUser] = @FKUser AND [FKUserList] = @FKUserList); IF EXISTS(SELECT [FKUser] , [FKUserList] FROM [tblSecurity_UserList_Members] WHERE [FKUser] = @FKUser AND [FKUserList] = @FKUserList) UPDATE [tblSecurity_UserList_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKUser] = @FKUser AND [FKUserList] = @FKUserList ELSE INSERT INTO [tblSecurity_UserList_Members] ([FKUser], [FKUserList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKUser, @FKUserList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKUserList", SqlDbType.UniqueIdentifier, 16, "FKUserList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // These read the row's original pair, which the DELETE in the update text needs in
            // order to find the row as it is stored before the edit.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKUserList", SqlDbType.UniqueIdentifier, 16, "FKUserList")).SourceVersion = DataRowVersion.Original;
            // The delete matches the pair alone. A pair no longer stored yields zero affected rows
            // and a concurrency error.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_UserList_Members] WHERE [FKUser] = @FKUser AND [FKUserList] = @FKUserList";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKUserList", SqlDbType.UniqueIdentifier, 16, "FKUserList"));
            return adapter;
        }

        /// <summary>
        /// Disposes the connection it creates. Rows already written stay written if a later row
        /// fails.
        /// </summary>
        public static void Update_tblSecurity_UserList_Members(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_UserList_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_UserList_Members(table, adapter);
            }
        }

        /// <summary>
        /// Works within the caller's transaction and disposes nothing.
        /// </summary>
        public static void Update_tblSecurity_UserList_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_UserList_MembersAdapter(connection, transaction);
            Update_tblSecurity_UserList_Members(table, adapter);
        }

        /// <summary>
        /// Sends pending changes through the given adapter, which must carry the Original
        /// parameters for edited pairs.
        /// </summary>
        public static void Update_tblSecurity_UserList_Members(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

       
        /// <summary>
        /// Gives the service registration adapter a new connection. Whoever calls this must dispose
        /// that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblServiceRegistrationAdapter()
        {
            return Get_tblServiceRegistrationAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Forwards with no transaction. If the connection has a pending local transaction, use the
        /// overload that takes one.
        /// </summary>
        public static SqlDataAdapter Get_tblServiceRegistrationAdapter(SqlConnection connection)
        {
            return Get_tblServiceRegistrationAdapter(connection, null);
        }
    }
}
