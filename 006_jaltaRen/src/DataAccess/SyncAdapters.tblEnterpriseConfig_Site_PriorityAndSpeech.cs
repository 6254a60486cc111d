/*
 * Builds two Sync Framework SyncAdapter objects. Each one describes, in plain SQL text, how rows
 * of a per-site priority table or a per-site speech settings table are inserted, updated, deleted,
 * checked for conflicts and selected for download. Each method creates a new adapter, fills all
 * eight command slots, and binds every parameter either to a column of the row being applied or to
 * a sync session value such as the client id or an anchor. Change detection compares CreatedOn and
 * ModifiedOn with the received anchors, and uses CreatedByClientId and ModifiedByClientId to keep
 * a client's own changes from being sent back to it. Deletions from both tables are kept as
 * tombstones in the shared tblConfig_DeleteTracking table, told apart by the Tablename column. The
 * methods share no state, and each call returns a fresh adapter.
 */
using System;

using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns the adapter for tblEnterpriseConfig_Site_Priority. In this table FKSite alone
        /// identifies the row in every update, delete and conflict lookup. No connection is set on
        /// any command here, so the commands run on whatever connection the sync provider attaches.
        /// </summary>
        public static SyncAdapter Get_tblEnterpriseConfig_Site_PriorityAdapter()
        {

            // The adapter is a local object returned at the end, so every call yields a separate
            // set of command and parameter objects that no other caller shares.
            SyncAdapter adapter_EC_Site_Priority = new SyncAdapter();

            // All eight commands are created before any region below runs, because those regions
            // set CommandText, CommandType and Parameters on these exact instances.
            adapter_EC_Site_Priority.InsertCommand = new SqlCommand();
            adapter_EC_Site_Priority.UpdateCommand = new SqlCommand();
            adapter_EC_Site_Priority.DeleteCommand = new SqlCommand();
            adapter_EC_Site_Priority.SelectConflictDeletedRowsCommand = new SqlCommand();
            adapter_EC_Site_Priority.SelectConflictUpdatedRowsCommand = new SqlCommand();
            adapter_EC_Site_Priority.SelectIncrementalInsertsCommand = new SqlCommand();
            adapter_EC_Site_Priority.SelectIncrementalDeletesCommand = new SqlCommand();
            adapter_EC_Site_Priority.SelectIncrementalUpdatesCommand = new SqlCommand();


            // The provider uses TableName to pair this adapter with a sync table. The table name
            // inside each SQL string and the Tablename literals used for delete tracking are
            // written separately, so a rename must change all of them together.
            adapter_EC_Site_Priority.TableName = "tblEnterpriseConfig_Site_Priority";

            #region " Insert Command "

            // CreatedByClientId is filled from @sync_client_id rather than from the row, so the
            // server records the uploading client as the creator. The incremental inserts query
            // relies on this to avoid sending the row back to that client. @@rowcount is copied
            // into @sync_row_count so the provider can see whether the insert applied.
            adapter_EC_Site_Priority.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Site_Priority] (" +
                "[FKSite], [Priority1MediaType], [Priority2MediaType], [Priority3MediaType], [Priority4MediaType], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                ") VALUES (" +
                "@FKSite, @Priority1MediaType, @Priority2MediaType, @Priority3MediaType, @Priority4MediaType, " +
                "@CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId" +
                ") SET @sync_row_count = @@rowcount;";
            adapter_EC_Site_Priority.InsertCommand.CommandType = CommandType.Text;

            // A parameter built with a source column takes its value from that column of the row
            // being applied. FKSite is the key that the later update, delete and conflict commands
            // match on.
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@Priority1MediaType", SqlDbType.Int, 4, "Priority1MediaType"));
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@Priority2MediaType", SqlDbType.Int, 4, "Priority2MediaType"));
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@Priority3MediaType", SqlDbType.Int, 4, "Priority3MediaType"));
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@Priority4MediaType", SqlDbType.Int, 4, "Priority4MediaType"));
            // The timestamps are stored exactly as the client sends them, so the anchor windows in
            // the select commands compare against the client's CreatedOn and ModifiedOn values,
            // not against the server clock.
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is copied from the row, unlike the creator column, which the SQL
            // text takes from the session client id.
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // This parameter has no source column, so the provider fills it from the session with
            // the id of the client whose changes are being applied.
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // With Output direction, the value assigned by SET @sync_row_count = @@rowcount can be
            // read back after the command executes.
            SqlParameter pInsertRowCount_tblEnterpriseConfig_Site_Priority = new SqlParameter("@sync_row_count", SqlDbType.Int); pInsertRowCount_tblEnterpriseConfig_Site_Priority.Direction = System.Data.ParameterDirection.Output;
            adapter_EC_Site_Priority.InsertCommand.Parameters.Add(pInsertRowCount_tblEnterpriseConfig_Site_Priority);

            #endregion

            #region " Update Command "

            // The row is matched by FKSite and overwritten only when the write is forced or when
            // the server's ModifiedOn is not later than the client's last received anchor. For
            // example, with a last anchor of 10:00, a server row modified at 09:58 is updated and
            // the count is 1. A row another client changed at 10:02 is left alone and the count is
            // 0. FKSite is not in the SET list because it is the match key. ModifiedByClientId
            // becomes the session client, which keeps the incremental updates query from sending
            // this change back to that client.
            adapter_EC_Site_Priority.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Site_Priority] SET " +
                "[Priority1MediaType] = @Priority1MediaType, [Priority2MediaType] = @Priority2MediaType, " +
                "[Priority3MediaType] = @Priority3MediaType, [Priority4MediaType] = @Priority4MediaType, " +
                "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, " +
                "[ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, " +
                "[ModifiedByClientId] = @sync_client_id WHERE ([FKSite] = @FKSite) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                "SET @sync_row_count = @@rowcount";
                adapter_EC_Site_Priority.UpdateCommand.CommandType = CommandType.Text;

                // FKSite is used only in the WHERE clause of the update, not in its SET list.
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@Priority1MediaType", SqlDbType.Int, 4, "Priority1MediaType"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@Priority2MediaType", SqlDbType.Int, 4, "Priority2MediaType"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@Priority3MediaType", SqlDbType.Int, 4, "Priority3MediaType"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@Priority4MediaType", SqlDbType.Int, 4, "Priority4MediaType"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
                // The creator column is rewritten with whatever value the client row carries,
                // while ModifiedByClientId in the SQL text comes from the session instead of from
                // a row column.
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                // When @sync_force_write is 1, the anchor comparison is bypassed, so the update
                // applies whatever the server row's ModifiedOn is.
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A count of 0 has two causes with the same result: the anchor guard rejected the row,
            // or no row with this FKSite exists.
            SqlParameter pUpdateRowCount_tblEnterpriseConfig_Site_Priority = new SqlParameter("@sync_row_count", SqlDbType.Int); pUpdateRowCount_tblEnterpriseConfig_Site_Priority.Direction = System.Data.ParameterDirection.Output;
            adapter_EC_Site_Priority.UpdateCommand.Parameters.Add(pUpdateRowCount_tblEnterpriseConfig_Site_Priority);
            #endregion

            #region " Delete Command "

            // Removing the row and recording the removal happen in one batch. @sync_row_count is
            // captured right after the DELETE, before the tracking statements run, because
            // @@rowcount would otherwise reflect the tracking INSERT or UPDATE instead of the
            // delete. Sync Framework reads this count to decide whether the delete applied or must
            // be treated as a conflict. The DELETE only removes the row when the write is forced
            // or when the server row has not changed since this client's last received anchor. The
            // tracking step is an upsert keyed on table name plus FKSite, so each deleted site
            // keeps exactly one tracking row. That row records the deleting client, and it is
            // written only when the DELETE removed a row.
            adapter_EC_Site_Priority.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Site_Priority] WHERE ([FKSite] = @FKSite) AND " +
                "(@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] " +
                "WHERE ([Tablename] = 'tblEnterpriseConfig_Site_Priority') AND ([DeletedRecordId1] "+ 
                "= @FKSite)) BEGIN " +
                "INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Site_Priority', @FKSite, @sync_client_id) " +
                "END " +
                "ELSE BEGIN " +
                "UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] "+ 
                "= 'tblEnterpriseConfig_Site_Priority') AND ([DeletedRecordId1] = @FKSite) END END";

                adapter_EC_Site_Priority.DeleteCommand.CommandType = CommandType.Text;

                // The same FKSite value removes the data row and becomes DeletedRecordId1 in the
                // tombstone.
                adapter_EC_Site_Priority.DeleteCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
                // The session client id is stored as DeletedByClientId, and the incremental
                // deletes query uses it to keep the delete from being sent back to the client that
                // made it.
                adapter_EC_Site_Priority.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
                adapter_EC_Site_Priority.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
                // This is the same anchor guard as in the update command: without a forced write,
                // a row changed on the server after the client's last anchor is not deleted.
                adapter_EC_Site_Priority.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // This count is set right after the DELETE, so it reflects only the data row, whatever
            // the tracking statements do afterwards.
            SqlParameter pDeleteRowCount_tblEnterpriseConfig_Site_Priority = new SqlParameter("@sync_row_count", SqlDbType.Int); pDeleteRowCount_tblEnterpriseConfig_Site_Priority.Direction = System.Data.ParameterDirection.Output;
            adapter_EC_Site_Priority.DeleteCommand.Parameters.Add(pDeleteRowCount_tblEnterpriseConfig_Site_Priority);
            #endregion

            #region " Select Conflict Deleted Row SQL "

            // Returns the tombstone for this FKSite from the shared tracking table, with its
            // DeletedOn time. It returns no rows if the site was never deleted or its tombstone is
            // gone, and the Tablename filter keeps tombstones of other tables out.
            adapter_EC_Site_Priority.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM " +
                "tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Site_Priority') " +
                "AND ([DeletedRecordId1] = @FKSite)";
                adapter_EC_Site_Priority.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;

                // The lookup key comes from the FKSite column of the row whose change is being
                // checked.
                adapter_EC_Site_Priority.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            #endregion

            #region " Select Conflict Updated Row SQL "

            // Returns the current server row for this FKSite with the same column list as the
            // incremental selects. This gives the server side of an update conflict to compare
            // with the client's row.
            adapter_EC_Site_Priority.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKSite], [Priority1MediaType], " +
                "[Priority2MediaType], [Priority3MediaType], [Priority4MediaType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], " +
                "[ModifiedByClientId] FROM tblEnterpriseConfig_Site_Priority WHERE ([FKSite] = @FKSite)";
                adapter_EC_Site_Priority.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;

                adapter_EC_Site_Priority.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            #endregion

            #region " Incremental Inserts "
            // The window is open at the last anchor and closed at the new one. With anchors of
            // 10:00 and 10:05, a row created at exactly 10:00 is excluded because it fell in the
            // previous window, and a row created at 10:05 is included, so consecutive windows
            // neither skip nor repeat a row. A comparison with NULL is never true, so the IS NULL
            // branch is needed to send rows that have no recorded creator.
            adapter_EC_Site_Priority.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKSite], [Priority1MediaType], [Priority2MediaType], " +
                "[Priority3MediaType], [Priority4MediaType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblEnterpriseConfig_Site_Priority WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) " +
                "AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";

            adapter_EC_Site_Priority.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;

            // None of these parameters has a source column. All three are session values: the
            // requesting client and the bounds of the anchor window.
            adapter_EC_Site_Priority.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter_EC_Site_Priority.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter_EC_Site_Priority.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion

            #region " Incremental Deletes "
            // DeletedRecordId1 is aliased to FKSite so the result column carries the table's key
            // name. The @sync_initialized = 1 term makes the query return nothing for a client
            // that has not yet been initialized. Tombstones written by the requesting client are
            // excluded, and those with a NULL DeletedByClientId are kept. The DeletedOn window
            // follows the same open-then-closed anchor rule as the inserts query.
            adapter_EC_Site_Priority.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKSite], [DeletedOn] " +
                "FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Site_Priority') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) " +
                "AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";

            adapter_EC_Site_Priority.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;

            adapter_EC_Site_Priority.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_initialized is bound as a Bit, and only the value 1 lets any tombstone
            // through.
            adapter_EC_Site_Priority.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            adapter_EC_Site_Priority.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter_EC_Site_Priority.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion

            #region " Incremental Updates "
            // A row counts as an update only if it was created at or before the last anchor. A row
            // both created and modified inside the window is therefore sent once, as an insert.
            // For example, with anchors of 10:00 and 10:05, a row created at 09:00 and modified at
            // 10:03 is sent here. A row created at 10:02 and modified at 10:03 is sent only by the
            // incremental inserts query. Changes whose ModifiedByClientId is the requesting client
            // are not echoed back to it, while rows with a NULL ModifiedByClientId are still sent.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            adapter_EC_Site_Priority.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKSite], [Priority1MediaType], [Priority2MediaType], " +
                "[Priority3MediaType], [Priority4MediaType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblEnterpriseConfig_Site_Priority WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor " +
                "AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";

            adapter_EC_Site_Priority.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;

            // These are the same three session values as in the inserts query. This command has no
            // force-write or initialized flag.
            adapter_EC_Site_Priority.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter_EC_Site_Priority.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter_EC_Site_Priority.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion
            // The returned adapter has every command text and parameter set, but no connection or
            // values; the provider supplies both when it runs the commands.
            return adapter_EC_Site_Priority;
        }

        /// <summary>
        /// Returns the adapter for tblEnterpriseConfig_Site_Speech. Here Pkey is the match key in
        /// every update, delete and conflict lookup, and FKSite is an ordinary column. Nothing in
        /// these commands limits how many rows can share one FKSite.
        /// </summary>
        public static SyncAdapter Get_tblEnterpriseConfig_Site_SpeechAdapter()
        {

            // As in the priority adapter, each call builds a new adapter with its own commands.
            SyncAdapter adapter_EC_Site_Speech = new SyncAdapter();

            // The commands are created first because the regions below configure these same
            // instances.
            adapter_EC_Site_Speech.InsertCommand = new SqlCommand();
            adapter_EC_Site_Speech.UpdateCommand = new SqlCommand();
            adapter_EC_Site_Speech.DeleteCommand = new SqlCommand();
            adapter_EC_Site_Speech.SelectConflictDeletedRowsCommand = new SqlCommand();
            adapter_EC_Site_Speech.SelectConflictUpdatedRowsCommand = new SqlCommand();
            adapter_EC_Site_Speech.SelectIncrementalInsertsCommand = new SqlCommand();
            adapter_EC_Site_Speech.SelectIncrementalDeletesCommand = new SqlCommand();
            adapter_EC_Site_Speech.SelectIncrementalUpdatesCommand = new SqlCommand();


            // As with the priority adapter, this name must stay in step with the table name in
            // every SQL string and with the Tablename literals in the tracking statements.
            adapter_EC_Site_Speech.TableName = "tblEnterpriseConfig_Site_Speech";

            #region " Insert Command "

            // Pkey comes from the client row, so the server stores the key the client chose.
            // CreatedByClientId is again taken from @sync_client_id, which lets the inserts query
            // leave the row out for its creator.
            adapter_EC_Site_Speech.InsertCommand.CommandText = "INSERT INTO [tblEnterpriseConfig_Site_Speech] (" +
                "[Pkey], [FKSite], [IpAddressTTS], [ServerPortTTS], [ClientPortTTS], [IpAddressASR], [ServerPortASR], [ClientPortASR], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
                ") VALUES (" +
                "@Pkey, @FKSite, @IpAddressTTS, @ServerPortTTS, @ClientPortTTS, @IpAddressASR, @ServerPortASR, @ClientPortASR, " +
                "@CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId" +
                ") SET @sync_row_count = @@rowcount;";
            adapter_EC_Site_Speech.InsertCommand.CommandType = CommandType.Text;

            // Pkey is the value that the update, delete and both conflict commands match on.
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // The IP address columns are bound as NVarChar with size 50 and the ports as 4-byte
            // Int. A schema change to these columns must be repeated in both the insert and the
            // update parameter lists.
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@IpAddressTTS", SqlDbType.NVarChar, 50, "IpAddressTTS"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@ServerPortTTS", SqlDbType.Int, 4, "ServerPortTTS"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@ClientPortTTS", SqlDbType.Int, 4, "ClientPortTTS"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@IpAddressASR", SqlDbType.NVarChar, 50, "IpAddressASR"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@ServerPortASR", SqlDbType.Int, 4, "ServerPortASR"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@ClientPortASR", SqlDbType.Int, 4, "ClientPortASR"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // As in the priority insert, ModifiedByClientId comes from the row, while the SQL text
            // fills the creator column from the session.
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // This output parameter receives the count the SQL sets after the INSERT, so the
            // provider can see whether the row was written.
            SqlParameter pInsertRowCount_tblEnterpriseConfig_Site_Speech = new SqlParameter("@sync_row_count", SqlDbType.Int); pInsertRowCount_tblEnterpriseConfig_Site_Speech.Direction = System.Data.ParameterDirection.Output;
            adapter_EC_Site_Speech.InsertCommand.Parameters.Add(pInsertRowCount_tblEnterpriseConfig_Site_Speech);

            #endregion

            #region " Update Command "

            // The row is matched on Pkey. FKSite is in the SET list, so an update can move a
            // speech row to another site. The guard works as in the priority update: the write
            // applies only when forced or when the server's ModifiedOn is not later than the last
            // received anchor. ModifiedByClientId is again set to the session client.
            adapter_EC_Site_Speech.UpdateCommand.CommandText = "UPDATE [tblEnterpriseConfig_Site_Speech] SET " +
                "[FKSite] = @FKSite, [IpAddressTTS] = @IpAddressTTS, [ServerPortTTS] = @ServerPortTTS, [ClientPortTTS] = @ClientPortTTS, [IpAddressASR] = @IpAddressASR, [ServerPortASR] = @ServerPortASR, [ClientPortASR] = @ClientPortASR, " +
                "[CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, " +
                "[CreatedByClientId] = @CreatedByClientId, " +
                "[ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) " +
                "SET @sync_row_count = @@rowcount";
            adapter_EC_Site_Speech.UpdateCommand.CommandType = CommandType.Text;

            // Pkey appears in the WHERE clause only; all other row columns are written through the
            // SET list.
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@IpAddressTTS", SqlDbType.NVarChar, 50, "IpAddressTTS"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@ServerPortTTS", SqlDbType.Int, 4, "ServerPortTTS"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@ClientPortTTS", SqlDbType.Int, 4, "ClientPortTTS"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@IpAddressASR", SqlDbType.NVarChar, 50, "IpAddressASR"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@ServerPortASR", SqlDbType.Int, 4, "ServerPortASR"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@ClientPortASR", SqlDbType.Int, 4, "ClientPortASR"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            // The creator column is rewritten from the client row, while the modifier column is
            // taken from the session.
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // A value of 1 skips the anchor comparison, so the update applies even if the server
            // row changed after the client's last anchor.
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A count of 0 means the guard rejected the row or no row with this Pkey exists.
            SqlParameter pUpdateRowCount_tblEnterpriseConfig_Site_Speech = new SqlParameter("@sync_row_count", SqlDbType.Int); pUpdateRowCount_tblEnterpriseConfig_Site_Speech.Direction = System.Data.ParameterDirection.Output;
            adapter_EC_Site_Speech.UpdateCommand.Parameters.Add(pUpdateRowCount_tblEnterpriseConfig_Site_Speech);
            #endregion

            #region " Delete Command "

            // Same pattern as the priority delete, but keyed on Pkey. The row count is captured
            // before the tracking statements change @@rowcount. The tombstone for this Pkey is
            // then inserted, or its DeletedByClientId and DeletedOn are refreshed, so there is at
            // most one tracking row per key.
            adapter_EC_Site_Speech.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Site_Speech] WHERE ([Pkey] = @Pkey) AND " +
                "(@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] " +
                "WHERE ([Tablename] = 'tblEnterpriseConfig_Site_Speech') AND ([DeletedRecordId1] "+ 
                "= @Pkey)) BEGIN " +
                "INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblEnterpriseConfig_Site_Speech', @Pkey, @sync_client_id) " +
                "END " +
                "ELSE BEGIN " +
                "UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] "+ 
                "= 'tblEnterpriseConfig_Site_Speech') AND ([DeletedRecordId1] = @Pkey) END END";

            adapter_EC_Site_Speech.DeleteCommand.CommandType = CommandType.Text;

            // Pkey both selects the row to delete and is stored as DeletedRecordId1 in the
            // tombstone. FKSite is not bound because the delete never uses it.
            adapter_EC_Site_Speech.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The deleting client's id goes into DeletedByClientId, which the incremental deletes
            // query uses to keep this client from receiving its own delete.
            adapter_EC_Site_Speech.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter_EC_Site_Speech.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            adapter_EC_Site_Speech.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // The count is captured before the tracking upsert runs, so it reflects only the
            // DELETE.
            SqlParameter pDeleteRowCount_tblEnterpriseConfig_Site_Speech = new SqlParameter("@sync_row_count", SqlDbType.Int); pDeleteRowCount_tblEnterpriseConfig_Site_Speech.Direction = System.Data.ParameterDirection.Output;
            adapter_EC_Site_Speech.DeleteCommand.Parameters.Add(pDeleteRowCount_tblEnterpriseConfig_Site_Speech);
            #endregion

            #region " Select Conflict Deleted Row SQL "

            // Looks up the tombstone for this Pkey among the rows recorded for the speech table,
            // returning the key and the time it was deleted.
            adapter_EC_Site_Speech.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM " +
                "tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Site_Speech') " +
                "AND ([DeletedRecordId1] = @Pkey)";
                adapter_EC_Site_Speech.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;

                // The key value comes from the Pkey column of the row whose change is being
                // checked.
                adapter_EC_Site_Speech.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            #endregion

            #region " Select Conflict Updated Row SQL "

            // Returns the current server row for this Pkey with the full column list, as the
            // server side of an update conflict.
            adapter_EC_Site_Speech.SelectConflictUpdatedRowsCommand.CommandText = "SELECT " +
                "[Pkey], [FKSite], [IpAddressTTS], [ServerPortTTS], [ClientPortTTS], [IpAddressASR], [ServerPortASR], [ClientPortASR], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], " +
                "[ModifiedByClientId] FROM tblEnterpriseConfig_Site_Speech WHERE ([Pkey] = @Pkey)";
                adapter_EC_Site_Speech.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;

                adapter_EC_Site_Speech.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            #endregion

            #region " Incremental Inserts "
            // The inserts query uses the same half-open window as the priority table: created
            // after the last anchor and no later than the new one. A row created by the requesting
            // client is skipped, and a row with a NULL creator is sent.
            adapter_EC_Site_Speech.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKSite], [IpAddressTTS], [ServerPortTTS], [ClientPortTTS], [IpAddressASR], [ServerPortASR], [ClientPortASR], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblEnterpriseConfig_Site_Speech WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) " +
                "AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";

            adapter_EC_Site_Speech.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;

            // All three values come from the sync session, not from any row.
            adapter_EC_Site_Speech.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter_EC_Site_Speech.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter_EC_Site_Speech.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion

            #region " Incremental Deletes "
            // The tombstone key is aliased to Pkey so it lines up with the speech table's key
            // column. A client not yet initialized receives no deletes, and a client never
            // receives tombstones it wrote itself.
            adapter_EC_Site_Speech.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] " +
                "FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblEnterpriseConfig_Site_Speech') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) " +
                "AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";

            adapter_EC_Site_Speech.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;

            adapter_EC_Site_Speech.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Only a value of 1 lets deletes through; any other value leaves the result empty.
            adapter_EC_Site_Speech.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            adapter_EC_Site_Speech.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter_EC_Site_Speech.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion

            #region " Incremental Updates "
            // The same update window as for the priority table. A row created inside the window is
            // left to the inserts query, so it is not sent twice. Rows last modified by the
            // requesting client are skipped, and rows with a NULL ModifiedByClientId are included.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            adapter_EC_Site_Speech.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKSite], [IpAddressTTS], [ServerPortTTS], [ClientPortTTS], [IpAddressASR], [ServerPortASR], [ClientPortASR], " +
                "[CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] " +
                "FROM tblEnterpriseConfig_Site_Speech WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor " +
                "AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";

            adapter_EC_Site_Speech.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;

            // These are the same session values used by the inserts query, so the two queries
            // cover the same window for each download.
            adapter_EC_Site_Speech.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            adapter_EC_Site_Speech.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            adapter_EC_Site_Speech.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            #endregion
            // The adapter is returned without a connection; the provider binds one and fills the
            // session parameters when it runs the commands.
            return adapter_EC_Site_Speech;
        }

    }
}
