/*
 * Builds the server-side SyncAdapter objects that Microsoft Sync Framework uses to move rows of
 * two lookup tables, countries and country prefixes, between this SQL Server database and sync
 * clients. Each method creates a new adapter, attaches eight new SqlCommand objects, and fills
 * each with T-SQL text and parameters; the @sync_ parameters that no row column supplies are
 * filled in by the sync runtime. All the commands rely on the same bookkeeping: writes stamp the
 * applying client's id into the CreatedByClientId or ModifiedByClientId column, the incremental
 * selects use those stamps and the CreatedOn and ModifiedOn times to pick what a client has not
 * yet seen, and deletes leave tombstones in tblConfig_DeleteTracking that the delete and conflict
 * queries read back. The two adapters follow the same pattern and differ in columns and key type:
 * uniqueidentifier for countries, int for prefixes.
 */
using System;
using System.Data;
using Microsoft.Synchronization.Data;
using Microsoft.Synchronization.Data.Server;
using Microsoft.Synchronization; 
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{	
		/// <summary>
		/// Returns a new adapter for tblConfig_Country, keyed by a uniqueidentifier Pkey, whose
		/// commands apply client inserts, updates and deletes, select server changes in an anchor
		/// window, and fetch the server row or tombstone when a conflict must be resolved.
		/// </summary>
		public static SyncAdapter Get_tblConfig_CountryAdapter()
		{
			SyncAdapter result = new SyncAdapter();
			// Every command slot gets its own SqlCommand before any CommandText or parameter is
			// set below, since those assignments go through these properties and would fail on a
			// null command.
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();
			result.SelectConflictDeletedRowsCommand = new SqlCommand();
			result.SelectConflictUpdatedRowsCommand = new SqlCommand();
			result.SelectIncrementalInsertsCommand = new SqlCommand();
			result.SelectIncrementalDeletesCommand = new SqlCommand();
			result.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The sync runtime pairs this adapter with the synchronized table of the same name, so
			// this string must match the table name used elsewhere in the sync setup.
			result.TableName = "tblConfig_Country";
			// CreatedByClientId is filled from @sync_client_id rather than from the row, so the
			// server records which client sent the insert; the incremental inserts query later
			// uses it to avoid echoing the row back to that client. ModifiedByClientId is copied
			// from the incoming row. The insert has no anchor guard, and @sync_row_count reports
			// whether the row was written.
			result.InsertCommand.CommandText = @"INSERT INTO [tblConfig_Country] ([Pkey], [Name], [CountryCode], [FKRegion], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CountryCode, @FKRegion, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			result.InsertCommand.CommandType = CommandType.Text;
			// The fourth argument names the source column, so for each changed row the value is
			// read from that column of the row being applied; sizes match the column types, 16
			// bytes for a uniqueidentifier.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			// The explicit size limits what SqlClient sends, so a country code longer than 50
			// characters does not reach the server in full.
			result.InsertCommand.Parameters.Add(new SqlParameter("@CountryCode", SqlDbType.VarChar, 50, "CountryCode"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKRegion", SqlDbType.UniqueIdentifier, 16, "FKRegion"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// No source column is given, so this value comes from the sync session, not from the
			// row, and identifies the client applying the change.
			result.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Declared as Output so the T-SQL can hand @@rowcount back to the runtime; a value of
			// 0 tells the runtime the change was not applied, which it handles as a conflict.
			SqlParameter paramsync_row_count0 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramsync_row_count0.Direction = System.Data.ParameterDirection.Output;
			result.InsertCommand.Parameters.Add(paramsync_row_count0);
			// The anchor guard makes the update a no-op when the server row changed after the
			// client's last download. Example: last received anchor 10:00 and server ModifiedOn
			// 10:05 give a row count of 0 unless @sync_force_write is 1. CreatedByClientId is kept
			// from the row, while ModifiedByClientId is stamped with the applying client so the
			// updates query can skip echoing the change back.
			result.UpdateCommand.CommandText = @"UPDATE [tblConfig_Country] SET [Name] = @Name, [CountryCode] = @CountryCode, [FKRegion] = @FKRegion, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CountryCode", SqlDbType.VarChar, 50, "CountryCode"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKRegion", SqlDbType.UniqueIdentifier, 16, "FKRegion"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// Unlike the insert, the update takes CreatedByClientId from the row, so a rewrite
			// keeps the creator recorded for that row.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// A value of 1 bypasses the ModifiedOn check so a resolved conflict can overwrite the
			// server row.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter paramsync_row_count1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramsync_row_count1.Direction = System.Data.ParameterDirection.Output;
			result.UpdateCommand.Parameters.Add(paramsync_row_count1);
			// The delete uses the same anchor guard as the update. The tombstone in
			// tblConfig_DeleteTracking is then inserted, or its DeletedByClientId and DeletedOn
			// refreshed, only if the delete removed a row. The tombstone is keyed by table name
			// plus DeletedRecordId1, a uniqueidentifier column that matches this table's key type.
			result.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_Country] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Country') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Country', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Country') AND ([DeletedRecordId1] = @Pkey) END END";
			result.DeleteCommand.CommandType = CommandType.Text;
			// Only the key and session values are needed, since the delete matches by Pkey and
			// writes only the key and client id into the tombstone.
			result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter paramsync_row_count2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramsync_row_count2.Direction = System.Data.ParameterDirection.Output;
			result.DeleteCommand.Parameters.Add(paramsync_row_count2);
			// Run when a client change finds no row; a tombstone returned here shows the row was
			// deleted on the server and when. An empty result means the row was never deleted
			// through this adapter.
			result.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Country') AND ([DeletedRecordId1] = @Pkey)";
			result.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Returns the current server row by key, so the runtime can compare it with the
			// client's version when an update or delete is rejected by the anchor guard.
			result.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Name], [CountryCode], [FKRegion], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Country WHERE ([Pkey] = @Pkey)";
			result.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The window is exclusive at the last anchor and inclusive at the new one. Example:
			// with a window of 10:00 to 11:00, a row created at 11:00 is sent now, and a row
			// created at 10:00 is not. The IS NULL branch is needed because a NULL
			// CreatedByClientId makes the <> comparison unknown, which would otherwise drop rows
			// with no recorded creator.
			result.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [CountryCode], [FKRegion], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Country WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			result.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// DeletedRecordId1 is aliased to Pkey so tombstones come back under the table's own
			// key name. When @sync_initialized is not 1, the whole condition is false and no
			// deletes are returned, so a client's first sync gets no tombstones. DeletedOn uses
			// the same window bounds as the inserts query.
			result.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Country') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			result.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Rows created after the last anchor are left out here because the inserts query
			// already returns them. A row created and then edited in the same window is therefore
			// sent once, as an insert. Rows last modified by the requesting client are skipped in
			// the same way as in the inserts query.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			result.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [CountryCode], [FKRegion], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Country WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			result.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Each call builds and returns a separate adapter and commands; nothing is cached or
			// shared between calls.
			return result;
		}

		/// <summary>
		/// Returns a new adapter for tblConfig_CountryPrefix with the same command layout as the
		/// country adapter, but with an int Pkey and tombstones kept in the int key column of
		/// tblConfig_DeleteTracking.
		/// </summary>
		public static SyncAdapter Get_tblConfig_CountryPrefixAdapter()
		{
			SyncAdapter result = new SyncAdapter();
			result.InsertCommand = new SqlCommand();
			result.UpdateCommand = new SqlCommand();
			result.DeleteCommand = new SqlCommand();
			result.SelectConflictDeletedRowsCommand = new SqlCommand();
			result.SelectConflictUpdatedRowsCommand = new SqlCommand();
			result.SelectIncrementalInsertsCommand = new SqlCommand();
			result.SelectIncrementalDeletesCommand = new SqlCommand();
			result.SelectIncrementalUpdatesCommand = new SqlCommand();
			// This table name is also hard-coded as a string literal inside the delete and
			// tombstone queries below, so a rename must change both places.
			result.TableName = "tblConfig_CountryPrefix";
			// As with countries, the creating client comes from @sync_client_id, and
			// ModifiedByClientId is taken from the row; FKCountry holds a uniqueidentifier,
			// matching the country key type.
			result.InsertCommand.CommandText = @"INSERT INTO [tblConfig_CountryPrefix] ([Pkey], [FKCountry], [Prefix], [IsNational], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKCountry, @Prefix, @IsNational, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			result.InsertCommand.CommandType = CommandType.Text;
			// The int key is sent with size 4, and every command that takes @Pkey in this method
			// uses the same int typing.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@FKCountry", SqlDbType.UniqueIdentifier, 16, "FKCountry"));
			// The size of 10 limits how much of a prefix SqlClient sends to the server.
			result.InsertCommand.Parameters.Add(new SqlParameter("@Prefix", SqlDbType.VarChar, 10, "Prefix"));
			// IsNational is sent as a bit, so the source column supplies a boolean value.
			result.InsertCommand.Parameters.Add(new SqlParameter("@IsNational", SqlDbType.Bit, 1, "IsNational"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			result.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			SqlParameter paramsync_row_count0 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramsync_row_count0.Direction = System.Data.ParameterDirection.Output;
			result.InsertCommand.Parameters.Add(paramsync_row_count0);
			// Same guard as the country update. Example: last anchor 09:00 and server ModifiedOn
			// 08:30 allow the write, with a row count of 1; a ModifiedOn of 09:30 blocks it and
			// returns 0 unless force write is set.
			result.UpdateCommand.CommandText = @"UPDATE [tblConfig_CountryPrefix] SET [FKCountry] = @FKCountry, [Prefix] = @Prefix, [IsNational] = @IsNational, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			result.UpdateCommand.CommandType = CommandType.Text;
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@FKCountry", SqlDbType.UniqueIdentifier, 16, "FKCountry"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@Prefix", SqlDbType.VarChar, 10, "Prefix"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@IsNational", SqlDbType.Bit, 1, "IsNational"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// The creator id is taken from the row so that rewriting a prefix keeps its recorded
			// creating client.
			result.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter paramsync_row_count1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramsync_row_count1.Direction = System.Data.ParameterDirection.Output;
			result.UpdateCommand.Parameters.Add(paramsync_row_count1);
			// The int key goes into DeletedRecordIdTypeInt1, so lookups must use that column and
			// the table name 'tblConfig_CountryPrefix' together. The tombstone is written or
			// refreshed after the guarded delete, only if its row count is above 0.
			result.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CountryPrefix] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordIdTypeInt1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CountryPrefix') AND ([DeletedRecordIdTypeInt1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordIdTypeInt1], [DeletedByClientId]) VALUES ('tblConfig_CountryPrefix', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CountryPrefix') AND ([DeletedRecordIdTypeInt1] = @Pkey) END END";
			result.DeleteCommand.CommandType = CommandType.Text;
			// The delete needs only the int key plus session values, which go into the guard and
			// the tombstone.
			result.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			result.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter paramsync_row_count2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramsync_row_count2.Direction = System.Data.ParameterDirection.Output;
			result.DeleteCommand.Parameters.Add(paramsync_row_count2);
			// The tombstone column is returned under its own name, DeletedRecordIdTypeInt1, not
			// aliased to Pkey as in the incremental deletes query.
			result.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordIdTypeInt1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CountryPrefix') AND ([DeletedRecordIdTypeInt1] = @Pkey)";
			result.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			// Typed as Int to match DeletedRecordIdTypeInt1, the column that holds this table's
			// keys.
			result.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));
			result.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [FKCountry], [Prefix], [IsNational], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CountryPrefix WHERE ([Pkey] = @Pkey)";
			result.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			result.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.Int, 4, "Pkey"));
			// Same window and client filter as the country inserts query: a row enters once its
			// CreatedOn falls after the last anchor and at or before the new one, and never for
			// the client that created it.
			result.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [FKCountry], [Prefix], [IsNational], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CountryPrefix WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			result.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Tombstones are limited to this table's name and read from the int key column. With
			// @sync_initialized at 0 the query returns nothing, and rows deleted by the requesting
			// client are left out.
			result.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordIdTypeInt1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CountryPrefix') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			result.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Excludes rows created after the last anchor so they are sent only through the
			// inserts query.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			result.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [FKCountry], [Prefix], [IsNational], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CountryPrefix WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// The three session parameters match the names used in the query text; @sync_client_id
			// is compared against both client id columns.
			result.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			result.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The returned adapter is independent of the country adapter, though both write to and
			// read from the same tblConfig_DeleteTracking table, kept apart by the Tablename
			// value.
			return result;
		} 

	}
}
