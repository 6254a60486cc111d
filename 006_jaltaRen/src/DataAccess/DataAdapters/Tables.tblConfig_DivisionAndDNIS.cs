/*
 * Builds SqlDataAdapter objects that read and write three SQL Server configuration tables
 * (tblConfig_Division, tblConfig_DNIS and tblConfig_DNISGroup) and pushes a DataTable's pending
 * row changes back through them. For each table, the parameterless getter creates a fresh
 * connection from ConnectionUtilty and passes it, with a null transaction, to the two-argument
 * getter. That getter wires one SELECT, one upsert used for both inserts and updates, and one
 * DELETE onto that single connection. The Update methods either build and dispose their own
 * adapter and connection, or take a caller's connection and transaction and leave their lifetime
 * to the caller. tblConfig_DevicesNotProgrammed is written through the same three Update shapes.
 */
namespace jaltaRen.DataAccess.DataAdapters {
    using System;
    
    
    public partial class Tables {
        /// <summary>
        /// Writes the table's pending changes with an adapter it builds and then releases, so the
        /// caller is left holding nothing open. The using blocks dispose the adapter and its
        /// connection even if Update throws. No transaction is passed, so each row's statement
        /// commits on its own; if one row fails partway, rows already written stay in the database.
        /// </summary>
        public static void Update_tblConfig_DevicesNotProgrammed(global::System.Data.DataTable table) {
            // This method takes ownership of the connection the returned adapter carries, and
            // disposes it in the using block below.
            global::System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblConfig_DevicesNotProgrammedAdapter();
            // Every command of the adapter shares the connection held by SelectCommand, so
            // disposing that one object releases the connection for all four statements. The
            // adapter's Update opens it when needed, and this using closes it afterwards.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Hands the work to the table-and-adapter overload, so the row-state logic stays
                // in one place.
                Tables.Update_tblConfig_DevicesNotProgrammed(table, adapter);
            }
        }

        /// <summary>
        /// Use this form to batch several table writes inside a caller-owned transaction. Nothing
        /// here opens, commits, rolls back or disposes the connection or the transaction, so the
        /// caller must finish and dispose both. The transaction has to be one begun on this same
        /// connection.
        /// </summary>
        public static void Update_tblConfig_DevicesNotProgrammed(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            // The adapter is built on the caller's objects, so it is not disposed here.
            global::System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblConfig_DevicesNotProgrammedAdapter(connection, transaction);
            Tables.Update_tblConfig_DevicesNotProgrammed(table, adapter);
        }

        /// <summary>
        /// Core of the three overloads; the other two differ only in where the adapter and its
        /// connection come from.
        /// </summary>
        public static void Update_tblConfig_DevicesNotProgrammed(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter) {
            // DataAdapter.Update walks the table's rows and picks a command by row state: Added
            // rows run InsertCommand, Modified rows run UpdateCommand and Deleted rows run
            // DeleteCommand. Unchanged rows are skipped, so a table with no pending changes sends
            // nothing. Rows that succeed are accepted, so a second call on the same table does not
            // resend them. The affected-row count that Update returns is discarded.
            adapter.Update(table);
        }

        /// <summary>
        /// Builds a self-contained tblConfig_Division adapter on a new, unopened connection.
        /// Whoever calls this owns that connection and must dispose it; the one-argument
        /// Update_tblConfig_Division does so through SelectCommand.Connection.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DivisionAdapter() {
            // Fetched on every call, so each adapter gets its own new connection object.
            string connectionString = ConnectionUtilty.GetConnectionString();
            // The connection is only created here, not opened; the adapter opens it on demand when
            // a command runs.
            global::System.Data.SqlClient.SqlConnection connection = new global::System.Data.SqlClient.SqlConnection(connectionString);
            // A null transaction makes each command run in autocommit mode, so every statement
            // commits by itself.
            global::System.Data.SqlClient.SqlTransaction transaction = null;
            return Tables.Get_tblConfig_DivisionAdapter(connection, transaction);
        }

        /// <summary>
        /// Same as the two-argument form with no transaction, for callers that manage the
        /// connection but not a transaction.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DivisionAdapter(global::System.Data.SqlClient.SqlConnection connection) {
            global::System.Data.SqlClient.SqlTransaction transaction = null;
            return Tables.Get_tblConfig_DivisionAdapter(connection, transaction);
        }

        /// <summary>
        /// Creates all four commands, points each at the same connection and transaction, and binds
        /// every parameter to a DataTable column by its source-column name. The DataTable later
        /// passed to Update must therefore carry columns with exactly these names.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DivisionAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            // A new adapter and new commands are created on every call, so adapters returned by
            // separate calls share no state except a connection passed in by the caller.
            global::System.Data.SqlClient.SqlDataAdapter adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Reads every row with no filter or ordering. The adapter uses this command only when
            // it fills a table; Update does not run it.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn" +
                "], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSite] FROM tblConfig_Division";
            adapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            // All four commands get the same connection object, which is why disposing
            // SelectCommand.Connection alone is enough at the call sites.
            adapter.SelectCommand.Connection = connection;
            // If a transaction is supplied, it must have been begun on this same connection, or
            // SqlClient rejects the command when it executes.
            adapter.SelectCommand.Transaction = transaction;
            // Insert runs an upsert instead of a plain INSERT, so an existing Pkey is overwritten
            // rather than failing on a duplicate key. Example: an Added row with Pkey G, where G
            // already exists, takes the IF EXISTS branch and runs the UPDATE. The table still
            // holds one row for G, now carrying the new values. Either branch touches one row,
            // which the adapter counts as success.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Division] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Division] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Division] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKSite);";
            adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The last argument names the DataTable column the parameter reads. The size is the
            // value's limit: 16 bytes for a Guid, 1 for a bit, 8 for a DateTime, and a character
            // count for text.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Text longer than the size is cut before it is sent; for example, a 60-character Name
            // goes out as its first 50 characters.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            // A Boolean column value goes out as 0 or 1.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            // SqlDbType.DateTime only accepts dates from 1753 through 9999, so a DateTime.MinValue
            // here makes the statement fail instead of storing a value. An empty (DBNull) cell is
            // sent as NULL.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // CreatedBy and ModifiedBy allow 255 characters, wider than the 50 allowed for Name
            // and Reporting.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // UpdateCommand uses the same upsert text as InsertCommand and matches the row on its
            // current Pkey value. As a result, a Modified row whose Pkey has since been removed
            // from the database is inserted again rather than reported as a failed update.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Division] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Division] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Division] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKSite);";
            adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // The update needs its own parameter objects because a SqlParameter can belong to only
            // one command's collection at a time.
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Deletes by Pkey alone, without comparing other columns, so a deleted row removes the
            // stored record whatever its current values are. If no record has that Pkey, zero rows
            // are affected and the adapter raises a concurrency exception for that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Division] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // The only value the delete needs is the key, so this is its sole parameter.
            adapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returned unopened. Because every command shares the given connection, disposing that
            // connection is enough to release it.
            return adapter;
        }

        /// <summary>
        /// Division form of the self-disposing update: it builds its own adapter and connection and
        /// releases both when done. Each row's statement is committed on its own.
        /// </summary>
        public static void Update_tblConfig_Division(global::System.Data.DataTable table) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblConfig_DivisionAdapter();
            // Disposes the connection created inside Get_tblConfig_DivisionAdapter(); nothing else
            // holds a reference that would close it.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Tables.Update_tblConfig_Division(table, adapter);
            }
        }

        /// <summary>
        /// Writes Division changes inside the caller's transaction; the caller commits or rolls
        /// back and disposes both objects.
        /// </summary>
        public static void Update_tblConfig_Division(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblConfig_DivisionAdapter(connection, transaction);
            Tables.Update_tblConfig_Division(table, adapter);
        }

        /// <summary>
        /// Sends Added, Modified and Deleted rows through the Division commands built above, and
        /// leaves the connection in the state it found it.
        /// </summary>
        public static void Update_tblConfig_Division(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// DNIS form of the self-contained getter: new unopened connection, null transaction, and
        /// the caller disposes the connection.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNISAdapter() {
            string connectionString = ConnectionUtilty.GetConnectionString();
            global::System.Data.SqlClient.SqlConnection connection = new global::System.Data.SqlClient.SqlConnection(connectionString);
            global::System.Data.SqlClient.SqlTransaction transaction = null;
            return Tables.Get_tblConfig_DNISAdapter(connection, transaction);
        }

        /// <summary>
        /// For callers that own the connection but run without a transaction.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNISAdapter(global::System.Data.SqlClient.SqlConnection connection) {
            global::System.Data.SqlClient.SqlTransaction transaction = null;
            return Tables.Get_tblConfig_DNISAdapter(connection, transaction);
        }

        /// <summary>
        /// Wires the tblConfig_DNIS commands the same way as the Division adapter, over sixteen
        /// columns. These include the Int columns Service_Level and Short_Abd and the Guid columns
        /// FKNode, CreatedByClientId and ModifiedByClientId.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNISAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Whole-table read with no filter or ordering, used only when filling a table.
            adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [Service_Level], [Short_Abd], [Reporting], [Auto_Programmed], [Last_Modified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [PhoneNumber], [UseAsDefault] FROM tblConfig_DNIS";
            adapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Same upsert on Pkey as for Division. An existing Pkey has its fifteen other columns
            // overwritten; a new Pkey is inserted. Either way one row is affected.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_DNIS] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_DNIS] SET [Name] = @Name, [Service_Level] = @Service_Level, [Short_Abd] = @Short_Abd, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [PhoneNumber] = @PhoneNumber, [UseAsDefault] = @UseAsDefault WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_DNIS] ([Pkey], [Name], [Service_Level], [Short_Abd], [Reporting], [Auto_Programmed], [Last_Modified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [PhoneNumber], [UseAsDefault]) VALUES (@Pkey, @Name, @Service_Level, @Short_Abd, @Reporting, @Auto_Programmed, @Last_Modified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @PhoneNumber, @UseAsDefault);";
            adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            // Shares the connection's transaction, if any, so inserts roll back with it.
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            // Service_Level and Short_Abd go out as 4-byte ints, and a DBNull cell is sent as
            // NULL.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Service_Level", global::System.Data.SqlDbType.Int, 4, "Service_Level"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Short_Abd", global::System.Data.SqlDbType.Int, 4, "Short_Abd"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            // FKNode is a Guid reference; an empty cell is sent as NULL.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The two client-id columns are Guids; they are written on both branches of the
            // upsert, so an update can also replace CreatedByClientId.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // PhoneNumber is sent as text capped at 50 characters, so any formatting characters
            // count toward that limit.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PhoneNumber", global::System.Data.SqlDbType.NVarChar, 50, "PhoneNumber"));
            // UseAsDefault goes out as a bit, 0 or 1.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UseAsDefault", global::System.Data.SqlDbType.Bit, 1, "UseAsDefault"));
            // Identical to the insert text, so Added and Modified rows behave alike; the database
            // decides at run time which branch applies.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_DNIS] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_DNIS] SET [Name] = @Name, [Service_Level] = @Service_Level, [Short_Abd] = @Short_Abd, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [FKNode] = @FKNode, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [PhoneNumber] = @PhoneNumber, [UseAsDefault] = @UseAsDefault WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_DNIS] ([Pkey], [Name], [Service_Level], [Short_Abd], [Reporting], [Auto_Programmed], [Last_Modified], [FKNode], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [PhoneNumber], [UseAsDefault]) VALUES (@Pkey, @Name, @Service_Level, @Short_Abd, @Reporting, @Auto_Programmed, @Last_Modified, @FKNode, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @PhoneNumber, @UseAsDefault);";
            adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // A separate parameter set, in the same order as the insert's. SqlClient binds these
            // parameters to the text by name, so every placeholder must have a matching name here.
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Service_Level", global::System.Data.SqlDbType.Int, 4, "Service_Level"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Short_Abd", global::System.Data.SqlDbType.Int, 4, "Short_Abd"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKNode", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PhoneNumber", global::System.Data.SqlDbType.NVarChar, 50, "PhoneNumber"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UseAsDefault", global::System.Data.SqlDbType.Bit, 1, "UseAsDefault"));
            // Deletes by Pkey only. A Pkey missing from the table yields zero affected rows, and
            // the adapter reports that as a concurrency exception.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DNIS] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returned unopened; the caller owns the connection it carries.
            return adapter;
        }

        /// <summary>
        /// DNIS form of the self-disposing update: it creates, uses and releases its own
        /// connection, and each row commits on its own.
        /// </summary>
        public static void Update_tblConfig_DNIS(global::System.Data.DataTable table) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblConfig_DNISAdapter();
            // Disposing the shared connection here closes it for all four DNIS commands, even if
            // Update throws.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Tables.Update_tblConfig_DNIS(table, adapter);
            }
        }

        /// <summary>
        /// Writes DNIS changes inside the caller's transaction and leaves both objects for the
        /// caller to finish and dispose.
        /// </summary>
        public static void Update_tblConfig_DNIS(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblConfig_DNISAdapter(connection, transaction);
            Tables.Update_tblConfig_DNIS(table, adapter);
        }

        /// <summary>
        /// Runs whichever command each row's state selects. Unchanged rows and an empty table send
        /// nothing.
        /// </summary>
        public static void Update_tblConfig_DNIS(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// DNISGroup form of the self-contained getter: new unopened connection, null transaction,
        /// caller disposes.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNISGroupAdapter() {
            string connectionString = ConnectionUtilty.GetConnectionString();
            global::System.Data.SqlClient.SqlConnection connection = new global::System.Data.SqlClient.SqlConnection(connectionString);
            global::System.Data.SqlClient.SqlTransaction transaction = null;
            return Tables.Get_tblConfig_DNISGroupAdapter(connection, transaction);
        }

        /// <summary>
        /// For callers that own the connection but not a transaction.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNISGroupAdapter(global::System.Data.SqlClient.SqlConnection connection) {
            global::System.Data.SqlClient.SqlTransaction transaction = null;
            return Tables.Get_tblConfig_DNISGroupAdapter(connection, transaction);
        }

        /// <summary>
        /// Same wiring for tblConfig_DNISGroup over twelve columns. It combines the FKSite
        /// reference seen on Division with the client-id Guid columns seen on DNIS.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblConfig_DNISGroupAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Unfiltered read of the whole table, used only when filling.
            adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_DNISGroup";
            adapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Upsert on Pkey: an existing Pkey has its eleven other columns overwritten, and a new
            // Pkey is inserted.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_DNISGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_DNISGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_DNISGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Parameter names and source columns must stay in step with the column list in the SQL
            // text; a column added to the text needs a parameter here and in the update set.
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Same upsert text as the insert, so a Modified row whose Pkey is gone is inserted
            // again.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_DNISGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_DNISGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_DNISGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Delete by Pkey only; no matching record means zero affected rows and a concurrency
            // exception from the adapter.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_DNISGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }

        /// <summary>
        /// Self-disposing update for DNISGroup: it builds, uses and releases its own connection,
        /// and rows are committed one by one.
        /// </summary>
        public static void Update_tblConfig_DNISGroup(global::System.Data.DataTable table) {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Tables.Get_tblConfig_DNISGroupAdapter();
            // Closes the connection created by the parameterless getter once the update ends or
            // fails.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Hands off to the table-and-adapter overload, which applies the row changes. If
                // it throws, the using blocks still release the adapter and connection.
                Tables.Update_tblConfig_DNISGroup(table, adapter);
            }
        }
    }
}
