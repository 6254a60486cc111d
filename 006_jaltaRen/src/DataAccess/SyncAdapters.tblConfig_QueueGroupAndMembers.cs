/*
 * Builds server-side Sync Framework SyncAdapter objects for two configuration tables: a queue
 * group table keyed by one GUID, and a membership table keyed by a pair of GUIDs. Each method
 * fills a new adapter with eight SqlCommands. Three apply a client's inserts, updates and deletes
 * to the server, two read the current server row or tombstone for one key, and three select
 * changes inside an anchor window to send back down. Deletes are recorded in the shared
 * tblConfig_DeleteTracking table, filtered by the table name written as a literal in each
 * statement. Parameters that name a source column take their value from the row being applied,
 * while the @sync_ parameters carry values the sync runtime supplies. The two methods share no
 * state, and neither sets a connection on its commands.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter for tblConfig_QueueGroup on every call, so a caller can change one
        /// without affecting others. The table's key is the single GUID column Pkey, and every key
        /// lookup and tombstone below filters on it.
        /// </summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_QueueGroupAdapter()
        {
            // All eight commands are created before any CommandText or Parameters is set, because
            // the following lines dereference these properties and would throw on a null command.
            global::Microsoft.Synchronization.Data.Server.SyncAdapter _tableAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            _tableAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // The same literal name is repeated inside the delete-tracking SQL below. Renaming the
            // table means changing every string in this method, or tombstones would be written
            // under one name and read under another.
            _tableAdapter.TableName = "tblConfig_QueueGroup";
            // CreatedByClientId takes @sync_client_id instead of a row value, so each inserted row
            // is stamped with the sending client, which the incremental inserts query later uses
            // to avoid echoing the row back. @@rowcount is copied into @sync_row_count right after
            // the INSERT, giving 1 when a row is stored.
            _tableAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_QueueGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed], " +
                "[Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedBy" +
                "ClientId], [ModifiedByClientId], [IsVirtual], [IsUnified], [FKSite]) VALUES (@Pkey" +
                ", @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @Mo" +
                "difiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @IsVirtual, @IsUnifi" +
                "ed, @FKSite) SET @sync_row_count = @@rowcount;";
            // Text means each CommandText runs as an ad hoc batch, which is what lets the
            // assignment to @sync_row_count follow the data statement in one command.
            _tableAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Each row-bound parameter names its source column, so its value is read from the
            // column of that name in the row being applied. The sizes are 16 bytes for GUIDs, 8
            // for DateTime and 1 for bit.
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsVirtual", global::System.Data.SqlDbType.Bit, 1, "IsVirtual"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsUnified", global::System.Data.SqlDbType.Bit, 1, "IsUnified"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // No source column is given, so this value does not come from the row; it identifies
            // the client whose change is being applied.
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // Output direction lets the count set inside the batch be read back once the command
            // has executed; as an input parameter the assignment would not return to the caller.
            global::System.Data.SqlClient.SqlParameter param22 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param22.Direction = global::System.Data.ParameterDirection.Output;
            _tableAdapter.InsertCommand.Parameters.Add(param22);
            // The anchor test lets the update through only when the server row has not changed
            // since the client last received data, unless @sync_force_write is 1. Example: last
            // anchor 10:00, server ModifiedOn 10:03, force write 0: the WHERE matches nothing and
            // @sync_row_count is 0. With ModifiedOn at 09:58 the row is updated and the count is
            // 1. ModifiedByClientId is set from @sync_client_id, so the sender is left out of the
            // next updates query.
            _tableAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_QueueGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_P" +
                "rogrammed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @C" +
                "reatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @M" +
                "odifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync" +
                "_client_id, [IsVirtual] = @IsVirtual, [IsUnified] = @IsUnified, [FKSite] = @FKSit" +
                "e WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([Mod" +
                "ifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tableAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // Pkey is bound only for the WHERE clause and is absent from the SET list, so this
            // command never changes a row's key.
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 50, "Name"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Reporting", global::System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Auto_Programmed", global::System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Modified", global::System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, CreatedByClientId is taken from the row here, so the creator
            // stamp travels with the data instead of being replaced by the sender's id.
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsVirtual", global::System.Data.SqlDbType.Bit, 1, "IsVirtual"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@IsUnified", global::System.Data.SqlDbType.Bit, 1, "IsUnified"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            // Neither value comes from the row. A force-write value of 1 skips the ModifiedOn
            // comparison entirely, here and in the delete command.
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter param56 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param56.Direction = global::System.Data.ParameterDirection.Output;
            _tableAdapter.UpdateCommand.Parameters.Add(param56);
            // @sync_row_count must be captured right after the DELETE, because the tracking
            // statements that follow reset @@rowcount. The tracking block runs only if a row was
            // deleted, so a delete rejected by the anchor check neither writes nor updates a
            // tracking row. The IF NOT EXISTS branch keeps a single tracking row per key: deleting
            // the same key again changes DeletedByClientId and DeletedOn.
            _tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write =" +
                " 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowco" +
                "unt; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteT" +
                "racking] WHERE ([Tablename] = \'tblConfig_QueueGroup\') AND ([DeletedRecordId1] = @P" +
                "key)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId" +
                "1], [DeletedByClientId]) VALUES (\'tblConfig_QueueGroup\', @Pkey, @sync_client_id) E" +
                "ND ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_cl" +
                "ient_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_QueueGroup\') AND ([DeletedRecordId1] = @Pke" +
                "y) END END";
            // The delete needs only the key from the row; the other inputs serve the anchor check
            // and the DeletedByClientId of the tombstone.
            _tableAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Receives the DELETE's row count, captured before the tracking statements run, so it
            // reflects the data row and not the tracking table.
            global::System.Data.SqlClient.SqlParameter param68 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param68.Direction = global::System.Data.ParameterDirection.Output;
            _tableAdapter.DeleteCommand.Parameters.Add(param68);
            // Reads the tombstone for one key, giving the DeletedOn time of a server-side delete;
            // an empty result means no tracking row exists for that key.
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablen" +
                "ame = \'tblConfig_QueueGroup\') AND ([DeletedRecordId1] = @Pkey)";
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the full current server row for one key, with the same column list as the
            // incremental selects, so the server version can be set beside the client's.
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn" +
                "], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
                "Id], [IsVirtual], [IsUnified], [FKSite] FROM tblConfig_QueueGroup WHERE ([Pkey] =" +
                " @Pkey)";
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The CreatedOn window is open at the last anchor and closed at the new one, so
            // consecutive windows never overlap. Example: with anchors 10:00 and 10:05, a row
            // created at exactly 10:00 fell in the previous window and is skipped, while one
            // created at 10:05 is sent. The IS NULL branch is needed because a NULL
            // CreatedByClientId makes the <> test unknown, which would drop the row.
            _tableAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn" +
                "], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
                "Id], [IsVirtual], [IsUnified], [FKSite] FROM tblConfig_QueueGroup WHERE (([Create" +
                "dOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) A" +
                "ND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tableAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            // SqlClient binds these parameters by name, so the order of the Add calls does not
            // matter; only the names must match the placeholders in the text.
            _tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            // If either anchor were NULL, the comparisons against it would be unknown and the
            // query would return no rows.
            _tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The column is aliased as Pkey so that the runtime can match each tombstone to the
            // key column of the table. The @sync_initialized = 1 guard returns no deletes on a
            // client's first sync. Because of the IS NULL test, a tracking row whose
            // DeletedByClientId is NULL is still returned.
            _tableAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
                "ERE (Tablename = \'tblConfig_QueueGroup\') AND ([DeletedByClientId] <> @sync_clien" +
                "t_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND" +
                " [DeletedOn] <= @sync_new_received_anchor)";
            // The tombstone select reads only the tracking table, so it returns deletes even
            // though the rows themselves no longer exist in tblConfig_QueueGroup.
            _tableAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // CreatedOn <= last anchor removes rows created inside the current window, so each new
            // row is sent once, as an insert. Example: with a window of 10:00 to 10:05, a row
            // created at 10:02 and edited at 10:04 comes only through the inserts query. A row
            // created at 09:00 and edited at 10:03 comes only through this query.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn" +
                "], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClient" +
                "Id], [IsVirtual], [IsUnified], [FKSite] FROM tblConfig_QueueGroup WHERE (([Modifie" +
                "dOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AN" +
                "D ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_cl" +
                "ient_id OR [ModifiedByClientId] is NULL))";
            // These three values bound the window and the client exclusion; none is taken from a
            // row, since the query reads whole sets of rows.
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The adapter is returned with all eight commands configured but no connection, so one
            // must be given to the commands before any of them runs.
            return _tableAdapter;
        }

        /// <summary>
        /// Builds the adapter for tblConfig_QueueGroupMembers on the same pattern as the queue
        /// group method. Here the key is the pair FKQueue and FKQueueGroup, so every WHERE clause
        /// and every tombstone match uses both columns. A new instance is returned on each call.
        /// </summary>
        public static global::Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_QueueGroupMembersAdapter()
        {
            global::Microsoft.Synchronization.Data.Server.SyncAdapter _tableAdapter = new global::Microsoft.Synchronization.Data.Server.SyncAdapter();
            // As in the group method, every command has to exist before the lines below set its
            // text and parameters.
            _tableAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectConflictDeletedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectConflictUpdatedRowsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectIncrementalInsertsCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectIncrementalDeletesCommand = new global::System.Data.SqlClient.SqlCommand();
            _tableAdapter.SelectIncrementalUpdatesCommand = new global::System.Data.SqlClient.SqlCommand();
            // This name is also repeated as a literal in the tracking SQL and has to stay in step
            // with it.
            _tableAdapter.TableName = "tblConfig_QueueGroupMembers";
            // There is no single key column; the two foreign-key GUIDs together identify a
            // membership. As in the group table, CreatedByClientId comes from @sync_client_id and
            // the row count is captured right after the INSERT.
            _tableAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_QueueGroupMembers] ([FKQueue], [FKQueueGroup], [CreatedOn], " +
                "[CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId" +
                "]) VALUES (@FKQueue, @FKQueueGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @Modified" +
                "By, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            _tableAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueue", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueueGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tableAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            global::System.Data.SqlClient.SqlParameter param39 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param39.Direction = global::System.Data.ParameterDirection.Output;
            _tableAdapter.InsertCommand.Parameters.Add(param39);
            // Only the audit columns are set. FKQueue and FKQueueGroup form the key in the WHERE
            // clause, so a changed pair cannot arrive through this command. The anchor check works
            // as in the group update: with force write 0, a server ModifiedOn later than the
            // client's last anchor yields a count of 0.
            _tableAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_QueueGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @" +
                "CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClie" +
                "ntId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKQueue" +
                "] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup) AND (@sync_force_write = 1 OR ([M" +
                "odifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tableAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueue", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueueGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId comes from the row, while ModifiedByClientId is set from
            // @sync_client_id in the SQL, the same split as in the group update.
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedByClientId", global::System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            _tableAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter param51 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param51.Direction = global::System.Data.ParameterDirection.Output;
            _tableAdapter.UpdateCommand.Parameters.Add(param51);
            // Follows the same capture-then-track sequence as the group delete, but the tombstone
            // is identified by the table name plus two ids: DeletedRecordId1 holds FKQueue and
            // DeletedRecordId2 holds FKQueueGroup. The conflict and incremental-delete queries
            // read the ids back in those same roles. Example: deleting (Q1, G1) and then (Q1, G2)
            // creates two tracking rows, because the existence test matches on both ids.
            _tableAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_QueueGroupMembers] WHERE ([FKQueue] = @FKQueue AND [FKQueu" +
                "eGroup] = @FKQueueGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_las" +
                "t_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablen" +
                "ame], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE" +
                " ([Tablename] = \'tblConfig_QueueGroupMembers\') AND ([DeletedRecordId1] = @FKQueue" +
                ") AND ([DeletedRecordId2] = @FKQueueGroup)) BEGIN INSERT INTO [tblConfig_DeleteTra" +
                "cking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId])" +
                " VALUES (\'tblConfig_QueueGroupMembers\', @FKQueue, @FKQueueGroup, @sync_client_id) " +
                "END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_c" +
                "lient_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_QueueGroupMembers\') AND ([DeletedRecordId" +
                "1] = @FKQueue) AND ([DeletedRecordId2] = @FKQueueGroup) END END";
            _tableAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Both key parameters come from the row; the tracking statements reuse them as the two
            // tombstone ids.
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueue", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueueGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_force_write", global::System.Data.SqlDbType.Bit));
            _tableAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            global::System.Data.SqlClient.SqlParameter param61 = new global::System.Data.SqlClient.SqlParameter("@sync_row_count", global::System.Data.SqlDbType.Int);
            param61.Direction = global::System.Data.ParameterDirection.Output;
            _tableAdapter.DeleteCommand.Parameters.Add(param61);
            // Matches the tombstone on both ids, so a tracking row for the same FKQueue under a
            // different group is not returned.
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTr" +
                "acking WHERE (Tablename = \'tblConfig_QueueGroupMembers\') AND ([DeletedRecordId1] " +
                "= @FKQueue) AND ([DeletedRecordId2] = @FKQueueGroup)";
            _tableAdapter.SelectConflictDeletedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueue", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueueGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            // Returns the current server row for the pair, or nothing if the membership does not
            // exist on the server.
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKQueue], [FKQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [Modifi" +
                "edBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueGroupMembers" +
                " WHERE ([FKQueue] = @FKQueue AND [FKQueueGroup] = @FKQueueGroup)";
            _tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueue", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            _tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKQueueGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueGroup"));
            // Uses the same half-open CreatedOn window and creator filter as the group inserts
            // query, including rows whose CreatedByClientId is NULL.
            _tableAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKQueue], [FKQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [Modifi" +
                "edBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueGroupMembers" +
                " WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_re" +
                "ceived_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] " +
                "is NULL))";
            _tableAdapter.SelectIncrementalInsertsCommand.CommandType = global::System.Data.CommandType.Text;
            _tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // The aliases turn the two tracking ids back into the key column names, so each
            // tombstone has the same key columns as a membership row. The NULL test and the
            // @sync_initialized guard act as in the group deletes query.
            _tableAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKQueue], [DeletedRecordId2] as [FKQueueGroup], [De" +
                "letedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_QueueGroupMem" +
                "bers\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AN" +
                "D [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_" +
                "anchor)";
            _tableAdapter.SelectIncrementalDeletesCommand.CommandType = global::System.Data.CommandType.Text;
            // All four values come from the runtime; none is bound to a row, since the query reads
            // tombstones for a whole window.
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_initialized", global::System.Data.SqlDbType.Bit));
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Excludes memberships created inside the window, so each new pair arrives only
            // through the inserts query and never twice.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKQueue], [FKQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [Modifi" +
                "edBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_QueueGroupMembers" +
                " WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_" +
                "received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByCli" +
                "entId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            _tableAdapter.SelectIncrementalUpdatesCommand.CommandType = global::System.Data.CommandType.Text;
            // The same three window and client values as the inserts query; the CreatedOn test in
            // the SQL keeps the two result sets apart.
            _tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_client_id", global::System.Data.SqlDbType.UniqueIdentifier));
            _tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", global::System.Data.SqlDbType.DateTime));
            _tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", global::System.Data.SqlDbType.DateTime));
            // Returned without a connection, like the group adapter; the commands cannot execute
            // until one is assigned.
            return _tableAdapter;
        }
    }
}
