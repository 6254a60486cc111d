/*
 * Builds a Sync Framework server-side SyncAdapter for the tblConfig_SmsProvider table by setting
 * the SQL text and parameters of eight commands. The three incremental selects pick rows by
 * comparing CreatedOn, ModifiedOn or the tombstone DeletedOn against a window that starts after
 * the last received anchor and ends at the new anchor, inclusive. They drop rows whose client id
 * columns name the requesting client. The apply commands write incoming changes behind a guard on
 * the last anchor and report @sync_row_count. Deletes leave a tombstone in
 * tblConfig_DeleteTracking, which the delete and conflict selects read back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.OleDb;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Each call returns a new adapter with new command objects, so changing one adapter's
        /// commands leaves any other adapter untouched.
        /// </summary>
        public static SyncAdapter Get_tblConfig_SmsProviderAdapter()
        {
            SyncAdapter result = new SyncAdapter();
            result.InsertCommand = new SqlCommand();
            result.UpdateCommand = new SqlCommand();
            result.DeleteCommand = new SqlCommand();
            result.SelectConflictDeletedRowsCommand = new SqlCommand();
            result.SelectConflictUpdatedRowsCommand = new SqlCommand();
            result.SelectIncrementalInsertsCommand = new SqlCommand();
            result.SelectIncrementalDeletesCommand = new SqlCommand();
            result.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same literal is written into every query against tblConfig_DeleteTracking below,
            // so renaming the table means changing all of them together.
            result.TableName = "tblConfig_SmsProvider";
            // CreatedByClientId is filled from @sync_client_id rather than from the row, which
            // marks the inserting client as the creator. The incremental insert select later skips
            // rows whose creator equals the requesting client, so a client never receives its own
            // inserts back. @sync_row_count takes @@rowcount of the INSERT, which is 1 when the
            // row was written.
            result.InsertCommand.CommandText = "INSERT INTO [tblConfig_SmsProvider] ([Pkey], [Name], [ProviderInfo], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSIte]) VALUES (@Pkey, @Name, @ProviderInfo, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSIte) SET @sync_row_count = @@rowcount;";
            result.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The fourth argument is the DataRow source column, so each row's Pkey value is copied
            // into this parameter when the command runs.
            result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@ProviderInfo", System.Data.SqlDbType.VarChar, 4000, "ProviderInfo"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            result.InsertCommand.Parameters.Add(new SqlParameter("@FKSIte", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSIte"));
            // @sync_client_id has no source column, so its value is never taken from the row and
            // has to be set on the parameter before execution.
            result.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This output parameter receives @@rowcount after the statement; zero signals that
            // nothing was written.
            SqlParameter sqlParamInsRowCount = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            sqlParamInsRowCount.Direction = System.Data.ParameterDirection.Output;
            result.InsertCommand.Parameters.Add(sqlParamInsRowCount);
            // The update applies only when the stored ModifiedOn is not after the last received
            // anchor, unless @sync_force_write is 1. Example: with the anchor at 10:00 and a
            // stored ModifiedOn of 10:03, the WHERE matches nothing and @sync_row_count is 0. With
            // a stored ModifiedOn of 10:00, the row is written. ModifiedByClientId is set from
            // @sync_client_id, so the incremental update select will not send this change back to
            // that client.
            result.UpdateCommand.CommandText = "UPDATE [tblConfig_SmsProvider] SET [Name] = @Name, [ProviderInfo] = @ProviderInfo, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSIte] = @FKSIte WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            result.UpdateCommand.CommandType = System.Data.CommandType.Text;
            result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@ProviderInfo", System.Data.SqlDbType.VarChar, 4000, "ProviderInfo"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@FKSIte", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSIte"));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_force_write is 1 the anchor test is skipped, and the incoming values
            // overwrite whatever the server row holds.
            result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter sqlParamUpdRowCount = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            sqlParamUpdRowCount.Direction = System.Data.ParameterDirection.Output;
            result.UpdateCommand.Parameters.Add(sqlParamUpdRowCount);
            // The tombstone upsert runs only when the guarded delete removes a row. A later
            // delete of the same key resets DeletedOn and overwrites DeletedByClientId instead
            // of adding a second tracking row. The incremental delete query filters on that
            // column, so it must name the last deleter.
            result.DeleteCommand.CommandText = "DELETE FROM [tblConfig_SmsProvider] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_SmsProvider') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_SmsProvider', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_SmsProvider') AND ([DeletedRecordId1] = @Pkey) END END";
            // Only @Pkey comes from the row. The guard uses the same @sync_ parameters as the
            // update, so a delete of a row edited after the last anchor removes nothing and writes
            // no tombstone.
            result.DeleteCommand.CommandType = System.Data.CommandType.Text;
            result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter sqlParamDelRowCount = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            sqlParamDelRowCount.Direction = System.Data.ParameterDirection.Output;
            result.DeleteCommand.Parameters.Add(sqlParamDelRowCount);
            // Reads the tombstone for one key; an empty result means the server holds no delete
            // record for that Pkey.
            result.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_SmsProvider') AND ([DeletedRecordId1] = @Pkey)";
            result.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server row for one key, with the same column list as the
            // incremental selects.
            result.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [ProviderInfo], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSIte] FROM tblConfig_SmsProvider WHERE ([Pkey] = @Pkey)";
            result.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Example: last anchor 10:00, new anchor 10:10. A row created at 10:05 by another
            // client is returned. One created at exactly 10:00 is not, because the lower bound is
            // exclusive, and one created at 10:10 is. Rows in the window with a NULL creator are
            // returned, since the <> test alone is never true against NULL.
            result.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [ProviderInfo], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSIte] FROM tblConfig_SmsProvider WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            result.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // DeletedRecordId1 is aliased as Pkey so that tombstones carry the table's key column
            // name. When @sync_initialized is not 1, the whole WHERE is false and no deletes are
            // returned, whatever the tombstones hold. The DeletedByClientId test keeps a client
            // from receiving its own deletes.
            result.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_SmsProvider') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            result.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The CreatedOn <= last anchor test keeps rows created inside this window out of the
            // updates. They already travel as inserts, so a row created at 10:02 and edited at
            // 10:04 is sent once, as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            result.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [ProviderInfo], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSIte] FROM tblConfig_SmsProvider WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The final clause drops edits made by the requesting client. A NULL
            // ModifiedByClientId still passes, since the <> test alone would not be true against
            // NULL.
            result.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // No connection or transaction is set on any command here, so the adapter cannot run
            // until one is assigned.
            return result;
        }
    }
}
