/*
 * Builds server-side Microsoft Sync Framework SyncAdapter objects for two tables, each with eight
 * SQL commands. The commands apply incoming inserts, updates and deletes, select outgoing changes,
 * and read back rows when a conflict occurs. Both factory methods follow the same order: create
 * every command, set the table name, then attach each command's SQL text and parameters. Row
 * values reach the commands through parameters bound by source column, while the @sync_*
 * parameters have no source column and must be supplied by name by whoever runs the commands.
 * Changes are windowed by comparing CreatedOn, ModifiedOn and DeletedOn with the last and new
 * received anchors, and deletes leave tombstone rows in tblConfig_DeleteTracking that the
 * delete-selection and conflict queries read back.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters {
	/// <summary>
	/// Builds the adapter for the link table whose key is FKPattern, FKRate and FKSubscriber taken
	/// together. Every key-based command matches on all three columns and no command assigns them,
	/// so a membership can only be inserted or deleted; an update changes only its audit columns.
	/// </summary>
	public static SyncAdapter Get_tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter()
	{
		// Nothing is cached or shared, so each call returns an independent adapter with its own
		// command and parameter objects.
		SyncAdapter tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter = new SyncAdapter();
		    
		  // All eight commands are created before any text or parameters are set, because the
		  // assignments below dereference each command property. No connection is assigned to any
		  // command here.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
		
		  // The same table name also appears as a string literal inside the tracking-table SQL
		  // below. The two must stay in step, or deletes would be recorded under one name and
		  // searched for under another.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.TableName = "tblConfig_CA_DigitPatterns_SubscriberRate_Members";
		
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_InsertCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_DigitPatterns_SubscriberRate_Members] ([FKPattern], [FKRat" +
		  "e], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Creat" +
		  "edByClientId], [ModifiedByClientId]) VALUES (@FKPattern, @FKRate, @FKSubscriber," +
		  " @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByC" +
		  "lientId) SET @sync_row_count = @@rowcount;";
		  // The server stores @sync_client_id as CreatedByClientId instead of a value from the
		  // row, so it records which client sent the insert. ModifiedByClientId is copied from the
		  // row as sent. @sync_row_count receives @@rowcount, which is 1 when the row was stored.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
		  // The four-argument constructor binds each parameter to the DataRow column named last.
		  // The sizes 16 and 8 are the byte widths of uniqueidentifier and datetime.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPattern", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPattern"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
		  // This parameter has no source column, so its value comes by name from outside the row
		  // rather than from a DataRow column.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  // Each command gets its own output parameter because a SqlParameter cannot belong to two
		  // parameter collections at once. The Output direction lets the caller read
		  // @sync_row_count after execution.
		  SqlParameter parameterSync_row_count = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		  parameterSync_row_count.Direction = System.Data.ParameterDirection.Output;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.InsertCommand.Parameters.Add(parameterSync_row_count);
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_UpdateCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_DigitPatterns_SubscriberRate_Members] SET [CreatedOn] = @Crea" +
		  "tedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @Mod" +
		  "ifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_" +
		  "client_id WHERE ([FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscrib" +
		  "er] = @FKSubscriber) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_r" +
		  "eceived_anchor)) SET @sync_row_count = @@rowcount";
		  // Only audit columns are rewritten, and the three key columns appear only in WHERE. The
		  // row changes only when @sync_force_write is 1 or the stored ModifiedOn is not newer
		  // than the last received anchor. With an anchor of 10:00, a row stored at 10:03 is
		  // skipped and the count is 0, while a row at 09:58 is overwritten and the count is 1.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPattern", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPattern"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		  // Unlike the insert, the update takes CreatedByClientId from the incoming row, while
		  // ModifiedByClientId is always set from @sync_client_id.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  // If @sync_force_write and the anchor are both null, both comparisons are unknown in SQL
		  // and no row is updated.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  // A count of 0 means either the key was not found or the anchor guard refused the write.
		  SqlParameter parameterSync_row_count1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		  parameterSync_row_count1.Direction = System.Data.ParameterDirection.Output;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.UpdateCommand.Parameters.Add(parameterSync_row_count1);
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_DeleteCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_DigitPatterns_SubscriberRate_Members] WHERE ([FKPattern] = @FKPattern AND [FKRate] = @FKRate AND [FKSubscriber] = @FKSubscriber) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_DigitPatterns_SubscriberRate_Members') AND ([DeletedRecordId1] = @FKPattern) AND ([DeletedRecordId2] = @FKRate) AND ([DeletedRecordId3] = @FKSubscriber)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedByClientId]) VALUES ('tblConfig_CA_DigitPatterns_SubscriberRate_Members', @FKPattern, @FKRate, @FKSubscriber, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_DigitPatterns_SubscriberRate_Members') AND ([DeletedRecordId1] = @FKPattern) AND ([DeletedRecordId2] = @FKRate) AND ([DeletedRecordId3] = @FKSubscriber) END END";
		  // The delete uses the same anchor guard as the update and writes a tombstone only when a
		  // row was actually removed. If no tracking row exists for the table name and the three
		  // keys in DeletedRecordId1 to 3, one is inserted. Otherwise the existing row gets the
		  // new DeletedByClientId and DeletedOn reset to its column default, so a key deleted
		  // repeatedly keeps a single tombstone.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPattern", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPattern"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
		  // @sync_client_id is stored as DeletedByClientId, which the incremental-deletes query
		  // checks so a delete is not sent back to the client that made it.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  // @sync_row_count is set straight after the DELETE, so it counts deleted table rows, not
		  // the tombstone write.
		  SqlParameter parameterSync_row_count2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		  parameterSync_row_count2.Direction = System.Data.ParameterDirection.Output;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.DeleteCommand.Parameters.Add(parameterSync_row_count2);
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_SelectConflictDeletedRowsCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedRecordId3], [DeletedOn] FRO" +
		  "M tblConfig_DeleteTracking WHERE (Tablename = \'tblConfig_CA_DigitPatterns_Subsc" +
		  "riberRate_Members\') AND ([DeletedRecordId1] = @FKPattern) AND ([DeletedRecordId2" +
		  "] = @FKRate) AND ([DeletedRecordId3] = @FKSubscriber)";
		  // Reads the tombstone for one key, matching DeletedRecordId1, 2 and 3 against FKPattern,
		  // FKRate and FKSubscriber in that order. The result is empty when no tombstone exists
		  // for that key.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPattern", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPattern"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_SelectConflictUpdatedRowsCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [FKPattern], [FKRate], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedO" +
		  "n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Di" +
		  "gitPatterns_SubscriberRate_Members WHERE ([FKPattern] = @FKPattern AND [FKRate] " +
		  "= @FKRate AND [FKSubscriber] = @FKSubscriber)";
		  // Returns the server's current copy of one row with every column, so a conflicting
		  // change can be compared with it. The result is empty when the key is absent.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPattern", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPattern"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKRate", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRate"));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSubscriber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_SelectIncrementalInsertsCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [FKPattern], [FKRate], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedO" +
		  "n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Di" +
		  "gitPatterns_SubscriberRate_Members WHERE (([CreatedOn] > @sync_last_received_anc" +
		  "hor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @s" +
		  "ync_client_id OR [CreatedByClientId] is NULL))";
		  // Selects rows created after the last anchor up to and including the new anchor, leaving
		  // out rows this client created. The IS NULL branch is needed because <> against a NULL
		  // CreatedByClientId is unknown in SQL and would otherwise drop those rows. With windows
		  // ending at 10:00 and 10:05, a row created at exactly 10:00 belongs to the first window
		  // only.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		  // All three values are supplied by name; none is bound to a row column.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  // The new anchor is an inclusive upper bound and the last anchor an exclusive lower
		  // bound, so when both anchors are equal the window is empty and no row is returned.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_SelectIncrementalDeletesCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [FKPattern], [DeletedRecordId2] as [FKRate], [Delete" +
		  "dRecordId3] as [FKSubscriber], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (" +
		  "Tablename = \'tblConfig_CA_DigitPatterns_SubscriberRate_Members\') AND ([Deleted" +
		  "ByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sy" +
		  "nc_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
		  // Selects this table's tombstones inside the same anchor window and renames
		  // DeletedRecordId1 to 3 back to FKPattern, FKRate and FKSubscriber, so the result
		  // carries the table's key column names. Tombstones left by this client are skipped.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  // @sync_initialized gates the whole result: if it is 0 or null, the condition fails for
		  // every tombstone and no deletes are returned.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  // DeletedOn is compared with strict greater-than at the lower bound and less-or-equal at
		  // the upper, so windows sharing a boundary never both return the same tombstone.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		  // tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter_SelectIncrementalUpdatesCommand
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [FKPattern], [FKRate], [FKSubscriber], [CreatedOn], [CreatedBy], [ModifiedO" +
		  "n], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Di" +
		  "gitPatterns_SubscriberRate_Members WHERE (([ModifiedOn] > @sync_last_received_an" +
		  "chor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
		  "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByCli" +
		  "entId] is NULL))";
		  // Selects rows modified inside the window and not last modified by this client. A row
		  // qualifies only if it was created before the window, or was created by this client and
		  // since modified by another. For client A with a 10:00 to 10:05 window, a row created by
		  // B at 10:02 and modified at 10:03 is sent only as an insert. A row created by A at
		  // 10:02 and modified by B at 10:04 is excluded from inserts and sent here as an update.
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// The adapter is not stored anywhere, so the caller holds the only reference to it.
		return tblConfig_CA_DigitPatterns_SubscriberRate_MembersAdapter;

	}public static SyncAdapter Get_tblConfig_CA_PhoneNumberGroupAdapter()
	{
		// Builds the adapter for the group table keyed by the single column Pkey, with the same
		// eight-command layout as the members adapter. Here Reporting and Name are data columns
		// that the update can change, while Pkey is only matched, never assigned, by the update.
		SyncAdapter tblConfig_CA_PhoneNumberGroupAdapter = new SyncAdapter();
		    
		  // Every command must exist before the text and parameter assignments below dereference
		  // it.
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();
		
		  // Must match the literal 'tblConfig_CA_PhoneNumberGroup' used in the tracking-table SQL
		  // below.
		  tblConfig_CA_PhoneNumberGroupAdapter.TableName = "tblConfig_CA_PhoneNumberGroup";
		
		  // tblConfig_CA_PhoneNumberGroupAdapter_InsertCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_CA_PhoneNumberGroup] ([Pkey], [Reporting], [Name], [Created" +
		  "On], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByCl" +
		  "ientId]) VALUES (@Pkey, @Reporting, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, " +
		  "@ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowco" +
		  "unt;";
		  // Pkey is copied from the incoming row, so the client-supplied key becomes the server
		  // key. CreatedByClientId is again taken from @sync_client_id rather than from the row.
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 250, "Name"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  // This local has the same name as one in the other method, but each method has its own
		  // scope, so these are new parameter objects for this adapter only.
		  SqlParameter parameterSync_row_count = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		  parameterSync_row_count.Direction = System.Data.ParameterDirection.Output;
		  tblConfig_CA_PhoneNumberGroupAdapter.InsertCommand.Parameters.Add(parameterSync_row_count);
		  // tblConfig_CA_PhoneNumberGroupAdapter_UpdateCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_CA_PhoneNumberGroup] SET [Reporting] = @Reporting, [Name] = @Na" +
		  "me, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @Modified" +
		  "On, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modif" +
		  "iedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write =" +
		  " 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowc" +
		  "ount";
		  // Applies the same anchor guard as the members update, on Pkey alone. A stored
		  // ModifiedOn later than the last received anchor blocks the write unless
		  // @sync_force_write is 1, leaving @sync_row_count at 0.
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 250, "Name"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  // When @sync_force_write is 1, the anchor test is bypassed and the row is written
		  // whatever its ModifiedOn.
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  SqlParameter parameterSync_row_count1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		  parameterSync_row_count1.Direction = System.Data.ParameterDirection.Output;
		  tblConfig_CA_PhoneNumberGroupAdapter.UpdateCommand.Parameters.Add(parameterSync_row_count1);
		  // tblConfig_CA_PhoneNumberGroupAdapter_DeleteCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_PhoneNumberGroup] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_PhoneNumberGroup') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_CA_PhoneNumberGroup', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_PhoneNumberGroup') AND ([DeletedRecordId1] = @Pkey) END END";
		  // Deletes by Pkey under the anchor guard, then inserts or refreshes a tombstone that
		  // fills only DeletedRecordId1. The other DeletedRecordId columns are not written, and
		  // this table's tracking queries compare DeletedRecordId1 alone.
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		  // @sync_client_id becomes the tombstone's DeletedByClientId, the value the
		  // incremental-deletes query filters on.
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  SqlParameter parameterSync_row_count2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
		  parameterSync_row_count2.Direction = System.Data.ParameterDirection.Output;
		  tblConfig_CA_PhoneNumberGroupAdapter.DeleteCommand.Parameters.Add(parameterSync_row_count2);
		  // tblConfig_CA_PhoneNumberGroupAdapter_SelectConflictDeletedRowsCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Table" +
		  "name = \'tblConfig_CA_PhoneNumberGroup\') AND ([DeletedRecordId1] = @Pkey)";
		  // Looks up the tombstone for one Pkey; an empty result means no delete is tracked for
		  // that key.
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		  // tblConfig_CA_PhoneNumberGroupAdapter_SelectConflictUpdatedRowsCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
		  "fiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumber" +
		  "Group WHERE ([Pkey] = @Pkey)";
		  // Returns the server's current copy of one group row, or nothing if the Pkey is absent.
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
		  // tblConfig_CA_PhoneNumberGroupAdapter_SelectIncrementalInsertsCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
		  "fiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumber" +
		  "Group WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_" +
		  "new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByCl" +
		  "ientId] is NULL))";
		  // Selects rows whose CreatedOn lies after the last anchor up to the new anchor and that
		  // this client did not create. The IS NULL branch keeps rows whose CreatedByClientId was
		  // never set.
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		  // tblConfig_CA_PhoneNumberGroupAdapter_SelectIncrementalDeletesCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
		  "ERE (Tablename = \'tblConfig_CA_PhoneNumberGroup\') AND ([DeletedByClientId] <> @s" +
		  "ync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_" +
		  "anchor AND [DeletedOn] <= @sync_new_received_anchor)";
		  // Returns tombstones in the window under the alias Pkey, skipping those this client
		  // caused, and only when @sync_initialized is 1.
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		  // tblConfig_CA_PhoneNumberGroupAdapter_SelectIncrementalUpdatesCommand
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
		  "fiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumber" +
		  "Group WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @syn" +
		  "c_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
		  "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([Modifi" +
		  "edByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
		  // Uses the same rule as the members updates query. A row created and modified inside the
		  // window by another client is sent only by the inserts query. A row created by this
		  // client but later changed by another is sent here even if it was created inside the
		  // window.
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
		  tblConfig_CA_PhoneNumberGroupAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
		// The caller receives the only reference to the new adapter.
		return tblConfig_CA_PhoneNumberGroupAdapter;

	}		
	}
}
