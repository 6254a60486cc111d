/*
 * Builds and runs a SQL Server data adapter that loads and saves the rows of
 * tblConfig_VWM_DBConnection through a DataTable. One factory method binds select, insert, update
 * and delete commands to a single connection and transaction. The Update overloads either build
 * that adapter themselves or take one from the caller. All of them end in SqlDataAdapter.Update,
 * which sends each changed row to the command that matches its state. The insert and update
 * commands carry the same upsert text, so saving a row gives the same result whether the row is
 * marked Added or Modified. The last two methods are convenience overloads that build adapters for
 * a different table.
 */
#nullable disable
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Creates the four commands and binds each one to the caller's connection and transaction,
        /// so a fill and a later save run on the same session. The caller keeps ownership of the
        /// connection. This method does not open or dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_DBConnectionAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
            // Each command starts empty and is filled in below. The adapter uses a command only
            // for the matching row state during Update, or for Fill in the case of select.
            sqlDataAdapter.SelectCommand = new SqlCommand();
            sqlDataAdapter.InsertCommand = new SqlCommand();
            sqlDataAdapter.UpdateCommand = new SqlCommand();
            sqlDataAdapter.DeleteCommand = new SqlCommand();
            // Reads 27 columns. Their names become the DataTable column names that the parameters'
            // source columns below point to, so renaming a column here without renaming it in
            // those parameters breaks the save.
            sqlDataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Username], [Password], [HashKey], [DriverType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerName], [DatabaseName], [IsWindowsAuthentication], [SecurityToken], [Url], [FKSite], [CallbackUrl], [ClientId], [ClientSecret], [CrmVersion], [AuthType], [AccessTokenId], [AccessTokenSecret], [TenantId], [IsTenantIDRequired] FROM tblConfig_VWM_DBConnection";
            sqlDataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            sqlDataAdapter.SelectCommand.Connection = connection;
            // A null transaction runs the commands outside any explicit transaction. SqlClient
            // rejects a command with no transaction on a connection that has a pending local
            // transaction, so the transaction passed in must belong to this connection.
            sqlDataAdapter.SelectCommand.Transaction = transaction;
            // Upsert. If a row with @Pkey already exists, it is overwritten in full. Otherwise it
            // is inserted. An Added row whose key already exists in the database therefore
            // replaces that row instead of failing on a duplicate key.
            sqlDataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_DBConnection] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_DBConnection] SET [Name] = @Name, [Username] = @Username, [Password] = @Password, [HashKey] = @HashKey, [DriverType] = @DriverType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ServerName] = @ServerName, [DatabaseName] = @DatabaseName, [IsWindowsAuthentication] = @IsWindowsAuthentication, [SecurityToken] = @SecurityToken, [Url] = @Url, [FKSite] = @FKSite, [CallbackUrl] = @CallbackUrl, [ClientId] = @ClientId, [ClientSecret] = @ClientSecret, [CrmVersion] = @CrmVersion, [AuthType] = @AuthType, [AccessTokenId] = @AccessTokenId, [AccessTokenSecret] = @AccessTokenSecret, [TenantId] = @TenantId, [IsTenantIDRequired] = @IsTenantIDRequired WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_DBConnection] ([Pkey], [Name], [Username], [Password], [HashKey], [DriverType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerName], [DatabaseName], [IsWindowsAuthentication], [SecurityToken], [Url], [FKSite], [CallbackUrl], [ClientId], [ClientSecret], [CrmVersion], [AuthType], [AccessTokenId], [AccessTokenSecret], [TenantId], [IsTenantIDRequired]) VALUES (@Pkey, @Name, @Username, @Password, @HashKey, @DriverType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @ServerName, @DatabaseName, @IsWindowsAuthentication, @SecurityToken, @Url, @FKSite, @CallbackUrl, @ClientId, @ClientSecret, @CrmVersion, @AuthType, @AccessTokenId, @AccessTokenSecret, @TenantId, @IsTenantIDRequired);";
            sqlDataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            sqlDataAdapter.InsertCommand.Connection = connection;
            sqlDataAdapter.InsertCommand.Transaction = transaction;
            // The four-argument constructor sets the name, the SQL type, the size and the source
            // column. The adapter copies each row's value for that DataTable column into the
            // parameter before it runs the command. The sizes of the fixed-width types (16, 4, 8,
            // 1) match their storage sizes.
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Username", System.Data.SqlDbType.VarChar, 255, "Username"));
            // A size of -1 maps the parameter to varchar(max), so Password is not cut at 255
            // characters the way the other text columns are.
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Password", System.Data.SqlDbType.VarChar, -1, "Password"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HashKey", System.Data.SqlDbType.VarChar, 255, "HashKey"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DriverType", System.Data.SqlDbType.Int, 4, "DriverType"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerName", System.Data.SqlDbType.NVarChar, 255, "ServerName"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DatabaseName", System.Data.SqlDbType.VarChar, 255, "DatabaseName"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsWindowsAuthentication", System.Data.SqlDbType.Bit, 1, "IsWindowsAuthentication"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SecurityToken", System.Data.SqlDbType.NVarChar, 255, "SecurityToken"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Url", System.Data.SqlDbType.NVarChar, 255, "Url"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CallbackUrl", System.Data.SqlDbType.NVarChar, 255, "CallbackUrl"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ClientId", System.Data.SqlDbType.NVarChar, 255, "ClientId"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ClientSecret", System.Data.SqlDbType.NVarChar, 255, "ClientSecret"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CrmVersion", System.Data.SqlDbType.NVarChar, 255, "CrmVersion"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AuthType", System.Data.SqlDbType.Int, 4, "AuthType"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AccessTokenId", System.Data.SqlDbType.NVarChar, 255, "AccessTokenId"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AccessTokenSecret", System.Data.SqlDbType.NVarChar, 255, "AccessTokenSecret"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TenantId", System.Data.SqlDbType.NVarChar, 255, "TenantId"));
            sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsTenantIDRequired", System.Data.SqlDbType.Bit, 1, "IsTenantIDRequired"));
            // The text is the same as the insert command. A Modified row whose key has been
            // deleted from the database since it was loaded is inserted again, not lost.
            sqlDataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_DBConnection] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_DBConnection] SET [Name] = @Name, [Username] = @Username, [Password] = @Password, [HashKey] = @HashKey, [DriverType] = @DriverType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ServerName] = @ServerName, [DatabaseName] = @DatabaseName, [IsWindowsAuthentication] = @IsWindowsAuthentication, [SecurityToken] = @SecurityToken, [Url] = @Url, [FKSite] = @FKSite, [CallbackUrl] = @CallbackUrl, [ClientId] = @ClientId, [ClientSecret] = @ClientSecret, [CrmVersion] = @CrmVersion, [AuthType] = @AuthType, [AccessTokenId] = @AccessTokenId, [AccessTokenSecret] = @AccessTokenSecret, [TenantId] = @TenantId, [IsTenantIDRequired] = @IsTenantIDRequired WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_DBConnection] ([Pkey], [Name], [Username], [Password], [HashKey], [DriverType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ServerName], [DatabaseName], [IsWindowsAuthentication], [SecurityToken], [Url], [FKSite], [CallbackUrl], [ClientId], [ClientSecret], [CrmVersion], [AuthType], [AccessTokenId], [AccessTokenSecret], [TenantId], [IsTenantIDRequired]) VALUES (@Pkey, @Name, @Username, @Password, @HashKey, @DriverType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @ServerName, @DatabaseName, @IsWindowsAuthentication, @SecurityToken, @Url, @FKSite, @CallbackUrl, @ClientId, @ClientSecret, @CrmVersion, @AuthType, @AccessTokenId, @AccessTokenSecret, @TenantId, @IsTenantIDRequired);";
            sqlDataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            sqlDataAdapter.UpdateCommand.Connection = connection;
            sqlDataAdapter.UpdateCommand.Transaction = transaction;
            // These parameters use the default source version, which is the row's current value.
            // If a row's Pkey is edited in the DataTable, the update matches on the new key. When
            // that key does not exist, the command inserts a new row and leaves the old row as it
            // was.
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Username", System.Data.SqlDbType.VarChar, 255, "Username"));
            // Text columns declared VarChar, as opposed to NVarChar, are sent as non-Unicode
            // strings. Any character outside the database's code page is converted on the way in.
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Password", System.Data.SqlDbType.VarChar, -1, "Password"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HashKey", System.Data.SqlDbType.VarChar, 255, "HashKey"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DriverType", System.Data.SqlDbType.Int, 4, "DriverType"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerName", System.Data.SqlDbType.NVarChar, 255, "ServerName"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DatabaseName", System.Data.SqlDbType.VarChar, 255, "DatabaseName"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsWindowsAuthentication", System.Data.SqlDbType.Bit, 1, "IsWindowsAuthentication"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SecurityToken", System.Data.SqlDbType.NVarChar, 255, "SecurityToken"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Url", System.Data.SqlDbType.NVarChar, 255, "Url"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallbackUrl", System.Data.SqlDbType.NVarChar, 255, "CallbackUrl"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClientId", System.Data.SqlDbType.NVarChar, 255, "ClientId"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClientSecret", System.Data.SqlDbType.NVarChar, 255, "ClientSecret"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CrmVersion", System.Data.SqlDbType.NVarChar, 255, "CrmVersion"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AuthType", System.Data.SqlDbType.Int, 4, "AuthType"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AccessTokenId", System.Data.SqlDbType.NVarChar, 255, "AccessTokenId"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AccessTokenSecret", System.Data.SqlDbType.NVarChar, 255, "AccessTokenSecret"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TenantId", System.Data.SqlDbType.NVarChar, 255, "TenantId"));
            sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsTenantIDRequired", System.Data.SqlDbType.Bit, 1, "IsTenantIDRequired"));
            // Deletes by key only. The other column values are not compared, so a row changed by
            // someone else since it was loaded is still deleted.
            sqlDataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_DBConnection] WHERE [Pkey] = @Pkey";
            sqlDataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            sqlDataAdapter.DeleteCommand.Connection = connection;
            sqlDataAdapter.DeleteCommand.Transaction = transaction;
            // For rows marked Deleted, the adapter reads the original version of Pkey, because a
            // deleted row has no current values. If no row matches that key, zero rows are
            // affected and Update raises a DBConcurrencyException.
            sqlDataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return sqlDataAdapter;
        }

        /// <summary>
        /// Self-contained save. It gets an adapter from the parameterless factory overload, saves
        /// the table, and then disposes both the adapter and the connection that its select command
        /// holds.
        /// </summary>
        public static void Update_tblConfig_VWM_DBConnection(System.Data.DataTable table)
        {
            SqlDataAdapter sqlDataAdapter = Get_tblConfig_VWM_DBConnectionAdapter();
            // Disposing the connection taken from the select command also covers the other three
            // commands, because the factory binds all four to the same connection object. The
            // adapter is disposed first, since the using blocks unwind from the inside out.
            using (sqlDataAdapter.SelectCommand.Connection)
            using (sqlDataAdapter)
            {
                Update_tblConfig_VWM_DBConnection(table, sqlDataAdapter);
            }
        }

        /// <summary>
        /// Saves inside the caller's connection and transaction, so this write can be committed or
        /// rolled back together with other work. Nothing is disposed here, and the connection stays
        /// with the caller.
        /// </summary>
        public static void Update_tblConfig_VWM_DBConnection(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter sqlDataAdapter = Get_tblConfig_VWM_DBConnectionAdapter(connection, transaction);
            Update_tblConfig_VWM_DBConnection(table, sqlDataAdapter);
        }

        /// <summary>
        /// Every save path in this file goes through this method, so a caller can also pass an
        /// adapter that it has set up with other commands or options.
        /// </summary>
        public static void Update_tblConfig_VWM_DBConnection(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            // The adapter sends each row to a command by its state: Added rows to the insert
            // command, Modified rows to the update command and Deleted rows to the delete command.
            // Unchanged rows are skipped. After each row succeeds, the adapter accepts its
            // changes, so saving the same table again sends nothing. If the connection is closed,
            // the adapter opens it for the call and closes it afterwards.
            adapter.Update(table);
        }

        /// <summary>
        /// Builds a QueueAnnouncement adapter on a new connection made from
        /// ConnectionUtilty.GetConnectionString(), with no transaction. The caller becomes the
        /// owner of that connection and must dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_QueueAnnouncementAdapter()
        {
            // A null transaction is passed, so the commands run in autocommit mode unless the
            // connection later starts a transaction that these commands are not given.
            return Get_tblConfig_QueueAnnouncementAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the caller's connection with no transaction. If this connection already has an open
        /// local transaction, use the overload that takes one, because SqlClient rejects commands
        /// that leave it out.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_QueueAnnouncementAdapter(SqlConnection connection)
        {
            // Forwards to the two-argument factory with a null transaction. The connection is
            // neither opened nor closed here.
            return Get_tblConfig_QueueAnnouncementAdapter(connection, null);
        }
    }
}
