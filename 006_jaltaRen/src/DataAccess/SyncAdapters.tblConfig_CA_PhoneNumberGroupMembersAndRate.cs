/*
 * Builds Sync Services SyncAdapter objects for two configuration tables: one keyed by the pair
 * FKPhoneNumberGroup and FKPhoneNumber, and one keyed by Pkey. Each adapter carries text
 * SqlCommands that apply a client's uploaded inserts, updates and deletes, read back the server
 * row when an apply touches nothing, and select server changes for download within an anchor
 * window. Every call returns a fresh adapter with its own commands, and the two methods share no
 * objects or state. Row parameters bind to DataRow columns through their source column names,
 * while the @sync_ parameters carry session values such as the client id, the anchors and the
 * force-write flag. Both tables record deletions in tblConfig_DeleteTracking under their own table
 * name, and their delete queries read those records back, so change detection rests on CreatedOn,
 * ModifiedOn, the client id columns and that tracking table.
 */
using System.Data.Common;
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{
		
		/// <summary>
		/// Returns a new adapter for the membership table, whose rows are identified only by the
		/// FKPhoneNumberGroup and FKPhoneNumber pair; every WHERE clause, tracking row and conflict
		/// lookup below uses both columns together.
		/// </summary>
		public static SyncAdapter Get_tblConfig_CA_PhoneNumberGroupMembersAdapter()
		{
			// The adapter is built anew on each call, so a caller that alters a command's text or
			// parameters affects only its own instance.
			SyncAdapter tblConfig_CA_PhoneNumberGroupMembersAdapter = new SyncAdapter();
			// Each command slot is filled with an empty SqlCommand here so that the later "as
			// SqlCommand" casts find one; the blocks below set only text, type and parameters, and
			// no connection is assigned anywhere in this method.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand = new SqlCommand();
			// The update and the delete both compare the stored ModifiedOn with
			// @sync_last_received_anchor, so a server row changed after the client's last download
			// is left untouched unless @sync_force_write is 1.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand = new SqlCommand();
			// The delete is the only command here that writes to tblConfig_DeleteTracking; the
			// incremental deletes query and the conflict-deleted query read the records it leaves
			// there.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand = new SqlCommand();
			// Looks up the tracking record by the full key pair, returning its DeletedOn, so a
			// failed apply can be checked against a server-side deletion of the same membership.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			// Returns the current server row for the key pair with all eight columns, giving the
			// server's side when an upload affects no rows.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			// Selects rows whose CreatedOn falls in the window and whose CreatedByClientId is not
			// the requester; rows with NULL CreatedByClientId pass through the IS NULL branch and
			// go to every client. Example: with last anchor 09:00 and new anchor 10:00, a row
			// created at 09:30 by client B is sent to client A but not back to B.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			// Aliases DeletedRecordId1 and DeletedRecordId2 as FKPhoneNumberGroup and
			// FKPhoneNumber so the result carries the table's key column names. Because
			// @sync_initialized = 1 is ANDed into the whole condition, a value of 0 returns no
			// deletes at all, whatever the anchors are.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			// Incremental updates also require CreatedOn <= last anchor, so a row created and then
			// edited inside the same window is sent once as an insert and not again as an update.
			// Example: window 10:00 to 10:05 with a row created at 10:02 and modified at 10:04
			// gives an insert only. Rows last modified by the requesting client are excluded; NULL
			// ModifiedByClientId rows are included.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The same string appears as a literal in the delete, conflict-deleted and
			// incremental-delete SQL, where it is the Tablename filter on
			// tblConfig_DeleteTracking; changing one without the others separates the tracking
			// records from the queries that read them.
			tblConfig_CA_PhoneNumberGroupMembersAdapter.TableName = "tblConfig_CA_PhoneNumberGroupMembers";
			// Insert command.
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).CommandText = @"INSERT INTO [tblConfig_CA_PhoneNumberGroupMembers] ([FKPhoneNumberGroup], [FKPhoneNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPhoneNumberGroup, @FKPhoneNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumberGroup", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumber", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// The INSERT writes @sync_client_id into CreatedByClientId instead of any value from
			// the row, and this is what lets the incremental inserts query hold the row back from
			// the client that uploaded it; ModifiedByClientId, by contrast, is copied from the
			// row. @sync_row_count receives the INSERT's @@rowcount.
			SqlParameter InsertCommandParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// Output direction makes the value set inside the batch come back to the caller after
			// execution; a count of 0 marks the row as not applied.
			InsertCommandParameter1.Direction = ParameterDirection.Output;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.InsertCommand as SqlCommand).Parameters.Add(InsertCommandParameter1);
			// Update command.
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).CommandText = @"UPDATE [tblConfig_CA_PhoneNumberGroupMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNumber] = @FKPhoneNumber) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumberGroup", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumber", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// The UPDATE sets ModifiedByClientId to the uploading client and takes
			// CreatedByClientId from the row; because the two key columns form the whole key, only
			// the six non-key columns change. Example: with last anchor 10:00 and stored
			// ModifiedOn 10:03, the guard fails and 0 rows change; with @sync_force_write = 1 the
			// same call updates 1 row.
			SqlParameter UpdateCommandParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// Output so the UPDATE's count comes back; a failed anchor guard and a missing key
			// pair both yield 0, so this value alone cannot tell them apart and the conflict
			// select commands supply the server's row or tracking record.
			UpdateCommandParameter1.Direction = ParameterDirection.Output;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.UpdateCommand as SqlCommand).Parameters.Add(UpdateCommandParameter1);
			// Delete command.
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).CommandText = @"DELETE FROM [tblConfig_CA_PhoneNumberGroupMembers] WHERE ([FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNumber] = @FKPhoneNumber) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_PhoneNumberGroupMembers') AND ([DeletedRecordId1] = @FKPhoneNumberGroup) AND ([DeletedRecordId2] = @FKPhoneNumber)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_CA_PhoneNumberGroupMembers', @FKPhoneNumberGroup, @FKPhoneNumber, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_PhoneNumberGroupMembers') AND ([DeletedRecordId1] = @FKPhoneNumberGroup) AND ([DeletedRecordId2] = @FKPhoneNumber) END END";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumberGroup", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumber", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// The delete uses the same anchor guard as the update. If it removed a row, it upserts a
			// row in tblConfig_DeleteTracking keyed by table name, FKPhoneNumberGroup and FKPhoneNumber.
			// A repeated delete of the same pair refreshes DeletedByClientId and DeletedOn and never
			// adds a second tracking row. @sync_row_count is captured before the tracking statements, so
			// it reflects only the table delete.
			SqlParameter DeleteCommandParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// The count is also tested inside the batch by IF @sync_row_count > 0, so a delete
			// stopped by the anchor guard, or a delete of a pair that is not present, leaves
			// tblConfig_DeleteTracking unchanged and returns 0.
			DeleteCommandParameter1.Direction = ParameterDirection.Output;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.DeleteCommand as SqlCommand).Parameters.Add(DeleteCommandParameter1);
			// Select Conflict Deleted rows.
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictDeletedRowsCommand as SqlCommand).CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_PhoneNumberGroupMembers') AND ([DeletedRecordId1] = @FKPhoneNumberGroup) AND ([DeletedRecordId2] = @FKPhoneNumber)";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictDeletedRowsCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictDeletedRowsCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumberGroup", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictDeletedRowsCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumber", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));
			// Select Conflict Updated rows.
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictUpdatedRowsCommand as SqlCommand).CommandText = @"SELECT [FKPhoneNumberGroup], [FKPhoneNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumberGroupMembers WHERE ([FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNumber] = @FKPhoneNumber)";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictUpdatedRowsCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictUpdatedRowsCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumberGroup", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectConflictUpdatedRowsCommand as SqlCommand).Parameters.Add(new SqlParameter("@FKPhoneNumber", SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalInsertsCommand as SqlCommand).CommandText = @"SELECT [FKPhoneNumberGroup], [FKPhoneNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumberGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalInsertsCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalInsertsCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalInsertsCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalInsertsCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalDeletesCommand as SqlCommand).CommandText = @"SELECT [DeletedRecordId1] as [FKPhoneNumberGroup], [DeletedRecordId2] as [FKPhoneNumber], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_PhoneNumberGroupMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalDeletesCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalUpdatesCommand as SqlCommand).CommandText = @"SELECT [FKPhoneNumberGroup], [FKPhoneNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumberGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalUpdatesCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalUpdatesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalUpdatesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_PhoneNumberGroupMembersAdapter.SelectIncrementalUpdatesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Parameters created with a source column name take their values from the row being
			// applied; the @sync_ parameters have none and are left to be filled by whoever runs
			// the commands.
			return tblConfig_CA_PhoneNumberGroupMembersAdapter;
		}
		
		/// <summary>
		/// Returns a new adapter for tblConfig_CA_Rate, keyed by the single Pkey column. Its
		/// commands follow the same pattern as the membership adapter, with thirteen columns
		/// instead of eight and one tracking id instead of two.
		/// </summary>
		public static SyncAdapter Get_tblConfig_CA_RateAdapter()
		{
			// Built anew on each call; local names such as InsertCommandParameter1 repeat those of
			// the other method but live in a separate method scope.
			SyncAdapter tblConfig_CA_RateAdapter = new SyncAdapter();
			// Unlike the update, the insert writes Pkey itself, so the server row takes its key
			// from the uploaded row.
			tblConfig_CA_RateAdapter.InsertCommand = new SqlCommand();
			// The update matches on Pkey and never changes it; it rewrites all twelve non-key
			// columns, with ModifiedByClientId taken from @sync_client_id rather than from the
			// row.
			tblConfig_CA_RateAdapter.UpdateCommand = new SqlCommand();
			// The delete tracks removal with DeletedRecordId1 set to Pkey only; DeletedRecordId2
			// is not written, and both the existence check and the later selects match on
			// Tablename and DeletedRecordId1 alone.
			tblConfig_CA_RateAdapter.DeleteCommand = new SqlCommand();
			// Returns DeletedRecordId1 under its own name together with DeletedOn, without the
			// alias to Pkey that the incremental deletes query uses.
			tblConfig_CA_RateAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			// Reads the server's current rate row by Pkey with all thirteen columns when an
			// uploaded change to that key applies to no rows.
			tblConfig_CA_RateAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			// Inserts, updates and deletes share the half-open window (last anchor, new anchor].
			// Updates exclude rows created inside the window so each change is sent once. Deletes
			// need @sync_initialized = 1.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblConfig_CA_RateAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			// Aliases DeletedRecordId1 as Pkey so the rows line up with the table's key. Deletes
			// made by the requesting client are filtered out, while tracking records with NULL
			// DeletedByClientId reach every client.
			tblConfig_CA_RateAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			// Worked case for a row with CreatedOn 09:30, CreatedByClientId A, ModifiedOn 09:45
			// and ModifiedByClientId B in the window 09:00 to 10:00: A receives it as an update
			// through the CreatedByClientId branch, B receives it only as an insert, and client C
			// also receives only an insert, since CreatedOn is after the last anchor.
			tblConfig_CA_RateAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// Matches the 'tblConfig_CA_Rate' literal used as the Tablename value in the tracking
			// SQL below; the two must stay equal.
			tblConfig_CA_RateAdapter.TableName = "tblConfig_CA_Rate";
			// Insert command.
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).CommandText = @"INSERT INTO [tblConfig_CA_Rate] ([Pkey], [Name], [SurchargePerCall], [CostBoundarySeconds], [CostBoundaryPercentSurcharge], [CostBoundaryCostSurcharge], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [RoundToCostInterval], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @SurchargePerCall, @CostBoundarySeconds, @CostBoundaryPercentSurcharge, @CostBoundaryCostSurcharge, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @RoundToCostInterval, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@SurchargePerCall", SqlDbType.Money, 8, "SurchargePerCall"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@CostBoundarySeconds", SqlDbType.Int, 4, "CostBoundarySeconds"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@CostBoundaryPercentSurcharge", SqlDbType.Money, 8, "CostBoundaryPercentSurcharge"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@CostBoundaryCostSurcharge", SqlDbType.Money, 8, "CostBoundaryCostSurcharge"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@RoundToCostInterval", SqlDbType.Bit, 1, "RoundToCostInterval"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Name is declared NVarChar(50) and the CreatedBy and ModifiedBy names NVarChar(255);
			// SqlParameter truncates input values longer than Size for variable-length types, so a
			// longer string is cut rather than rejected. The three surcharge columns are Money and
			// RoundToCostInterval is Bit.
			SqlParameter InsertCommandParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// As with memberships, the insert stores @sync_client_id as CreatedByClientId, which
			// is why the insert's parameter list has no @CreatedByClientId while the update's list
			// does.
			InsertCommandParameter1.Direction = ParameterDirection.Output;
			(tblConfig_CA_RateAdapter.InsertCommand as SqlCommand).Parameters.Add(InsertCommandParameter1);
			// Update command.
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).CommandText = @"UPDATE [tblConfig_CA_Rate] SET [Name] = @Name, [SurchargePerCall] = @SurchargePerCall, [CostBoundarySeconds] = @CostBoundarySeconds, [CostBoundaryPercentSurcharge] = @CostBoundaryPercentSurcharge, [CostBoundaryCostSurcharge] = @CostBoundaryCostSurcharge, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [RoundToCostInterval] = @RoundToCostInterval, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@SurchargePerCall", SqlDbType.Money, 8, "SurchargePerCall"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CostBoundarySeconds", SqlDbType.Int, 4, "CostBoundarySeconds"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CostBoundaryPercentSurcharge", SqlDbType.Money, 8, "CostBoundaryPercentSurcharge"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CostBoundaryCostSurcharge", SqlDbType.Money, 8, "CostBoundaryCostSurcharge"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@RoundToCostInterval", SqlDbType.Bit, 1, "RoundToCostInterval"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// Example of the guard: an upload for a Pkey with last anchor 10:00 while the server's
			// ModifiedOn is 09:50 updates 1 row; if another change had moved ModifiedOn to 10:10,
			// the UPDATE matches 0 rows unless it is re-run with @sync_force_write = 1.
			SqlParameter UpdateCommandParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// The UPDATE takes no @sync_new_received_anchor parameter, because only the last
			// anchor appears in its guard.
			UpdateCommandParameter1.Direction = ParameterDirection.Output;
			(tblConfig_CA_RateAdapter.UpdateCommand as SqlCommand).Parameters.Add(UpdateCommandParameter1);
			// Delete command.
			(tblConfig_CA_RateAdapter.DeleteCommand as SqlCommand).CommandText = @"DELETE FROM [tblConfig_CA_Rate] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_Rate') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_CA_Rate', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_Rate') AND ([DeletedRecordId1] = @Pkey) END END";
			(tblConfig_CA_RateAdapter.DeleteCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			(tblConfig_CA_RateAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_RateAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			(tblConfig_CA_RateAdapter.DeleteCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// Example: with last anchor 10:00, stored ModifiedOn 10:20 and no force write, the
			// DELETE removes 0 rows, the IF is skipped, the rate row and any earlier tracking
			// record stay as they were, and 0 is returned.
			SqlParameter DeleteCommandParameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// The delete needs no row column besides Pkey, so only the key of the deleted row has
			// to be supplied when it is applied.
			DeleteCommandParameter1.Direction = ParameterDirection.Output;
			(tblConfig_CA_RateAdapter.DeleteCommand as SqlCommand).Parameters.Add(DeleteCommandParameter1);
			// Select Conflict Deleted rows.
			(tblConfig_CA_RateAdapter.SelectConflictDeletedRowsCommand as SqlCommand).CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_Rate') AND ([DeletedRecordId1] = @Pkey)";
			(tblConfig_CA_RateAdapter.SelectConflictDeletedRowsCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.SelectConflictDeletedRowsCommand as SqlCommand).Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Select Conflict Updated rows.
			(tblConfig_CA_RateAdapter.SelectConflictUpdatedRowsCommand as SqlCommand).CommandText = @"SELECT [Pkey], [Name], [SurchargePerCall], [CostBoundarySeconds], [CostBoundaryPercentSurcharge], [CostBoundaryCostSurcharge], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [RoundToCostInterval], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Rate WHERE ([Pkey] = @Pkey)";
			(tblConfig_CA_RateAdapter.SelectConflictUpdatedRowsCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.SelectConflictUpdatedRowsCommand as SqlCommand).Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			(tblConfig_CA_RateAdapter.SelectIncrementalInsertsCommand as SqlCommand).CommandText = @"SELECT [Pkey], [Name], [SurchargePerCall], [CostBoundarySeconds], [CostBoundaryPercentSurcharge], [CostBoundaryCostSurcharge], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [RoundToCostInterval], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Rate WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			(tblConfig_CA_RateAdapter.SelectIncrementalInsertsCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.SelectIncrementalInsertsCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_RateAdapter.SelectIncrementalInsertsCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_RateAdapter.SelectIncrementalInsertsCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_RateAdapter.SelectIncrementalDeletesCommand as SqlCommand).CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_Rate') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			(tblConfig_CA_RateAdapter.SelectIncrementalDeletesCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_RateAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			(tblConfig_CA_RateAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_RateAdapter.SelectIncrementalDeletesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_RateAdapter.SelectIncrementalUpdatesCommand as SqlCommand).CommandText = @"SELECT [Pkey], [Name], [SurchargePerCall], [CostBoundarySeconds], [CostBoundaryPercentSurcharge], [CostBoundaryCostSurcharge], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [RoundToCostInterval], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_Rate WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			(tblConfig_CA_RateAdapter.SelectIncrementalUpdatesCommand as SqlCommand).CommandType = CommandType.Text;
			(tblConfig_CA_RateAdapter.SelectIncrementalUpdatesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			(tblConfig_CA_RateAdapter.SelectIncrementalUpdatesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			(tblConfig_CA_RateAdapter.SelectIncrementalUpdatesCommand as SqlCommand).Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Neither method calls the other, so each of the two adapters has to be obtained
			// through its own call.
			return tblConfig_CA_RateAdapter;
		}
	}
}
