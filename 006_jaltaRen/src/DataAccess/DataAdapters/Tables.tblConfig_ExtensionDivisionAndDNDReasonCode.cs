/*
 * Builds SqlDataAdapter objects that map DataTable rows to SQL for extension divisions,
 * division-group memberships, device-list memberships and DND reason codes, and saves changed rows
 * through them. For each table, the Get_...Adapter overloads lead into a (connection, transaction)
 * version that puts all four commands on the same connection and transaction. The Update_...
 * overloads lead into a (table, adapter) version that calls adapter.Update. The one-argument
 * Update overloads take the adapter from the parameterless getter and dispose the adapter and its
 * connection afterwards, while the (connection, transaction) overloads leave both to the caller.
 * Each insert command is written as an upsert, so an Added row whose key is already stored updates
 * that row instead of adding another copy.
 */
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography.X509Certificates;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial  class Tables
    {
        /// <summary>
        /// Builds the adapter for tblConfig_ExtensionDivision, with Pkey as the row key. The
        /// connection is attached but not opened. adapter.Update opens a closed connection and
        /// closes it again. A non-null transaction needs the caller to have opened the connection
        /// and begun the transaction on it, or SqlCommand throws when a command runs. Each
        /// parameter reads its value from the DataTable column named in its fourth argument, so the
        /// table passed to Update needs Pkey, Name, Reporting, CreatedOn, CreatedBy, ModifiedOn,
        /// ModifiedBy and FKSite columns.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionDivisionAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands are created first so that the property setters below never find a
            // null command.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            
            // Only Fill runs this query, and Update never does. The one-argument Update overload
            // still reaches the shared connection through SelectCommand.Connection. There is no
            // WHERE clause, so Fill loads every row in the table.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSite] FROM tblConfig_ExtensionDivision";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
            
            // Added rows run this text. If a row with the same Pkey is stored, every other column
            // is overwritten; otherwise a new row is inserted. For example, re-adding a row with a
            // stored Pkey and Name "Sales" changes that row's Name to "Sales" rather than adding a
            // second row with that Pkey. CreatedOn and CreatedBy are overwritten too, so the
            // DataTable's creation details replace the stored ones.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ExtensionDivision] WHERE [Pkey] = @Pkey)     UPDATE [tblConfig_ExtensionDivision] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE     INSERT INTO [tblConfig_ExtensionDivision] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // SourceVersion is left at its default, so values come from the row's current version.
            // The size argument only caps variable-length types; for UniqueIdentifier and DateTime
            // it is ignored.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // An NVarChar parameter sends at most its Size in characters, so a Name longer than 50
            // characters reaches the server cut to its first 50.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Modified rows run the same upsert as Added rows. A Modified row whose Pkey is no
            // longer in the table is therefore inserted again instead of updating nothing.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ExtensionDivision] WHERE [Pkey] = @Pkey)     UPDATE [tblConfig_ExtensionDivision] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE     INSERT INTO [tblConfig_ExtensionDivision] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Deleted rows have no current version, so the adapter binds @Pkey from the row's
            // original values. If no stored row matches, zero records are affected and Update
            // raises DBConcurrencyException at that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ExtensionDivision] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            return adapter;
        }
        /// <summary>
        /// Saves the table's changes through the adapter from the parameterless getter. Afterwards
        /// it disposes the adapter and the connection that adapter holds.
        /// </summary>
        public static void Update_tblConfig_ExtensionDivision(System.Data.DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionDivisionAdapter();
            // The nested using blocks dispose the adapter first and then its connection. Both are
            // disposed even when Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_ExtensionDivision(table, adapter);
            }
        }
        /// <summary>
        /// Uses the caller's connection and transaction, so these rows commit or roll back together
        /// with the rest of the caller's work in that transaction. Nothing is disposed here: the
        /// caller keeps the connection, and the adapter built here is not disposed.
        /// </summary>
        public static void Update_tblConfig_ExtensionDivision(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionDivisionAdapter(connection, transaction);
            Update_tblConfig_ExtensionDivision(table, adapter);
        }
        /// <summary>
        /// Works with any adapter, so the adapter passed in decides which table's commands run.
        /// Rows are sent by RowState: Added rows to InsertCommand, Modified rows to UpdateCommand,
        /// Deleted rows to DeleteCommand, and unchanged rows are skipped. Each row's changes are
        /// accepted once its command succeeds, so calling this again with the same table sends
        /// nothing. The row count Update returns is discarded.
        /// </summary>
        public static void Update_tblConfig_ExtensionDivision(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new SqlConnection from ConnectionUtilty.GetConnectionString() with no
        /// transaction. Whoever takes the adapter owns that connection and must dispose it, as the
        /// one-argument Update overload does.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExtensionGroupDivisionMembersAdapter()
        {
            return (Get_tblConfig_ExtensionGroupDivisionMembersAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null));
        }
        /// <summary>
        /// Passing null leaves every command outside any transaction, so each row commits on the
        /// given connection as soon as it is sent.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExtensionGroupDivisionMembersAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return (Get_tblConfig_ExtensionGroupDivisionMembersAdapter(connection, null));
        }
        /// <summary>
        /// Builds the adapter for the membership table, whose rows are found by the pair of
        /// FKExtensionDivision and FKExtensionGroup rather than by a single key. The DataTable
        /// needs columns with exactly those two names. As in the other builders, the connection is
        /// attached unopened and all four commands share the given transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_ExtensionGroupDivisionMembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Loads every membership pair with no filter. Update never runs this query.
            adapter.SelectCommand.CommandText = "SELECT [FKExtensionDivision], [FKExtensionGroup] FROM tblConfig_ExtensionGroupDivisionMembers";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // The UPDATE branch sets both columns to the values it matched on, so when the pair is
            // already stored nothing changes and the Added row is still accepted. For example,
            // adding (D1, G1) twice leaves a single stored row.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKExtensionDivision] , [FKExtensionGroup] FROM [tblConfig_ExtensionGroupDivisionMembers] WHERE [FKExtensionDivision] = @FKExtensionDivision AND [FKExtensionGroup] = @FKExtensionGroup) UPDATE [tblConfig_ExtensionGroupDivisionMembers] SET [FKExtensionDivision] = @FKExtensionDivision, [FKExtensionGroup] = @FKExtensionGroup WHERE [FKExtensionDivision] = @FKExtensionDivision AND [FKExtensionGroup] = @FKExtensionGroup ELSE INSERT INTO [tblConfig_ExtensionGroupDivisionMembers] ([FKExtensionDivision], [FKExtensionGroup]) VALUES (@FKExtensionDivision, @FKExtensionGroup);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Insert parameters read the current row values, which are the only values an Added
            // row has.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            // A Modified row that changes either key column is looked up by its new values,
            // because the parameters take the current row version. The old pair is deleted first,
            // and the new pair is inserted unless it already exists.
            adapter.UpdateCommand.CommandText = @"DELETE FROM [tblConfig_ExtensionGroupDivisionMembers] WHERE [FKExtensionDivision] = @Original_FKExtensionDivision AND [FKExtensionGroup] = @Original_FKExtensionGroup AND NOT ([FKExtensionDivision] = @FKExtensionDivision AND [FKExtensionGroup] = @FKExtensionGroup); IF EXISTS(SELECT [FKExtensionDivision] , [FKExtensionGroup] FROM [tblConfig_ExtensionGroupDivisionMembers] WHERE [FKExtensionDivision] = @FKExtensionDivision AND [FKExtensionGroup] = @FKExtensionGroup) UPDATE [tblConfig_ExtensionGroupDivisionMembers] SET [FKExtensionDivision] = @FKExtensionDivision, [FKExtensionGroup] = @FKExtensionGroup WHERE [FKExtensionDivision] = @FKExtensionDivision AND [FKExtensionGroup] = @FKExtensionGroup ELSE INSERT INTO [tblConfig_ExtensionGroupDivisionMembers] ([FKExtensionDivision], [FKExtensionGroup]) VALUES (@FKExtensionDivision, @FKExtensionGroup);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            // Only the DELETE reads these Original parameters. For example, a row loaded as (D1,
            // G1) and edited to (D1, G2) deletes (D1, G1), because that pair differs from the new
            // one, and then inserts (D1, G2) if it is absent. If a row is marked Modified with
            // both keys unchanged, the NOT clause excludes the stored row, so nothing is deleted
            // and the upsert rewrites the same pair.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup")).SourceVersion = System.Data.DataRowVersion.Original;
            // Both columns must match, so only that one pair is removed and the division's other
            // group memberships stay.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ExtensionGroupDivisionMembers] WHERE [FKExtensionDivision] = @FKExtensionDivision AND [FKExtensionGroup] = @FKExtensionGroup";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            return (adapter);
        }
        /// <summary>
        /// The parameterless getter supplies a new connection with no transaction, so each row
        /// commits as it is sent. A failure partway through leaves the earlier rows saved. The
        /// adapter and connection are disposed even when Update throws.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroupDivisionMembers(System.Data.DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionGroupDivisionMembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_ExtensionGroupDivisionMembers(table, adapter);
            }
        }
        /// <summary>
        /// Joins the caller's transaction. The caller opens the connection, commits or rolls back,
        /// and disposes it.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroupDivisionMembers(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionGroupDivisionMembersAdapter(connection, transaction);
            Update_tblConfig_ExtensionGroupDivisionMembers(table, adapter);
        }
        /// <summary>
        /// Sends Added, Modified and Deleted rows to the membership commands built above; unchanged
        /// rows send nothing.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroupDivisionMembers(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new connection from ConnectionUtilty.GetConnectionString() with no
        /// transaction, and the caller owns that connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_ExtensionDivision_MembersAdapter()
        {
            return (Get_tblSecurity_DeviceList_ExtensionDivision_MembersAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null));
        }
        /// <summary>
        /// A null transaction means the commands run outside any transaction on the supplied
        /// connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_ExtensionDivision_MembersAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return (Get_tblSecurity_DeviceList_ExtensionDivision_MembersAdapter(connection, null));
        }
        /// <summary>
        /// Builds the adapter for device-list membership rows, which are matched on the pair of
        /// FKDeviceList and FKExtensionDivision. Pkey is treated as an ordinary value column. It is
        /// written on insert and overwritten on update, but it is never used to find a row, delete
        /// included.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_DeviceList_ExtensionDivision_MembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The column order here differs from the command parameters, which does not matter to
            // Update because it binds values by the SourceColumn names.
            adapter.SelectCommand.CommandText = "SELECT [FKDeviceList], [FKExtensionDivision], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_ExtensionDivision_Members";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // When the pair is already stored, Pkey, both timestamps and both user columns are
            // replaced with the row's values, and only the two key columns stay as they were. For
            // example, adding (L1, X1) with Pkey K2 over a stored (L1, X1) with Pkey K1 leaves one
            // row, whose Pkey is K2.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [FKDeviceList] , [FKExtensionDivision] FROM [tblSecurity_DeviceList_ExtensionDivision_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKExtensionDivision] = @FKExtensionDivision) UPDATE [tblSecurity_DeviceList_ExtensionDivision_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKExtensionDivision] = @FKExtensionDivision ELSE INSERT INTO [tblSecurity_DeviceList_ExtensionDivision_Members] ([FKDeviceList], [FKExtensionDivision], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKExtensionDivision, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Runs the insert text so Added and Modified rows behave the same. Changing a key
            // column on a Modified row first deletes the old pair, then inserts the new one.
            adapter.UpdateCommand.CommandText = @"DELETE FROM [tblSecurity_DeviceList_ExtensionDivision_Members] WHERE [FKDeviceList] = @Original_FKDeviceList AND [FKExtensionDivision] = @Original_FKExtensionDivision AND NOT ([FKDeviceList] = @FKDeviceList AND [FKExtensionDivision] = @FKExtensionDivision); IF EXISTS(SELECT [FKDeviceList] , [FKExtensionDivision] FROM [tblSecurity_DeviceList_ExtensionDivision_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKExtensionDivision] = @FKExtensionDivision) UPDATE [tblSecurity_DeviceList_ExtensionDivision_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKExtensionDivision] = @FKExtensionDivision ELSE INSERT INTO [tblSecurity_DeviceList_ExtensionDivision_Members] ([FKDeviceList], [FKExtensionDivision], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKExtensionDivision, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // As in the group-membership adapter, only the DELETE reads these Original values. A
            // row loaded as (L1, X1) and edited to (L2, X1) removes (L1, X1), then updates or
            // inserts (L2, X1) with the row's Pkey and audit columns. An edit that changes only
            // ModifiedOn keeps the pair, deletes nothing and overwrites the stored values.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision")).SourceVersion = System.Data.DataRowVersion.Original;
            // The stored Pkey is not consulted, so a Deleted row removes whichever stored row
            // holds its original pair.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_ExtensionDivision_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKExtensionDivision] = @FKExtensionDivision";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDeviceList", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtensionDivision", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtensionDivision"));
            return (adapter);
        }
        /// <summary>
        /// The parameterless getter gives a new connection with no transaction. The adapter and
        /// then the connection are disposed even if Update throws.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_ExtensionDivision_Members(System.Data.DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_ExtensionDivision_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_DeviceList_ExtensionDivision_Members(table, adapter);
            }
        }
        /// <summary>
        /// Runs inside the caller's transaction on the caller's connection, and closes neither of
        /// them.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_ExtensionDivision_Members(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_ExtensionDivision_MembersAdapter(connection, transaction);
            Update_tblSecurity_DeviceList_ExtensionDivision_Members(table, adapter);
        }
        /// <summary>
        /// Unchanged rows send no command; each Added, Modified or Deleted row runs exactly one.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_ExtensionDivision_Members(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
      
        /// <summary>
        /// Opens nothing yet. It creates a connection from ConnectionUtilty.GetConnectionString(),
        /// passes no transaction, and hands ownership of that connection to the caller.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNDReasonCodeAdapter()
        {
            return (Get_tblConfig_DNDReasonCodeAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null));
        }
        /// <summary>
        /// Keeps the caller's connection and runs without a transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNDReasonCodeAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return (Get_tblConfig_DNDReasonCodeAdapter(connection, null));
        }
        /// <summary>
        /// Builds the adapter for DND reason codes, keyed on Pkey like the extension division
        /// adapter. It adds two GUID columns, CreatedByClientId and ModifiedByClientId, which the
        /// DataTable must also carry.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNDReasonCodeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Selects ten columns, one for each parameter on the insert and update commands. Fill
            // loads every stored row with no filter.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_DNDReasonCode";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Uses the same Pkey upsert as the division table. An Added row whose Pkey is already
            // stored overwrites every other column, including the creation columns and both client
            // ids.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_DNDReasonCode] WHERE [Pkey] = @Pkey)     UPDATE [tblConfig_DNDReasonCode] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE     INSERT INTO [tblConfig_DNDReasonCode] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            // Reporting is capped at 2 characters here, compared with 50 in the division adapter,
            // so a value such as "ABC" is sent as "AB".
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 2, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Modified rows take the same upsert, so a Modified row whose Pkey is no longer stored
            // is inserted again.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_DNDReasonCode] WHERE [Pkey] = @Pkey)     UPDATE [tblConfig_DNDReasonCode] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE     INSERT INTO [tblConfig_DNDReasonCode] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            // Uses the same cap of 2 as the insert parameter, so Added and Modified rows store the
            // same shortened Reporting value.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 2, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Removes the reason code with the Deleted row's original Pkey. A Pkey that is no
            // longer present affects zero records, which the adapter reports as a concurrency
            // failure.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DNDReasonCode] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return (adapter);
        }
        /// <summary>
        /// Disposes the adapter and then its connection after saving, even on failure.
        /// </summary>
        public static void Update_tblConfig_DNDReasonCode(System.Data.DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_DNDReasonCodeAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_DNDReasonCode(table, adapter);
            }
        }
        /// <summary>
        /// Shares the caller's open connection and transaction, so this save commits or rolls back
        /// together with the caller's other work.
        /// </summary>
        public static void Update_tblConfig_DNDReasonCode(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_DNDReasonCodeAdapter(connection, transaction);
            Update_tblConfig_DNDReasonCode(table, adapter);
        }
        /// <summary>
        /// Sends each changed row through the matching command and marks the row unchanged once its
        /// command succeeds.
        /// </summary>
        public static void Update_tblConfig_DNDReasonCode(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }


        
        /// <summary>
        /// Passes a new connection from ConnectionUtilty.GetConnectionString() and a null
        /// transaction to the two-argument overload. The caller owns that connection and must
        /// dispose it.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_VWM_PortGroupsAdapter()
        {
            return (Get_tblConfig_VWM_PortGroupsAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null));
        }
    }
}
