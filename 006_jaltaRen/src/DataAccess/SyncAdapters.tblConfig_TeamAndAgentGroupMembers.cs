/*
 * Builds the two Sync Framework server-side adapters that move rows of the team table and of the
 * team–agent-group link table between a SQL Server database and sync clients. Each method creates
 * a SyncAdapter, gives it eight parameterized T-SQL commands and returns it. The provider fills
 * the @sync_ parameters from its session, and every other parameter from the matching column of
 * the change row. Outgoing changes are chosen by CreatedOn, ModifiedOn or DeletedOn falling in
 * (last anchor, new anchor], and rows stamped with the calling client's id are left out so a
 * client's own changes are not sent back. Applied deletes leave tombstones in
 * tblConfig_DeleteTracking, which the delete and conflict queries read back by table name and key.
 */
namespace jaltaRen.DataAccess {
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public partial class SyncAdapters {
        public static SyncAdapter Get_tblConfig_TeamAdapter() {
            SyncAdapter tblConfigTeamAdapter = new SyncAdapter();
            // All eight command slots are created up front so the later CommandText and Parameters
            // assignments have an object to set. None is given a connection or transaction here,
            // so they run on whatever the provider assigns.
            tblConfigTeamAdapter.InsertCommand = new SqlCommand();
            tblConfigTeamAdapter.UpdateCommand = new SqlCommand();
            tblConfigTeamAdapter.DeleteCommand = new SqlCommand();
            tblConfigTeamAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfigTeamAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfigTeamAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfigTeamAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfigTeamAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The provider pairs this adapter with the sync table of the same name, so the string
            // must match the name of the table it serves.
            tblConfigTeamAdapter.TableName = "tblConfig_Team";
            // CreatedByClientId is filled from @sync_client_id, not from the row, so a new row is
            // stamped with the client that uploaded it, and the incremental-inserts query later
            // skips it for that client. ModifiedByClientId is copied from the row as sent. The
            // trailing SET passes the inserted row count back through @sync_row_count.
            tblConfigTeamAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Team] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
            tblConfigTeamAdapter.InsertCommand.CommandType = CommandType.Text;
            // The numeric argument is the parameter size. For the GUID, bit and datetime columns
            // it equals the fixed width of the SQL type: 16, 1 and 8 bytes.
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // For NVarChar parameters the size caps how many characters are sent: 50 for Name and
            // Reporting, 255 for CreatedBy and ModifiedBy.
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            // Last_Modified is carried as ordinary data; none of the sync queries filter on it,
            // only on CreatedOn and ModifiedOn.
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            // CreatedOn and ModifiedOn are copied from the client's row, so the anchor windows in
            // the select queries later compare against whatever timestamps the uploaded row
            // carries.
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // No @CreatedByClientId parameter is added for the insert, because the statement takes
            // that column from @sync_client_id.
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // No source column: the provider fills this with the id of the client whose changes
            // are being applied.
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The row count is an output parameter the provider reads after the command runs. A
            // count of 0 is how it learns the change did not take effect, and it treats that as a
            // conflict.
            SqlParameter param717 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param717.Direction = ParameterDirection.Output;
            tblConfigTeamAdapter.InsertCommand.Parameters.Add(param717);
            // The update writes only when @sync_force_write is 1 or the server row's ModifiedOn is
            // no later than the client's last received anchor, so the server copy has not changed
            // since that download. Example: with anchor 10:00, server ModifiedOn 10:03 and force
            // write 0, the WHERE matches nothing, @sync_row_count is 0 and a conflict follows.
            // Pkey only locates the row and is never changed. ModifiedByClientId takes
            // @sync_client_id, so the updates query won't echo the change to this client.
            tblConfigTeamAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Team] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfigTeamAdapter.UpdateCommand.CommandType = CommandType.Text;
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // This mirrors the insert: the update copies CreatedByClientId from the row and takes
            // ModifiedByClientId from @sync_client_id, which is why there is no
            // @ModifiedByClientId parameter.
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // Supplied by the provider; a value of 1 makes the WHERE skip the ModifiedOn check, so
            // the write goes through even when the server row changed after the last download.
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // The WHERE compares this anchor directly with the row's DateTime ModifiedOn column to
            // detect server-side changes.
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter param718 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param718.Direction = ParameterDirection.Output;
            tblConfigTeamAdapter.UpdateCommand.Parameters.Add(param718);
            // The SET must follow the DELETE directly. The IF NOT EXISTS block after it would
            // reset @@rowcount. The tombstone in tblConfig_DeleteTracking is written or re-stamped
            // only when the DELETE removed a row, and there is at most one tombstone per key
            // because the existing one is updated, not duplicated.
            tblConfigTeamAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Team] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Team') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Team', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Team') AND ([DeletedRecordId1] = @Pkey) END END";
            // Unlike insert and update, the delete needs only the key plus session values. Both a
            // new tombstone and a re-stamped one leave DeletedOn to the column's default, and the
            // incremental-deletes query later compares that value with the anchors.
            tblConfigTeamAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the key is read from the deleted row; its other columns are not sent.
            tblConfigTeamAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            tblConfigTeamAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfigTeamAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // This count reports rows removed from tblConfig_Team, not the tracking write. A
            // guarded delete that matches nothing returns 0 and leaves no tombstone behind.
            SqlParameter param719 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param719.Direction = ParameterDirection.Output;
            tblConfigTeamAdapter.DeleteCommand.Parameters.Add(param719);
            // Used when a conflict must be resolved. It returns this key's tombstone, if any, with
            // its DeletedOn, so the provider can recognise a row the server has already deleted.
            // An empty result means the server holds no tombstone for the key.
            tblConfigTeamAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Team') AND ([DeletedRecordId1] = @Pkey)";
            tblConfigTeamAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            tblConfigTeamAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current copy of the row by key for conflict handling. It lists
            // the same twelve columns as the incremental selects, so every row the adapter returns
            // has one shape.
            tblConfigTeamAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Team WHERE ([Pkey] = @Pkey)";
            tblConfigTeamAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfigTeamAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // New rows are those whose CreatedOn lies in (last anchor, new anchor]. Example: with
            // last 10:00 and new 10:05, a row created at 10:05 is sent now, while the next
            // session, whose last anchor is 10:05, excludes it, so a boundary row is sent once.
            // Rows stamped with this client's id are skipped because the client already has them.
            // The IS NULL branch is needed because "<> @sync_client_id" is unknown, not true, for
            // a NULL id.
            tblConfigTeamAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Team WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfigTeamAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // Neither parameter has a source column; the provider fills these per session, one
            // call for the whole table rather than per row.
            tblConfigTeamAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfigTeamAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Deletes are only sent once the client has been initialized; on the first sync the
            // client has no rows to remove. The key is aliased back to Pkey so Sync Framework can
            // match it to the table's key column. Tombstones whose DeletedByClientId is NULL are
            // still returned, since the IS NULL branch catches what "<>" against NULL misses.
            tblConfigTeamAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Team') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // The query returns only the key and DeletedOn, which is all the client needs to
            // remove its copy of the row.
            tblConfigTeamAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            tblConfigTeamAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            tblConfigTeamAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfigTeamAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // "CreatedOn <= last anchor" keeps a row that was created and then edited inside the
            // same window from also being sent as an update, because the inserts query already
            // carries it. For example, with a window of 10:00–10:05, a row created at 10:02 and
            // modified at 10:04 goes out only as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfigTeamAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Team WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The outer clause drops rows last modified by this client, with the IS NULL branch
            // keeping rows whose ModifiedByClientId is NULL. The ModifiedOn window is half-open,
            // like the inserts window.
            tblConfigTeamAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            tblConfigTeamAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfigTeamAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Each call returns a newly built adapter with its own commands and parameters;
            // nothing is cached or shared between calls.
            return tblConfigTeamAdapter;
        }

        /// <summary>
        /// Builds the adapter for the link table tblConfig_TeamAgentGroupMembers, which has no
        /// single key: each row is identified by the pair FKTeam and FKAgentGroup, and every
        /// command that targets one row matches on both. Otherwise it uses the same command layout,
        /// anchor windows and client-id rules as the team adapter.
        /// </summary>
        public static SyncAdapter Get_tblConfig_TeamAgentGroupMembersAdapter() {
            SyncAdapter tblConfigTeamAgentGroupMembersAdapter = new SyncAdapter();
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            tblConfigTeamAgentGroupMembersAdapter.TableName = "tblConfig_TeamAgentGroupMembers";
            // A link row holds only the two foreign keys and audit columns. As in the team insert,
            // CreatedByClientId comes from @sync_client_id rather than from the row.
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_TeamAgentGroupMembers] ([FKTeam], [FKAgentGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKTeam, @FKAgentGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.CommandType = CommandType.Text;
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            SqlParameter param1478 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param1478.Direction = ParameterDirection.Output;
            tblConfigTeamAgentGroupMembersAdapter.InsertCommand.Parameters.Add(param1478);
            // The SET list leaves out FKTeam and FKAgentGroup, since together they are the key, so
            // this command can change only the audit columns of an existing pair. The force-write
            // and ModifiedOn guard work as in the team update.
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_TeamAgentGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.CommandType = CommandType.Text;
            // The two key parameters are used only in the WHERE, to find the single row for the
            // pair.
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter param1479 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param1479.Direction = ParameterDirection.Output;
            tblConfigTeamAgentGroupMembersAdapter.UpdateCommand.Parameters.Add(param1479);
            // The tombstone spreads the composite key over two columns, FKTeam in DeletedRecordId1
            // and FKAgentGroup in DeletedRecordId2. The existence check matches both, so one
            // tombstone is kept per pair. As in the team delete, @sync_row_count is set right
            // after the DELETE, before the tombstone statements change @@rowcount.
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_TeamAgentGroupMembers] WHERE ([FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_TeamAgentGroupMembers') AND ([DeletedRecordId1] = @FKTeam) AND ([DeletedRecordId2] = @FKAgentGroup)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_TeamAgentGroupMembers', @FKTeam, @FKAgentGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_TeamAgentGroupMembers') AND ([DeletedRecordId1] = @FKTeam) AND ([DeletedRecordId2] = @FKAgentGroup) END END";
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.CommandType = CommandType.Text;
            // Both key parts come from the deleted row, and each one is used by the DELETE and by
            // every tombstone statement.
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter param1480 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            param1480.Direction = ParameterDirection.Output;
            tblConfigTeamAgentGroupMembersAdapter.DeleteCommand.Parameters.Add(param1480);
            // Looks up the tombstone for one pair. A NULL in either key part matches no tombstone,
            // because "=" with NULL is never true.
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_TeamAgentGroupMembers') AND ([DeletedRecordId1] = @FKTeam) AND ([DeletedRecordId2] = @FKAgentGroup)";
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            // Returns the server's current copy of the link by both key columns, listing the same
            // eight columns as the incremental selects.
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKTeam], [FKAgentGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_TeamAgentGroupMembers WHERE ([FKTeam] = @FKTeam AND [FKAgentGroup] = @FKAgentGroup)";
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKTeam", SqlDbType.UniqueIdentifier, 16, "FKTeam"));
            tblConfigTeamAgentGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKAgentGroup", SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            // Uses the same half-open CreatedOn window and creator-id filter as the team inserts
            // query.
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKTeam], [FKAgentGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_TeamAgentGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Both tombstone key columns are aliased back to the link table's column names so the
            // provider can map each deleted row onto the pair it removes. As for teams, nothing is
            // returned before the client is initialized, and deletes made by this client are
            // skipped.
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKTeam], [DeletedRecordId2] as [FKAgentGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_TeamAgentGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The CreatedOn bound keeps a link that was created and modified in the same window
            // from being sent twice, once as an insert and once as an update.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKTeam], [FKAgentGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_TeamAgentGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfigTeamAgentGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // As with the team adapter, a fresh adapter is built and returned on every call.
            return tblConfigTeamAgentGroupMembersAdapter;
        }
    }
}
