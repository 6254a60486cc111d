/*
 * Builds SqlDataAdapter objects for link tables that pair a device list with a division, a DNIS
 * group, an employee group or an extension group, and pushes a DataTable's pending changes through
 * them. The getter overloads forward to one that takes a connection and a transaction and gives
 * that same connection and transaction to the select, insert, update and delete commands. The
 * Update overloads either create and dispose their own connection, join a caller's connection and
 * transaction, or use a ready adapter, and each ends in SqlDataAdapter.Update. Rows are keyed by
 * their pair of foreign key columns, and the insert and update texts are upserts on that pair, so
 * an added or modified row is written whether or not its pair already exists.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public partial class Tables
    {
        /// <summary>
        /// Builds a new adapter on every call, and all four commands share the given connection and
        /// transaction, so changes pushed through it commit or roll back together when a
        /// transaction is passed. A null transaction leaves the commands outside any transaction.
        /// The connection is not opened here: SqlDataAdapter.Update opens a closed connection and
        /// closes it again, but a connection that carries a transaction is already open.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_Division_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // The selected column names match the source columns bound below, so a DataTable
            // filled by this command can be handed back to Update without any table mappings.
            adapter.SelectCommand.CommandText = "SELECT [FKDeviceList], [FKDivision], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_Division_Members"; 
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
        
            // Upsert for Added rows: if the FKDeviceList and FKDivision pair already exists, its
            // Pkey, dates and user columns are overwritten instead of a second row being inserted.
            // Either branch affects at least one row, so Update does not report a concurrency
            // failure for an Added row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKDeviceList] , [FKDivision] FROM [tblSecurity_DeviceList_Division_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKDivision] = @FKDivision) UPDATE [tblSecurity_DeviceList_Division_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKDivision] = @FKDivision ELSE INSERT INTO [tblSecurity_DeviceList_Division_Members] ([FKDeviceList], [FKDivision], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKDivision, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);"; 
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument names the DataTable column each value is read from, using the
            // row's current version; a table without a column of that exact name makes Update fail
            // for the row.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
           
            // This is the insert command's text after a delete of the original pair, so a Modified
            // row whose pair has vanished from the table is inserted again. The statement then
            // reports one affected row, so DataAdapter.Update raises no concurrency error for it.
            // Keep both upserts identical when columns change.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_Division_Members] WHERE [FKDeviceList] = @Original_FKDeviceList AND [FKDivision] = @Original_FKDivision AND NOT ([FKDeviceList] = @FKDeviceList AND [FKDivision] = @FKDivision); IF EXISTS(SELECT [FKDeviceList] , [FKDivision] FROM [tblSecurity_DeviceList_Division_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKDivision] = @FKDivision) UPDATE [tblSecurity_DeviceList_Division_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDeviceList] = @FKDeviceList AND [FKDivision] = @FKDivision ELSE INSERT INTO [tblSecurity_DeviceList_Division_Members] ([FKDeviceList], [FKDivision], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDeviceList, @FKDivision, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);"; 
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // If the edited pair already belongs to another stored row, that row's non-key columns
            // are overwritten and the original pair is deleted, so two stored rows collapse into
            // one.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Only these two parameters read the Original row version, which is how the DELETE at
            // the head of the update text finds the pair the row was loaded with. Example: a row
            // loaded as (A, B) and edited to (A, C) deletes (A, B), finds no (A, C) and inserts
            // it; a row whose pair is unchanged deletes nothing because of the NOT clause and just
            // updates the other columns.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision")).SourceVersion = DataRowVersion.Original;

            // Matches on the key pair alone; Pkey, dates and user columns are not compared, so the
            // stored row is removed even if those columns changed since it was loaded. If the pair
            // is already gone the statement affects zero rows, and Update raises a
            // DBConcurrencyException for that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_Division_Members] WHERE [FKDeviceList] = @FKDeviceList AND [FKDivision] = @FKDivision"; 
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDivision", SqlDbType.UniqueIdentifier, 16, "FKDivision"));
            return adapter;
        }

        /// <summary>
        /// Self-contained overload: takes the adapter from the parameterless getter and disposes
        /// the adapter and its connection when done, even if Update throws. The connection is
        /// reached through SelectCommand because the getter gives every command the same one.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_Division_Members(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_Division_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_DeviceList_Division_Members(table, adapter);
            }
        }

        /// <summary>
        /// Caller-owned overload: nothing is disposed here, so the caller keeps the connection and
        /// decides when to commit or roll back the transaction, possibly after updating other
        /// tables on it.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_Division_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_Division_MembersAdapter(connection, transaction);
            Update_tblSecurity_DeviceList_Division_Members(table, adapter);
        }

        /// <summary>
        /// SqlDataAdapter.Update runs the insert, update or delete command for each Added, Modified
        /// or Deleted row and skips Unchanged ones; rows that succeed are accepted, so a second
        /// call with no new edits sends nothing. Unless ContinueUpdateOnError is set on the
        /// adapter, the first failing row throws and later rows stay pending.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_Division_Members(DataTable table, SqlDataAdapter adapter)
        {
          adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened connection from ConnectionUtilty's connection string with no
        /// transaction; whoever calls this owns that connection and must dispose it, as the
        /// single-argument Update overload does through SelectCommand.Connection.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_DNISGroup_MembersAdapter()
        {
            return Get_tblSecurity_DeviceList_DNISGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the given connection with no transaction; its lifetime stays with the caller.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_DNISGroup_MembersAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_DeviceList_DNISGroup_MembersAdapter(connection, null);
        }

        /// <summary>
        /// Same layout as the division adapter, but keyed by the FKDNISGroup and FKDeviceList pair,
        /// with FKDNISGroup listed first in the select, insert and parameter lists.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_DNISGroup_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            adapter.SelectCommand.CommandText = "SELECT [FKDNISGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_DNISGroup_Members"; 
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
        
            // Upsert for Added rows on the FKDNISGroup and FKDeviceList pair; an existing pair
            // gets its Pkey, dates and user columns overwritten, so adding the same pair twice
            // leaves one stored row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKDNISGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_DNISGroup_Members] WHERE [FKDNISGroup] = @FKDNISGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_DNISGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDNISGroup] = @FKDNISGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_DNISGroup_Members] ([FKDNISGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDNISGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);"; 
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDNISGroup", SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
           
            // For Modified rows: the original pair is removed only when the key changed, then the
            // current values are upserted with the same text as the insert command, so column
            // changes must go into both.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_DNISGroup_Members] WHERE [FKDNISGroup] = @Original_FKDNISGroup AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKDNISGroup] = @FKDNISGroup AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKDNISGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_DNISGroup_Members] WHERE [FKDNISGroup] = @FKDNISGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_DNISGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKDNISGroup] = @FKDNISGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_DNISGroup_Members] ([FKDNISGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKDNISGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);"; 
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDNISGroup", SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The Original_ parameters take the key the row was loaded or last accepted with;
            // without SourceVersion set to Original they would carry the edited key, the NOT
            // clause would always be false, and the DELETE would never remove the old pair.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDNISGroup", SqlDbType.UniqueIdentifier, 16, "FKDNISGroup")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = DataRowVersion.Original;

            // Removes exactly the stored pair; a pair already removed leaves zero affected rows,
            // which Update reports as a DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_DNISGroup_Members] WHERE [FKDNISGroup] = @FKDNISGroup AND [FKDeviceList] = @FKDeviceList"; 
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDNISGroup", SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            return adapter;
        }

        /// <summary>
        /// Owns its connection: the getter creates one, and the two using blocks release the
        /// adapter and then that connection when Update returns or throws.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_DNISGroup_Members(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_DNISGroup_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_DeviceList_DNISGroup_Members(table, adapter);
            }
        }

        /// <summary>
        /// Joins the caller's connection and transaction, so this table's changes commit or roll
        /// back with whatever else runs in that transaction; nothing is disposed here.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_DNISGroup_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_DNISGroup_MembersAdapter(connection, transaction);
            Update_tblSecurity_DeviceList_DNISGroup_Members(table, adapter);
        }

        /// <summary>
        /// Lets a caller reuse one adapter across several Update calls; with ContinueUpdateOnError
        /// left unset, the first failing row throws and later rows keep their pending state.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_DNISGroup_Members(DataTable table, SqlDataAdapter adapter)
        {
          adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened connection and passes a null transaction; the caller must
        /// dispose the connection, which the single-argument Update overload does.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_EmployeeGroup_MembersAdapter()
        {
            return Get_tblSecurity_DeviceList_EmployeeGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Reuses the caller's connection with no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_EmployeeGroup_MembersAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_DeviceList_EmployeeGroup_MembersAdapter(connection, null);
        }

        /// <summary>
        /// Adapter for the FKEmployeeGroup and FKDeviceList pair, built the same way: one
        /// connection and transaction on all four commands, upserting insert and update texts, and
        /// a delete by the pair.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_EmployeeGroup_MembersAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // The column order here does not matter to the commands, since each parameter binds to
            // its source column by name.
            adapter.SelectCommand.CommandText = "SELECT [FKEmployeeGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy] FROM tblSecurity_DeviceList_EmployeeGroup_Members"; 
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
        
            // The insert and update texts are one upsert on the FKEmployeeGroup and FKDeviceList
            // pair. Both upserts must stay identical.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKEmployeeGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_EmployeeGroup_Members] WHERE [FKEmployeeGroup] = @FKEmployeeGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_EmployeeGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKEmployeeGroup] = @FKEmployeeGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_EmployeeGroup_Members] ([FKEmployeeGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKEmployeeGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);"; 
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
           
            // For Modified rows: the DELETE of the original pair runs only when the pair changed,
            // then the same upsert as the insert runs. Example: (G1, D1) edited to (G2, D1)
            // removes (G1, D1) and, if (G2, D1) is absent, inserts it with the row's current Pkey,
            // dates and user columns.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_EmployeeGroup_Members] WHERE [FKEmployeeGroup] = @Original_FKEmployeeGroup AND [FKDeviceList] = @Original_FKDeviceList AND NOT ([FKEmployeeGroup] = @FKEmployeeGroup AND [FKDeviceList] = @FKDeviceList); IF EXISTS(SELECT [FKEmployeeGroup] , [FKDeviceList] FROM [tblSecurity_DeviceList_EmployeeGroup_Members] WHERE [FKEmployeeGroup] = @FKEmployeeGroup AND [FKDeviceList] = @FKDeviceList) UPDATE [tblSecurity_DeviceList_EmployeeGroup_Members] SET [Pkey] = @Pkey, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy WHERE [FKEmployeeGroup] = @FKEmployeeGroup AND [FKDeviceList] = @FKDeviceList ELSE INSERT INTO [tblSecurity_DeviceList_EmployeeGroup_Members] ([FKEmployeeGroup], [FKDeviceList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [ModifiedBy]) VALUES (@FKEmployeeGroup, @FKDeviceList, @Pkey, @CreatedOn, @ModifiedOn, @CreatedBy, @ModifiedBy);"; 
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // These two read DataRowVersion.Original so the DELETE targets the pair as loaded; the
            // other seven update parameters read the current version.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList")).SourceVersion = DataRowVersion.Original;

            // Deletes by pair only, so the row is removed even if its other columns changed in the
            // database since it was loaded; zero affected rows make Update raise a
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_DeviceList_EmployeeGroup_Members] WHERE [FKEmployeeGroup] = @FKEmployeeGroup AND [FKDeviceList] = @FKDeviceList"; 
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKEmployeeGroup", SqlDbType.UniqueIdentifier, 16, "FKEmployeeGroup"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKDeviceList", SqlDbType.UniqueIdentifier, 16, "FKDeviceList"));
            return adapter;
        }

        /// <summary>
        /// Self-owned overload: the connection made by the parameterless getter is disposed with
        /// the adapter once Update returns or throws.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_EmployeeGroup_Members(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_EmployeeGroup_MembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblSecurity_DeviceList_EmployeeGroup_Members(table, adapter);
            }
        }

        /// <summary>
        /// Runs inside the caller's transaction and leaves the connection and the transaction for
        /// the caller to finish.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_EmployeeGroup_Members(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblSecurity_DeviceList_EmployeeGroup_MembersAdapter(connection, transaction);
            Update_tblSecurity_DeviceList_EmployeeGroup_Members(table, adapter);
        }

        /// <summary>
        /// Pass-through so one adapter can be reused; rows accepted by an earlier call are
        /// Unchanged and are not sent again.
        /// </summary>
        public static void Update_tblSecurity_DeviceList_EmployeeGroup_Members(DataTable table, SqlDataAdapter adapter)
        {
          adapter.Update(table);
        }

        /// <summary>
        /// Builds a new connection from ConnectionUtilty's connection string and passes a null
        /// transaction; whoever calls this must dispose that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter()
        {
            return Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Reuses the caller's connection with no transaction and leaves its lifetime to the
        /// caller.
        /// </summary>
        public static SqlDataAdapter Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter(SqlConnection connection)
        {
            return Get_tblSecurity_DeviceList_ExtensionGroup_MembersAdapter(connection, null);
        }
    }
}
