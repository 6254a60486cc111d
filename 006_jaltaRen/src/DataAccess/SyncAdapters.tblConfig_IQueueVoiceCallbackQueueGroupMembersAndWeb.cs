/*
 * Builds server-side Sync Framework SyncAdapter objects for two tables, with one static method per
 * table. Each method returns a new adapter whose eight SqlCommands hold the SQL and parameter
 * bindings for applying client changes and for selecting server changes. Change detection compares
 * the CreatedOn and ModifiedOn columns with DateTime anchors. It also compares the
 * CreatedByClientId, ModifiedByClientId and DeletedByClientId columns with @sync_client_id, so a
 * client is not sent back its own changes. Deletes go through tblConfig_DeleteTracking: the delete
 * command writes a tracking row there, and the incremental-deletes and conflict-deleted queries
 * read it back. The methods share no state, and each call builds fresh command objects.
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
        /// This method creates a new SyncAdapter instance for table 'tblConfig_IQueueVoiceCallbackQueueGroupMembers'.
        /// </summary>
        public static SyncAdapter Get_tblConfig_IQueueVoiceCallbackQueueGroupMembersAdapter()
        {
           // The table has no single key column. Every command identifies a row by the pair
           // FKIQueueVoiceCallbackQueue and FKIQueueVoiceCallbackQueueGroup, and both values must
           // match for a row to be touched.
           SyncAdapter tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter = new  SyncAdapter();
            
            // Create sqlcommand object of applicable type for each sync adapter command.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand = new SqlCommand();
            // None of the commands gets a connection or transaction here. They carry only their
            // text and parameters, so whatever executes the adapter has to supply the connection.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand = new SqlCommand();
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand = new SqlCommand();
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();


            // 
            // tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.TableName = "tblConfig_IQueueVoiceCallbackQueueGroupMembers";
            // 
            // InsertCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueVoiceCallbackQueueGroupMembers] ([FKIQueueVoiceCallbackQueue], [FKIQueueVoiceCallbackQueueGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES " +
    "(@FKIQueueVoiceCallbackQueue, @FKIQueueVoiceCallbackQueueGroup, @CreatedOn, @Creat" +
    "edBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId)" +
    " SET @sync_row_" +
    "count = @@rowcount;";
            // The insert writes CreatedByClientId from @sync_client_id and not from the row, which
            // marks the row as created by the uploading client. ModifiedByClientId is copied from
            // the row's own column. The trailing SET captures @@rowcount right after the INSERT,
            // so the output holds 1 when the row went in.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            // The fourth constructor argument is the source column, so each value is read from the
            // row column of that name. Sizes match the SQL types: 16 bytes for a uniqueidentifier,
            // 8 for datetime, 255 characters for the nvarchar columns.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter and the other @sync_ parameters have no source column. Their values
            // come from the sync session, not from the row being applied.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));

            // Each command gets its own @sync_row_count object because a SqlParameter can belong
            // to only one parameter collection at a time. Adding the same object to a second
            // command would throw.
            SqlParameter tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.InsertCommand.Parameters.Add(tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter1);
            // 
            // UpdateCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueVoiceCallbackQueueGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The WHERE clause only lets the update through if the server row has not changed
            // since the client last downloaded, unless a forced write is requested. For example,
            // with a last anchor of 10:00, a server row with ModifiedOn 09:58 is updated and the
            // count is 1. A row with ModifiedOn 10:03 matches nothing and the count is 0. The key
            // columns are not in the SET list, so an update can never move a row to a different
            // key pair.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // In the update, CreatedByClientId is copied from the incoming row while
            // ModifiedByClientId is overwritten with @sync_client_id. This is the reverse of the
            // insert, where CreatedByClientId comes from the session.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When this bit is 1 the anchor test is skipped, and the row is written whatever its
            // ModifiedOn value.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            // This is compared with the server row's ModifiedOn. A row stamped later than this
            // anchor has been changed since the client's last download and blocks the unforced
            // write.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));

            // The count is 0 when no row has the key pair or when the anchor guard rejects the
            // write. It is 1 when the row was updated.
            SqlParameter tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter2.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.UpdateCommand.Parameters.Add(tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter2);
            // 
            // DeleteCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueVoiceCallbackQueueGroupMembers] WHERE ([FKIQueueVoiceCallbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] = @FKIQueueVoiceCallbackQueueGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount;" +
    " IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM " +
    "[tblConfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_IQueueVoiceCallbackQu" +
    "eueGroupMembers\') AND ([DeletedRecordId1] = @FKIQueueVoiceCallbackQueue) AND ([Del" +
    "etedRecordId2] = @FKIQueueVoiceCallbackQueueGroup)) BEGIN INSERT INTO [tblConfig_" +
    "DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedBy" +
    "ClientId]) VALUES (\'tblConfig_IQueueVoiceCallbackQueueGroupMembers\', @FKIQueueVoic" +
    "eCallbackQueue, @FKIQueueVoiceCallbackQueueGroup, @sync_client_id) END ELSE BEGIN" +
    " UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHER" +
    "E ([Tablename] = \'tblConfig_IQueueVoiceCallbackQueueGroupMembers\') AND ([DeletedR" +
    "ecordId1] = @FKIQueueVoiceCallbackQueue) AND ([DeletedRecordId2] = @FKIQueueVoice" +
    "CallbackQueueGroup) END END";
            // The batch deletes under the same guard as the update, stores @@rowcount, and writes
            // a tracking row only if something was actually deleted. If no tracking row exists for
            // this table name and key pair, one is inserted with the deleting client. Otherwise
            // the existing row gets the new client and DeletedOn is reset to the column default.
            // This command therefore never adds a second tracking row for a key that already has
            // one.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            // The two key values are used twice: to find the row to delete and as DeletedRecordId1
            // and DeletedRecordId2 in the tracking table, in that order.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This is the same guard as in the update. A row modified after the client's last
            // anchor is neither deleted nor tracked unless the write is forced.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));

            // The IF in the batch reads @sync_row_count after the SET assigns it. The value
            // returned through this output is therefore the DELETE's own row count, not that of
            // the tracking insert or update that follows.
            SqlParameter tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter3.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.DeleteCommand.Parameters.Add(tblConfig_IQueueVoiceCallbackQueueGroupMembersParameter3);
            // 
            // SelectConflictDeletedRowsCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTr" +
    "acking WHERE (Tablename = \'tblConfig_IQueueVoiceCallbackQueueGroupMembers\') AND ([" +
    "DeletedRecordId1] = @FKIQueueVoiceCallbackQueue) AND ([DeletedRecordId2] = @FKIQue" +
    "ueVoiceCallbackQueueGroup)";
            // Reads the tracking row for one key pair so that a delete recorded on the server can
            // be reported when a client change to the same pair clashes with it. The id columns
            // come back under their tracking-table names.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            // Only the two key parameters are bound here. The lookup is by table name and key pair
            // alone, without any anchor or client filter.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));

            // 
            // SelectConflictUpdatedRowsCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKIQueueVoiceCallbackQueue], [FKIQueueVoiceCallbackQueueGroup], [CreatedO" +
    "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClie" +
    "ntId] FROM tblConfig_IQueueVoiceCallbackQueueGroupMembers WHERE ([FKIQueueVoiceCa" +
    "llbackQueue] = @FKIQueueVoiceCallbackQueue AND [FKIQueueVoiceCallbackQueueGroup] " +
    "= @FKIQueueVoiceCallbackQueueGroup)";
            // Returns the current server copy of the row with the given key pair, with all eight
            // columns, for comparison with a client change that failed its write.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueue", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueue"));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKIQueueVoiceCallbackQueueGroup", SqlDbType.UniqueIdentifier, 16, "FKIQueueVoiceCallbackQueueGroup"));
            // 
            // SelectIncrementalInsertsCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKIQueueVoiceCallbackQueue], [FKIQueueVoiceCallbackQueueGroup], [CreatedOn" +
    "], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClien" +
    "tId] FROM tblConfig_IQueueVoiceCallbackQueueGroupMembers WHERE (([CreatedOn] > @s" +
    "ync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([Cre" +
    "atedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // A row counts as a new insert when CreatedOn falls in the half-open window after the
            // last anchor and up to and including the new anchor. With a window of 10:00 to 10:05,
            // a row created at 10:05 is sent and one created at 10:00 is not, because it belonged
            // to the previous window. With consecutive windows, each creation time falls into
            // exactly one of them.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // Rows created by the requesting client are skipped. Rows whose CreatedByClientId is
            // NULL are kept through the explicit IS NULL test, because a <> comparison with NULL
            // is never true in SQL.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The new anchor is the upper bound of this download. It becomes the last anchor of
            // the next one, so the window edges line up with no gap.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalDeletesCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKIQueueVoiceCallbackQueue], [DeletedRecordId2] as " +
    "[FKIQueueVoiceCallbackQueueGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHER" +
    "E (Tablename = \'tblConfig_IQueueVoiceCallbackQueueGroupMembers\') AND ([DeletedByC" +
    "lientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_" +
    "last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // The tracking ids are aliased back to the table's key column names, so each returned
            // row carries the key pair of a deleted row. Deletes made by the requesting client are
            // skipped, and rows with a NULL DeletedByClientId are kept.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When this bit is 0 the whole WHERE clause is false and the query returns no rows.
            // This means a client whose session passes 0 is sent no deletes.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The deletes use the same window on DeletedOn as inserts and updates use on their
            // timestamps. A tracking row whose DeletedOn was reset by a repeated delete therefore
            // shows up again in a later window.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalUpdatesCommand
            // 
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKIQueueVoiceCallbackQueue], [FKIQueueVoiceCallbackQueueGroup], [CreatedO" +
    "n], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClie" +
    "ntId] FROM tblConfig_IQueueVoiceCallbackQueueGroupMembers WHERE (([ModifiedOn] >" +
    " @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_clien" +
    "t_id OR [ModifiedByClientId] is NULL))";
            // An update is sent only if the row already existed at the last sync (CreatedOn <=
            // last anchor). Rows created inside the current window are left to the inserts query,
            // so the same change is never sent twice. For example, with last anchor 10:00 and new
            // anchor 10:05, a row created at 10:02 and edited at 10:04 goes out once, as an
            // insert. A row created at 09:50 and edited at 10:04 goes out as an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // The updates query takes the client id and both anchors but no row columns.
            // Everything it filters on comes from the session.
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // The adapter is returned fully configured but unused. Nothing has been executed, and
            // the caller decides where and how it runs.
            return tblConfig_IQueueVoiceCallbackQueueGroupMembersSyncAdapter;
        }
        
        /// <summary>
        /// This method creates a new SyncAdapter instance for table 'tblConfig_IQueueWebCallbackQueue'.
        /// </summary>
        public static SyncAdapter Get_tblConfig_IQueueWebCallbackQueueAdapter()
        {
           // This table has a single uniqueidentifier key, Pkey. Every command here identifies a
           // row by that one column, and the tracking table fills only DeletedRecordId1 for it.
           SyncAdapter tblConfig_IQueueWebCallbackQueueSyncAdapter = new  SyncAdapter();
            
            // Create sqlcommand object of applicable type for each sync adapter command.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand = new SqlCommand();
            // As in the first method, the commands are created without a connection and receive
            // only text and parameters below.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand = new SqlCommand();
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand = new SqlCommand();
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();


            // 
            // tblConfig_IQueueWebCallbackQueueSyncAdapter
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.TableName = "tblConfig_IQueueWebCallbackQueue";
            // 
            // InsertCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_IQueueWebCallbackQueue] ([Pkey], [Reporting], [Name], [Aut" +
    "oProgrammed], [FKMediaServerID], [CreatedOn], [CreatedBy], [ModifiedOn], [Modifie" +
    "dBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Reporting, @Name" +
    ", @AutoProgrammed, @FKMediaServerID, @CreatedOn, @CreatedBy, @ModifiedOn, @Modifi" +
    "edBy, @sync_client_id, @ModifiedByClientId)" +
    " SET @sync_row_count = @@rowcount;";
            // The insert stores CreatedByClientId from @sync_client_id and ModifiedByClientId from
            // the row, then reports @@rowcount through @sync_row_count. This follows the same
            // pattern as the first table but with five data columns ahead of the audit columns.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.CommandType = CommandType.Text;
            // Pkey comes from the row's Pkey column. The insert supplies the key value itself
            // rather than letting the server create one.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            // AutoProgrammed is bound as a bit with size 1, and its value is read from the row's
            // AutoProgrammed column.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));

            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column. Its session value is what the SQL writes into
            // CreatedByClientId.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This is a separate output parameter for the insert. The update and delete below each
            // build their own, because one SqlParameter cannot be shared between commands.
            SqlParameter tblConfig_IQueueWebCallbackQueueParameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_IQueueWebCallbackQueueParameter1.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.InsertCommand.Parameters.Add(tblConfig_IQueueWebCallbackQueueParameter1);
            // 
            // UpdateCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_IQueueWebCallbackQueue] SET [Reporting] = @Reporting, [Name] = " +
    "@Name, [AutoProgrammed] = @AutoProgrammed, [FKMediaServerID] = @FKMediaServerID, " +
    "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, " +
    "[ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedBy" +
    "ClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR " +
    "([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The update is guarded as in the first table. With a last anchor of 10:00, a server
            // row with ModifiedOn 09:58 is overwritten, while one with ModifiedOn 10:03 is left as
            // is and the count is 0. When @sync_force_write is 1 the row is written either way.
            // Pkey is not in the SET list, so it cannot change.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@AutoProgrammed", SqlDbType.Bit, 1, "AutoProgrammed"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMediaServerID", SqlDbType.UniqueIdentifier, 16, "FKMediaServerID"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is taken from the incoming row in the update, while
            // ModifiedByClientId is set from @sync_client_id in the SQL.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Setting this bit to 1 bypasses the ModifiedOn check against the last anchor.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The output holds 0 when no row has this Pkey or the guard rejects the write, and 1
            // when the row was updated.
            SqlParameter tblConfig_IQueueWebCallbackQueueParameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_IQueueWebCallbackQueueParameter2.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.UpdateCommand.Parameters.Add(tblConfig_IQueueWebCallbackQueueParameter2);
            // 
            // DeleteCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_IQueueWebCallbackQueue] WHERE ([Pkey] = @Pkey) AND (@sync_" +
    "force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_co" +
    "unt = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tbl" +
    "Config_DeleteTracking] WHERE ([Tablename] = \'tblConfig_IQueueWebCallbackQueue\') A" +
    "ND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([T" +
    "ablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_IQueueWeb" +
    "CallbackQueue\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTr" +
    "acking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig" +
    "_IQueueWebCallbackQueue\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The batch deletes under the anchor guard and, only if a row went away, adds or
            // refreshes one tracking row keyed by table name and Pkey. A new tracking row gets the
            // deleting client. An existing one gets the new client and has DeletedOn reset to the
            // column default.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The client id is written as DeletedByClientId. This lets the incremental-deletes
            // query skip the deletes this client made itself.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // @sync_row_count is set before the IF reads it. It therefore carries the DELETE's own
            // row count, whatever the tracking statements do afterwards.
            SqlParameter tblConfig_IQueueWebCallbackQueueParameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            tblConfig_IQueueWebCallbackQueueParameter3.Direction = System.Data.ParameterDirection.Output;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.DeleteCommand.Parameters.Add(tblConfig_IQueueWebCallbackQueueParameter3);
            // 
            // SelectConflictDeletedRowsCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
    "name = \'tblConfig_IQueueWebCallbackQueue\') AND ([DeletedRecordId1] = @Pkey)";
            // Looks up the tracking row for one Pkey so that a server-side delete can be matched
            // against a clashing client change. The id comes back as DeletedRecordId1, without an
            // alias.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // SelectConflictUpdatedRowsCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Created" +
    "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
    "entId] FROM tblConfig_IQueueWebCallbackQueue WHERE ([Pkey] = @Pkey)";
            // Returns the current server row for the given Pkey, with all eleven columns, for
            // comparison when a client write does not apply.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // 
            // SelectIncrementalInsertsCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Created" +
    "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
    "entId] FROM tblConfig_IQueueWebCallbackQueue WHERE (([CreatedOn] > @sync_last_rec" +
    "eived_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientI" +
    "d] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            // Inserts use the window after the last anchor and up to and including the new one on
            // CreatedOn. Rows created by the requesting client are left out, and rows with a NULL
            // creator are kept.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // Because CreatedByClientId <> @sync_client_id drops the requester's own rows, a row
            // this client uploaded is never sent back to it as an insert.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalDeletesCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
    "ERE (Tablename = \'tblConfig_IQueueWebCallbackQueue\') AND ([DeletedByClientId] <> " +
    "@sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_receive" +
    "d_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // DeletedRecordId1 is aliased to Pkey, so each returned row names the deleted key. The
            // client filter, the @sync_initialized test and the DeletedOn window all match the
            // first table's deletes query.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // When @sync_initialized is 0 the query returns nothing, whatever the anchors are.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // 
            // SelectIncrementalUpdatesCommand
            // 
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [AutoProgrammed], [FKMediaServerID], [Created" +
    "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCli" +
    "entId] FROM tblConfig_IQueueWebCallbackQueue WHERE (([ModifiedOn] > @sync_last_re" +
    "ceived_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [Modif" +
    "iedByClientId] is NULL))";
            // Rows created before the last anchor are the only ones sent as updates. Newer rows
            // travel through the inserts query, so no change is sent twice.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // Like the other selection queries, this one binds only session values: the client id
            // and the two anchors that bound the ModifiedOn window.
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            tblConfig_IQueueWebCallbackQueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // The configured adapter goes back to the caller. No command has been run and no
            // connection is attached.
            return tblConfig_IQueueWebCallbackQueueSyncAdapter;
        }
    }

}
