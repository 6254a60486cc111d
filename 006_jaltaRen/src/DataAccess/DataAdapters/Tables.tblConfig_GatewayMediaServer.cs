/*
 * Builds SqlDataAdapter objects for two tables and writes DataTable changes back to one of them.
 * Each table gets three factory overloads: the no-argument one creates a new, unopened connection
 * from the configured connection string; the one-argument one adds a null transaction; the
 * two-argument one attaches the commands to the given connection and transaction. For the gateway
 * media server table, the adapter carries select, upsert and delete SQL whose parameters are bound
 * to DataTable columns by name. The Update overloads pass a table to SqlDataAdapter.Update, which
 * picks a command for each row by its state; the no-argument Update disposes its own connection,
 * and the others leave the caller's connection and transaction alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.DataAdapters {
public partial class Tables {
    /// <summary>
    /// Builds a new, unopened SqlConnection from ConnectionUtilty.GetConnectionString() and uses no
    /// transaction, so the caller who receives the adapter also becomes responsible for disposing
    /// that connection through SelectCommand.Connection.
    /// </summary>
    public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AlarmFieldsByDeviceTypeAdapter() {
        return Get_tblLookup_AlarmFieldsByDeviceTypeAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
    }
    /// <summary>
    /// Runs the commands on the caller's connection with a null transaction, so they are not
    /// enlisted in any explicit local transaction.
    /// </summary>
    public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AlarmFieldsByDeviceTypeAdapter(System.Data.SqlClient.SqlConnection connection) {
        return Get_tblLookup_AlarmFieldsByDeviceTypeAdapter(connection, null);
    }
    public static System.Data.SqlClient.SqlDataAdapter Get_tblLookup_AlarmFieldsByDeviceTypeAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
        SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
        adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
        adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
        adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
        adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
        // The SELECT has no WHERE clause, so Fill loads every row of the lookup table.
        adapter.SelectCommand.CommandText = @"SELECT [Pkey], [FKDeviceType], [FieldName], [AppliesToInteractionPerAlarm], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmFieldsByDeviceType";
        adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
        adapter.SelectCommand.Connection = connection;
        // When the connection has a pending local transaction, SqlCommand refuses to execute
        // unless the command carries that same transaction, so passing it here is required rather
        // than optional.
        adapter.SelectCommand.Transaction = transaction;
        return adapter;
    }
    /// <summary>
    /// Same chain as the lookup adapter: a fresh unopened connection from the configured string and
    /// a null transaction.
    /// </summary>
    public static SqlDataAdapter Get_tblConfig_GatewayMediaServerAdapter() {
        return Get_tblConfig_GatewayMediaServerAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
    }
    public static SqlDataAdapter Get_tblConfig_GatewayMediaServerAdapter(SqlConnection connection) {
        return Get_tblConfig_GatewayMediaServerAdapter(connection, null);
    }
    public static SqlDataAdapter Get_tblConfig_GatewayMediaServerAdapter(SqlConnection connection, SqlTransaction transaction) {
        SqlDataAdapter adapter = new SqlDataAdapter();
        adapter.SelectCommand = new SqlCommand();
        adapter.InsertCommand = new SqlCommand();
        adapter.UpdateCommand = new SqlCommand();
        adapter.DeleteCommand = new SqlCommand();
        // Fill names DataTable columns after this list, and every parameter below reads from these
        // same names, so renaming or removing a column here means changing its parameter mappings
        // too.
        adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerType], [ServerDomain], [ServerPort], [ConsumerId], [SharedSecret], [AdminUsername], [AdminPassword], [OauthToken], [OauthTokenSecret], [JwtIssuer], [WriteBack] FROM tblConfig_GatewayMediaServer";
        adapter.SelectCommand.CommandType = CommandType.Text;
        adapter.SelectCommand.Connection = connection;
        adapter.SelectCommand.Transaction = transaction;
        // The insert text is an upsert: IF EXISTS on Pkey switches to an UPDATE of every column,
        // otherwise it INSERTs. For example, a row added to the DataTable with a Pkey already
        // stored updates that record instead of failing on the key. Either branch affects exactly
        // one row, so Update sees one affected row.
        adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_GatewayMediaServer] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_GatewayMediaServer] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ServerType] = @ServerType, [ServerDomain] = @ServerDomain, [ServerPort] = @ServerPort, [ConsumerId] = @ConsumerId, [SharedSecret] = @SharedSecret, [AdminUsername] = @AdminUsername, [AdminPassword] = @AdminPassword, [OauthToken] = @OauthToken, [OauthTokenSecret] = @OauthTokenSecret, [JwtIssuer] = @JwtIssuer, [WriteBack] = @WriteBack WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_GatewayMediaServer] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerType], [ServerDomain], [ServerPort], [ConsumerId], [SharedSecret], [AdminUsername], [AdminPassword], [OauthToken], [OauthTokenSecret], [JwtIssuer], [WriteBack]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @ServerType, @ServerDomain, @ServerPort, @ConsumerId, @SharedSecret, @AdminUsername, @AdminPassword, @OauthToken, @OauthTokenSecret, @JwtIssuer, @WriteBack);";
        adapter.InsertCommand.CommandType = CommandType.Text;
        adapter.InsertCommand.Connection = connection;
        adapter.InsertCommand.Transaction = transaction;
        // The fourth argument is the DataTable source column that the adapter reads for each row.
        // Sizes 16, 8, 4 and 1 match the fixed storage widths of uniqueidentifier, datetime, int
        // and bit, while 255 and 50 are character limits for the nvarchar columns.
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerDomain", SqlDbType.NVarChar, 255, "ServerDomain"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerPort", SqlDbType.Int, 4, "ServerPort"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConsumerId", SqlDbType.NVarChar, 255, "ConsumerId"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@SharedSecret", SqlDbType.NVarChar, 255, "SharedSecret"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@AdminUsername", SqlDbType.NVarChar, 255, "AdminUsername"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@AdminPassword", SqlDbType.NVarChar, 255, "AdminPassword"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@OauthToken", SqlDbType.NVarChar, 255, "OauthToken"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@OauthTokenSecret", SqlDbType.NVarChar, 255, "OauthTokenSecret"));
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@JwtIssuer", SqlDbType.NVarChar, 255, "JwtIssuer"));
        // WriteBack goes out as a bit, so the DataTable column holds a boolean, and a DBNull value
        // in the row is sent as SQL NULL.
        adapter.InsertCommand.Parameters.Add(new SqlParameter("@WriteBack", SqlDbType.Bit, 1, "WriteBack"));
        // This text is identical to the insert text, so a Modified row whose Pkey has since
        // vanished from the database is inserted again rather than reported as a concurrency
        // conflict. The UPDATE branch also writes CreatedOn and CreatedBy, so whatever the row
        // holds replaces the stored creation values.
        adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_GatewayMediaServer] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_GatewayMediaServer] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ServerType] = @ServerType, [ServerDomain] = @ServerDomain, [ServerPort] = @ServerPort, [ConsumerId] = @ConsumerId, [SharedSecret] = @SharedSecret, [AdminUsername] = @AdminUsername, [AdminPassword] = @AdminPassword, [OauthToken] = @OauthToken, [OauthTokenSecret] = @OauthTokenSecret, [JwtIssuer] = @JwtIssuer, [WriteBack] = @WriteBack WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_GatewayMediaServer] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerType], [ServerDomain], [ServerPort], [ConsumerId], [SharedSecret], [AdminUsername], [AdminPassword], [OauthToken], [OauthTokenSecret], [JwtIssuer], [WriteBack]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @ServerType, @ServerDomain, @ServerPort, @ConsumerId, @SharedSecret, @AdminUsername, @AdminPassword, @OauthToken, @OauthTokenSecret, @JwtIssuer, @WriteBack);";
        adapter.UpdateCommand.CommandType = CommandType.Text;
        adapter.UpdateCommand.Connection = connection;
        adapter.UpdateCommand.Transaction = transaction;
        // This list mirrors the insert parameters one for one, because both SQL branches reference
        // every column and each command needs its own parameter objects.
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 50, "CreatedBy"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 50, "ModifiedBy"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerDomain", SqlDbType.NVarChar, 255, "ServerDomain"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerPort", SqlDbType.Int, 4, "ServerPort"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConsumerId", SqlDbType.NVarChar, 255, "ConsumerId"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SharedSecret", SqlDbType.NVarChar, 255, "SharedSecret"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AdminUsername", SqlDbType.NVarChar, 255, "AdminUsername"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AdminPassword", SqlDbType.NVarChar, 255, "AdminPassword"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OauthToken", SqlDbType.NVarChar, 255, "OauthToken"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OauthTokenSecret", SqlDbType.NVarChar, 255, "OauthTokenSecret"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@JwtIssuer", SqlDbType.NVarChar, 255, "JwtIssuer"));
        adapter.UpdateCommand.Parameters.Add(new SqlParameter("@WriteBack", SqlDbType.Bit, 1, "WriteBack"));
        // The delete matches on Pkey alone and compares no other column, so it removes the record
        // regardless of changes made since it was loaded. If nothing matches, zero rows are
        // affected and SqlDataAdapter.Update throws DBConcurrencyException for that row.
        adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_GatewayMediaServer] WHERE [Pkey] = @Pkey";
        adapter.DeleteCommand.CommandType = CommandType.Text;
        adapter.DeleteCommand.Connection = connection;
        adapter.DeleteCommand.Transaction = transaction;
        adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
        return adapter;
    }
    /// <summary>
    /// Creates its own adapter and connection for a single update batch.
    /// </summary>
    public static void Update_tblConfig_GatewayMediaServer(DataTable table) {
        SqlDataAdapter adapter = Get_tblConfig_GatewayMediaServerAdapter();
        // The connection's using block is outermost, so the adapter is disposed first and the
        // connection after it. Update opens a closed connection itself and closes it again when
        // done.
        using (adapter.SelectCommand.Connection)
        using (adapter)
        {
            Update_tblConfig_GatewayMediaServer(table, adapter);
        }
    }
    /// <summary>
    /// The caller owns the connection and transaction. The adapter is not disposed here, and
    /// committing or rolling back is left to the caller, so every row change stays inside that
    /// transaction.
    /// </summary>
    public static void Update_tblConfig_GatewayMediaServer(DataTable table, SqlConnection connection, SqlTransaction transaction) {
        SqlDataAdapter adapter = Get_tblConfig_GatewayMediaServerAdapter(connection, transaction);
        Update_tblConfig_GatewayMediaServer(table, adapter);
    }
    /// <summary>
    /// SqlDataAdapter.Update walks the rows by state: Added rows use InsertCommand, Modified rows
    /// use UpdateCommand, Deleted rows use DeleteCommand, and Unchanged rows are skipped. Each row
    /// that succeeds gets AcceptChanges. For example, a table with one added row and one deleted
    /// row sends one upsert and one DELETE, while an empty or unchanged table sends nothing. By
    /// default the first failing row throws, and rows processed before it stay accepted.
    /// </summary>
    public static void Update_tblConfig_GatewayMediaServer(DataTable table, SqlDataAdapter adapter) {
        adapter.Update(table);
    }
}
}
