/*
 * Builds Sync Framework SyncAdapter objects for the tblConfig_IQueueAction and
 * tblConfig_IQueueActionGroup tables, each with eight SQL text commands: insert, update and delete
 * to apply incoming changes, two conflict selects that fetch one row or its delete record by Pkey,
 * and three incremental selects that list inserts, updates and deletes between the last and new
 * received anchors. Both methods follow one pattern and keep no state between calls; each call
 * returns a new adapter. They share only the tblConfig_DeleteTracking table, where Tablename tells
 * their rows apart. CreatedOn, ModifiedOn and the client id columns decide which rows each client
 * receives.
 */
namespace jaltaRen.DataAccess {
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;
    
    
    public partial class SyncAdapters {
        /// <summary>
        /// Returns a new adapter for tblConfig_IQueueAction on every call. No connection or
        /// transaction is assigned to any command here, so executing them relies on whatever runs
        /// the adapter.
        /// </summary>
        public static SyncAdapter Get_tblConfig_IQueueActionAdapter() {
            // Every command object is created up front, so the lines below can set CommandText and
            // Parameters on it directly.
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new SqlCommand();
            syncAdapter.UpdateCommand = new SqlCommand();
            syncAdapter.DeleteCommand = new SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // TableName ties the adapter to that table name, while the SQL strings below name the
            // table themselves, so a rename has to change both.
            syncAdapter.TableName = "tblConfig_IQueueAction";
            // CreatedByClientId is filled from @sync_client_id, the applying client, while
            // ModifiedByClientId is copied from the incoming row. The insert select later leaves
            // out rows whose CreatedByClientId equals the requesting client, so a client does not
            // get its own inserts back.
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueAction] ([Pkey], [Reporting], [Name], [AutoProgramm" +
                "ed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [" +
                "CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name, @Aut" +
                "oProgrammed, @FKMediaServerID, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy," +
                " @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
            // The fourth argument is the source column: when a change row is applied, the
            // parameter takes its value from that column. Sizes follow the column types: 16 bytes
            // for uniqueidentifier, 8 for datetime, 1 for bit, and 50 or 255 characters for the
            // nvarchar columns.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // No source column: this value is the sync session's client id rather than a field of
            // the row.
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Marked Output so the value set by SET @sync_row_count inside the batch can be read
            // back after the command runs.
            SqlParameter p0 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p0.Direction = ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(p0);
            // Writes only when @sync_force_write is 1 or the stored row's ModifiedOn is not later
            // than the client's last received anchor. Example: with last anchor 10:00 and stored
            // ModifiedOn 10:03 the row changed after the client last synced, the WHERE matches
            // nothing and @sync_row_count is 0; with stored ModifiedOn 09:58 the row is
            // overwritten. ModifiedByClientId becomes the applying client, and CreatedByClientId
            // is copied from the incoming row.
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueAction] SET [Reporting] = @Reporting, [Name] = @Name, [Au" +
                "toProgrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, [CreatedO" +
                "n] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Modified" +
                "By] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId" +
                "] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([Modifie" +
                "dOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // These two session values have no source column; both feed only the guard in the
            // WHERE clause.
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // A count of 0 means the update did not land, either because no row has that Pkey or
            // because the ModifiedOn guard rejected it.
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(p1);
            // Uses the same ModifiedOn and @sync_force_write guard as the update. The tracking
            // write that follows runs only when the delete's row count is above 0. The IF NOT EXISTS
            // branch keeps one tracking row per table and key: a repeated delete of the same Pkey
            // re-stamps DeletedByClientId and DeletedOn. DeletedOn takes its default here, so the incremental
            // delete select depends on the value the tracking table holds for it.
            syncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_IQueueAction] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_IQueueAction') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_IQueueAction', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_IQueueAction') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = CommandType.Text;
            // The delete binds only Pkey and session values; no other column of the change row is
            // needed, and Pkey is what gets stored in DeletedRecordId1.
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // Holds the count of the DELETE itself, because the SET runs right after it; the
            // tracking INSERT or UPDATE that follows does not change it.
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(p2);
            // Looks up the delete record for one Pkey in the shared tracking table, returning its
            // key and DeletedOn; an empty result means no delete of that key is recorded for this
            // table.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_IQueueAction\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of one row by Pkey, with the same column list as
            // the incremental selects; no row comes back when the key is absent.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Creat" +
                "edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByC" +
                "lientId] FROM tblConfig_IQueueAction WHERE ([Pkey] = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is half-open: a row counts when last anchor < CreatedOn <= new anchor.
            // With anchors 10:00 and 10:05, a row created at exactly 10:00 belongs to the previous
            // window and one created at 10:05 to this one, so back-to-back windows neither skip
            // nor repeat a row. The IS NULL branch is needed because <> against NULL is never true
            // in SQL, so rows with no CreatedByClientId would otherwise never be sent.
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Creat" +
                "edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByC" +
                "lientId] FROM tblConfig_IQueueAction WHERE (([CreatedOn] > @sync_last_received_" +
                "anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <>" +
                " @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Aliases DeletedRecordId1 as Pkey so the returned key matches the table's key column
            // name. When @sync_initialized is 0 the whole condition is false and no deletes are
            // returned whatever the anchors; otherwise the same half-open window is applied to
            // DeletedOn, and deletes recorded for the requesting client are skipped.
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking" +
                " WHERE (Tablename = \'tblConfig_IQueueAction\') AND ([DeletedByClientId] <> @sync_" +
                "client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anc" +
                "hor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The CreatedOn condition leaves rows created inside the window to the insert select,
            // so a row is never sent as both an insert and an update. For example, with a last
            // anchor of 10:00 and a new anchor of 10:05, a row created at 10:02 and then edited at
            // 10:04 goes out only as an insert, and the insert already carries the edited values.
            // As with inserts, the IS NULL test keeps rows whose ModifiedByClientId is NULL.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Creat" +
                "edOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByC" +
                "lientId] FROM tblConfig_IQueueAction WHERE (([ModifiedOn] > @sync_last_received" +
                "_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedBy" +
                "ClientId] is NULL))";
            // The ModifiedOn window uses the same half-open bounds as the insert select, and the
            // last clause drops changes whose ModifiedByClientId is the requesting client.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The adapter is returned fully configured; none of its commands runs here.
            return syncAdapter;
        }
        
        /// <summary>
        /// Same construction as the adapter above, for tblConfig_IQueueActionGroup, whose column
        /// list has no FKMediaServerID; every other command and guard matches the other adapter
        /// apart from the table name.
        /// </summary>
        public static SyncAdapter Get_tblConfig_IQueueActionGroupAdapter() {
            SyncAdapter syncAdapter = new SyncAdapter();
            syncAdapter.InsertCommand = new SqlCommand();
            syncAdapter.UpdateCommand = new SqlCommand();
            syncAdapter.DeleteCommand = new SqlCommand();
            syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            syncAdapter.TableName = "tblConfig_IQueueActionGroup";
            // As in the other adapter, CreatedByClientId takes @sync_client_id, so the parameters
            // below include @sync_client_id but no @CreatedByClientId.
            syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueActionGroup] ([Pkey], [Name], [Reporting], [AutoPro" +
                "grammed], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClient" +
                "Id], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Reporting, @AutoProgrammed, @C" +
                "reatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClien" +
                "tId) SET @sync_row_count = @@rowcount;";
            syncAdapter.InsertCommand.CommandType = CommandType.Text;
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            SqlParameter p0 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p0.Direction = ParameterDirection.Output;
            syncAdapter.InsertCommand.Parameters.Add(p0);
            // Same guard as the other update. With last anchor 10:00 and no forced write, a stored
            // ModifiedOn of 10:03 blocks the write and yields a count of 0, while a stored
            // ModifiedOn of exactly 10:00 still passes because the test is <=.
            syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueActionGroup] SET [Name] = @Name, [Reporting] = @Reporting" +
                ", [AutoProgrammed] = @AutoProgrammed, [CreatedOn] = @CreatedOn, [CreatedBy] = @C" +
                "reatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClie" +
                "ntId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey]" +
                " = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anc" +
                "hor)) SET @sync_row_count = @@rowcount";
            syncAdapter.UpdateCommand.CommandType = CommandType.Text;
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter p1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p1.Direction = ParameterDirection.Output;
            syncAdapter.UpdateCommand.Parameters.Add(p1);
            // Records deletes in the same tblConfig_DeleteTracking table as the other adapter,
            // under Tablename 'tblConfig_IQueueActionGroup'. DeletedRecordId1 holds only the Pkey,
            // so every lookup in that table has to filter on Tablename as well, as the checks here
            // and the selects below do.
            syncAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_IQueueActionGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_IQueueActionGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_IQueueActionGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_IQueueActionGroup') AND ([DeletedRecordId1] = @Pkey) END END";
            syncAdapter.DeleteCommand.CommandType = CommandType.Text;
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter p2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            p2.Direction = ParameterDirection.Output;
            syncAdapter.DeleteCommand.Parameters.Add(p2);
            // Filters on both Tablename and key, so a delete record for the same Pkey under
            // tblConfig_IQueueAction is never returned here.
            syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                "ename = \'tblConfig_IQueueActionGroup\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Current server copy of one group row by Pkey; it returns no row when the key is
            // absent, for example after the row was deleted.
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [AutoProgrammed], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCo" +
                "nfig_IQueueActionGroup WHERE ([Pkey] = @Pkey)";
            syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns rows with CreatedOn in the window whose creator is another client or none. A
            // row created by the requesting client is left out even if another client edited it
            // later, and the update select is what delivers that edit.
            syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [AutoProgrammed], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCo" +
                "nfig_IQueueActionGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [Cre" +
                "atedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id" +
                " OR [CreatedByClientId] is NULL))";
            syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // While @sync_initialized is 0 no delete rows are returned. After that, a delete
            // stamped with DeletedOn 10:05 is sent in the window from 10:00 to 10:05 but not in
            // the window from 10:05 to 10:10.
            syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking" +
                " WHERE (Tablename = \'tblConfig_IQueueActionGroup\') AND ([DeletedByClientId] <> @" +
                "sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received" +
                "_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Rows created inside the window are left to the insert select, so each change is sent
            // once.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [AutoProgrammed], [CreatedOn], [CreatedBy], " +
                "[ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCo" +
                "nfig_IQueueActionGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [Mo" +
                "difiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NU" +
                "LL))";
            // Example for the update select above: client A creates a group at 10:02 and client B
            // edits it at 10:04, leaving CreatedByClientId A and ModifiedByClientId B. When A
            // syncs with anchors 10:00 and 10:05, the insert select skips the row as A's own, and
            // this select returns it because CreatedByClientId is A and ModifiedByClientId is not.
            // B, syncing in the same window, gets the row only from the insert select, since the
            // last clause excludes B's own modification.
            syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            return syncAdapter;
        }
    }
}
