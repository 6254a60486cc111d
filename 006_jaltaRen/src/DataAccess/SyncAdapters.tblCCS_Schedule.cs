/*
 * Builds a Microsoft Sync Framework SyncAdapter for tblCCS_Schedule out of eight parameterized
 * SqlCommands. The insert, update and delete commands apply rows sent by a client, and each
 * reports how many rows it changed through the @sync_row_count output. The two conflict queries
 * read back the current row, or its delete-tracking entry, by ScheduleID. The three incremental
 * queries select rows whose CreatedOn, ModifiedOn or DeletedOn falls in the anchor window (last,
 * new] and that were not written by the requesting client. Deletes are recorded in
 * tblConfig_DeleteTracking, which is where the incremental-delete and conflict-delete queries
 * later find them. No connection is set on any command here.
 */
namespace jaltaRen.DataAccess {
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Class for configuring SyncAdapters for use with Microsoft Sync Framework.
    /// </summary>
    public partial class SyncAdapters {

        /// <summary>
        /// Configures SyncAdapter for tblCCS_Schedule.
        /// </summary>
        public static SyncAdapter Get_tblCCS_ScheduleAdapter() {
            
            // Create tblCCS_Schedule Adapter
            SyncAdapter tblCCS_ScheduleSyncAdapter = new SyncAdapter();
            
            // Create Commands
            tblCCS_ScheduleSyncAdapter.InsertCommand = new SqlCommand();
            // Every command slot gets its own SqlCommand, so no text or parameters are shared
            // between slots.
            tblCCS_ScheduleSyncAdapter.UpdateCommand = new SqlCommand();
            tblCCS_ScheduleSyncAdapter.DeleteCommand = new SqlCommand();
            tblCCS_ScheduleSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblCCS_ScheduleSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblCCS_ScheduleSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblCCS_ScheduleSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblCCS_ScheduleSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            
            // The same table name appears as a string literal inside the delete-tracking SQL
            // below, so renaming the table means changing both places.
            tblCCS_ScheduleSyncAdapter.TableName = "tblCCS_Schedule";
            
            // Configure InsertCommand
            tblCCS_ScheduleSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblCCS_Schedule] ([ScheduleID], [DisplayName], [QueueID]" +
                ", [QueueGroupID], [FirstDayOfScheduleWeek], [IsActive], [CreatedOn], [CreatedBy]," +
                " [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Annual" +
                "StartDate]) VALUES (@ScheduleID, @DisplayName, @QueueID, @QueueGroupID, @FirstD" +
                "ayOfScheduleWeek, @IsActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, " +
                "@sync_client_id, @ModifiedByClientId, @AnnualStartDate) SET @sync_row_count = @" +
                "@rowcount;";
            // In the insert, CreatedByClientId takes its value from @sync_client_id rather than
            // from a row column. The inserting client is therefore stamped as the creator, and
            // that stamp is what lets the incremental inserts query skip rows a client sent
            // itself.
            tblCCS_ScheduleSyncAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // Each row parameter uses the four-argument constructor: name, SQL type, size and
            // source column. The framework fills the value from the column with the same name in
            // the applied row.
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueID"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@QueueGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueGroupID"));
            // TinyInt holds values 0 to 255, so whatever FirstDayOfScheduleWeek value arrives must
            // fit that range, or the insert fails.
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FirstDayOfScheduleWeek", System.Data.SqlDbType.TinyInt, 1, "FirstDayOfScheduleWeek"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsActive", System.Data.SqlDbType.Bit, 1, "IsActive"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The insert has no @CreatedByClientId parameter because its VALUES list uses
            // @sync_client_id in that position.
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AnnualStartDate", System.Data.SqlDbType.DateTime, 8, "AnnualStartDate"));
            // @sync_client_id has no source column. Its value is a session variable that Sync
            // Framework supplies for the client whose changes are being applied.
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_row_count is set from @@rowcount right after the statement. Sync Framework
            // reads it, and a value of 0 means the row was not applied.
            SqlParameter tblCCS_ScheduleParameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblCCS_ScheduleParameter1.Direction = System.Data.ParameterDirection.Output;
            tblCCS_ScheduleSyncAdapter.InsertCommand.Parameters.Add(tblCCS_ScheduleParameter1);
            
            // Configure UpdateCommand
            tblCCS_ScheduleSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblCCS_Schedule] SET [DisplayName] = @DisplayName, [QueueID] = @QueueI" +
                "D, [QueueGroupID] = @QueueGroupID, [FirstDayOfScheduleWeek] = @FirstDayOfSchedule" +
                "Week, [IsActive] = @IsActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy" +
                ", [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @" +
                "CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [AnnualStartDate] = @" +
                "AnnualStartDate WHERE ([ScheduleID] = @ScheduleID) AND (@sync_force_write = 1 OR" +
                " ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The update runs only if @sync_force_write is 1 or the server row's ModifiedOn is no
            // later than the client's last received anchor. For example, with the anchor at 10:00
            // and a server ModifiedOn of 10:20, no row matches, @sync_row_count becomes 0, and the
            // change is not applied.
            tblCCS_ScheduleSyncAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            // @ScheduleID appears only in the WHERE clause, so an update never changes a row's
            // key.
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueID"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@QueueGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "QueueGroupID"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirstDayOfScheduleWeek", System.Data.SqlDbType.TinyInt, 1, "FirstDayOfScheduleWeek"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsActive", System.Data.SqlDbType.Bit, 1, "IsActive"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            // ModifiedOn is written from the client's row value and is not set by the server. The
            // incremental updates query later compares this stored value against the anchors.
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update writes CreatedByClientId from the row itself, while
            // ModifiedByClientId takes @sync_client_id.
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AnnualStartDate", System.Data.SqlDbType.DateTime, 8, "AnnualStartDate"));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor have no source column. They are
            // session values that drive the guard in the WHERE clause.
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter tblCCS_ScheduleParameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblCCS_ScheduleParameter2.Direction = System.Data.ParameterDirection.Output;
            // As with the insert, a 0 in this output is how a failed guard shows up to the caller.
            tblCCS_ScheduleSyncAdapter.UpdateCommand.Parameters.Add(tblCCS_ScheduleParameter2);
            
            // Configure DeleteCommand
            tblCCS_ScheduleSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_Schedule] WHERE ([ScheduleID] = @ScheduleID) AND (@sync_" +
                "force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_c" +
                "ount = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tbl" +
                "Config_DeleteTracking] WHERE ([Tablename] = \'tblCCS_Schedule\') AND ([DeletedReco" +
                "rdId1] = @ScheduleID)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename]" +
                " , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblCCS_Schedule\', @Schedule" +
                "ID, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Delete" +
                "dByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblCCS_Schedule\') AND ([Dele" +
                "tedRecordId1] = @ScheduleID) END END";
            // The delete uses the same force-write or anchor guard as the update. Tracking happens
            // only when @sync_row_count is above 0, so a missing row or a failed guard leaves
            // tblConfig_DeleteTracking unchanged. The tracking INSERT leaves DeletedOn to its
            // column default, and the UPDATE branch resets it to DEFAULT explicitly.
            tblCCS_ScheduleSyncAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // @ScheduleID is used twice here: once to delete the row and once as DeletedRecordId1
            // in the tracking table.
            tblCCS_ScheduleSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            // The tracking statement after the DELETE keeps one entry per table name and
            // ScheduleID. It inserts the entry the first time and afterwards replaces
            // DeletedByClientId and DeletedOn.
            tblCCS_ScheduleSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The delete has no row columns besides the key, so apart from @ScheduleID every
            // parameter is a sync session value.
            tblCCS_ScheduleSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblCCS_ScheduleSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter tblCCS_ScheduleParameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblCCS_ScheduleParameter3.Direction = System.Data.ParameterDirection.Output;
            // This output is assigned before the IF that checks it. The tracking statements change
            // @@rowcount but do not reassign @sync_row_count, so the reported value is still the
            // number of rows the DELETE removed.
            tblCCS_ScheduleSyncAdapter.DeleteCommand.Parameters.Add(tblCCS_ScheduleParameter3);
            
            // Configure SelectConflictDeletedRowsCommand
            tblCCS_ScheduleSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablen" +
                "ame = \'tblCCS_Schedule\') AND ([DeletedRecordId1] = @ScheduleID)";
            // This returns the tracking entry for one ScheduleID, which shows whether and when a
            // row was deleted. Unlike the incremental deletes query, it does not alias
            // DeletedRecordId1.
            tblCCS_ScheduleSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is bound, and it comes from the ScheduleID column of the conflicting
            // row.
            tblCCS_ScheduleSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            
            // Configure SelectConflictUpdatedRowsCommand
            tblCCS_ScheduleSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [ScheduleID], [DisplayName], [QueueID], [QueueGroupID], [FirstDayOfSche" +
                "duleWeek], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [AnnualStartDate] FROM tblCCS_Schedule WH" +
                "ERE ([ScheduleID] = @ScheduleID)";
            // This returns the full current server row for one ScheduleID. Its column list matches
            // the incremental queries, so the conflicting row has the same shape as the rows sent
            // in those queries.
            tblCCS_ScheduleSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            tblCCS_ScheduleSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
            
            // Configure SelectIncrementalInsertsCommand
            tblCCS_ScheduleSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [ScheduleID], [DisplayName], [QueueID], [QueueGroupID], [FirstDayOfSche" +
                "duleWeek], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [AnnualStartDate] FROM tblCCS_Schedule WH" +
                "ERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_rec" +
                "eived_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId]" +
                " is NULL))";
            // The inserts window is open at the last anchor and closed at the new one. With last =
            // 10:00 and new = 11:00, a row with CreatedOn 10:00 is left out and one with 11:00 is
            // included, so no row falls into two consecutive windows.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            // In the inserts query, rows whose creator is another client are selected. A NULL
            // CreatedByClientId makes the <> comparison unknown, which is why it has its own IS
            // NULL branch.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblCCS_ScheduleSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // @sync_new_received_anchor is the upper bound of the window. Rows stamped after it
            // are left for a later sync.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // Configure SelectIncrementalDeletesCommand
            tblCCS_ScheduleSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [ScheduleID], [DeletedOn] FROM tblConfig_DeleteTr" +
                "acking WHERE (Tablename = \'tblCCS_Schedule\') AND ([DeletedByClientId] <> @sync_c" +
                "lient_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
                "r AND [DeletedOn] <= @sync_new_received_anchor)";
            // A deleted ScheduleID comes back aliased as [ScheduleID], so the result carries the
            // table's key column name. When @sync_initialized is 0, the condition is false for
            // every entry and no deletes are returned.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // Deletes made by the requesting client are excluded. Tracking entries with a NULL
            // DeletedByClientId are still included, because this filter has an IS NULL branch.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is a Bit session value. Only a value of 1 lets tracking entries
            // through the filter.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblCCS_ScheduleSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // Deletes use the same (last, new] window, with DeletedOn set by the column default in
            // the delete command above.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // Configure SelectIncrementalUpdatesCommand
            tblCCS_ScheduleSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [ScheduleID], [DisplayName], [QueueID], [QueueGroupID], [FirstDayOfSche" +
                "duleWeek], [IsActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
                "eatedByClientId], [ModifiedByClientId], [AnnualStartDate] FROM tblCCS_Schedule WH" +
                "ERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_r" +
                "eceived_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedBy" +
                "ClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The outer condition drops rows whose last modifier is the requesting client, so a
            // client does not get its own edits back. Rows with a NULL ModifiedByClientId still
            // pass through the IS NULL branch.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // @sync_client_id appears three times in the updates query: in the creator test, in
            // the inner modifier test and in the outer modifier test.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblCCS_ScheduleSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // CreatedOn <= last anchor keeps rows created in this window out of the updates, since
            // the inserts query already sends them. For example, with a window of (10:00, 11:00],
            // a row created at 10:30 and edited at 10:45 is sent once, as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblCCS_ScheduleSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            
            // Every call builds new command and parameter objects, so each caller gets an adapter
            // that is not shared with anyone else.
            return tblCCS_ScheduleSyncAdapter;
        }
    }
}
