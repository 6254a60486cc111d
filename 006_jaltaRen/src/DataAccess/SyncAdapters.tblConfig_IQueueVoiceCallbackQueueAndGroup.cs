/*
 * Builds Sync Framework server-side SyncAdapter objects for two SQL Server tables, one method per
 * table, and each call returns a new adapter with eight SqlCommands of inline T-SQL. Three
 * commands apply a client's inserts, updates and deletes. The others select server changes in an
 * anchor window: after @sync_last_received_anchor, up to and including @sync_new_received_anchor.
 * Each change command writes @sync_client_id into CreatedByClientId, ModifiedByClientId or
 * DeletedByClientId, so the selects can leave out a client's own changes. Deletes leave tombstones
 * in the shared tblConfig_DeleteTracking table, keyed by table name and record key, and the delete
 * and conflict selects read them back.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter for tblConfig_IQueueVoiceCallbackQueue. Repeated calls share no
        /// objects, so changing one returned adapter's commands never affects another.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_IQueueVoiceCallbackQueueAdapter()
        {
            Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_IQueueVoiceCallbackQueueAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            // SyncAdapter exposes its commands as IDbCommand, so each SqlCommand is cast on
            // assignment. All eight must exist before the lines below set CommandText and add
            // parameters through these properties; a null property would throw there.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // Sync Framework pairs an adapter with the synchronized table of the same name. If
            // this string differs from the table name used in the sync configuration, no changes
            // for this table would be applied or selected.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.TableName = "tblConfig_IQueueVoiceCallbackQueue";
            // CreatedByClientId takes its value from @sync_client_id, not from the uploaded row,
            // so the server records the uploading client as the creator. The incremental-inserts
            // query compares against that value, which keeps the new row from being sent back to
            // the client that uploaded it.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueVoiceCallbackQueue] ([Pkey], [Reporting], [Name]," +
                " [AutoProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [M" +
                "odifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting" +
                ", @Name, @AutoProgrammed, @FKMediaServerID, @CreatedOn, @CreatedBy, @ModifiedOn," +
                " @ModifiedBy, @sync_client_id, @ModifiedByClientId)\r\nSET @sync_row_count = @@ro" +
                "wcount;";
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each parameter carries a type, a size (16 bytes for uniqueidentifier, 50 or 255
            // characters for NVarChar, 8 for DateTime) and a source column. When the command runs
            // for a change, the value is copied from the DataRow column of that name, so a column
            // renamed in the table must also be renamed here.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaServerID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is copied from the row as uploaded. The update command overwrites
            // it, but this insert does not, so the row keeps the value the client sent.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column. Sync Framework fills @sync_-prefixed session
            // parameters by name for each run, so the name must be spelled exactly as shown.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count is an output parameter set from @@ROWCOUNT. Sync Framework reads it
            // after each command: 1 means the change was applied, and 0 means it was not, which is
            // reported as a failure or conflict for that row.
            System.Data.SqlClient.SqlParameter _tblConfig_IQueueVoiceCallbackQueueAdapter_InsertsyncparamSql = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            _tblConfig_IQueueVoiceCallbackQueueAdapter_InsertsyncparamSql.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.InsertCommand.Parameters.Add(_tblConfig_IQueueVoiceCallbackQueueAdapter_InsertsyncparamSql);
            // The update applies only if the server row has not been modified since this client's
            // last download, or if a write is forced. Example: with a last anchor of 10:00 and a
            // server ModifiedOn of 10:03, the WHERE matches no row and @sync_row_count is 0, which
            // signals a conflict. ModifiedByClientId is set from @sync_client_id, so the
            // incremental-updates query will not send this change back to the same client.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueVoiceCallbackQueue] SET [Reporting] = @Reporting, [Name" +
                "] = @Name, [AutoProgrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServer" +
                "ID, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedO" +
                "n, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modifie" +
                "dByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 " +
                "OR ([ModifiedOn] <= @sync_last_received_anchor))\r\nSET @sync_row_count = @@rowcou" +
                "nt";
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammed", System.Data.SqlDbType.Bit, 1, "AutoProgrammed"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaServerID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike in the insert, CreatedByClientId here comes from the uploaded row, so an
            // update keeps the creator the row already carries instead of replacing it with the
            // updating client.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When a conflict is resolved by forcing the client's change, Sync Framework runs the
            // command again with @sync_force_write set to 1. That turns the anchor test into a
            // no-op, and only the Pkey match remains.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // The anchor is a DateTime compared directly against the ModifiedOn column, so both
            // must use the same clock and type for the <= test to mean what it says.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter _tblConfig_IQueueVoiceCallbackQueueAdapter_UpdatesyncparamSql = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            _tblConfig_IQueueVoiceCallbackQueueAdapter_UpdatesyncparamSql.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.UpdateCommand.Parameters.Add(_tblConfig_IQueueVoiceCallbackQueueAdapter_UpdatesyncparamSql);
            // The delete succeeds only when the server row has not changed since this client's
            // last received anchor, or when @sync_force_write is 1; otherwise @sync_row_count is 0
            // and Sync Framework treats it as a conflict. The tombstone in
            // tblConfig_DeleteTracking is written or updated only when a row was deleted, so a
            // later incremental-deletes query will report the key as deleted by this client.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueVoiceCallbackQueue] WHERE ([Pkey] = @Pkey) AND (@" +
                "sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor))\r\nSET @sync" +
                "_row_count = @@rowcount; \r\nIF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] F" +
                "ROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_IQueueVoiceCallbac" +
                "kQueue\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTrac" +
                "king] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_" +
                "IQueueVoiceCallbackQueue\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfi" +
                "g_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'" +
                "tblConfig_IQueueVoiceCallbackQueue\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The delete needs only the key and the session parameters. No other column of the
            // uploaded row is bound, because the statement identifies the row only by Pkey.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The same @sync_row_count also gates the tombstone step inside the SQL. A delete
            // blocked by the anchor test leaves the row count at 0 and writes no tombstone.
            System.Data.SqlClient.SqlParameter _tblConfig_IQueueVoiceCallbackQueueAdapter_DeletesyncparamSql = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            _tblConfig_IQueueVoiceCallbackQueueAdapter_DeletesyncparamSql.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.DeleteCommand.Parameters.Add(_tblConfig_IQueueVoiceCallbackQueueAdapter_DeletesyncparamSql);
            // When a client change finds no row to update or delete, this query checks whether the
            // server has a tombstone for that key. A returned row, with its DeletedOn, identifies
            // the conflict as the server having deleted the row. An empty result means no
            // tombstone was ever recorded for the key.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tab" +
                "lename = \'tblConfig_IQueueVoiceCallbackQueue\') AND ([DeletedRecordId1] = @Pkey)";
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server copy of a row, used when a conflict needs the server
            // version. Its column list matches the incremental selects, so the conflicting row has
            // the same shape as a downloaded one.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Creat" +
                "edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedBy" +
                "ClientId] FROM tblConfig_IQueueVoiceCallbackQueue WHERE ([Pkey] = @Pkey)";
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window excludes the last anchor and includes the new one. With anchors 10:00 and
            // 10:05, a row created at 10:05 is sent now and not again next time, because the next
            // window starts after 10:05. A NULL CreatedByClientId makes the <> test unknown in
            // SQL, so the IS NULL branch is needed for such rows to be downloaded at all.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Creat" +
                "edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedBy" +
                "ClientId] FROM tblConfig_IQueueVoiceCallbackQueue WHERE (([CreatedOn] > @sync_las" +
                "t_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByCl" +
                "ientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Only deletes from other clients are returned, because a client must not receive its
            // own delete back. When @sync_initialized is 0 (first sync), nothing is returned,
            // since a new client has no rows to remove. A tombstone whose DeletedByClientId is
            // NULL never matches the <> test but is still sent via the IS NULL branch.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking" +
                " WHERE (Tablename = \'tblConfig_IQueueVoiceCallbackQueue\') AND ([DeletedByClientId" +
                "] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_rece" +
                "ived_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is a Bit that Sync Framework sets to 0 on a client's first
            // synchronization for the table and to 1 afterwards.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // CreatedOn <= last anchor keeps rows created in this window out of the update set, so
            // the inserts query sends them instead and no row is sent twice. For example, a row
            // created at 10:02 and edited at 10:04 in a 10:00–10:05 window is sent once, as an
            // insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Creat" +
                "edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedBy" +
                "ClientId] FROM tblConfig_IQueueVoiceCallbackQueue WHERE (([ModifiedOn] > @sync_la" +
                "st_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [M" +
                "odifiedByClientId] is NULL))";
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_IQueueVoiceCallbackQueueAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // No connection or transaction is set on any command here, so whatever executes the
            // adapter must supply them.
            return _tblConfig_IQueueVoiceCallbackQueueAdapter;
        }

        /// <summary>
        /// Returns a new adapter for tblConfig_IQueueVoiceCallbackQueueGroup. It has the same eight
        /// commands and the same anchor, client-id and tombstone rules as the queue adapter above,
        /// and differs only in the data columns: Last_Modified and AutoProgrammer in place of
        /// AutoProgrammed and FKMediaServerID.
        /// </summary>
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupAdapter()
        {
            Microsoft.Synchronization.Data.Server.SyncAdapter _tblConfig_IQueueVoiceCallbackQueueGroupAdapter = new Microsoft.Synchronization.Data.Server.SyncAdapter();
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictDeletedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictUpdatedRowsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalInsertsCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalDeletesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalUpdatesCommand = ((System.Data.IDbCommand)(new System.Data.SqlClient.SqlCommand()));
            // This must match the group table's name in the sync configuration, as for the queue
            // adapter.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.TableName = "tblConfig_IQueueVoiceCallbackQueueGroup";
            // As in the queue insert, CreatedByClientId is taken from @sync_client_id, so the
            // uploading client is recorded as the creator and is left out of this row's
            // incremental insert. Last_Modified is stored only as ordinary data. The sync windows
            // and conflict tests look only at CreatedOn and ModifiedOn.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueVoiceCallbackQueueGroup] ([Pkey], [Reporting], [Name" +
                "], [Last_Modified], [AutoProgrammer], [CreatedOn], [CreatedBy], [ModifiedOn], [Mo" +
                "difiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, " +
                "@Name, @Last_Modified, @AutoProgrammer, @CreatedOn, @CreatedBy, @ModifiedOn, @Mod" +
                "ifiedBy, @sync_client_id, @ModifiedByClientId)\r\nSET @sync_row_count = @@rowcount;" +
                "";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            // Last_Modified is a DateTime copied from the row. Changing it alone has no effect on
            // which window selects the row, because ModifiedOn drives that.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammer", System.Data.SqlDbType.Bit, 1, "AutoProgrammer"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter _tblConfig_IQueueVoiceCallbackQueueGroupAdapter_InsertsyncparamSql = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter_InsertsyncparamSql.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.InsertCommand.Parameters.Add(_tblConfig_IQueueVoiceCallbackQueueGroupAdapter_InsertsyncparamSql);
            // Same concurrency rule as the queue update. A write applies when @sync_force_write is
            // 1 or when the stored ModifiedOn is at or before the client's last received anchor;
            // otherwise @sync_row_count is 0. The SET list writes every data column, including
            // CreatedOn and Last_Modified, from the uploaded row, then stamps ModifiedByClientId
            // with the updating client.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueVoiceCallbackQueueGroup] SET [Reporting] = @Reporting, " +
                "[Name] = @Name, [Last_Modified] = @Last_Modified, [AutoProgrammer] = @AutoProgram" +
                "mer, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedO" +
                "n, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modifie" +
                "dByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 " +
                "OR ([ModifiedOn] <= @sync_last_received_anchor))\r\nSET @sync_row_count = @@rowcou" +
                "nt";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AutoProgrammer", System.Data.SqlDbType.Bit, 1, "AutoProgrammer"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId comes from the uploaded row, so the creator recorded at insert
            // time remains in place as long as clients upload it unchanged.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter _tblConfig_IQueueVoiceCallbackQueueGroupAdapter_UpdatesyncparamSql = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter_UpdatesyncparamSql.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.UpdateCommand.Parameters.Add(_tblConfig_IQueueVoiceCallbackQueueGroupAdapter_UpdatesyncparamSql);
            // At most one tombstone exists per (table name, key): the IF NOT EXISTS inserts one,
            // and the ELSE refreshes the existing one. Example: a key deleted by client A,
            // re-inserted, then deleted by client B gets its single tombstone updated to B, with
            // DeletedOn reset to the column default. The second delete then falls in a later
            // download window, and A, no longer the recorded deleter, receives it.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueVoiceCallbackQueueGroup] WHERE ([Pkey] = @Pkey) A" +
                "ND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor))\r\nSET @" +
                "sync_row_count = @@rowcount; \r\nIF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId" +
                "1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_IQueueVoiceCall" +
                "backQueueGroup\') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_Del" +
                "eteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblC" +
                "onfig_IQueueVoiceCallbackQueueGroup\', @Pkey, @sync_client_id) END ELSE BEGIN UPDAT" +
                "E [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tab" +
                "lename] = \'tblConfig_IQueueVoiceCallbackQueueGroup\') AND ([DeletedRecordId1] = @Pk" +
                "ey) END END";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // As in the queue adapter, only the key and session parameters are bound. The
            // tombstone insert reuses @Pkey and @sync_client_id.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The T-SQL reads this output parameter itself before returning it, so its name must
            // match the @sync_row_count used inside the statement text.
            System.Data.SqlClient.SqlParameter _tblConfig_IQueueVoiceCallbackQueueGroupAdapter_DeletesyncparamSql = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter_DeletesyncparamSql.Direction = System.Data.ParameterDirection.Output;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.DeleteCommand.Parameters.Add(_tblConfig_IQueueVoiceCallbackQueueGroupAdapter_DeletesyncparamSql);
            // Reads the tombstone for one group key. The table-name filter is needed because
            // tblConfig_DeleteTracking holds tombstones for several tables in one set of columns.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tab" +
                "lename = \'tblConfig_IQueueVoiceCallbackQueueGroup\') AND ([DeletedRecordId1] = @Pkey" +
                ")";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Current server copy of a group row, in the same column order as the incremental
            // selects.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [Last_Modified], [AutoProgrammer], [CreatedO" +
                "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClie" +
                "ntId] FROM tblConfig_IQueueVoiceCallbackQueueGroup WHERE ([Pkey] = @Pkey)";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Inserts are the rows created in the window by other clients or with no creating
            // client. Updates exclude rows created in the same window, so each new row is sent
            // only once.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [Last_Modified], [AutoProgrammer], [CreatedO" +
                "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClie" +
                "ntId] FROM tblConfig_IQueueVoiceCallbackQueueGroup WHERE (([CreatedOn] > @sync_la" +
                "st_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByCl" +
                "ientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // DeletedRecordId1 is aliased to Pkey so that each downloaded delete carries the
            // table's key column name, which is what is needed to find the row to remove. The
            // window is exclusive of the last anchor and inclusive of the new one, as for inserts.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking" +
                " WHERE (Tablename = \'tblConfig_IQueueVoiceCallbackQueueGroup\') AND ([DeletedByClien" +
                "tId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_r" +
                "eceived_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Trace with anchors 10:00 and 10:05: client A creates a row at 10:01 and client B
            // edits it at 10:03. For B, CreatedOn is after 10:00 and B did not create it, and B
            // made the last edit, so B gets nothing. For A, CreatedByClientId is A and
            // ModifiedByClientId is B, so the second OR branch selects the row and A receives B's
            // edit as an update.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [Last_Modified], [AutoProgrammer], [CreatedO" +
                "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClie" +
                "ntId] FROM tblConfig_IQueueVoiceCallbackQueueGroup WHERE (([ModifiedOn] > @sync_l" +
                "ast_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [M" +
                "odifiedByClientId] is NULL))";
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // The three parameters repeat the names used in the SQL; each is matched by name, so
            // their order here does not affect the values bound.
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            _tblConfig_IQueueVoiceCallbackQueueGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The adapter is returned fully built. It is not cached, so each call allocates new
            // commands and parameters.
            return _tblConfig_IQueueVoiceCallbackQueueGroupAdapter;
        }
    }
}
