/*
 * Builds SqlDataAdapter objects that copy rows between DataTables and three SQL Server tables
 * (route list, route plan and trunk), and pushes pending DataTable changes back through them. Each
 * table has a family of overloads: the adapter getters fill in the defaults and forward to the
 * connection-and-transaction getter, which sets up all four adapter commands on the same
 * connection and transaction. The Update_ overloads either make a throwaway adapter and dispose
 * it, or build one on a caller's connection and transaction, and then call adapter.Update. Nothing
 * is shared between calls, because every call builds new commands and parameters.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    
    public partial class Tables {
        
        /// <summary>
        /// Builds the route list adapter, and the caller owns the adapter and its connection;
        /// neither is opened or disposed here. Every command gets the same connection and
        /// transaction, because SQL Server rejects a command run on a connection with a pending
        /// transaction unless that transaction is attached to it. A null transaction lets each
        /// command commit on its own. For a non-null transaction, the connection must be the
        /// transaction's own, already open, connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Traffic_RouteListAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // Has no WHERE clause, so Fill loads the whole table. The nine columns listed here are
            // the ones the insert and update parameters read by name, so a DataTable filled
            // through this adapter has every source column the write commands need.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedB" +
                "y], [ModifiedBy], [FKSite] FROM tblConfig_Traffic_RouteList";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // An upsert rather than a plain insert: an Added row whose Pkey already exists
            // overwrites that stored row instead of failing on the key. Either branch reports one
            // affected row, which is the count adapter.Update checks for a successful row.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_RouteList] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_RouteList] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_RouteList] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument is the DataTable column each parameter reads per row, so
            // renaming a column in the DataTable or in the SELECT breaks the mapping. The NVarChar
            // sizes (50 for Reporting and Name, 255 for CreatedBy and ModifiedBy) set the maximum
            // length the parameter sends.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Uses the same upsert text as the insert command. A Modified row whose Pkey was
            // deleted from the database in the meantime is inserted again rather than raising a
            // concurrency error. The WHERE matches on Pkey alone, so every column is overwritten
            // with the row's values regardless of what is stored.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_RouteList] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_RouteList] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_RouteList] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Matches on Pkey alone. If no stored row has that key, the command affects zero rows,
            // and adapter.Update treats that as a concurrency failure for the row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Traffic_RouteList] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The adapter is returned unopened; adapter.Update opens and closes a closed
            // connection itself, so callers do not have to.
            return adapter;
        }
        
        /// <summary>
        /// Self-contained save of a route list table: it gets an adapter from the parameterless
        /// getter, runs the update, and then disposes both the adapter and that adapter's
        /// connection. With no transaction, each row's command commits separately, so an exception
        /// part way leaves the earlier rows written.
        /// </summary>
        public static void Update_tblConfig_Traffic_RouteList(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Traffic_RouteListAdapter();
            // Disposing the select command's connection covers every command here, because the
            // getter puts the same connection on all four. The using blocks also run when Update
            // throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Traffic_RouteList(table, adapter);
            }
        }
        
        /// <summary>
        /// Used when the save has to join a caller's unit of work: the caller keeps ownership of
        /// the connection and transaction, and commits, rolls back and disposes them. The adapter
        /// built here is not disposed.
        /// </summary>
        public static void Update_tblConfig_Traffic_RouteList(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Traffic_RouteListAdapter(connection, transaction);
            Update_tblConfig_Traffic_RouteList(table, adapter);
        }
        
        /// <summary>
        /// Sends each row by its RowState: Added uses InsertCommand, Modified uses UpdateCommand,
        /// Deleted uses DeleteCommand, and Unchanged or Detached rows are skipped. For example, a
        /// table with one added, one edited and one deleted row and two untouched rows runs three
        /// commands. An empty table runs none. The count that Update returns is discarded.
        /// </summary>
        public static void Update_tblConfig_Traffic_RouteList(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new, unopened connection from ConnectionUtilty.GetConnectionString() with no
        /// transaction; whoever receives the adapter must dispose adapter.SelectCommand.Connection,
        /// as the single-argument Update_tblConfig_Traffic_RoutePlan does.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Traffic_RoutePlanAdapter() {
            return Get_tblConfig_Traffic_RoutePlanAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        /// <summary>
        /// Passes a null transaction, so each command commits on its own on the given connection,
        /// which stays owned by the caller.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Traffic_RoutePlanAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_Traffic_RoutePlanAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        /// <summary>
        /// Follows the same steps as the route list builder with the same nine columns, types and
        /// sizes, but targets tblConfig_Traffic_RoutePlan. An edit to the columns of one table does
        /// not carry over to the other.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_Traffic_RoutePlanAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The whole route plan table is read, and the column names here must match the
            // SourceColumn names given to the write parameters below.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedB" +
                "y], [ModifiedBy], [FKSite] FROM tblConfig_Traffic_RoutePlan";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert keyed on Pkey: an existing key is updated in place, otherwise the row is
            // inserted. That makes adding a row whose key is already stored behave as an edit.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_RoutePlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_RoutePlan] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_RoutePlan] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Identical to the insert text, so Added and Modified rows both take the upsert path
            // and neither depends on whether the key is stored yet.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Traffic_RoutePlan] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Traffic_RoutePlan] SET [Reporting] = @Reporting, [Name] = @Name, [LastModified] = @LastModified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Traffic_RoutePlan] ([Pkey], [Reporting], [Name], [LastModified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Reporting, @Name, @LastModified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedBy, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModified", System.Data.SqlDbType.DateTime, 8, "LastModified"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Zero affected rows, when the key is already gone, makes adapter.Update raise a
            // concurrency exception for that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Traffic_RoutePlan] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        /// <summary>
        /// Owns the adapter and the connection created by the parameterless getter and disposes
        /// both after saving, even on failure. Rows are committed one by one because no transaction
        /// is involved.
        /// </summary>
        public static void Update_tblConfig_Traffic_RoutePlan(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Traffic_RoutePlanAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Traffic_RoutePlan(table, adapter);
            }
        }
        
        /// <summary>
        /// Builds a new adapter on the caller's connection and transaction, which must be open and
        /// paired, and leaves their lifetime to the caller.
        /// </summary>
        public static void Update_tblConfig_Traffic_RoutePlan(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_Traffic_RoutePlanAdapter(connection, transaction);
            Update_tblConfig_Traffic_RoutePlan(table, adapter);
        }
        
        /// <summary>
        /// The row-by-row dispatch is the same as for the route list: the RowState of each row
        /// picks the insert, update or delete command, and unchanged rows send nothing.
        /// </summary>
        public static void Update_tblConfig_Traffic_RoutePlan(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Passes a plain null for the transaction, which selects the connection-and-transaction
        /// overload, the only one with two parameters. The new connection becomes the caller's to
        /// dispose.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_TrunkAdapter() {
            return Get_tblConfig_TrunkAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Leaves the connection with the caller and runs without a transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_TrunkAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_TrunkAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        /// <summary>
        /// The trunk adapter has fifteen columns instead of nine, including Bit flags and client-id
        /// GUIDs. It has both Last_Modified and ModifiedOn, and each is mapped to its own
        /// parameter, so they are written independently.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_TrunkAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The order of this column list sets the DataTable column order when Fill creates the
            // columns, and the write parameters below read those columns by name.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [" +
                "isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMit" +
                "ai], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Trunk";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on Pkey over all fourteen non-key columns: an existing row is fully
            // overwritten, and otherwise all fifteen values are inserted.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Trunk] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Trunk] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [isActive] = @isActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsEnabledForMitai] = @IsEnabledForMitai, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Trunk] ([Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Auto_Programmed, @FKNode, @isActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsEnabledForMitai, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            // Bit parameters take the row's boolean value. A DBNull in the DataTable is sent as
            // SQL NULL, the same as for every other parameter here.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Same upsert text as the insert command, so a Modified trunk row whose key no longer
            // exists is recreated rather than reported as a conflict.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Trunk] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Trunk] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [isActive] = @isActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsEnabledForMitai] = @IsEnabledForMitai, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Trunk] ([Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Auto_Programmed, @FKNode, @isActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsEnabledForMitai, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Deletes by key only. A missing key gives zero affected rows, which adapter.Update
            // reports as a concurrency failure.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Trunk] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        /// <summary>
        /// Saves trunk changes on a throwaway adapter, then disposes that adapter and its
        /// connection. Without a transaction, rows saved before any failure stay committed.
        /// </summary>
        public static void Update_tblConfig_Trunk(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_TrunkAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Trunk(table, adapter);
            }
        }
        
        /// <summary>
        /// Used to include trunk changes in a caller's transaction alongside other tables. The
        /// caller commits or rolls back and disposes the connection.
        /// </summary>
        public static void Update_tblConfig_Trunk(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_TrunkAdapter(connection, transaction);
            Update_tblConfig_Trunk(table, adapter);
        }
        
        /// <summary>
        /// Runs the adapter's Update on the table, which dispatches each row by its RowState. When
        /// a command fails, Update throws, because ContinueUpdateOnError is left at its default.
        /// </summary>
        public static void Update_tblConfig_Trunk(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Opens no connection. It creates one from ConnectionUtilty.GetConnectionString() and
        /// hands it over with a null transaction, and whoever gets the adapter must dispose that
        /// connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_TrunkGroupAdapter() {
            return Get_tblConfig_TrunkGroupAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        
        /// <summary>
        /// Forwards the caller's connection with a null transaction, so the commands it gets run
        /// outside any transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_TrunkGroupAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_TrunkGroupAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
    }
}
