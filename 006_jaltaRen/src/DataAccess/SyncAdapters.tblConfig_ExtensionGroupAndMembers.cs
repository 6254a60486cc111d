/*
 * Builds, for two configuration tables, the SyncAdapter objects that a server-side provider from
 * Microsoft.Synchronization.Data.Server uses to send changes to a client and to apply the client's
 * changes back. Each factory method creates a fresh adapter, attaches eight text SqlCommands and
 * fills them with SQL and parameters. The @sync_* parameters have no source column and are
 * supplied per session by the sync runtime; every other parameter reads the matching column of
 * each changed row. Changes are found by time window, comparing CreatedOn and ModifiedOn with the
 * last and new received anchors, while the CreatedByClientId and ModifiedByClientId columns keep a
 * client from being sent its own edits. Deletions of both tables go through the shared
 * tblConfig_DeleteTracking table: the delete commands write tombstones keyed by table name plus
 * one or two record ids, and the incremental-delete and conflict queries read them back.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Synchronization.Data.Server;
namespace jaltaRen.DataAccess {

    public partial class SyncAdapters {

        /// <summary>
        /// Returns a new adapter for tblConfig_ExtensionGroup, whose rows are identified by the
        /// single uniqueidentifier column Pkey. Nothing is cached, so every call builds all eight
        /// commands again and callers get independent command and parameter objects. No connection
        /// is set on any command here.
        /// </summary>
        public static SyncAdapter Get_tblConfig_ExtensionGroupAdapter() {
            // A local instance is returned at the end, so each caller owns its adapter and its
            // commands.
            SyncAdapter _tblConfig_ExtensionGroupAdapter = new SyncAdapter();
            // Every command slot is given an empty SqlCommand first, so the CommandText and
            // Parameters assignments below never hit a null property.
            _tblConfig_ExtensionGroupAdapter.InsertCommand = new SqlCommand();
            _tblConfig_ExtensionGroupAdapter.UpdateCommand = new SqlCommand();
            _tblConfig_ExtensionGroupAdapter.DeleteCommand = new SqlCommand();
            _tblConfig_ExtensionGroupAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            _tblConfig_ExtensionGroupAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The runtime pairs this adapter with the synchronized table through this name. The
            // same name also appears as a string literal inside the tracking-table SQL further
            // down, so a rename has to change both places.
            _tblConfig_ExtensionGroupAdapter.TableName = "tblConfig_ExtensionGroup";
            // CreatedByClientId is filled from @sync_client_id rather than from the row, so the
            // uploading client becomes the creator. The incremental-inserts query later uses that
            // value to avoid sending the row back to the same client. ModifiedByClientId is taken
            // from the row as uploaded. @@rowcount is captured straight after the INSERT, so
            // @sync_row_count is 1 when the row went in; the runtime reads that value to decide
            // whether the change was applied.
            _tblConfig_ExtensionGroupAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_ExtensionGroup] ([Pkey], [Name], [Last_Modified], [Auto_Programmed], [Reporting], [FKExtensionType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Last_Modified, @Auto_Programmed, @Reporting, @FKExtensionType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
            _tblConfig_ExtensionGroupAdapter.InsertCommand.CommandType = CommandType.Text;
            // The fourth constructor argument is the source column, so each value comes from that
            // column of the changed row. SqlClient binds text-command parameters by name, so the
            // order of these Add calls does not have to follow the column order in the SQL.
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 10, "Reporting"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // No source column is given, so this value does not come from the row; the runtime
            // fills it with the id of the client whose changes are being applied.
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Output parameter that returns the row count set at the end of the INSERT text;
            // without it the runtime could not tell whether the insert took effect.
            SqlParameter _param1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _param1.Direction = ParameterDirection.Output;
            _tblConfig_ExtensionGroupAdapter.InsertCommand.Parameters.Add(_param1);
            // The update only lands when the server row has not changed since the client's last
            // received anchor, unless force write is on. For example, with a last anchor of 10:00
            // and a server ModifiedOn of 10:03, the WHERE matches nothing, @sync_row_count is 0
            // and the runtime sees a conflict. ModifiedByClientId is set to the uploading client's
            // id, which the incremental-updates query uses to keep that client from receiving its
            // own edit back.
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_ExtensionGroup] SET [Name] = @Name, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [Reporting] = @Reporting, [FKExtensionType] = @FKExtensionType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 10, "Reporting"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Unlike the insert, the update copies CreatedByClientId from the row, so the creator
            // recorded at insert time is carried through unchanged when the client sends it back.
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The runtime sets this to 1 when a conflict is retried with force write, which drops
            // the ModifiedOn check and overwrites the server row.
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // The anchor is bound as DateTime and compared directly with ModifiedOn, so anchor
            // values and the table's time columns must be on the same clock and scale.
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter _param2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _param2.Direction = ParameterDirection.Output;
            _tblConfig_ExtensionGroupAdapter.UpdateCommand.Parameters.Add(_param2);
            // The delete only takes effect if the row has not been modified since the last anchor,
            // unless @sync_force_write is 1. When it is blocked, @sync_row_count stays 0 and the
            // sync runtime treats that as a conflict. The tombstone is written or refreshed only
            // when a row was deleted, so the tracking table always records the last client whose
            // delete was applied. The IF NOT EXISTS / UPDATE pair keeps at most one tombstone
            // per table and key.
            _tblConfig_ExtensionGroupAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ExtensionGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_ExtensionGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_ExtensionGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_ExtensionGroup') AND ([DeletedRecordId1] = @Pkey) END END";
            _tblConfig_ExtensionGroupAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Apart from the session values, a delete needs only the key, because neither the
            // DELETE nor the tombstone SQL reads any other column of the row.
            _tblConfig_ExtensionGroupAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tblConfig_ExtensionGroupAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_ExtensionGroupAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _tblConfig_ExtensionGroupAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // Receives @@rowcount from the DELETE. The tombstone branch in the SQL reads the same
            // variable, so it has to be set before the IF runs.
            SqlParameter _param3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _param3.Direction = ParameterDirection.Output;
            _tblConfig_ExtensionGroupAdapter.DeleteCommand.Parameters.Add(_param3);
            // Looks up the tombstone for one key and returns its DeletedOn. When an update or
            // delete reports 0 rows and the row is no longer in the data table, this result lets
            // the runtime treat the case as a conflict with a deleted row.
            _tblConfig_ExtensionGroupAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_ExtensionGroup') AND ([DeletedRecordId1] = @Pkey)";
            _tblConfig_ExtensionGroupAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the current server copy of one row by key. When a client change is rejected,
            // the runtime can use it to show the server side of the conflict; it returns nothing
            // once the row has been deleted.
            _tblConfig_ExtensionGroupAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Last_Modified], [Auto_Programmed], [Reporting], [FKExtensionType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_ExtensionGroup WHERE ([Pkey] = @Pkey)";
            _tblConfig_ExtensionGroupAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // New rows are those created inside the half-open window after the last anchor up to
            // and including the new anchor. With anchors of 10:00 and 10:05, a row created at
            // 10:05 is sent, and one created at exactly 10:00 is not, because the previous sync
            // already covered it. Rows created by the requesting client are skipped. Rows with a
            // NULL creator are still sent, because "<>" on NULL is never true and only the IS NULL
            // branch admits them.
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Last_Modified], [Auto_Programmed], [Reporting], [FKExtensionType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_ExtensionGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Deletions come from the shared tracking table, filtered by table name, and not from
            // the data table, which no longer holds the rows. When @sync_initialized is not 1, the
            // whole predicate is false and no deletes are returned, so a first sync receives none.
            // A NULL DeletedByClientId makes the "<>" test unknown, so such tombstones are only
            // returned by the IS NULL branch. The Pkey alias lets the returned key map onto the adapter's
            // key column.
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_ExtensionGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Bit supplied by the runtime. It is consulted only by the deletes query, which
            // returns nothing while it is not 1.
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Updates are rows whose ModifiedOn falls in the window but whose CreatedOn is at or
            // before the last anchor. A row created and then edited inside the same window is
            // therefore sent once, as an insert, and never again as an update. Example: with
            // anchors 10:00 and 10:05, a row created at 10:02 and edited at 10:04 appears only in
            // the inserts query.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Last_Modified], [Auto_Programmed], [Reporting], [FKExtensionType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_ExtensionGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The SELECT list matches the inserts query column for column, so inserted and updated
            // rows reach the client with the same shape.
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_ExtensionGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The caller gets a fully configured adapter; no commands run until the sync runtime
            // executes them.
            return _tblConfig_ExtensionGroupAdapter;
        }

        /// <summary>
        /// Returns a new adapter for tblConfig_ExtensionGroupMembers, a link table whose rows are
        /// identified only by the pair FKExtension and FKExtensionGroup. It follows the same
        /// anchor, client-id and tombstone rules as the group adapter, but every key test compares
        /// both columns, and tombstones use both DeletedRecordId1 and DeletedRecordId2.
        /// </summary>
        public static SyncAdapter Get_tblConfig_ExtensionGroupMembersAdapter() {
            SyncAdapter _tblConfig_ExtensionGroupMembersAdapter = new SyncAdapter();
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand = new SqlCommand();
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand = new SqlCommand();
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand = new SqlCommand();
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // This literal is repeated in the tracking SQL below, in the same way as in the group
            // adapter.
            _tblConfig_ExtensionGroupMembersAdapter.TableName = "tblConfig_ExtensionGroupMembers";
            // As with the group table, CreatedByClientId comes from @sync_client_id, so no
            // @CreatedByClientId parameter is added here. The two key columns are the only data;
            // the other six columns are audit fields.
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_ExtensionGroupMembers] ([FKExtension], [FKExtensionGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKExtension, @FKExtensionGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.CommandType = CommandType.Text;
            // Both key parts are read from the row. If either is missing or the pair already
            // exists, the INSERT cannot add the row and @sync_row_count is not set to 1.
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtensionGroup", SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            SqlParameter _param1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _param1.Direction = ParameterDirection.Output;
            _tblConfig_ExtensionGroupMembersAdapter.InsertCommand.Parameters.Add(_param1);
            // Both data columns form the key, so the SET list touches only audit columns. A
            // membership can be created or removed but never moved to another extension or group
            // through this command. A row whose key pair matches no server row leaves
            // @sync_row_count at 0. The ModifiedOn test against the last anchor works as in the
            // group update.
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_ExtensionGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensionGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtensionGroup", SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // CreatedByClientId is carried through from the row, as in the group update, while
            // ModifiedByClientId is replaced by the uploading client's id in the SQL.
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When set to 1 by the runtime, this skips the ModifiedOn check so a retried
            // conflicting update overwrites the server row.
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter _param2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _param2.Direction = ParameterDirection.Output;
            _tblConfig_ExtensionGroupMembersAdapter.UpdateCommand.Parameters.Add(_param2);
            // A membership tombstone stores FKExtension in DeletedRecordId1 and FKExtensionGroup
            // in DeletedRecordId2. The conflict and incremental-delete queries read the ids back
            // in that same order, so swapping them in one place would break the lookup. The
            // existence test checks both ids, so two memberships that share one key part still get
            // separate tombstones.
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ExtensionGroupMembers] WHERE ([FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensionGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_ExtensionGroupMembers') AND ([DeletedRecordId1] = @FKExtension) AND ([DeletedRecordId2] = @FKExtensionGroup)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_ExtensionGroupMembers', @FKExtension, @FKExtensionGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_ExtensionGroupMembers') AND ([DeletedRecordId1] = @FKExtension) AND ([DeletedRecordId2] = @FKExtensionGroup) END END";
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the two key parts are needed from the row; the remaining parameters are session
            // values.
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKExtensionGroup", SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // The tombstone branch in the SQL reads this output as well as the runtime, so it is
            // assigned straight after the DELETE.
            SqlParameter _param3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            _param3.Direction = ParameterDirection.Output;
            _tblConfig_ExtensionGroupMembersAdapter.DeleteCommand.Parameters.Add(_param3);
            // Tombstone lookup for one membership by both key parts, used in the same way as the
            // group table's deleted-row conflict query.
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_ExtensionGroupMembers') AND ([DeletedRecordId1] = @FKExtension) AND ([DeletedRecordId2] = @FKExtensionGroup)";
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKExtensionGroup", SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            // Returns the live server membership for the key pair, or no row if it was deleted, so
            // the runtime can tell a changed row from a deleted one.
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKExtension], [FKExtensionGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_ExtensionGroupMembers WHERE ([FKExtension] = @FKExtension AND [FKExtensionGroup] = @FKExtensionGroup)";
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            _tblConfig_ExtensionGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKExtensionGroup", SqlDbType.UniqueIdentifier, 16, "FKExtensionGroup"));
            // Uses the same half-open CreatedOn window and the same creator filter as the group
            // inserts. For example, with anchors of 09:00 and 09:10, a membership created at 09:10
            // by another client or by a NULL creator is sent, and one created by the requesting
            // client is not.
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKExtension], [FKExtensionGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_ExtensionGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Both tombstone ids are aliased back to the key column names, so a returned row
            // identifies the membership the same way the data table does. The @sync_initialized
            // guard and the NULL-client branch behave as in the group deletes query.
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKExtension], [DeletedRecordId2] as [FKExtensionGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_ExtensionGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Applies the same window and client rules as the group updates query. A membership
            // created at or before the last anchor and touched by another client inside the window
            // is sent as an update; one created and touched inside the window goes out only as an
            // insert. Because only audit columns can change, an update carries nothing but new
            // audit values for an existing key pair.
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKExtension], [FKExtensionGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_ExtensionGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            _tblConfig_ExtensionGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Like the group factory, this returns a new adapter whose commands have not run yet
            // and carry no connection.
            return _tblConfig_ExtensionGroupMembersAdapter;
        }
    }
}
