/*
 * Builds a Sync Services for ADO.NET server-side SyncAdapter for tblLookup_TimeInterval. It
 * supplies the SQL the sync provider runs to apply client inserts, updates and deletes, to fetch
 * rows for conflicts, and to select changes to send down. Row values are bound by source-column
 * name, and the @sync_ values are session values the provider fills in. Change detection compares
 * CreatedOn, ModifiedOn and the client-id columns against datetime anchors. Deletes are kept as
 * tombstones in the shared tblConfig_DeleteTracking table, keyed by table name and integer key. No
 * connection or transaction is set on any command here.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess 
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Each call returns a new adapter with new command and parameter objects, so adapters are
        /// never shared. TableName must equal the name of the synced table for the provider to
        /// route that table's changes here.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblLookup_TimeIntervalAdapter()
        {
            // All eight commands are created before any is configured because the lines below set
            // CommandText and Parameters through these properties; any left null would throw
            // there.
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter_tblLookup_TimeInterval = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            syncAdapter_tblLookup_TimeInterval.InsertCommand = new SqlCommand();
            syncAdapter_tblLookup_TimeInterval.UpdateCommand = new SqlCommand();
            syncAdapter_tblLookup_TimeInterval.DeleteCommand = new SqlCommand();
            syncAdapter_tblLookup_TimeInterval.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter_tblLookup_TimeInterval.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalUpdatesCommand = new SqlCommand();
            // 
            // tblLookup_TimeInterval_DataTableSyncAdapter
            // 
            syncAdapter_tblLookup_TimeInterval.TableName = "tblLookup_TimeInterval";
            // The insert has no anchor or existence check. CreatedByClientId is taken from
            // @sync_client_id rather than from the row, which is what lets the incremental-inserts
            // query keep a row from going back to the client that created it. @@rowcount is copied
            // out so the provider can tell whether the row was written.
            syncAdapter_tblLookup_TimeInterval.InsertCommand.CommandText = "INSERT INTO [tblLookup_TimeInterval] ([PKey], [StartTime], [EndTime], [CreatedOn" +
                "], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClien" +
                "tId]) VALUES (@PKey, @StartTime, @EndTime, @CreatedOn, @CreatedBy, @ModifiedOn, " +
                "@ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowco" +
                "unt;";
            syncAdapter_tblLookup_TimeInterval.InsertCommand.CommandType = CommandType.Text;
            // The four-argument constructor binds the parameter to the DataRow column with that
            // name. Sizes 4 and 8 are the byte widths of int and datetime, and 255 caps the
            // nvarchar values.
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey"));
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@StartTime", SqlDbType.NChar, 5, "StartTime"));
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@EndTime", SqlDbType.NChar, 5, "EndTime"));
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column; the provider supplies the id of the client
            // whose changes are being applied.
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // This output parameter is read back after the statement runs; a value of 0 tells the
            // provider that nothing was changed.
            SqlParameter param32 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param32.Direction = ParameterDirection.Output;
            syncAdapter_tblLookup_TimeInterval.InsertCommand.Parameters.Add(param32);
            // The row is written only when forced or when the server's ModifiedOn is no later than
            // the anchor the client last received. For example, with a last anchor of 10:00 and a
            // server ModifiedOn of 10:02, no row matches and @sync_row_count is 0, so the change
            // is reported as a conflict. ModifiedByClientId is stamped with the applying client so
            // the update is not echoed back to it.
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.CommandText = "UPDATE [tblLookup_TimeInterval] SET [StartTime] = @StartTime, [EndTime] = @EndTim" +
                "e, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedO" +
                "n, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modifie" +
                "dByClientId] = @sync_client_id WHERE ([PKey] = @PKey) AND (@sync_force_write = 1" +
                " OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcou" +
                "nt";
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.CommandType = CommandType.Text;
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey"));
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@StartTime", SqlDbType.NChar, 5, "StartTime"));
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@EndTime", SqlDbType.NChar, 5, "EndTime"));
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, CreatedByClientId here comes from the client's row.
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Set to 1 when the provider retries a conflicting change with force write, which
            // skips the anchor test.
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // This is typed DateTime because it is compared directly with the ModifiedOn and
            // CreatedOn datetime columns.
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter param33 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param33.Direction = ParameterDirection.Output;
            syncAdapter_tblLookup_TimeInterval.UpdateCommand.Parameters.Add(param33);
            // The delete only removes the row when forced or when the row has not changed since
            // the last anchor; only then is a tombstone written to tblConfig_DeleteTracking,
            // inserted the first time and otherwise restamped with this client, so the table never
            // holds two entries for one key.
            syncAdapter_tblLookup_TimeInterval.DeleteCommand.CommandText = "DELETE FROM [tblLookup_TimeInterval] WHERE ([PKey] = @PKey) AND (@sync_force_wri" +
                "te = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@" +
                "rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordIdTypeInt1] FROM [tblCo" +
                "nfig_DeleteTracking] WHERE ([Tablename] = \'tblLookup_TimeInterval\') AND ([DeletedRe" +
                "cordIdTypeInt1] = @PKey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablenam" +
                "e] , [DeletedRecordIdTypeInt1], [DeletedByClientId]) VALUES (\'tblLookup_TimeInterv" +
                "al\', @PKey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET " +
                "[DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblLookup_TimeInterval" +
                "\') AND ([DeletedRecordIdTypeInt1] = @PKey) END END";
            syncAdapter_tblLookup_TimeInterval.DeleteCommand.CommandType = CommandType.Text;
            // Only the key is bound from the row, since the delete and the tombstone need no other
            // column.
            syncAdapter_tblLookup_TimeInterval.DeleteCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey"));
            syncAdapter_tblLookup_TimeInterval.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter_tblLookup_TimeInterval.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter_tblLookup_TimeInterval.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter param34 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param34.Direction = ParameterDirection.Output;
            syncAdapter_tblLookup_TimeInterval.DeleteCommand.Parameters.Add(param34);
            // Lets the provider check, when an applied change fails, whether the key was deleted
            // on the server; it returns the tombstone's key and DeletedOn.
            syncAdapter_tblLookup_TimeInterval.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE" +
                " (Tablename = \'tblLookup_TimeInterval\') AND ([DeletedRecordIdTypeInt1] = @PKey)";
            syncAdapter_tblLookup_TimeInterval.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            syncAdapter_tblLookup_TimeInterval.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey"));
            // Returns the current server row for the key, so it can be set against the client's
            // version in a conflict.
            syncAdapter_tblLookup_TimeInterval.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [PKey], [StartTime], [EndTime], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_TimeInterva" +
                "l WHERE ([PKey] = @PKey)";
            syncAdapter_tblLookup_TimeInterval.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            syncAdapter_tblLookup_TimeInterval.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.Int, 4, "PKey"));
            // The window is half-open, so CreatedOn must be after the last anchor and at most the
            // new one. With anchors 10:00 and 10:05, a row created at 10:00 is skipped because the
            // previous window took it, and one created at 10:05 is sent now but not next time. The
            // IS NULL branch is needed because <> against NULL is unknown in SQL, so rows with no
            // creating client would otherwise never be sent.
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalInsertsCommand.CommandText = "SELECT [PKey], [StartTime], [EndTime], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_TimeInterva" +
                "l WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_" +
                "received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId" +
                "] is NULL))";
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // DeletedRecordIdTypeInt1 is aliased to PKey so the returned rows carry the table's
            // key column. The deletes use the same client filter and window as the inserts,
            // applied to DeletedByClientId and DeletedOn.
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordIdTypeInt1] as [PKey], [DeletedOn] FROM tblConfig_DeleteTrac" +
                "king WHERE (Tablename = \'tblLookup_TimeInterval\') AND ([DeletedByClientId] <> @sync" +
                "_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anc" +
                "hor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When @sync_initialized is 0 the query returns nothing, so a client that has not
            // synced before gets no deletes, only the rows that exist now.
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // A row counts as an update only if it was created at or before the last anchor, so a
            // row created and then edited inside one window is sent once as an insert, not twice.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalUpdatesCommand.CommandText = "SELECT [PKey], [StartTime], [EndTime], [CreatedOn], [CreatedBy], [ModifiedOn], [" +
                "ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_TimeInterva" +
                "l WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_ne" +
                "w_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedBy" +
                "ClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The updates use the same (last, new] window as the inserts, on ModifiedOn. A row
            // last modified by the requesting client is left out, and NULL passes through for the
            // same reason as in the inserts.
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter_tblLookup_TimeInterval.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            return syncAdapter_tblLookup_TimeInterval;
        }

    }
}
