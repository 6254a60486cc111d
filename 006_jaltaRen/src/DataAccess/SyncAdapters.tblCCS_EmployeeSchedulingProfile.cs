/*
 * Builds a Sync Framework server-side SyncAdapter for the tblCCS_EmployeeSchedulingProfile table,
 * with eight text SqlCommands keyed on EmployeeID. The insert, update and delete commands apply
 * changes uploaded by a client. The two conflict selects read the current server row or its delete
 * record when an apply collides. The three incremental selects list server changes inside an
 * anchor window for download. The delete command, the conflict-deleted select and the
 * incremental-deletes select all share tblConfig_DeleteTracking, so the table-name literal and the
 * key column must stay in step across them.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Synchronization.Data.Server;
namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{
		/// <summary>
		/// Create a tblCCS_EmployeeSchedulingProfileAdapter SyncAdapter
		/// </summary>
		public static SyncAdapter Get_tblCCS_EmployeeSchedulingProfileAdapter()
		{

			// Each call builds and returns a new adapter, so callers never share command or
			// parameter objects between sessions.
			SyncAdapter tblCCS_EmployeeSchedulingProfileAdapter = new SyncAdapter();
			
			// All eight commands are created before any property is set, so the later sections can
			// fill them in any order. No connection or transaction is assigned in this method.
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand = new SqlCommand();
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand = new SqlCommand();
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand = new SqlCommand();
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			
			// The same table name is also hard-coded in every SQL string and in the
			// delete-tracking literals. Renaming the table means changing all of them together.
			tblCCS_EmployeeSchedulingProfileAdapter.TableName = "tblCCS_EmployeeSchedulingProfile";
			
			// Insert Command
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.CommandText = "INSERT INTO [tblCCS_EmployeeSchedulingProfile] ([EmployeeID], [HiredDate], [SchedulingPriorityNumber], [IsFixedCarryOverDate], [FixedCarryOverDate], [MinimumTimeBetweenShifts], [MinimumDailyWorkTime], [MaximumDailyWorkTime], [MinimumWeeklyWorkTime], [MaximumWeeklyWorkTime], [MinimumMontlyWorkTime], [MaximumMontlyWorkTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [MinimumYearlyWorkTime], [MaximumYearlyWorkTime]) VALUES (@EmployeeID, @HiredDate, @SchedulingPriorityNumber, @IsFixedCarryOverDate, @FixedCarryOverDate, @MinimumTimeBetweenShifts, @MinimumDailyWorkTime, @MaximumDailyWorkTime, @MinimumWeeklyWorkTime, @MaximumWeeklyWorkTime, @MinimumMontlyWorkTime, @MaximumMontlyWorkTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @MinimumYearlyWorkTime, @MaximumYearlyWorkTime) SET @sync_row_count = @@rowcount;";
			// The insert writes @sync_client_id into CreatedByClientId, so no row parameter feeds
			// that column. The incremental-inserts select later skips rows whose CreatedByClientId
			// equals the requesting client, which keeps an uploaded row from being sent back to
			// the client it came from.
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.CommandType = CommandType.Text;
			
			// Each row-bound parameter uses the (name, type, size, source column) constructor, so
			// its value is taken from the change row's column of that name. SqlClient matches
			// text-command parameters by name, so their order in the collection does not need to
			// follow the SQL.
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HiredDate", SqlDbType.DateTime, 8, "HiredDate"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@SchedulingPriorityNumber", SqlDbType.Int, 4, "SchedulingPriorityNumber"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFixedCarryOverDate", SqlDbType.Bit, 1, "IsFixedCarryOverDate"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FixedCarryOverDate", SqlDbType.DateTime, 8, "FixedCarryOverDate"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumTimeBetweenShifts", SqlDbType.BigInt, 8, "MinimumTimeBetweenShifts"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumDailyWorkTime", SqlDbType.BigInt, 8, "MinimumDailyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumDailyWorkTime", SqlDbType.BigInt, 8, "MaximumDailyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumWeeklyWorkTime", SqlDbType.BigInt, 8, "MinimumWeeklyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumWeeklyWorkTime", SqlDbType.BigInt, 8, "MaximumWeeklyWorkTime"));
			// Parameter and column names such as MinimumMontlyWorkTime must be spelled exactly as
			// in the SQL text and the table. Changing one side alone leaves that parameter
			// unmatched.
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumMontlyWorkTime", SqlDbType.BigInt, 8, "MinimumMontlyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumMontlyWorkTime", SqlDbType.BigInt, 8, "MaximumMontlyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			// For NVarChar, Size limits how many characters are sent. A CreatedBy value longer
			// than 255 characters is cut to its first 255.
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumYearlyWorkTime", SqlDbType.BigInt, 8, "MinimumYearlyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumYearlyWorkTime", SqlDbType.BigInt, 8, "MaximumYearlyWorkTime"));
			// This parameter has no source column, so its value comes from the sync session rather
			// than from the row.
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			
			// Returns the number of rows affected to the client.
			// Corresponds to the @@rowcount SQL function
			SqlParameter insertParameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// As an output parameter, it returns the @@rowcount value set at the end of the SQL. A
			// count of 0 tells the provider the row was not applied.
			insertParameter.Direction = ParameterDirection.Output;
			
			tblCCS_EmployeeSchedulingProfileAdapter.InsertCommand.Parameters.Add(insertParameter);
			

			// Update Command
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.CommandText = "UPDATE [tblCCS_EmployeeSchedulingProfile] SET [HiredDate] = @HiredDate, [SchedulingPriorityNumber] = @SchedulingPriorityNumber, [IsFixedCarryOverDate] = @IsFixedCarryOverDate, [FixedCarryOverDate] = @FixedCarryOverDate, [MinimumTimeBetweenShifts] = @MinimumTimeBetweenShifts, [MinimumDailyWorkTime] = @MinimumDailyWorkTime, [MaximumDailyWorkTime] = @MaximumDailyWorkTime, [MinimumWeeklyWorkTime] = @MinimumWeeklyWorkTime, [MaximumWeeklyWorkTime] = @MaximumWeeklyWorkTime, [MinimumMontlyWorkTime] = @MinimumMontlyWorkTime, [MaximumMontlyWorkTime] = @MaximumMontlyWorkTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [MinimumYearlyWorkTime] = @MinimumYearlyWorkTime, [MaximumYearlyWorkTime] = @MaximumYearlyWorkTime WHERE ([EmployeeID] = @EmployeeID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			// The update overwrites every non-key column, but only when @sync_force_write = 1 or
			// the server row's ModifiedOn is no later than the client's last received anchor. For
			// example, with an anchor of 10:00 and a server ModifiedOn of 10:05, no row matches
			// and @@rowcount is 0. A forced write ignores the timestamp. ModifiedByClientId is set
			// from the session client id, not from the row.
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.CommandType = CommandType.Text;
			
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HiredDate", SqlDbType.DateTime, 8, "HiredDate"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@SchedulingPriorityNumber", SqlDbType.Int, 4, "SchedulingPriorityNumber"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFixedCarryOverDate", SqlDbType.Bit, 1, "IsFixedCarryOverDate"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FixedCarryOverDate", SqlDbType.DateTime, 8, "FixedCarryOverDate"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumTimeBetweenShifts", SqlDbType.BigInt, 8, "MinimumTimeBetweenShifts"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumDailyWorkTime", SqlDbType.BigInt, 8, "MinimumDailyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumDailyWorkTime", SqlDbType.BigInt, 8, "MaximumDailyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumWeeklyWorkTime", SqlDbType.BigInt, 8, "MinimumWeeklyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumWeeklyWorkTime", SqlDbType.BigInt, 8, "MaximumWeeklyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumMontlyWorkTime", SqlDbType.BigInt, 8, "MinimumMontlyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumMontlyWorkTime", SqlDbType.BigInt, 8, "MaximumMontlyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// Unlike the insert, the update binds CreatedByClientId from the row, so the creating
			// client is carried over from the incoming values.
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumYearlyWorkTime", SqlDbType.BigInt, 8, "MinimumYearlyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumYearlyWorkTime", SqlDbType.BigInt, 8, "MaximumYearlyWorkTime"));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			// If the anchor arrives as NULL, the comparison ModifiedOn <= NULL is unknown in SQL.
			// In that case the update only succeeds when @sync_force_write is 1.
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			
			// Returns the number of rows affected to the client.
			// Corresponds to the @@rowcount SQL function
			SqlParameter updateParameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			updateParameter.Direction = ParameterDirection.Output;
			
			tblCCS_EmployeeSchedulingProfileAdapter.UpdateCommand.Parameters.Add(updateParameter);

			// Delete Command
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeSchedulingProfile] WHERE ([EmployeeID] = @EmployeeID) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblCCS_EmployeeSchedulingProfile') AND ([DeletedRecordId1] = @EmployeeID)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblCCS_EmployeeSchedulingProfile', @EmployeeID, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblCCS_EmployeeSchedulingProfile') AND ([DeletedRecordId1] = @EmployeeID) END END";
			// The delete uses the same force-write/anchor guard as the update. Only when it
			// actually removes a row does it record a tombstone in tblConfig_DeleteTracking. If an
			// entry for this table and EmployeeID already exists, the entry is updated:
			// DeletedByClientId is replaced and DeletedOn is reset to its column default.
			// Otherwise a new entry is inserted and DeletedOn is left to the column default. When
			// no row matches, nothing is written to the tracking table.
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand.CommandType = CommandType.Text;
			
			// Only the key is bound, because the delete and the tombstone need nothing else from
			// the row.
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			
			// Returns the number of rows affected to the client.
			// Corresponds to the @@rowcount SQL function
			SqlParameter deleteParameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// A count of 0 here also skips the whole tombstone block, because that block is
			// guarded by @sync_row_count > 0.
			deleteParameter.Direction = ParameterDirection.Output;
			
			tblCCS_EmployeeSchedulingProfileAdapter.DeleteCommand.Parameters.Add(deleteParameter);

			// Get Conflict Deleted Rows
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_EmployeeSchedulingProfile') AND ([DeletedRecordId1] = @EmployeeID)";
			// Reads the tombstone for the key, so the provider can see that a client change
			// collided with a row already deleted on the server. DeletedRecordId1 holds the
			// EmployeeID value, as written by the delete command.
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			
			// Get Conflict Updated Rows
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [EmployeeID], [HiredDate], [SchedulingPriorityNumber], [IsFixedCarryOverDate], [FixedCarryOverDate], [MinimumTimeBetweenShifts], [MinimumDailyWorkTime], [MaximumDailyWorkTime], [MinimumWeeklyWorkTime], [MaximumWeeklyWorkTime], [MinimumMontlyWorkTime], [MaximumMontlyWorkTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [MinimumYearlyWorkTime], [MaximumYearlyWorkTime] FROM tblCCS_EmployeeSchedulingProfile WHERE ([EmployeeID] = @EmployeeID)";
			// Returns the full current server row for the key, with the same column list as the
			// incremental selects. This lets the provider compare it with the client's conflicting
			// change.
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			
			tblCCS_EmployeeSchedulingProfileAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			
			// Select incremental inserts command
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [EmployeeID], [HiredDate], [SchedulingPriorityNumber], [IsFixedCarryOverDate], [FixedCarryOverDate], [MinimumTimeBetweenShifts], [MinimumDailyWorkTime], [MaximumDailyWorkTime], [MinimumWeeklyWorkTime], [MaximumWeeklyWorkTime], [MinimumMontlyWorkTime], [MaximumMontlyWorkTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [MinimumYearlyWorkTime], [MaximumYearlyWorkTime] FROM tblCCS_EmployeeSchedulingProfile WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			// The window is half-open on CreatedOn: greater than the last anchor and at most the
			// new anchor. With a window of 10:00 to 11:00, a row created at exactly 11:00 is sent
			// now and not again next time, because the next window starts above 11:00. The
			// explicit IS NULL test is needed because <> never matches a NULL CreatedByClientId.
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			
			// Select incremental deletes command
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [EmployeeID], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblCCS_EmployeeSchedulingProfile') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			// DeletedRecordId1 is aliased to EmployeeID so the returned rows carry the table's key
			// column name. When @sync_initialized is not 1, the WHERE clause is false and no
			// deletes are returned, whatever the window. Tombstones created by the requesting
			// client are excluded, with the same NULL handling as inserts.
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			
			// Select incremental updates command
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [EmployeeID], [HiredDate], [SchedulingPriorityNumber], [IsFixedCarryOverDate], [FixedCarryOverDate], [MinimumTimeBetweenShifts], [MinimumDailyWorkTime], [MaximumDailyWorkTime], [MinimumWeeklyWorkTime], [MaximumWeeklyWorkTime], [MinimumMontlyWorkTime], [MaximumMontlyWorkTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [MinimumYearlyWorkTime], [MaximumYearlyWorkTime] FROM tblCCS_EmployeeSchedulingProfile WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// A row counts as an update when ModifiedOn falls in the window and one of two things
			// holds. Either it was created at or before the last anchor, so it was not sent as an
			// insert, or it was created by this client but last modified by another. Example:
			// client A creates a row at 10:30, then client B edits it at 10:45, within a
			// 10:00–11:00 window. For A, CreatedOn is after the anchor, but CreatedByClientId is A
			// and ModifiedByClientId is B, so A receives B's edit as an update. Rows last modified
			// by the requesting client are never returned.
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblCCS_EmployeeSchedulingProfileAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
		
			// The adapter is returned fully configured but not attached to any provider. Command
			// text, parameters and table name are all fixed by this point.
			return tblCCS_EmployeeSchedulingProfileAdapter;
		}
	}
}
