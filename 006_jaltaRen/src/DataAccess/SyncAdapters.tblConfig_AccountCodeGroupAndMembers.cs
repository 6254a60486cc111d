/*
 * Builds Sync Framework SyncAdapter objects that tell a server-side provider how to read and apply
 * changes for two configuration tables: account code groups, keyed by a single Pkey, and group
 * memberships, keyed by the pair of account code and group. Each factory returns a new adapter
 * with eight SQL commands: three apply client changes, two read the server's copy of a row for
 * conflict handling, and three select the changes that fall between two anchor timestamps. Changes
 * are tracked by the CreatedOn and ModifiedOn timestamps, by client ids in the CreatedByClientId
 * and ModifiedByClientId columns, and by tombstones in a shared tblConfig_DeleteTracking table
 * keyed by table name and up to two record ids. The apply commands report how many rows they
 * changed through an @sync_row_count output parameter. The @sync_ parameters have no source
 * column, so their values come from the sync session rather than from the row being applied.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
		
				#region tblConfig_AccountCodeGroupAdapter

		/// <summary>
		/// Returns a newly built adapter on each call, so no command or parameter objects are
		/// shared between callers; TableName ties it to the table of the same name in the sync
		/// schema.
		/// </summary>
		public static SyncAdapter Get_tblConfig_AccountCodeGroupAdapter()
		{
		// Every command slot gets a SqlCommand before any text or parameters are set, because the
		// lines below write to these properties directly and would throw NullReferenceException on
		// an unset slot.
		SyncAdapter tableAdapter = new SyncAdapter();
		tableAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.TableName = "tblConfig_AccountCodeGroup";
		// CreatedByClientId is filled from @sync_client_id, not from the row, so an uploaded row
		// is recorded as created by the uploading client; the incremental insert query uses that
		// column to avoid sending the row back to the same client. ModifiedByClientId, by
		// contrast, is copied from the row as sent.
		tableAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_AccountCodeGroup] ([Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_count = @@rowcount;";
		tableAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
		// The four-argument constructor takes name, type, size and source column; the source
		// column binds the parameter to the DataRow column of that name, so each applied row
		// supplies its own values.
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
		// No source column here: the session supplies the uploading client's id, which is why this
		// parameter is declared with only a name and type.
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		// @sync_row_count must be an output parameter; the SQL sets it from @@rowcount straight
		// after the INSERT, and a value of 0 tells the framework the row was not applied.
		System.Data.SqlClient.SqlParameter sync_row_count_tblConfig_AccountCodeGroupAdapterParam1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		sync_row_count_tblConfig_AccountCodeGroupAdapterParam1.Direction = System.Data.ParameterDirection.Output;
		tableAdapter.InsertCommand.Parameters.Add(sync_row_count_tblConfig_AccountCodeGroupAdapterParam1);
		// The guard writes the row only when forced, or when the server's ModifiedOn is no later
		// than the client's last received anchor, that is, when the server row has not changed
		// since that client last downloaded. Example: last anchor 10:00, server ModifiedOn 10:20,
		// so the WHERE matches nothing, @sync_row_count is 0 and the update is treated as a
		// conflict; with @sync_force_write = 1 the timestamp test is skipped and the row is
		// overwritten. A missing Pkey also gives 0.
		tableAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_AccountCodeGroup] SET [Name] = @Name, [Reporting] = @Reporting, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
		tableAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		// Because the UPDATE assigns CreatedOn, CreatedBy and CreatedByClientId from these
		// row-bound parameters, the client's creation fields replace whatever the server held for
		// them.
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		// @sync_force_write is a Bit; only the value 1 bypasses the ModifiedOn check in the WHERE
		// clause.
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		// A separate output parameter object is created for each command, since one SqlParameter
		// can belong to only one parameter collection at a time.
		System.Data.SqlClient.SqlParameter sync_row_count_tblConfig_AccountCodeGroupAdapterParam2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		sync_row_count_tblConfig_AccountCodeGroupAdapterParam2.Direction = System.Data.ParameterDirection.Output;
		tableAdapter.UpdateCommand.Parameters.Add(sync_row_count_tblConfig_AccountCodeGroupAdapterParam2);
		// The DELETE uses the same force-or-unchanged guard as the UPDATE. @sync_row_count is
		// assigned before the IF block, so the tombstone statements that follow do not alter the
		// reported count. A tombstone is written only when a row was actually removed; if one
		// already exists for this Pkey it is updated instead of duplicated, with DeletedOn reset
		// to its column default, the value a new tombstone also gets, so the new delete falls
		// inside a later delete window. DeletedByClientId is stamped so the delete query skips the
		// deleting client.
		tableAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_AccountCodeGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_AccountCodeGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_AccountCodeGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_AccountCodeGroup') AND ([DeletedRecordId1] = @Pkey) END END";
		tableAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		System.Data.SqlClient.SqlParameter sync_row_count_tblConfig_AccountCodeGroupAdapterParam3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		sync_row_count_tblConfig_AccountCodeGroupAdapterParam3.Direction = System.Data.ParameterDirection.Output;
		tableAdapter.DeleteCommand.Parameters.Add(sync_row_count_tblConfig_AccountCodeGroupAdapterParam3);
		// Returns the tombstone, if any, for the key whose apply failed, so a conflict can be
		// recognised as a server-side delete; the Tablename literal keeps tombstones of other
		// tables out.
		tableAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AccountCodeGroup') AND ([DeletedRecordId1] = @Pkey)";
		tableAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		// Returns the server's current row for the key, giving both versions for conflict
		// resolution; it returns no row once the row has been deleted.
		tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_AccountCodeGroup WHERE ([Pkey] = @Pkey)";
		tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		// The window is open at the last anchor and closed at the new one, so back-to-back windows
		// never overlap or leave a gap: with windows 10:00 to 11:00 and 11:00 to 12:00, a row
		// created at exactly 11:00 is sent in the first only. Rows the requesting client created
		// are excluded, and the explicit IS NULL branch is needed because <> against NULL is
		// unknown in SQL and would drop rows with no creator id.
		tableAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_AccountCodeGroup WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
		tableAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// Deletes are sent only when @sync_initialized is 1, so a client that has not yet been
		// initialised receives no tombstones. Like the insert and update queries, this query has
		// an IS NULL branch, so a tombstone with a NULL DeletedByClientId is still selected.
		tableAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AccountCodeGroup') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
		tableAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
		// The client id excludes tombstones the requesting client wrote itself, matching the
		// DeletedByClientId that the delete command stamps.
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// Incremental updates require CreatedOn to be at or before the last received anchor. A row
		// both created and modified inside the same window is therefore sent only once, as an
		// insert. For example, with a last anchor of 10:00 and a new anchor of 11:00, a row
		// created at 10:30 and modified at 10:45 is selected by the insert query only.
		// A row's creating client gets no insert, so it still receives other clients' edits as updates.
		tableAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [Reporting], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_AccountCodeGroup WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
		tableAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
		// This client id feeds both the outer filter, which drops rows the requesting client
		// modified last while keeping rows with a NULL modifier, and the creator test in the inner
		// branch.
		tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// All eight commands are filled in by this point.
		return tableAdapter;
		}
		#endregion
		
		#region tblConfig_AccountCodeGroupMembersAdapter

		/// <summary>
		/// Builds the same eight commands as the group adapter, but for a table whose key is the
		/// pair FKAccountCode and FKAccountCodeGroup, so every keyed command matches on both
		/// columns and tombstones use two record ids.
		/// </summary>
		public static SyncAdapter Get_tblConfig_AccountCodeGroupMembersAdapter()
		{
		SyncAdapter tableAdapter = new SyncAdapter();
		tableAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
		tableAdapter.TableName = "tblConfig_AccountCodeGroupMembers";
		// No single key column exists here: the two foreign key columns identify the row. As with
		// groups, CreatedByClientId is taken from @sync_client_id rather than from the row.
		tableAdapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_AccountCodeGroupMembers] ([FKAccountCode], [FKAccountCodeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKAccountCode, @FKAccountCodeGroup, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
		tableAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCodeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
		tableAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		System.Data.SqlClient.SqlParameter sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam1.Direction = System.Data.ParameterDirection.Output;
		tableAdapter.InsertCommand.Parameters.Add(sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam1);
		// Only audit columns are set because the two key columns are the only data columns; this
		// command cannot change which account code or group a row links. The guard and the
		// stamping of ModifiedByClientId work as in the group update.
		tableAdapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_AccountCodeGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
		tableAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCodeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		tableAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		System.Data.SqlClient.SqlParameter sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam2.Direction = System.Data.ParameterDirection.Output;
		tableAdapter.UpdateCommand.Parameters.Add(sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam2);
		// Tombstones for this table fill both DeletedRecordId1 (FKAccountCode) and
		// DeletedRecordId2 (FKAccountCodeGroup), while group tombstones fill only
		// DeletedRecordId1; the Tablename literal keeps the two kinds apart in the shared table.
		// The existence check and the update match on both ids, so deleting the same pair again
		// refreshes its single tombstone.
		tableAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_AccountCodeGroupMembers] WHERE ([FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_AccountCodeGroupMembers') AND ([DeletedRecordId1] = @FKAccountCode) AND ([DeletedRecordId2] = @FKAccountCodeGroup)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_AccountCodeGroupMembers', @FKAccountCode, @FKAccountCodeGroup, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_AccountCodeGroupMembers') AND ([DeletedRecordId1] = @FKAccountCode) AND ([DeletedRecordId2] = @FKAccountCodeGroup) END END";
		tableAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCodeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		tableAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		System.Data.SqlClient.SqlParameter sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam3.Direction = System.Data.ParameterDirection.Output;
		tableAdapter.DeleteCommand.Parameters.Add(sync_row_count_tblConfig_AccountCodeGroupMembersAdapterParam3);
		// Unlike the incremental delete query, the ids come back under their stored names, not
		// aliased to the key columns.
		tableAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AccountCodeGroupMembers') AND ([DeletedRecordId1] = @FKAccountCode) AND ([DeletedRecordId2] = @FKAccountCodeGroup)";
		tableAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
		tableAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCodeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
		// Returns the server's current membership row for the pair, or no row if the pair no
		// longer exists.
		tableAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [FKAccountCode], [FKAccountCodeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AccountCodeGroupMembers WHERE ([FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup)";
		tableAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
		tableAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAccountCodeGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
		// Uses the same open-closed window and creator exclusion as the group insert query,
		// including the IS NULL branch for rows without a creator id.
		tableAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [FKAccountCode], [FKAccountCodeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AccountCodeGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
		tableAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		tableAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// The aliases turn the tombstone ids back into the key column names so the client can find
		// the pair to delete. DeletedRecordId1 must stay paired with FKAccountCode and
		// DeletedRecordId2 with FKAccountCodeGroup, in the same order the delete command writes
		// them, or deletes would target the wrong pair.
		tableAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [FKAccountCode], [DeletedRecordId2] as [FKAccountCodeGroup], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AccountCodeGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
		tableAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		tableAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// As with groups, CreatedOn at or before the last anchor keeps rows that were created and
		// modified in the same window out of the update set.
		// A row's creating client gets no insert, so it still receives other clients' edits as updates.
		tableAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [FKAccountCode], [FKAccountCodeGroup], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AccountCodeGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
		tableAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
		// As in the group adapter, this id drives both the outer modifier filter and the creator
		// test in the inner branch.
		tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		tableAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// The returned adapter holds no connection; it carries only command text, parameter
		// bindings and the table name.
		return tableAdapter;
		}
		#endregion
		
		
	}
}
