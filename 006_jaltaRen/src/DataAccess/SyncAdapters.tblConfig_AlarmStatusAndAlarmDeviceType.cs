/*
 * Builds two server-side Sync Framework SyncAdapter objects: one for tblConfig_AlarmStatus, keyed
 * by a uniqueidentifier, and one for tblLookup_AlarmDeviceType, keyed by an int. Each adapter
 * holds the eight SQL commands the sync runtime uses to apply client changes to the server and to
 * list server changes for a client. Both use the same scheme. CreatedOn and ModifiedOn are
 * compared against datetime anchors, and CreatedByClientId and ModifiedByClientId record which
 * client wrote a row so that its own changes are not sent back to it. Deletions are kept as
 * tombstones in the shared tblConfig_DeleteTracking table, told apart by a Tablename literal.
 * Parameters named @sync_... are supplied by the runtime; every other parameter is bound to the
 * same-named column of the changed row.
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
		public static SyncAdapter Get_tblConfig_AlarmStatusAdapter()
		{
			// Every command slot gets its own SqlCommand before any text is set. The lines below
			// assign CommandText and Parameters straight through these properties, so a slot left
			// null would throw there.
			SyncAdapter tblConfig_AlarmStatusAdapter = new SyncAdapter();
			tblConfig_AlarmStatusAdapter.InsertCommand= new SqlCommand();
			tblConfig_AlarmStatusAdapter.UpdateCommand= new SqlCommand();
			tblConfig_AlarmStatusAdapter.DeleteCommand= new SqlCommand();
			tblConfig_AlarmStatusAdapter.SelectConflictDeletedRowsCommand= new SqlCommand();
			tblConfig_AlarmStatusAdapter.SelectConflictUpdatedRowsCommand= new SqlCommand();
			tblConfig_AlarmStatusAdapter.SelectIncrementalInsertsCommand= new SqlCommand();
			tblConfig_AlarmStatusAdapter.SelectIncrementalDeletesCommand= new SqlCommand();
			tblConfig_AlarmStatusAdapter.SelectIncrementalUpdatesCommand= new SqlCommand();


			// The runtime pairs this adapter with the synchronized table of this name. The same
			// name is also written as a string literal inside the tombstone SQL below, so renaming
			// one without the others would break delete tracking.
			tblConfig_AlarmStatusAdapter.TableName = @"tblConfig_AlarmStatus";
			// CreatedByClientId is filled from @sync_client_id, not from the row, so each uploaded
			// row is stamped with the client that sent it. The inserts query later excludes rows
			// whose creator equals the requesting client, which keeps the row from going back to
			// its origin. @@rowcount is captured immediately, giving 1 after a successful insert.
			tblConfig_AlarmStatusAdapter.InsertCommand.CommandText = 
				@"INSERT INTO [tblConfig_AlarmStatus] ([Pkey], [FKAlarmID], [FKEmployeeID], [IsAlarming], [LastTimeAlarmTriggered], [LastTimeClearTriggered], [AlarmedConfigItems], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKAlarmID, @FKEmployeeID, @IsAlarming, @LastTimeAlarmTriggered, @LastTimeClearTriggered, @AlarmedConfigItems, @CreatedBy, @CreatedOn, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId)
SET @sync_row_count = @@rowcount;
	";



			////
			// Set the InsertCommand parameters
			////
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@FKAlarmID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@FKEmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			// Sql type is Bit
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@IsAlarming", System.Data.SqlDbType.Bit, 1, "IsAlarming"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@LastTimeAlarmTriggered", System.Data.SqlDbType.DateTime, 8, "LastTimeAlarmTriggered"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@LastTimeClearTriggered", System.Data.SqlDbType.DateTime, 8, "LastTimeClearTriggered"));
			// Sql type is Ntext
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@AlarmedConfigItems", System.Data.SqlDbType.NText, 1073741823, "AlarmedConfigItems"));
			// Sql type is Varchar
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			// Sql type is Nvarchar
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 50, "ModifiedBy"));
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// This parameter has no source column because the runtime supplies the session client
			// id. The INSERT text references it, so dropping this parameter would leave the
			// variable undeclared and the command would fail.
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// Output direction lets the row count set inside the batch be read back after the
			// command executes. The same pattern is repeated for the update and delete commands.
			SqlParameter parameter14 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter14.Direction = System.Data.ParameterDirection.Output;
			tblConfig_AlarmStatusAdapter.InsertCommand.Parameters.Add(parameter14);

			// The update applies only if the server row has not changed since the client last
			// received data, or if the runtime forces the write. Example: last anchor 10:00 and a
			// server ModifiedOn of 10:03 gives 10:03 <= 10:00, which is false, so no row is
			// updated and the count is 0. With @sync_force_write = 1 the same update goes through.
			// ModifiedByClientId takes the session client id, and CreatedByClientId keeps the
			// row's value.
			tblConfig_AlarmStatusAdapter.UpdateCommand.CommandText = 
				@"UPDATE [tblConfig_AlarmStatus] SET [FKAlarmID] = @FKAlarmID, [FKEmployeeID] = @FKEmployeeID, [IsAlarming] = @IsAlarming, [LastTimeAlarmTriggered] = @LastTimeAlarmTriggered, [LastTimeClearTriggered] = @LastTimeClearTriggered, [AlarmedConfigItems] = @AlarmedConfigItems, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor))
SET @sync_row_count = @@rowcount
	";



			////
			// Set the UpdateCommand parameters
			////
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKAlarmID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAlarmID"));
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@FKEmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			// Sql type is Bit
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@IsAlarming", System.Data.SqlDbType.Bit, 1, "IsAlarming"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@LastTimeAlarmTriggered", System.Data.SqlDbType.DateTime, 8, "LastTimeAlarmTriggered"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@LastTimeClearTriggered", System.Data.SqlDbType.DateTime, 8, "LastTimeClearTriggered"));
			// Sql type is Ntext
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@AlarmedConfigItems", System.Data.SqlDbType.NText, 1073741823, "AlarmedConfigItems"));
			// Sql type is Varchar
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.VarChar, 255, "CreatedBy"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// Sql type is Datetime
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			// Sql type is Nvarchar
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 50, "ModifiedBy"));
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			// This is the client whose change is being applied. It is written to
			// ModifiedByClientId so that the updates query skips this row for that same client.
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// A bit that, when set to 1, bypasses the ModifiedOn check in the WHERE clause so that
			// a conflicting client change overwrites the server row.
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			// A datetime, matching ModifiedOn, so the concurrency comparison is datetime against
			// datetime.
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			SqlParameter parameter15 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter15.Direction = System.Data.ParameterDirection.Output;
			tblConfig_AlarmStatusAdapter.UpdateCommand.Parameters.Add(parameter15);

			// @sync_row_count is read right after the DELETE, because the statements that follow
			// reset @@rowcount. The tombstone is upserted, so only one tracking row exists per
			// table and key. Repeating a delete changes the client recorded as the deleter and resets DeletedOn.
			tblConfig_AlarmStatusAdapter.DeleteCommand.CommandText = 
				@"DELETE FROM [tblConfig_AlarmStatus] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor))
SET @sync_row_count = @@rowcount;

IF @sync_row_count > 0
BEGIN
IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_AlarmStatus') AND ([DeletedRecordId1] = @Pkey))
    BEGIN
		INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_AlarmStatus', @Pkey, @sync_client_id)
    END
ELSE
    BEGIN
		UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_AlarmStatus') AND ([DeletedRecordId1] = @Pkey)
    END
END";



			////
			// Set the DeleteCommand parameters
			////
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.DeleteCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// This id is stored as DeletedByClientId in the tombstone, and the incremental deletes
			// query uses it to keep the delete from returning to the client that made it.
			tblConfig_AlarmStatusAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// Deletes use the same anchor check as updates: a row modified on the server after the
			// client's last anchor is not deleted unless force write is 1, and the count stays 0.
			tblConfig_AlarmStatusAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			tblConfig_AlarmStatusAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			SqlParameter parameter16 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter16.Direction = System.Data.ParameterDirection.Output;
			tblConfig_AlarmStatusAdapter.DeleteCommand.Parameters.Add(parameter16);

			// Reads the tombstone for one key. It returns a row only if this key was deleted on
			// the server, so the runtime can tell a deleted-row conflict from an updated-row
			// conflict.
			tblConfig_AlarmStatusAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AlarmStatus') AND ([DeletedRecordId1] = @Pkey)";


			////
			// Set the SelectConflictDeletedRowsCommand parameters
			////
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Returns the current server copy of one row by key, with the same 13 columns as the
			// incremental selects, for use when a client insert, update or delete hits a conflict.
			tblConfig_AlarmStatusAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [FKAlarmID], [FKEmployeeID], [IsAlarming], [LastTimeAlarmTriggered], [LastTimeClearTriggered], [AlarmedConfigItems], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmStatus WHERE ([Pkey] = @Pkey)";


			////
			// Set the SelectConflictUpdatedRowsCommand parameters
			////
			// Sql type is Uniqueidentifier
			tblConfig_AlarmStatusAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// New rows are those whose CreatedOn falls in the half-open window (last anchor, new
			// anchor]. Rows the requesting client created are excluded, and rows with a NULL
			// creator are included. Example: with a window of 10:00 to 10:05, a row created at
			// exactly 10:00 is skipped because the previous window ending at 10:00 already covered
			// it, and one at 10:05 is sent. Each timestamp therefore belongs to exactly one
			// window.
			tblConfig_AlarmStatusAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [FKAlarmID], [FKEmployeeID], [IsAlarming], [LastTimeAlarmTriggered], [LastTimeClearTriggered], [AlarmedConfigItems], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmStatus WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";


			////
			// Set the SelectIncrementalInsertsCommand parameters
			////
			tblConfig_AlarmStatusAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// The lower bound is exclusive and the upper bound inclusive. Both are datetimes,
			// compared against CreatedOn.
			tblConfig_AlarmStatusAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblConfig_AlarmStatusAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// Nothing is returned while @sync_initialized is 0, so a client's first sync gets no
			// deletes, only the rows that exist. The key column is aliased to [Pkey] so the result
			// lines up with the table's key. A tombstone whose DeletedByClientId is NULL fails the
			// <> test but is still returned by the IS NULL branch.
			tblConfig_AlarmStatusAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AlarmStatus') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";


			////
			// Set the SelectIncrementalDeletesCommand parameters
			////
			tblConfig_AlarmStatusAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// A bit supplied by the runtime. When it is 0, the whole anchor condition is false,
			// whatever the anchor values are.
			tblConfig_AlarmStatusAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
			// Compared against DeletedOn, which the delete command resets to its column default on
			// every re-delete. A repeated delete therefore falls into a newer window and is sent
			// again.
			tblConfig_AlarmStatusAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblConfig_AlarmStatusAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// Only rows created at or before the last anchor count as updates. A row created and
			// edited in the same window is sent once, as an insert. Example: last anchor 10:00,
			// new anchor 10:05, a row created at 10:02 and modified at 10:04 appears only in the
			// insert query.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblConfig_AlarmStatusAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [FKAlarmID], [FKEmployeeID], [IsAlarming], [LastTimeAlarmTriggered], [LastTimeClearTriggered], [AlarmedConfigItems], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmStatus WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";


			////
			// Set the SelectIncrementalUpdatesCommand parameters
			////
			tblConfig_AlarmStatusAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// The window bounds here apply to ModifiedOn, and the last anchor is also used against
			// CreatedOn to separate updates from inserts.
			tblConfig_AlarmStatusAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblConfig_AlarmStatusAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
			// The adapter and its commands are built fresh on every call, so the caller owns this
			// instance and changes to it affect no other adapter.
			return tblConfig_AlarmStatusAdapter;
		}

		/// <summary>
		/// Same structure as the alarm status adapter, but the key is an int. Every Pkey parameter
		/// is therefore SqlDbType.Int with size 4, and tombstones use the DeletedRecordIdTypeInt1
		/// column of tblConfig_DeleteTracking instead of DeletedRecordId1. Tombstones for both
		/// tables share one tracking table and are kept apart only by the Tablename literal in each
		/// query.
		/// </summary>
		public static SyncAdapter Get_tblLookup_AlarmDeviceTypeAdapter()
		{
			// As in the first adapter, all eight slots are created before any CommandText or
			// parameter is assigned to them.
			SyncAdapter tblLookup_AlarmDeviceTypeAdapter = new SyncAdapter();
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand= new SqlCommand();
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand= new SqlCommand();
			tblLookup_AlarmDeviceTypeAdapter.DeleteCommand= new SqlCommand();
			tblLookup_AlarmDeviceTypeAdapter.SelectConflictDeletedRowsCommand= new SqlCommand();
			tblLookup_AlarmDeviceTypeAdapter.SelectConflictUpdatedRowsCommand= new SqlCommand();
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalInsertsCommand= new SqlCommand();
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalDeletesCommand= new SqlCommand();
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalUpdatesCommand= new SqlCommand();


			// This name must match the 'tblLookup_AlarmDeviceType' literals in the delete and
			// tombstone queries below.
			tblLookup_AlarmDeviceTypeAdapter.TableName = @"tblLookup_AlarmDeviceType";
			// The int key is inserted explicitly from the row value. CreatedByClientId is stamped
			// from @sync_client_id, so the creating client is excluded from the inserts query.
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.CommandText = 
				@"INSERT INTO [tblLookup_AlarmDeviceType] ([Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId)
SET @sync_row_count = @@rowcount;
	";



			////
			// Set the InsertCommand parameters
			////
			// Sql type is Int
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
			// Sql type is Nvarchar
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			// Sql type is Datetime
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// Sql type is Nvarchar
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.NVarChar, 50, "CreatedBy"));
			// Sql type is Datetime
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			// Sql type is Nvarchar
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 50, "ModifiedBy"));
			// Sql type is Uniqueidentifier
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter(@"@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Supplied by the runtime, and required because the INSERT text references it.
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// An output parameter. A value of 1 means the insert landed; 0 is reported to the
			// runtime as a conflict.
			SqlParameter parameter15 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter15.Direction = System.Data.ParameterDirection.Output;
			tblLookup_AlarmDeviceTypeAdapter.InsertCommand.Parameters.Add(parameter15);

			// Same concurrency rule as the alarm status update: the write is refused, with a count
			// of 0, when ModifiedOn is later than the client's last received anchor and force
			// write is 0. The session client id becomes ModifiedByClientId.
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.CommandText = 
				@"UPDATE [tblLookup_AlarmDeviceType] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor))
SET @sync_row_count = @@rowcount
	";



			////
			// Set the UpdateCommand parameters
			////
			// Sql type is Int
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
			// Sql type is Nvarchar
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			// Sql type is Datetime
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			// Sql type is Nvarchar
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedBy", System.Data.SqlDbType.NVarChar, 50, "CreatedBy"));
			// Sql type is Datetime
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
			// Sql type is Nvarchar
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@ModifiedBy", System.Data.SqlDbType.NVarChar, 50, "ModifiedBy"));
			// Sql type is Uniqueidentifier
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter(@"@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			// This id is recorded as the row's last modifier so the updates query does not send
			// the change back to this client.
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// When set to 1, this lets a conflicting change overwrite the server row regardless of
			// ModifiedOn.
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			SqlParameter parameter16 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter16.Direction = System.Data.ParameterDirection.Output;
			tblLookup_AlarmDeviceTypeAdapter.UpdateCommand.Parameters.Add(parameter16);

			// Delete with the same anchor check. On success it upserts a tombstone keyed by
			// Tablename and DeletedRecordIdTypeInt1, following the same insert-or-refresh logic as
			// the alarm status delete, with the int key stored in the int column.
			tblLookup_AlarmDeviceTypeAdapter.DeleteCommand.CommandText = 
				@"DELETE FROM [tblLookup_AlarmDeviceType] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor))
SET @sync_row_count = @@rowcount;

IF @sync_row_count > 0
BEGIN
IF NOT EXISTS(SELECT [Tablename], [DeletedRecordIdTypeInt1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblLookup_AlarmDeviceType') AND ([DeletedRecordIdTypeInt1] = @Pkey))
    BEGIN
		INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordIdTypeInt1], [DeletedByClientId]) VALUES ('tblLookup_AlarmDeviceType', @Pkey, @sync_client_id)
    END
ELSE
    BEGIN
		UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblLookup_AlarmDeviceType') AND ([DeletedRecordIdTypeInt1] = @Pkey)
    END
END";



			////
			// Set the DeleteCommand parameters
			////
			// Sql type is Int
			tblLookup_AlarmDeviceTypeAdapter.DeleteCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
			// This id is stored as DeletedByClientId so the deleting client does not receive its
			// own delete.
			tblLookup_AlarmDeviceTypeAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			tblLookup_AlarmDeviceTypeAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
			tblLookup_AlarmDeviceTypeAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			// Read right after the DELETE. A value of 0 both skips the tombstone block and tells
			// the runtime the delete did not apply.
			SqlParameter parameter17 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
			parameter17.Direction = System.Data.ParameterDirection.Output;
			tblLookup_AlarmDeviceTypeAdapter.DeleteCommand.Parameters.Add(parameter17);

			// Looks up the tombstone for one int key in the int column. It returns a row only if
			// the server deleted this key.
			tblLookup_AlarmDeviceTypeAdapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordIdTypeInt1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblLookup_AlarmDeviceType') AND ([DeletedRecordIdTypeInt1] = @Pkey)";


			////
			// Set the SelectConflictDeletedRowsCommand parameters
			////
			// Sql type is Int
			tblLookup_AlarmDeviceTypeAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
			// Returns the current server row by key, with the same eight columns as the
			// incremental selects, for conflict handling.
			tblLookup_AlarmDeviceTypeAdapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmDeviceType WHERE ([Pkey] = @Pkey)";


			////
			// Set the SelectConflictUpdatedRowsCommand parameters
			////
			// Sql type is Int
			tblLookup_AlarmDeviceTypeAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter(@"@Pkey", System.Data.SqlDbType.Int, 4, "Pkey"));
			// Rows whose CreatedOn is in (last anchor, new anchor] and that were not created by
			// the requesting client, or that have a NULL creator, are sent as inserts.
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmDeviceType WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";


			////
			// Set the SelectIncrementalInsertsCommand parameters
			////
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// The last received anchor is the exclusive lower bound and the new received anchor
			// the inclusive upper bound of the CreatedOn window.
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// The int key is aliased to [Pkey] so the result matches the table's key column. No
			// deletes are returned while @sync_initialized is 0. A NULL DeletedByClientId is still
			// returned because of the IS NULL branch.
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordIdTypeInt1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblLookup_AlarmDeviceType') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";


			////
			// Set the SelectIncrementalDeletesCommand parameters
			////
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// A bit gating the whole DeletedOn window. A value of 0 returns no tombstones at all.
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
			// Compared against DeletedOn with an exclusive lower bound, so a tombstone is sent in
			// exactly one window unless a repeated delete resets its DeletedOn.
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			// Same rule as the alarm status updates: rows created after the last anchor go out as
			// inserts only. Rows last modified by the requesting client are skipped.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [Pkey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblLookup_AlarmDeviceType WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";


			////
			// Set the SelectIncrementalUpdatesCommand parameters
			////
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
			// The lower bound serves two purposes: it opens the ModifiedOn window and it separates
			// rows created earlier, which are sent as updates, from rows created inside the
			// window, which are sent as inserts.
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
			tblLookup_AlarmDeviceTypeAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
			
			// A new adapter is returned on each call, with no state shared with other adapters or
			// calls.
			return tblLookup_AlarmDeviceTypeAdapter;
		}
	}
}
