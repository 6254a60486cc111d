/*
 * Builds Sync Framework SyncAdapter objects that tell a server sync provider how to apply uploaded
 * changes to, and select downloadable changes from, two SQL Server tables: group members and
 * groups. Each factory creates a new adapter holding eight text commands. Insert, update and
 * delete apply client changes, two lookups by key serve conflict detection, and three incremental
 * selects pick rows by CreatedOn, ModifiedOn or DeletedOn inside the window between the last and
 * new received anchors. The @sync_ parameters have no source column and are filled in by the
 * framework for each session. Both tables record deletes in the shared tblConfig_DeleteTracking
 * table, and the client id columns stamped on write let the download selects leave out a client's
 * own changes.
 */
namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.Synchronization;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;

    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a new adapter for tblConfig_ContactGroupMembers on every call, so no command
        /// objects are shared between callers. No connection or transaction is set on any command
        /// here, so the commands can only run once the provider that owns the adapter supplies one.
        /// </summary>
        public static SyncAdapter Get_tblConfig_ContactGroupMembersAdapter()
        {
            {
                SyncAdapter tblConfig_ContactGroupMembersAdapter = new SyncAdapter();
                tblConfig_ContactGroupMembersAdapter.InsertCommand = new SqlCommand();
                tblConfig_ContactGroupMembersAdapter.UpdateCommand = new SqlCommand();
                tblConfig_ContactGroupMembersAdapter.DeleteCommand = new SqlCommand();
                tblConfig_ContactGroupMembersAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
                tblConfig_ContactGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
                // The framework pairs an adapter with a table in the sync session by this name. It
                // must therefore equal the table name configured for the session, and it is also
                // the literal written into the tracking table by the delete command below.
                tblConfig_ContactGroupMembersAdapter.TableName = "tblConfig_ContactGroupMembers";
                // Insert has no conflict test, unlike update and delete. CreatedByClientId is
                // taken from @sync_client_id and not from the row, so the uploading client is
                // recorded as the creator, and the incremental inserts select later skips the row
                // for that same client. On success, @@rowcount is 1.
                tblConfig_ContactGroupMembersAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_ContactGroupMembers] ([Pkey], [FKContactGroup], [FKContact], " +
                    "[FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByCl" +
                    "ientId], [ModifiedByClientId]) VALUES (@Pkey, @FKContactGroup, @FKContact, @FKEm" +
                    "ployee, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @Modi" +
                    "fiedByClientId) SET @sync_row_count = @@rowcount;";
                tblConfig_ContactGroupMembersAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                // The four-argument constructor binds each parameter to the DataRow column of the
                // same name, and the framework reads the value from that column. Sizes 16 and 8
                // match the fixed storage of uniqueidentifier and datetime.
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKContactGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKContactGroup"));
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKContact", System.Data.SqlDbType.UniqueIdentifier, 16, "FKContact"));
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
                // NVarChar parameters are sized at 255 characters. For variable-length types,
                // SqlParameter.Size limits how much of a longer string is sent to the server.
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
                // ModifiedByClientId is passed through as uploaded. Only the creator column is
                // forced to the uploading client on insert.
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                // No source column is given here, because the framework supplies the current
                // client's id for each command rather than reading it from the row.
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // This output parameter is how the framework learns whether the change took
                // effect. A value of 0 marks the change as not applied, which leads to conflict
                // handling instead of a silent success.
                System.Data.SqlClient.SqlParameter p0 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                p0.Direction = System.Data.ParameterDirection.Output;
                tblConfig_ContactGroupMembersAdapter.InsertCommand.Parameters.Add(p0);
                // The WHERE clause is the conflict test. The row is written only if the server
                // copy has not been modified since the client last downloaded. For example, with
                // last anchor 10:00 and a server ModifiedOn of 10:03 from another client, no row
                // matches, the count is 0 and a conflict is raised unless force-write is set.
                // Every column, including CreatedOn, is overwritten from the uploaded row.
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_ContactGroupMembers] SET [FKContactGroup] = @FKContactGroup, " +
                    "[FKContact] = @FKContact, [FKEmployee] = @FKEmployee, [CreatedOn] = @CreatedOn," +
                    " [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedB" +
                    "y, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client" +
                    "_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_" +
                    "last_received_anchor)) SET @sync_row_count = @@rowcount";
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKContactGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKContactGroup"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKContact", System.Data.SqlDbType.UniqueIdentifier, 16, "FKContact"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
                // CreatedByClientId comes from the uploaded row, while ModifiedByClientId is set
                // to @sync_client_id inside the SQL. An update therefore marks the uploading
                // client as last editor whatever the row carried, which keeps that edit out of the
                // client's own later downloads.
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // The framework sets this bit to 1 when it retries a change with force-write, and
                // that bypasses the ModifiedOn test so the client version replaces the server row.
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                // The anchors are DateTime values and are compared directly with the ModifiedOn
                // and CreatedOn columns. Server timestamps and anchors must therefore come from
                // the same clock for the windows to line up.
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                // Same role as p0. Zero rows updated means either a missing Pkey or a failed
                // anchor test, and the conflict selects below tell these cases apart.
                System.Data.SqlClient.SqlParameter p1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                p1.Direction = System.Data.ParameterDirection.Output;
                tblConfig_ContactGroupMembersAdapter.UpdateCommand.Parameters.Add(p1);
                // Delete runs only when force-write is set or the row has not changed since the
                // last anchor; otherwise the row count is 0 and the framework treats it as a
                // conflict. The tracking row is written or refreshed only if a row was removed, so
                // a delete that loses the conflict check leaves no tombstone for this key.
                tblConfig_ContactGroupMembersAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ContactGroupMembers] WHERE ([Pkey] = @Pkey) AND (@sync_f" +
                    "orce_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_co" +
                    "unt = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblC" +
                    "onfig_DeleteTracking] WHERE ([Tablename] = \'tblConfig_ContactGroupMembers\') AND" +
                    " ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tab" +
                    "lename] , [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_ContactGrou" +
                    "pMembers\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTrackin" +
                    "g] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Cont" +
                    "actGroupMembers\') AND ([DeletedRecordId1] = @Pkey) END END";
                tblConfig_ContactGroupMembersAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                // A delete needs only the key from the row; no other column value is bound.
                tblConfig_ContactGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // This value becomes DeletedByClientId in the tracking row, so the incremental
                // deletes select does not send this tombstone back to the client that made the
                // delete.
                tblConfig_ContactGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                tblConfig_ContactGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                tblConfig_ContactGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                System.Data.SqlClient.SqlParameter p2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                p2.Direction = System.Data.ParameterDirection.Output;
                // The output count decides both the tracking write inside the SQL and whether the
                // framework reports a conflict for this delete.
                tblConfig_ContactGroupMembersAdapter.DeleteCommand.Parameters.Add(p2);
                // When an update or delete affects no rows, this lookup shows whether the row was
                // deleted on the server. A returned tombstone lets the framework report a
                // delete-type conflict instead of treating the key as never having existed.
                tblConfig_ContactGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
                    "name = \'tblConfig_ContactGroupMembers\') AND ([DeletedRecordId1] = @Pkey)";
                tblConfig_ContactGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // Returns the server's current full row for the key, so a conflict handler can
                // compare it with the client's version. This is the row that was newer than the
                // anchor and made the update or delete return 0.
                tblConfig_ContactGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKContactGroup], [FKContact], [FKEmployee], [CreatedOn], [Create" +
                    "dBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM " +
                    "tblConfig_ContactGroupMembers WHERE ([Pkey] = @Pkey)";
                tblConfig_ContactGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // The window is half-open, after the last anchor and up to and including the new
                // one. For example, with last anchor 10:00 and new anchor 10:05, a row created at
                // 10:00 was sent in the previous window and is skipped, while one created at 10:05
                // is sent now. The next window starts after 10:05, so no row is sent twice.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKContactGroup], [FKContact], [FKEmployee], [CreatedOn], [Create" +
                    "dBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM " +
                    "tblConfig_ContactGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor " +
                    "AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_" +
                    "client_id OR [CreatedByClientId] is NULL))";
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
                // SqlCommand matches text parameters by name, so the order of these Add calls need
                // not follow the order the names appear in the SQL.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                // Deletes are returned only once the client is initialized, so a first sync never
                // receives tombstones for rows it never had. Rows deleted by the requesting client
                // are left out so its own deletes are not echoed back. A NULL DeletedByClientId
                // fails the <> test, so an explicit IS NULL test returns such tombstones here.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                    "HERE (Tablename = \'tblConfig_ContactGroupMembers\') AND ([DeletedByClientId] <> @s" +
                    "ync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_" +
                    "anchor AND [DeletedOn] <= @sync_new_received_anchor)";
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
                // The same client id both filters out this client's own tombstones and is the
                // value the delete command stores when this client deletes.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // The framework passes 0 on a client's first sync of the table, and that makes the
                // WHERE clause false for every tracking row.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                // Upper bound of the window, shared with the inserts and updates selects so all
                // three kinds of change cover the same time span in one session.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                // An update is sent only for rows created before the last anchor and modified
                // inside the window. A row created and then edited in the same window therefore
                // goes out once, as an insert, and never also as an update. For example, with last
                // anchor 10:00 and new anchor 10:05, a row created at 10:02 and modified at 10:04
                // is an insert only.
                // A row's creating client gets no insert, so it still receives other clients' edits as updates.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKContactGroup], [FKContact], [FKEmployee], [CreatedOn], [Create" +
                    "dBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM " +
                    "tblConfig_ContactGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor " +
                    "AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId" +
                    "] is NULL))";
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
                // This id appears three times in the WHERE clause. Changing its type or name means
                // editing every use, or the creator and editor tests stop matching.
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                tblConfig_ContactGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                // Each returned adapter is fully populated. Callers only need to add it to a
                // server provider's adapter collection under its TableName.
                return tblConfig_ContactGroupMembersAdapter;
            }
        }

        /// <summary>
        /// Builds the adapter for tblConfig_ContactGroup with the same command shapes, anchor
        /// windows and tombstone scheme as the members adapter. It differs only in the column list,
        /// which adds Name, Description, FKUser and FKSite, and in the table name literals.
        /// </summary>
        public static SyncAdapter Get_tblConfig_ContactGroupAdapter()
        {
            {
                SyncAdapter tblConfig_ContactGroupAdapter = new SyncAdapter();
                tblConfig_ContactGroupAdapter.InsertCommand = new SqlCommand();
                tblConfig_ContactGroupAdapter.UpdateCommand = new SqlCommand();
                tblConfig_ContactGroupAdapter.DeleteCommand = new SqlCommand();
                tblConfig_ContactGroupAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
                tblConfig_ContactGroupAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
                tblConfig_ContactGroupAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
                tblConfig_ContactGroupAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
                tblConfig_ContactGroupAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
                // Must match the literal 'tblConfig_ContactGroup' used in the delete and tombstone
                // select commands below, since the shared tracking table tells tables apart only
                // by this text.
                tblConfig_ContactGroupAdapter.TableName = "tblConfig_ContactGroup";
                // As with members, the creator id is taken from @sync_client_id and not from the
                // row, and the insert applies without any conflict check. FKSite sits last in both
                // the column list and the VALUES list, and the two must stay aligned.
                tblConfig_ContactGroupAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_ContactGroup] ([Pkey], [Name], [Description], [FKUser], [" +
                    "CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Modif" +
                    "iedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Description, @FKUser, @CreatedO" +
                    "n, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @" +
                    "FKSite) SET @sync_row_count = @@rowcount;";
                tblConfig_ContactGroupAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // Name and Description are sized at 50 characters. A longer string in the row is
                // cut to that length by the parameter before it reaches the server.
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKUser", System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
                // FKSite is bound from the row like the other foreign keys. Order among Add calls
                // does not matter because parameters are matched by name.
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                System.Data.SqlClient.SqlParameter p0 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                p0.Direction = System.Data.ParameterDirection.Output;
                tblConfig_ContactGroupAdapter.InsertCommand.Parameters.Add(p0);
                // Conflict rule matches the members adapter: with @sync_force_write at 0, the row
                // is written only when the server ModifiedOn is at or before the client's last
                // received anchor. Otherwise the count is 0.
                tblConfig_ContactGroupAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_ContactGroup] SET [Name] = @Name, [Description] = @Description" +
                    ", [FKUser] = @FKUser, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [Modif" +
                    "iedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @Created" +
                    "ByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([P" +
                    "key] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received" +
                    "_anchor)) SET @sync_row_count = @@rowcount";
                tblConfig_ContactGroupAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKUser", System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                // Every column in the SET list needs a bound parameter here. A column added to the
                // SQL without one makes the command fail when it runs.
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                System.Data.SqlClient.SqlParameter p1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                p1.Direction = System.Data.ParameterDirection.Output;
                tblConfig_ContactGroupAdapter.UpdateCommand.Parameters.Add(p1);
                // Tombstones are keyed by the table name literal plus the deleted Pkey in
                // DeletedRecordId1. A second delete of the same key refreshes the existing
                // tracking row instead of adding a duplicate, so the pair stays unique per table.
                tblConfig_ContactGroupAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ContactGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_wri" +
                    "te = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@" +
                    "rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_De" +
                    "leteTracking] WHERE ([Tablename] = \'tblConfig_ContactGroup\') AND ([DeletedRecord" +
                    "Id1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [Delet" +
                    "edRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_ContactGroup\', @Pkey, @syn" +
                    "c_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClien" +
                    "tId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_ContactGroup\') AND ([Delet" +
                    "edRecordId1] = @Pkey) END END";
                tblConfig_ContactGroupAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
                // Only the key is bound from the row. The remaining parameters are session values
                // supplied by the framework.
                tblConfig_ContactGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                tblConfig_ContactGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                tblConfig_ContactGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                tblConfig_ContactGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                System.Data.SqlClient.SqlParameter p2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
                p2.Direction = System.Data.ParameterDirection.Output;
                // A count of 0 here skips the tracking write in the SQL, so no tombstone exists
                // for a delete that failed the anchor test.
                tblConfig_ContactGroupAdapter.DeleteCommand.Parameters.Add(p2);
                // Looks up the tombstone for this key in the shared tracking table. It must use
                // the same table name literal as the delete command, or a server-side delete would
                // never be found during conflict detection.
                tblConfig_ContactGroupAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tabl" +
                    "ename = \'tblConfig_ContactGroup\') AND ([DeletedRecordId1] = @Pkey)";
                tblConfig_ContactGroupAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // Returns the full server row for the key, with columns in the same set the other
                // selects return, so the conflict handler gets a row shaped like the uploaded one.
                tblConfig_ContactGroupAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [FKUser], [CreatedOn], [CreatedBy], [Modif" +
                    "iedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM t" +
                    "blConfig_ContactGroup WHERE ([Pkey] = @Pkey)";
                tblConfig_ContactGroupAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
                // Sends groups created inside the half-open anchor window by any client other than
                // the requester. A NULL creator id, for rows not stamped by an insert through this
                // adapter, is included by the explicit IS NULL test.
                tblConfig_ContactGroupAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Description], [FKUser], [CreatedOn], [CreatedBy], [Modif" +
                    "iedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM t" +
                    "blConfig_ContactGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [Creat" +
                    "edOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id " +
                    "OR [CreatedByClientId] is NULL))";
                tblConfig_ContactGroupAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                tblConfig_ContactGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                tblConfig_ContactGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                // Tombstones come back with DeletedRecordId1 aliased to Pkey so the framework can
                // match them to rows by the key column name. The window uses DeletedOn, with the
                // same bounds as inserts and updates.
                tblConfig_ContactGroupAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking W" +
                    "HERE (Tablename = \'tblConfig_ContactGroup\') AND ([DeletedByClientId] <> @sync_cli" +
                    "ent_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor " +
                    "AND [DeletedOn] <= @sync_new_received_anchor)";
                tblConfig_ContactGroupAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
                tblConfig_ContactGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // With 0, this select returns no rows at all, whatever the window holds.
                tblConfig_ContactGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
                tblConfig_ContactGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                tblConfig_ContactGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                // An update goes out only for rows created before the last anchor, so a group
                // created and edited inside one window is sent once, as an insert.
                // A row's creating client gets no insert, so it still receives other clients' edits as updates.
                tblConfig_ContactGroupAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Description], [FKUser], [CreatedOn], [CreatedBy], [Modif" +
                    "iedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM t" +
                    "blConfig_ContactGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [Modi" +
                    "fiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL" +
                    "))";
                tblConfig_ContactGroupAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
                // The three parameters here are the same ones the members updates select declares,
                // and both are filled from the same session values.
                tblConfig_ContactGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                tblConfig_ContactGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
                tblConfig_ContactGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
                // Like the members factory, this returns a new, fully populated adapter on every
                // call with no connection attached.
                return tblConfig_ContactGroupAdapter;
            }
        }
    }
}
