/*
 * Builds a fresh Microsoft Sync Framework SyncAdapter for each of two tables on every call.
 * tblConfig_DNISGroup is keyed by one Pkey, and tblConfig_DNISGroupMembers is keyed by the pair
 * FKDNIS and FKDNISGroup. Each adapter carries eight SQL text commands: three apply a client's
 * inserts, updates and deletes to the server, two fetch the server's copy of a row or its
 * tombstone when a change is not applied, and three select server changes to send down. Change
 * windows are bounded by DateTime anchors compared with CreatedOn, ModifiedOn and DeletedOn. Rows
 * and tombstones are tagged with the client id that wrote them, so a client is not sent its own
 * changes back. Both adapters share the tblConfig_DeleteTracking table, told apart by Tablename,
 * and the two methods hold no shared state, so they can be called in any order.
 */
namespace jaltaRen.DataAccess
{
    using Microsoft.Synchronization.Data.Server;
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    
    
    public partial class SyncAdapters
    {
        
        /// <summary>
        /// Returns a new adapter each time, and nothing is cached, so changing the returned
        /// commands affects only that caller's instance. The commands are created with no
        /// connection or transaction; they hold only SQL text and parameters, and whatever runs
        /// them has to attach the rest.
        /// </summary>
        public static SyncAdapter Get_tblConfig_DNISGroupAdapter()
        {
            SyncAdapter tblConfig_DNISGroupAdapter = new SyncAdapter();
			// Every command slot is filled before any SQL is assigned, because each block below
			// sets CommandText and Parameters on these properties directly and relies on the
			// command already existing.
			tblConfig_DNISGroupAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
			// TableName is the name the sync runtime uses to pair this adapter with the
			// client-side table. It is separate from the table names hard-coded in the SQL text
			// below, so renaming the table means changing both.
			tblConfig_DNISGroupAdapter.TableName = "tblConfig_DNISGroup";
			// InsertCommand
			tblConfig_DNISGroupAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_DNISGroup] ([Pkey], [Name], [Reporting], [Auto_Programmed]" +
				", [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Create" +
				"dByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @" +
				"Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedB" +
				"y, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount" +
				";";
			// The insert writes every column from the client row except CreatedByClientId, which
			// comes from @sync_client_id, so the server row records which client created it and
			// the inserts query can keep the row from going back to that client. There is no
			// anchor or conflict test here, and @sync_row_count just reports the INSERT's
			// @@rowcount, 1 when it succeeds.
			tblConfig_DNISGroupAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			// The four-argument constructor binds each value from the named source column of the
			// row being applied. SqlClient binds Text commands by parameter name, so these Add
			// calls need not follow the order of the columns in the SQL.
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// @sync_client_id has no source column, so its value never comes from the row; like
			// the other sync_ parameters, it is a session value the sync runtime fills in by name.
			// These names must stay exactly as written, or the runtime will not supply them.
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			// The Output direction lets the runtime read back how many rows the statement touched.
			// A count of zero is how it learns a change was not applied, so dropping the SET at
			// the end of any apply statement would leave this parameter with no value.
			System.Data.SqlClient.SqlParameter tblConfig_DNISGroupAdapterparam1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
			tblConfig_DNISGroupAdapterparam1.Direction = System.Data.ParameterDirection.Output;
			tblConfig_DNISGroupAdapter.InsertCommand.Parameters.Add(tblConfig_DNISGroupAdapterparam1);
			// UpdateCommand
			tblConfig_DNISGroupAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_DNISGroup] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			// The update takes ModifiedByClientId from @sync_client_id and CreatedByClientId from
			// the row, the reverse of the insert. Pkey appears only in the WHERE clause, so an
			// update can never change a row's key.
			tblConfig_DNISGroupAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			// With @sync_force_write at 0, the row changes only if its server ModifiedOn is at or
			// before the anchor the client last received. Example: the anchor is 10:00 and another
			// client changed the row at 10:03, so nothing matches, @sync_row_count returns 0 and
			// the runtime treats the change as a conflict. Passing 1 skips the check and
			// overwrites the row.
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit, 0));
			// The anchor is typed DateTime, so the anchors used with this adapter are compared
			// directly with the server's ModifiedOn timestamps rather than with any row version.
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			System.Data.SqlClient.SqlParameter tblConfig_DNISGroupAdapterparam2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
			tblConfig_DNISGroupAdapterparam2.Direction = System.Data.ParameterDirection.Output;
			tblConfig_DNISGroupAdapter.UpdateCommand.Parameters.Add(tblConfig_DNISGroupAdapterparam2);
			// DeleteCommand
			tblConfig_DNISGroupAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_DNISGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_DNISGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_DNISGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_DNISGroup') AND ([DeletedRecordId1] = @Pkey) END END";
			// The delete above saves @@rowcount before the tracking statements run, so the count
			// reflects only the DELETE. The tombstone is then inserted, or its DeletedByClientId
			// refreshed, only when that count is above zero. This keeps one tracking row per Tablename and
			// key. DeletedOn is set to its default here, so it comes from the tracking table itself.
			tblConfig_DNISGroupAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			// A delete sends only the key and the session values, not the row's columns, so the
			// conflict test looks only at the server's ModifiedOn. If the row is already gone, the
			// DELETE matches nothing, the count is 0 and any existing tombstone is left as it was,
			// DeletedByClientId included.
			tblConfig_DNISGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_DNISGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit, 0));
			tblConfig_DNISGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			System.Data.SqlClient.SqlParameter tblConfig_DNISGroupAdapterparam3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
			tblConfig_DNISGroupAdapterparam3.Direction = System.Data.ParameterDirection.Output;
			tblConfig_DNISGroupAdapter.DeleteCommand.Parameters.Add(tblConfig_DNISGroupAdapterparam3);
			// SelectConflictDeletedRowsCommand
			tblConfig_DNISGroupAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
				"name = \'tblConfig_DNISGroup\') AND ([DeletedRecordId1] = @Pkey)";
			// Looks up the tombstone for the same Pkey by Tablename and DeletedRecordId1 only,
			// since group tombstones fill no second id. A returned row shows the server had
			// deleted the record, and DeletedOn tells when; no row means the server never tracked
			// a delete for that key.
			tblConfig_DNISGroupAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_DNISGroupAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// SelectConflictUpdatedRowsCommand
			tblConfig_DNISGroupAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [Created" +
				"On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCl" +
				"ientId], [FKSite] FROM tblConfig_DNISGroup WHERE ([Pkey] = @Pkey)";
			// Returns the server's current copy of the row with the same twelve columns as the
			// incremental selects, so a conflicting server row has the same shape as one sent in a
			// normal download. It returns nothing when the key is absent, leaving the tombstone
			// query above to explain the zero count.
			tblConfig_DNISGroupAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_DNISGroupAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// SelectIncrementalInsertsCommand
			tblConfig_DNISGroupAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_DNISGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			// Selects rows whose CreatedOn is after the last anchor and at or before the new one,
			// so back-to-back syncs neither skip nor repeat a boundary row. With anchors 10:00
			// then 10:05, a row created at exactly 10:05 goes in this window and not the next. A
			// NULL CreatedByClientId fails the <> test but passes IS NULL, so such a row is sent
			// to every client.
			tblConfig_DNISGroupAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_DNISGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			// @sync_new_received_anchor is used only by the select commands; the apply commands
			// above test against the last received anchor alone.
			tblConfig_DNISGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));
			// SelectIncrementalDeletesCommand
			tblConfig_DNISGroupAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DNISGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			// The deletes query sends no tombstones unless @sync_initialized is 1, so a client's
			// first sync gets no deletes. DeletedRecordId1 is aliased to Pkey so the runtime can
			// match the key column. This query has an IS NULL branch, so a tombstone with a NULL
			// DeletedByClientId is still sent.
			tblConfig_DNISGroupAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
			// The client filter is on DeletedByClientId, which the delete command sets from
			// @sync_client_id, so the client that deleted a row is not sent its own tombstone. If
			// the key is inserted again and then deleted by another client, the refreshed
			// tombstone carries that client's id and a new DeletedOn, so it falls into a later
			// window.
			tblConfig_DNISGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit, 0));
			tblConfig_DNISGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			tblConfig_DNISGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));
			// SelectIncrementalUpdatesCommand
			tblConfig_DNISGroupAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_DNISGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// The updates query requires CreatedOn at or before the last anchor. A row created and
			// then changed inside the same window is therefore sent only once, through the inserts
			// query. For example, with anchors 10:00 and 10:05, a row created at 10:02 and
			// modified at 10:04 is an insert, not an update. Rows last modified by this client are
			// skipped unless ModifiedByClientId is NULL.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblConfig_DNISGroupAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
			// A row created inside the window with a NULL CreatedByClientId fails both branches of
			// the creator test, because comparing NULL with = gives unknown, so only the inserts
			// query sends it. Since each update applied here stamps ModifiedByClientId with the
			// uploading client, that client's own edit is filtered out of its next download.
			tblConfig_DNISGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			tblConfig_DNISGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));

            // Nothing here ties the adapter to a client or an anchor; those arrive through the
            // sync_ parameters each time a command runs.
            return tblConfig_DNISGroupAdapter;
        }
        
        /// <summary>
        /// Builds the adapter for tblConfig_DNISGroupMembers in the same shape as the group
        /// adapter. Every command identifies a row by the pair FKDNIS and FKDNISGroup, and the
        /// table holds only that pair plus the audit columns.
        /// </summary>
        public static SyncAdapter Get_tblConfig_DNISGroupMembersAdapter()
        {
            SyncAdapter tblConfig_DNISGroupMembersAdapter = new SyncAdapter();
			tblConfig_DNISGroupMembersAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupMembersAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupMembersAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupMembersAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
			// As with the group adapter, this is the name the runtime pairs with the client table,
			// and it is kept apart from the table name inside the SQL strings.
			tblConfig_DNISGroupMembersAdapter.TableName = "tblConfig_DNISGroupMembers";
			// InsertCommand
			tblConfig_DNISGroupMembersAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_DNISGroupMembers] ([FKDNIS], [FKDNISGroup], [CreatedOn], [" +
				"CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]" +
				") VALUES (@FKDNIS, @FKDNISGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedB" +
				"y, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			// The row has no columns besides the key pair and audit fields, so the insert is just
			// those, again with CreatedByClientId taken from @sync_client_id rather than from the
			// row.
			tblConfig_DNISGroupMembersAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			System.Data.SqlClient.SqlParameter tblConfig_DNISGroupMembersAdapterparam1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
			tblConfig_DNISGroupMembersAdapterparam1.Direction = System.Data.ParameterDirection.Output;
			tblConfig_DNISGroupMembersAdapter.InsertCommand.Parameters.Add(tblConfig_DNISGroupMembersAdapterparam1);
			// UpdateCommand
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_DNISGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			// Both key columns appear only in the WHERE clause, so an update to a member can
			// change only its audit fields. A different FKDNIS and FKDNISGroup pair is a different
			// row to this command and cannot be reached by updating an existing one.
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			// This is the same conflict test as the group update: with the flag at 0, the pair is
			// updated only if its server ModifiedOn is not after the last received anchor;
			// otherwise @sync_row_count comes back 0.
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit, 0));
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			System.Data.SqlClient.SqlParameter tblConfig_DNISGroupMembersAdapterparam2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
			tblConfig_DNISGroupMembersAdapterparam2.Direction = System.Data.ParameterDirection.Output;
			tblConfig_DNISGroupMembersAdapter.UpdateCommand.Parameters.Add(tblConfig_DNISGroupMembersAdapterparam2);
			// DeleteCommand
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_DNISGroupMembers] WHERE ([FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_DNISGroupMembers') AND ([DeletedRecordId1] = @FKDNIS) AND ([DeletedRecordId2] = @FKDNISGroup)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_DNISGroupMembers', @FKDNIS, @FKDNISGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_DNISGroupMembers') AND ([DeletedRecordId1] = @FKDNIS) AND ([DeletedRecordId2] = @FKDNISGroup) END END";
			// The tombstone key order must stay FKDNIS then FKDNISGroup. The conflict and
			// incremental delete queries read the columns back in that order. As with groups, the
			// tombstone is written or refreshed only when the delete matched a row.
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			// The DELETE, the tombstone existence test and the tombstone insert or update all
			// match on both key columns. So a tombstone for one pair never blocks or overwrites
			// the tombstone of another pair that shares either id.
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit, 0));
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			System.Data.SqlClient.SqlParameter tblConfig_DNISGroupMembersAdapterparam3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
			tblConfig_DNISGroupMembersAdapterparam3.Direction = System.Data.ParameterDirection.Output;
			tblConfig_DNISGroupMembersAdapter.DeleteCommand.Parameters.Add(tblConfig_DNISGroupMembersAdapterparam3);
			// SelectConflictDeletedRowsCommand
			tblConfig_DNISGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DNISGroupMembers') AND ([DeletedRecordId1] = @FKDNIS) AND ([DeletedRecordId2] = @FKDNISGroup)";
			tblConfig_DNISGroupMembersAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
			// Tablename must be tested along with both ids, because the group adapter writes its
			// tombstones into the same tracking table with only DeletedRecordId1 filled.
			tblConfig_DNISGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			tblConfig_DNISGroupMembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
			// SelectConflictUpdatedRowsCommand
			tblConfig_DNISGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKDNIS], [FKDNISGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [Modifie" +
				"dBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DNISGroupMembers " +
				"WHERE ([FKDNIS] = @FKDNIS AND [FKDNISGroup] = @FKDNISGroup)";
			tblConfig_DNISGroupMembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
			// Returns the server copy of the pair with the same eight columns as the incremental
			// selects; no row means the pair does not exist on the server.
			tblConfig_DNISGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNIS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNIS"));
			tblConfig_DNISGroupMembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKDNISGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKDNISGroup"));
			// SelectIncrementalInsertsCommand
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKDNIS], [FKDNISGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [Modifi" +
				"edBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DNISGroupMembers" +
				" WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_" +
				"received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClient" +
				"Id] is NULL))";
			// This uses the same window and creator test as the group inserts. With anchors 10:00
			// and 10:05, a membership created at 10:05 by another client is sent now, and one
			// created at exactly 10:00 belonged to the previous window. One created by the
			// requesting client is not sent at all.
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));
			// SelectIncrementalDeletesCommand
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [FKDNIS], [DeletedRecordId2] as [FKDNISGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_DNISGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
			// Both tombstone ids are aliased back to FKDNIS and FKDNISGroup, so the result carries
			// the same key columns as the table. As for groups, @sync_initialized at 0 makes the
			// whole WHERE clause false.
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit, 0));
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));
			// SelectIncrementalUpdatesCommand
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [FKDNIS], [FKDNISGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_DNISGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// The same rule as for groups applies. Rows created after the last anchor are left to
			// the inserts query, so a new member is never sent as both an insert and an update.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
			// Traced for client A with anchors 10:00 and 10:05: a pair created at 9:50 and
			// modified by B at 10:03 is sent. One created by A at 10:01 and modified by B at 10:04
			// is sent through the creator branch. One created by B at 10:01 goes only through the
			// inserts query. One last modified by A at 10:03 is not sent to A.
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
			tblConfig_DNISGroupMembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));

			// This adapter is independent of the group adapter; no ordering between the two tables
			// is enforced by either method.
			return tblConfig_DNISGroupMembersAdapter;
        }
    }
}
