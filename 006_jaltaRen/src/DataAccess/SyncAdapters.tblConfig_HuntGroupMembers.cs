/*
 * Builds a Sync Framework server adapter that moves rows of tblConfig_HuntGroupMembers in both
 * directions. One static factory fills eight SQL commands. Insert, update and delete apply
 * incoming changes and report affected rows through @sync_row_count. Two queries fetch the
 * server's side of a conflict by Pkey, and three select changes whose timestamps fall between the
 * last and new anchors. Deletes are recorded in the shared tblConfig_DeleteTracking table, keyed
 * by table name and DeletedRecordId1, which the delete and conflict queries read back, while
 * stamped client ids keep each client's own changes from returning to it.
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
        /// Returns a new, fully configured adapter on each call; no state is shared between calls.
        /// The table name string and column list are repeated in every SQL literal below, so a
        /// schema change must be made in all eight commands.
        /// </summary>
        public static SyncAdapter Get_tblConfig_HuntGroupMembersAdapter()
        {
            // Each of the eight commands must exist before the blocks below set its CommandText
            // and Parameters, which would otherwise throw on a null command.
            SyncAdapter tblConfig_HuntGroupMembersAdapter = new SyncAdapter();
            tblConfig_HuntGroupMembersAdapter.InsertCommand = new SqlCommand();
            tblConfig_HuntGroupMembersAdapter.UpdateCommand = new SqlCommand();
            tblConfig_HuntGroupMembersAdapter.DeleteCommand = new SqlCommand();
            tblConfig_HuntGroupMembersAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_HuntGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // TableName is the name the sync runtime uses for this adapter's table, and it matches
            // the literal 'tblConfig_HuntGroupMembers' used as the Tablename filter in the
            // tracking queries.
            tblConfig_HuntGroupMembersAdapter.TableName = "tblConfig_HuntGroupMembers";

            // Unlike update, the insert has no anchor or force-write condition, so an insert that
            // fails because the key already exists surfaces as an SQL error, not as a zero row
            // count. CreatedByClientId is filled from @sync_client_id, while ModifiedByClientId is
            // copied from the incoming row.
            tblConfig_HuntGroupMembersAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_HuntGroupMembers] ([Pkey], [FKExtension], [FKHuntGroup], [Priority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKExtension, @FKHuntGroup, @Priority, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblConfig_HuntGroupMembersAdapter.InsertCommand.CommandType = CommandType.Text;
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKHuntGroup", SqlDbType.UniqueIdentifier, 16, "FKHuntGroup"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, "Priority"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column, so its value is not read from the DataRow; the
            // runtime fills it by name.
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The output parameter receives @@rowcount from the statement just executed, which is
            // how the runtime learns whether the row was applied.
            SqlParameter tblConfig_HuntGroupMembersAdapter_InsertCommand_sync_row_count = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblConfig_HuntGroupMembersAdapter_InsertCommand_sync_row_count.Direction = ParameterDirection.Output;
            tblConfig_HuntGroupMembersAdapter.InsertCommand.Parameters.Add(tblConfig_HuntGroupMembersAdapter_InsertCommand_sync_row_count);

            // Worked case: with @sync_last_received_anchor at 10:00 and a stored ModifiedOn of
            // 09:55, the row is updated and the count is 1. If another client changed the row at
            // 10:05, the WHERE fails, the count is 0, and nothing is written unless
            // @sync_force_write is 1. ModifiedOn comes from the incoming row, not from server
            // time.
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_HuntGroupMembers] SET [FKExtension] = @FKExtension, [FKHuntGroup] = @FKHuntGroup, [Priority] = @Priority, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.CommandType = CommandType.Text;
            // Pkey appears only in the WHERE clause, so an update never changes a row's key.
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKHuntGroup", SqlDbType.UniqueIdentifier, 16, "FKHuntGroup"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, "Priority"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            // The updating client becomes ModifiedByClientId. That lets the updates query skip the
            // row for this client while still sending it to others.
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Force write is a Bit. Only the value 1 bypasses the timestamp check, so 0 or NULL
            // leave the conflict test in force.
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter tblConfig_HuntGroupMembersAdapter_UpdateCommand_sync_row_count = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblConfig_HuntGroupMembersAdapter_UpdateCommand_sync_row_count.Direction = ParameterDirection.Output;
            tblConfig_HuntGroupMembersAdapter.UpdateCommand.Parameters.Add(tblConfig_HuntGroupMembersAdapter_UpdateCommand_sync_row_count);

            // The delete runs only when force write is set or the stored ModifiedOn is not newer
            // than the last anchor. A zero row count is left for the sync runtime to treat as a
            // conflict. The tracking row is written only when a row was deleted, and an existing
            // tracking row for the same Pkey is reused, so each key has at most one tracking row
            // per table.
            tblConfig_HuntGroupMembersAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_HuntGroupMembers] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_HuntGroupMembers') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_HuntGroupMembers', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_HuntGroupMembers') AND ([DeletedRecordId1] = @Pkey) END END";
            tblConfig_HuntGroupMembersAdapter.DeleteCommand.CommandType = CommandType.Text;
            // The delete needs only the key and the sync parameters. No other row values are
            // bound, and the deleted values are not kept anywhere.
            tblConfig_HuntGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfig_HuntGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_HuntGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfig_HuntGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter tblConfig_HuntGroupMembersAdapter_DeleteCommand_sync_row_count = new SqlParameter("@sync_row_count", SqlDbType.Int);
            tblConfig_HuntGroupMembersAdapter_DeleteCommand_sync_row_count.Direction = ParameterDirection.Output;
            tblConfig_HuntGroupMembersAdapter.DeleteCommand.Parameters.Add(tblConfig_HuntGroupMembersAdapter_DeleteCommand_sync_row_count);

            // Used when an incoming change conflicts with a server delete. It returns at most one
            // row per key, because the delete command keeps a single tracking row for each table
            // and key.
            tblConfig_HuntGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_HuntGroupMembers\') AND ([DeletedRecordId1] = @Pkey)";
            tblConfig_HuntGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            tblConfig_HuntGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // Returns the server's current copy of the row, with the same columns as the
            // incremental selects, so both sides of a conflict can be compared.
            tblConfig_HuntGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKExtension], [FKHuntGroup], [Priority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_HuntGroupMembers WHERE ([Pkey] = @Pkey)";
            tblConfig_HuntGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfig_HuntGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The window is open at the low end and closed at the high end. With anchors 10:00 and
            // 10:30, a row created at exactly 10:00 was sent in the earlier window and is
            // excluded, while one created at 10:30 is included. Rows created by the requesting
            // client are skipped, and rows with a NULL CreatedByClientId always pass.
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [FKExtension], [FKHuntGroup], [Priority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_HuntGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // The three parameters are filled by the runtime by name; none is mapped to a row
            // column.
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // Deletes are returned only when @sync_initialized is 1, so a client's first sync gets
            // no delete list. A row whose DeletedByClientId is NULL never matches "<>", so it is
            // sent through an explicit IS NULL test.
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_HuntGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Passed as Bit, so the delete query returns rows only when the runtime sends 1.
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // Updates select only rows created at or before the last anchor, so a row created and
            // then modified inside the same window is sent once, by the inserts query, not by
            // both. Rows last modified by this client are skipped so its own changes are not
            // echoed back; NULL client ids still pass, since "<>" against NULL is never true.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [FKExtension], [FKHuntGroup], [Priority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_HuntGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // The same client id is compared three times in the WHERE clause, so one parameter
            // value drives both the creator test and the modifier test.
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_HuntGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

            // No connection or transaction is set on any command here, so these must be supplied
            // before the adapter's commands can run.
            return tblConfig_HuntGroupMembersAdapter;
        }
    }
}
