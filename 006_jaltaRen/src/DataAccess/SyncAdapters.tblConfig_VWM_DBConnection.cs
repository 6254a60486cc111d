/*
 * Builds the server-side Sync Framework adapter that moves rows of tblConfig_VWM_DBConnection
 * between this SQL Server table and sync clients. One static method creates a SyncAdapter,
 * attaches eight text SqlCommands and gives each its SQL and parameters. Nothing runs against the
 * database here. Parameters with a source column take their values from the DataRow column of the
 * same name, and the @sync_* parameters are left for the sync runtime to fill from its session
 * values. The insert, update and delete commands report @sync_row_count back. The select commands
 * limit changes to the window between the last and new received anchors, leave out the requesting
 * client's own changes, and read deletions from tblConfig_DeleteTracking.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter on every call, so callers never share command or parameter
        /// objects. SqlClient binds text-command parameters by name, so the order in which
        /// parameters are added does not matter. Each name must still match a placeholder in its
        /// SQL, or the command fails when it runs.
        /// </summary>
        public static SyncAdapter Get_tblConfig_VWM_DBConnectionAdapter()
        {
            SyncAdapter tblConfig_VWM_DBConnectionAdapter = new SyncAdapter();
            // Later lines reach every command through these adapter properties, so all eight are
            // assigned before any CommandText or parameter is set on them.
            tblConfig_VWM_DBConnectionAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_DBConnectionAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_DBConnectionAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
            // The table name under which the sync runtime handles this adapter's changes. It has
            // to agree with the table name used for this table elsewhere in the sync setup.
            tblConfig_VWM_DBConnectionAdapter.TableName = "tblConfig_VWM_DBConnection";
            // The insert stores @sync_client_id, the sending client, in CreatedByClientId instead
            // of a value from the row. That stamp is what later keeps the inserts query from
            // sending the row back to its creator. @sync_row_count is taken from @@rowcount right
            // after the INSERT, so 1 means the row went in.
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_VWM_DBConnection] ([Pkey], [Name], [Username], [Password], [" +
                "HashKey], [DriverType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [ServerName], [DatabaseName], [IsWindowsA" +
                "uthentication], [SecurityToken], [Url], [FKSite], [CallbackUrl], [ClientId], [Cli" +
                "entSecret], [CrmVersion], [AuthType], [AccessTokenId], [AccessTokenSecret], [Tena" +
                "ntId], [IsTenantIDRequired]) VALUES (@Pkey, @Name, @Username, @Password, @HashKe" +
                "y, @DriverType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id" +
                ", @ModifiedByClientId, @ServerName, @DatabaseName, @IsWindowsAuthentication, @Sec" +
                "urityToken, @Url, @FKSite, @CallbackUrl, @ClientId, @ClientSecret, @CrmVersion, @" +
                "AuthType, @AccessTokenId, @AccessTokenSecret, @TenantId, @IsTenantIDRequired) SET" +
                " @sync_row_count = @@rowcount;";
            // Text command type lets one command carry an ad hoc batch, here the INSERT followed
            // by the SET that copies the row count.
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each row-bound parameter pairs a SQL type and size with its same-named source
            // column. Renaming a column therefore means changing the SQL text, the parameter name
            // and the source column together, in every command that uses it.
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Username", System.Data.SqlDbType.VarChar, 255, "Username"));
            // A size of -1 means varchar(max), so this parameter puts no 255-character cap on
            // Password as the sized string parameters do on theirs.
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Password", System.Data.SqlDbType.VarChar, -1, "Password"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HashKey", System.Data.SqlDbType.VarChar, 255, "HashKey"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DriverType", System.Data.SqlDbType.Int, 4, "DriverType"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // On insert, ModifiedByClientId comes from the incoming row. CreatedByClientId does
            // not, and this command has no @CreatedByClientId parameter at all.
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServerName", System.Data.SqlDbType.NVarChar, 255, "ServerName"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatabaseName", System.Data.SqlDbType.VarChar, 255, "DatabaseName"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsWindowsAuthentication", System.Data.SqlDbType.Bit, 1, "IsWindowsAuthentication"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SecurityToken", System.Data.SqlDbType.NVarChar, 255, "SecurityToken"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Url", System.Data.SqlDbType.NVarChar, 255, "Url"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallbackUrl", System.Data.SqlDbType.NVarChar, 255, "CallbackUrl"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientId", System.Data.SqlDbType.NVarChar, 255, "ClientId"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientSecret", System.Data.SqlDbType.NVarChar, 255, "ClientSecret"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CrmVersion", System.Data.SqlDbType.NVarChar, 255, "CrmVersion"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AuthType", System.Data.SqlDbType.Int, 4, "AuthType"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessTokenId", System.Data.SqlDbType.NVarChar, 255, "AccessTokenId"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessTokenSecret", System.Data.SqlDbType.NVarChar, 255, "AccessTokenSecret"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TenantId", System.Data.SqlDbType.NVarChar, 255, "TenantId"));
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsTenantIDRequired", System.Data.SqlDbType.Bit, 1, "IsTenantIDRequired"));
            // This parameter has no source column. The runtime fills it with the id of the client
            // whose changes are being applied.
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output parameter. The batch sets it from @@rowcount and the runtime reads it after
            // execution, treating 0 as a change that was not applied.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_DBConnectionInsertCommand_sync_row_count = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_DBConnectionInsertCommand_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            tblConfig_VWM_DBConnectionAdapter.InsertCommand.Parameters.Add(tblConfig_VWM_DBConnectionInsertCommand_sync_row_count);
            // The update lands only when the server row's ModifiedOn is at or before the last
            // anchor the client received, or when @sync_force_write is 1. For example, with a last
            // received anchor of 10:00 and a server ModifiedOn of 10:15, the server changed the
            // row after the client last synced. The WHERE matches nothing, @sync_row_count is 0
            // and the client's change is not written. ModifiedByClientId is stamped with the
            // sending client, which the updates query later uses to skip this edit for its author.
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_VWM_DBConnection] SET [Name] = @Name, [Username] = @Username, [P" +
                "assword] = @Password, [HashKey] = @HashKey, [DriverType] = @DriverType, [CreatedO" +
                "n] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedB" +
                "y] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] " +
                "= @sync_client_id, [ServerName] = @ServerName, [DatabaseName] = @DatabaseName, [Is" +
                "WindowsAuthentication] = @IsWindowsAuthentication, [SecurityToken] = @SecurityToke" +
                "n, [Url] = @Url, [FKSite] = @FKSite, [CallbackUrl] = @CallbackUrl, [ClientId] = @" +
                "ClientId, [ClientSecret] = @ClientSecret, [CrmVersion] = @CrmVersion, [AuthType] " +
                "= @AuthType, [AccessTokenId] = @AccessTokenId, [AccessTokenSecret] = @AccessToken" +
                "Secret, [TenantId] = @TenantId, [IsTenantIDRequired] = @IsTenantIDRequired WHERE " +
                "([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_receiv" +
                "ed_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // Pkey is bound from the row and appears only in the WHERE clause, so the key value
            // itself is never rewritten by an update.
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 255, "Name"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Username", System.Data.SqlDbType.VarChar, 255, "Username"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Password", System.Data.SqlDbType.VarChar, -1, "Password"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HashKey", System.Data.SqlDbType.VarChar, 255, "HashKey"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DriverType", System.Data.SqlDbType.Int, 4, "DriverType"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the incoming row, so
            // whatever creator the client row carries replaces the stored one.
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServerName", System.Data.SqlDbType.NVarChar, 255, "ServerName"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatabaseName", System.Data.SqlDbType.VarChar, 255, "DatabaseName"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsWindowsAuthentication", System.Data.SqlDbType.Bit, 1, "IsWindowsAuthentication"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SecurityToken", System.Data.SqlDbType.NVarChar, 255, "SecurityToken"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Url", System.Data.SqlDbType.NVarChar, 255, "Url"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallbackUrl", System.Data.SqlDbType.NVarChar, 255, "CallbackUrl"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientId", System.Data.SqlDbType.NVarChar, 255, "ClientId"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClientSecret", System.Data.SqlDbType.NVarChar, 255, "ClientSecret"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CrmVersion", System.Data.SqlDbType.NVarChar, 255, "CrmVersion"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AuthType", System.Data.SqlDbType.Int, 4, "AuthType"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessTokenId", System.Data.SqlDbType.NVarChar, 255, "AccessTokenId"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AccessTokenSecret", System.Data.SqlDbType.NVarChar, 255, "AccessTokenSecret"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TenantId", System.Data.SqlDbType.NVarChar, 255, "TenantId"));
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsTenantIDRequired", System.Data.SqlDbType.Bit, 1, "IsTenantIDRequired"));
            // Filled by the runtime with the sending client's id. It is written to
            // ModifiedByClientId, while the row's own ModifiedByClientId column is not bound here.
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Session value with no source column. When it is 1, the anchor test in the WHERE is
            // bypassed and the client row overwrites the server row whatever its ModifiedOn.
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // Typed DateTime because the anchor is compared directly with the ModifiedOn column.
            // Because the test is <=, a server row modified exactly at the anchor time is still
            // overwritten.
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Each command gets its own output parameter object, since a single SqlParameter
            // cannot be added to more than one parameter collection.
            System.Data.SqlClient.SqlParameter tblConfig_VWM_DBConnectionUpdateCommand_sync_row_count = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_DBConnectionUpdateCommand_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            tblConfig_VWM_DBConnectionAdapter.UpdateCommand.Parameters.Add(tblConfig_VWM_DBConnectionUpdateCommand_sync_row_count);
            // Deletes follow the same anchor rule as updates, so a row changed here after the last
            // received anchor survives and @sync_row_count stays 0. The tombstone is written or
            // refreshed only when a row was actually removed, so a delete for an already
            // missing key records nothing.
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_DBConnection] WHERE ([Pkey] = @Pkey) AND (@sync_force_" +
                "write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = " +
                "@@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_D" +
                "eleteTracking] WHERE ([Tablename] = \'tblConfig_VWM_DBConnection\') AND ([Deleted" +
                "RecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , " +
                "[DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_VWM_DBConnection\', @P" +
                "key, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Delete" +
                "dByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_VWM_DBConnection\'" +
                ") AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is bound from the row. The delete and the tombstone need nothing else:
            // the table name is a literal, and the client comes from the session.
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Written to DeletedByClientId so the deletes query can hold this tombstone back from
            // the client that made the delete.
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Same role as in the update. At 1, the row is removed even if the server changed it
            // after the client's last received anchor.
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter tblConfig_VWM_DBConnectionDeleteCommand_sync_row_count = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_VWM_DBConnectionDeleteCommand_sync_row_count.Direction = System.Data.ParameterDirection.Output;
            tblConfig_VWM_DBConnectionAdapter.DeleteCommand.Parameters.Add(tblConfig_VWM_DBConnectionDeleteCommand_sync_row_count);
            // Looks up the tombstone for one key. When an apply fails, the runtime can then see
            // whether the server row was deleted rather than changed. An empty result means no
            // delete of that key was tracked.
            tblConfig_VWM_DBConnectionAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_VWM_DBConnection\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_VWM_DBConnectionAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Bound from the Pkey column of the row that failed to apply, so the lookup targets
            // exactly that record.
            tblConfig_VWM_DBConnectionAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server copy of one row, giving the runtime the server side of an
            // insert or update conflict. An empty result means the key is not present on the
            // server.
            tblConfig_VWM_DBConnectionAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Username], [Password], [HashKey], [DriverType], [CreatedO" +
                "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClien" +
                "tId], [ServerName], [DatabaseName], [IsWindowsAuthentication], [SecurityToken], [" +
                "Url], [FKSite], [CallbackUrl], [ClientId], [ClientSecret], [CrmVersion], [AuthTyp" +
                "e], [AccessTokenId], [AccessTokenSecret], [TenantId], [IsTenantIDRequired] FROM t" +
                "blConfig_VWM_DBConnection WHERE ([Pkey] = @Pkey)";
            tblConfig_VWM_DBConnectionAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Bound from the failing row's Pkey, like the deleted-rows lookup, so both conflict
            // queries inspect the same key.
            tblConfig_VWM_DBConnectionAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // A row counts as new when CreatedOn falls in (last anchor, new anchor]. The lower
            // bound is open and the upper closed, so back-to-back windows neither overlap nor
            // leave a gap. The creating client is excluded: a row created at 10:30 by client A, in
            // the window 10:00 to 11:00, goes to client B but not back to A. NULL
            // CreatedByClientId needs its own test, because a <> comparison with NULL is never
            // true and such rows would otherwise never be sent.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Username], [Password], [HashKey], [DriverType], [CreatedO" +
                "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClien" +
                "tId], [ServerName], [DatabaseName], [IsWindowsAuthentication], [SecurityToken], [" +
                "Url], [FKSite], [CallbackUrl], [ClientId], [ClientSecret], [CrmVersion], [AuthTyp" +
                "e], [AccessTokenId], [AccessTokenSecret], [TenantId], [IsTenantIDRequired] FROM t" +
                "blConfig_VWM_DBConnection WHERE (([CreatedOn] > @sync_last_received_anchor AND [C" +
                "reatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_i" +
                "d OR [CreatedByClientId] is NULL))";
            // The select commands take only session parameters, since they run per sync rather
            // than per row.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // The requesting client's id. It is compared with CreatedByClientId so that client's
            // own inserts are filtered out.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The new anchor caps the window, so a row created after it falls outside this sync.
            // The window of a later sync that starts from this value picks it up.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns tombstones for this table, with the key renamed to Pkey so each result row
            // carries the same key column name as the table's other commands. The
            // @sync_initialized = 1 test makes a client that is not yet initialized receive no
            // deletes at all, whatever its anchors. The window and client tests follow the inserts
            // query: a delete by client A at 10:20 reaches B in the 10:00 to 11:00 window but is
            // not returned to A.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                "HERE (Tablename = \'tblConfig_VWM_DBConnection\') AND ([DeletedByClientId] <> @sync_" +
                "client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
                "r AND [DeletedOn] <= @sync_new_received_anchor)";
            // DeletedOn is returned along with the key, and it is the column the anchor window is
            // checked against.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Bit session value. When it is 0, the AND makes the whole WHERE false and the query
            // returns an empty set.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Updates are rows whose ModifiedOn falls in (last anchor, new anchor] and whose
            // CreatedOn is at or before the last anchor. Rows created inside the window are left
            // to the inserts query, so one row is never sent as both an insert and an update. A
            // row created at 09:00 and edited at 10:05 goes out as an update for the window 10:00
            // to 11:00. A row created at 10:30 goes out only as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Username], [Password], [HashKey], [DriverType], [CreatedO" +
                "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClien" +
                "tId], [ServerName], [DatabaseName], [IsWindowsAuthentication], [SecurityToken], [" +
                "Url], [FKSite], [CallbackUrl], [ClientId], [ClientSecret], [CrmVersion], [AuthTyp" +
                "e], [AccessTokenId], [AccessTokenSecret], [TenantId], [IsTenantIDRequired] FROM t" +
                "blConfig_VWM_DBConnection WHERE (([ModifiedOn] > @sync_last_received_anchor AND [" +
                "ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NU" +
                "LL))";
            // The updates query takes no row-bound parameters, only the client id and the two
            // anchors that bound its window.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The client id appears several times in the SQL but needs only one parameter, because
            // every reference to a named parameter reads the same value.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Upper bound of the update window. It matches the inserts and deletes queries, so all
            // three change sets describe the same slice of time.
            tblConfig_VWM_DBConnectionAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The commands leave here with no connection or transaction set. This method never
            // opens or touches the database itself.
            return tblConfig_VWM_DBConnectionAdapter;
        }
    }
}
