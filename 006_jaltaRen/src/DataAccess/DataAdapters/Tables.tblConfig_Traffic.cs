using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    /// <summary>
    /// Represents a set of methods for updating the specified table.
    /// </summary>
    public partial class Tables
    {
        #region tblConfig_Traffic_AttendantGroup SqlDataAdapter - Automatically Generated Code
        /// <summary>
        /// Constructs a new SqlDataAdapter instance.
        /// </summary>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_AttendantGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Every command on this adapter shares the supplied connection and transaction. A
            // transaction passed here must belong to that same connection. If the connection has a
            // pending transaction and the transaction is null, SqlClient throws
            // InvalidOperationException when a command runs.
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // The select has no WHERE clause, so Fill loads every row in the table. The column
            // names here become the DataTable column names. Every parameter below binds to a row
            // column by that same name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite] FROM tblConfig_Traffic_AttendantGroup";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // The insert command is an upsert. If a row in the Added state has a Pkey that already
            // exists, the existing database row is overwritten instead of failing with a duplicate
            // key error. Either branch affects exactly one row, so Update never raises a
            // concurrency error for added rows.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_AttendantGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_AttendantGroup] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_AttendantGroup] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter's source column must match a DataTable column name exactly. If a
            // column is renamed on one side only, Update fails when it binds values for that row.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For NVarChar, the size sets how many characters are sent. A longer string is cut to
            // that length, so a 60-character Reporting value is stored as its first 50 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            // SQL Server datetime covers only the years 1753 to 9999. A row holding
            // DateTime.MinValue makes the command fail. Values are stored to about a third of a
            // millisecond, so read-back times may differ slightly from the ones written.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            // CreatedOn and CreatedBy are written from the row on every upsert, not only on the
            // first insert. A row whose values differ from the stored ones replaces the original
            // creation details.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // The update text is the same as the insert text. A Modified row whose Pkey was
            // deleted from the database in the meantime is inserted again rather than reported as
            // a concurrency conflict. There is no check on LastModified, so the last writer wins.
            // If the column list changes, both strings must change together.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_AttendantGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_AttendantGroup] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_AttendantGroup] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // Modified rows bind their current values. Pkey is taken from the current version, so
            // a row whose key was changed in memory updates or inserts under the new key, and the
            // old key's row is left untouched.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // The delete matches on Pkey alone, with no check of the other columns. If the key is
            // already gone, zero rows are affected, and DataAdapter.Update treats that as a
            // concurrency violation and throws DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Traffic_AttendantGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            // For deleted rows, the adapter reads the original row version. This parameter
            // therefore takes the key as it was when the row was loaded or last accepted.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The connection is not opened here. Fill and Update open a closed connection and
            // close it again afterwards. An open connection is left open.
            return adapter;
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance and invokes the Update method.
        /// </summary>
        /// <param name="table">The DataTable to be used for updating, not null.</param>
        public static void Update_tblConfig_Traffic_AttendantGroup(DataTable table)
        {
            // The adapter built here is not disposed by this method.
            SqlDataAdapter adapter = Get_tblConfig_Traffic_AttendantGroupAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Traffic_AttendantGroup(table, adapter);
            }
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance using the supplied SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable to be updated, not null.</param>
        /// <param name="connection">The SqlConnection to be used for updating, not null.</param>
        /// <param name="transaction">The SqlTransaction to be used for updating, may be null.</param>
        public static void Update_tblConfig_Traffic_AttendantGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_Traffic_AttendantGroupAdapter(connection, transaction);
            Update_tblConfig_Traffic_AttendantGroup(table, adapter);
        }

        /// <summary>
        /// Invokes the Update method of the supplied SqlDataAdapter instance using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable to be updated, not null.</param>
        /// <param name="adapter">The SqlDataAdapter to be used for updating, not null.</param>
        public static void Update_tblConfig_Traffic_AttendantGroup(DataTable table, SqlDataAdapter adapter)
        {
            // Rows are sent one at a time in table order, and each row's changes are accepted
            // after it succeeds. If a row fails part way through, the earlier rows are already
            // written unless the caller's transaction is rolled back. Those earlier rows also no
            // longer show as changed in the table. Rows with no pending changes send nothing.
            adapter.Update(table);
        }
        #endregion tblConfig_Traffic_AttendantGroup SqlDataAdapter - Automatically Generated Code


        #region tblConfig_Traffic_DTMFGroup SqlDataAdapter - Automatically Generated Code
        /// <summary>
        /// Invokes the Get_tblConfig_Traffic_DTMFGroupAdapter method with a new SqlConnection instance and no SqlTransaction instance.
        /// </summary>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_DTMFGroupAdapter()
        {
            // Each call creates a new connection from the shared connection string, and no
            // transaction is used. Each row written through this adapter therefore commits on its
            // own.
            return Get_tblConfig_Traffic_DTMFGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Invokes the Get_tblConfig_Traffic_DTMFGroupAdapter method with the specified SqlConnection instance and no SqlTransaction instance.
        /// </summary>
        /// <param name="connection">The SqlConnection to be used for selecting, not null.</param>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_DTMFGroupAdapter(SqlConnection connection)
        {
            // A null transaction is only valid while the connection has no transaction pending.
            return Get_tblConfig_Traffic_DTMFGroupAdapter(connection, null);
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance.
        /// </summary>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_DTMFGroupAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Same shape as the attendant group adapter: same columns, sizes and upsert text,
            // against the DTMF group table.
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // With no filter, every DTMF group row is loaded.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite] FROM tblConfig_Traffic_DTMFGroup";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // An upsert, so an Added row with an existing Pkey overwrites that row, and an insert
            // never reports a duplicate key.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_DTMFGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_DTMFGroup] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_DTMFGroup] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // Identical to the insert text. A Modified row that was deleted in the database is
            // recreated, and there is no LastModified check, so the last writer wins.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_DTMFGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_DTMFGroup] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_DTMFGroup] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            // CreatedOn and CreatedBy are overwritten from the row on every update.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // This delete matches only on Pkey. If the key is already missing, zero rows are
            // affected and DBConcurrencyException is raised.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Traffic_DTMFGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance and invokes the Update method.
        /// </summary>
        /// <param name="table">The DataTable to be used for updating, not null.</param>
        public static void Update_tblConfig_Traffic_DTMFGroup(DataTable table)
        {
            // Uses a new connection and no transaction, so each row commits on its own as it is
            // sent.
            SqlDataAdapter adapter = Get_tblConfig_Traffic_DTMFGroupAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Traffic_DTMFGroup(table, adapter);
            }
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance using the supplied SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable to be updated, not null.</param>
        /// <param name="connection">The SqlConnection to be used for updating, not null.</param>
        /// <param name="transaction">The SqlTransaction to be used for updating, may be null.</param>
        public static void Update_tblConfig_Traffic_DTMFGroup(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_Traffic_DTMFGroupAdapter(connection, transaction);
            Update_tblConfig_Traffic_DTMFGroup(table, adapter);
        }

        /// <summary>
        /// Invokes the Update method of the supplied SqlDataAdapter instance using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable to be updated, not null.</param>
        /// <param name="adapter">The SqlDataAdapter to be used for updating, not null.</param>
        public static void Update_tblConfig_Traffic_DTMFGroup(DataTable table, SqlDataAdapter adapter)
        {
            // If a row fails, rows sent before it stay written unless an enclosing transaction is
            // rolled back, and their changes are already accepted in the table.
            adapter.Update(table);
        }
        #endregion tblConfig_Traffic_DTMFGroup SqlDataAdapter - Automatically Generated Code


        #region tblConfig_Traffic_Route SqlDataAdapter - Automatically Generated Code
        /// <summary>
        /// Invokes the Get_tblConfig_Traffic_RouteAdapter method with a new SqlConnection instance and no SqlTransaction instance.
        /// </summary>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_RouteAdapter()
        {
            // A new connection is made on each call, and no transaction is involved.
            return Get_tblConfig_Traffic_RouteAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Invokes the Get_tblConfig_Traffic_RouteAdapter method with the specified SqlConnection instance and no SqlTransaction instance.
        /// </summary>
        /// <param name="connection">The SqlConnection to be used for selecting, not null.</param>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_RouteAdapter(SqlConnection connection)
        {
            return Get_tblConfig_Traffic_RouteAdapter(connection, null);
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance.
        /// </summary>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_RouteAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Same column set and upsert pattern as the group adapters, applied to the route
            // table.
            SqlDataAdapter adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Loads every route row, because there is no WHERE clause.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite] FROM tblConfig_Traffic_Route";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // An Added row whose Pkey already exists updates that row in place instead of failing.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_Route] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_Route] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_Route] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // A Modified row that no longer exists in the database is inserted again. Values are
            // not compared, so concurrent edits are overwritten.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_Route] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_Route] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_Route] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // Deleting a Pkey that is already gone affects zero rows, which Update reports as
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Traffic_Route] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance and invokes the Update method.
        /// </summary>
        /// <param name="table">The DataTable to be used for updating, not null.</param>
        public static void Update_tblConfig_Traffic_Route(DataTable table)
        {
            // Each row commits independently, because this path supplies no transaction.
            SqlDataAdapter adapter = Get_tblConfig_Traffic_RouteAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Traffic_Route(table, adapter);
            }
        }

        /// <summary>
        /// Constructs a new SqlDataAdapter instance using the supplied SqlConnection and SqlTransaction.
        /// </summary>
        /// <param name="table">The DataTable to be updated, not null.</param>
        /// <param name="connection">The SqlConnection to be used for updating, not null.</param>
        /// <param name="transaction">The SqlTransaction to be used for updating, may be null.</param>
        public static void Update_tblConfig_Traffic_Route(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Pass the connection's active transaction here so that all rows commit or roll back
            // together.
            SqlDataAdapter adapter = Get_tblConfig_Traffic_RouteAdapter(connection, transaction);
            Update_tblConfig_Traffic_Route(table, adapter);
        }

        /// <summary>
        /// Invokes the Update method of the supplied SqlDataAdapter instance using the supplied DataTable.
        /// </summary>
        /// <param name="table">The DataTable to be updated, not null.</param>
        /// <param name="adapter">The SqlDataAdapter to be used for updating, not null.</param>
        public static void Update_tblConfig_Traffic_Route(DataTable table, SqlDataAdapter adapter)
        {
            // Rows already sent before a failure have their changes accepted in the table, even if
            // the caller later rolls back the transaction.
            adapter.Update(table);
        }
        #endregion tblConfig_Traffic_Route SqlDataAdapter - Automatically Generated Code

        #region tblConfig_Traffic_RouteList SqlDataAdapter - Automatically Generated Code
        /// <summary>
        /// Invokes the Get_tblConfig_Traffic_RouteListAdapter method with a new SqlConnection instance and no SqlTransaction instance.
        /// </summary>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_RouteListAdapter()
        {
            // A new connection is made on each call, and no transaction is involved.
            return Get_tblConfig_Traffic_RouteListAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Invokes the Get_tblConfig_Traffic_RouteListAdapter method with the specified SqlConnection instance and no SqlTransaction instance.
        /// </summary>
        /// <param name="connection">The SqlConnection to be used for selecting, not null.</param>
        /// <returns>
        /// A new SqlDataAdapter instance.
        /// </returns>
        public static SqlDataAdapter Get_tblConfig_Traffic_RouteListAdapter(SqlConnection connection)
        {
            // A null transaction is only valid while the connection has no transaction pending.
            return Get_tblConfig_Traffic_RouteListAdapter(connection, null);
        }
        #endregion
    }
}
