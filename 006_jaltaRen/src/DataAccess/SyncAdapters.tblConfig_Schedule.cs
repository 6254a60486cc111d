/*
 * Builds the server-side sync adapter for tblConfig_Schedule: one SyncAdapter holding eight
 * parameterized SQL commands. The sync runtime runs these to apply client inserts, updates and
 * deletes, and to select server changes for a client. The three apply commands report affected
 * rows through the @sync_row_count output. The update and delete commands match a row only if it
 * was not changed since the client's last received anchor, unless a forced write is requested.
 * Change selection reads the window between the last and new received anchors over CreatedOn,
 * ModifiedOn and the DeletedOn of tblConfig_DeleteTracking, and leaves out changes made by the
 * requesting client itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{
		public static SyncAdapter Get_tblConfig_ScheduleAdapter()
		{
			var syncAdapter = new SyncAdapter();
			// Every command slot gets an empty SqlCommand first, because the assignments below set
			// CommandText and Parameters on these properties directly and would fail on a null
			// slot.
			syncAdapter.InsertCommand = new SqlCommand();
			syncAdapter.UpdateCommand = new SqlCommand();
			syncAdapter.DeleteCommand = new SqlCommand();
			syncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			syncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
			syncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
			syncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
			syncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The runtime matches this adapter to the synchronized table by this name.
			syncAdapter.TableName = "tblConfig_Schedule";
			// CreatedByClientId is taken from @sync_client_id rather than from the row, so the
			// incremental-inserts query later skips this row for the client that sent it. The
			// insert has no anchor or force-write condition, and @sync_row_count receives
			// @@rowcount of the INSERT, which is 1 when the row was added.
			syncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Schedule] ([Pkey], [Description], [LastModified]" +
				", [FKMonStartTime], [FKMonEndTime], [FKTuesStartTime], [FKTuesEndTime], [FKWedSt" +
				"artTime], [FKWedEndTime], [FKThursStartTime], [FKThursEndTime], [FKFriStartTime]" +
				", [FKFriEndTime], [FKSatStartTime], [FKSatEndTime], [FKSunStartTime], [FKSunEndT" +
				"ime], [IsMonEnabled], [IsTueEnabled], [IsWedEnabled], [IsThuEnabled], [IsFriEnab" +
				"led], [IsSatEnabled], [IsSunEnabled], [FKExclusionDaysList], [CreatedOn], [Create" +
				"dBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKS" +
				"ite]) VALUES (@Pkey, @Description, @LastModified, @FKMonStartTime, @FKMonEndTime" +
				", @FKTuesStartTime, @FKTuesEndTime, @FKWedStartTime, @FKWedEndTime, @FKThursStar" +
				"tTime, @FKThursEndTime, @FKFriStartTime, @FKFriEndTime, @FKSatStartTime, @FKSatEn" +
				"dTime, @FKSunStartTime, @FKSunEndTime, @IsMonEnabled, @IsTueEnabled, @IsWedEnable" +
				"d, @IsThuEnabled, @IsFriEnabled, @IsSatEnabled, @IsSunEnabled, @FKExclusionDaysLi" +
				"st, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedBy" +
				"ClientId, @FKSite) SET @sync_row_count = @@rowcount;";
			// The text is plain SQL, so every @name it uses must have a parameter of the same name
			// added below; SqlClient binds them by name, not by position.
			syncAdapter.InsertCommand.CommandType = CommandType.Text;
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For nvarchar parameters Size is a character count, so a Description longer than 100
			// characters is cut to 100 when sent. CreatedBy and ModifiedBy below are cut to 255 in
			// the same way.
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 100, "Description"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMonStartTime", SqlDbType.Int, 4, "FKMonStartTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMonEndTime", SqlDbType.Int, 4, "FKMonEndTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTuesStartTime", SqlDbType.Int, 4, "FKTuesStartTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKTuesEndTime", SqlDbType.Int, 4, "FKTuesEndTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKWedStartTime", SqlDbType.Int, 4, "FKWedStartTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKWedEndTime", SqlDbType.Int, 4, "FKWedEndTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKThursStartTime", SqlDbType.Int, 4, "FKThursStartTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKThursEndTime", SqlDbType.Int, 4, "FKThursEndTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKFriStartTime", SqlDbType.Int, 4, "FKFriStartTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKFriEndTime", SqlDbType.Int, 4, "FKFriEndTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSatStartTime", SqlDbType.Int, 4, "FKSatStartTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSatEndTime", SqlDbType.Int, 4, "FKSatEndTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSunStartTime", SqlDbType.Int, 4, "FKSunStartTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSunEndTime", SqlDbType.Int, 4, "FKSunEndTime"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsMonEnabled", SqlDbType.Bit, 1, "IsMonEnabled"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsTueEnabled", SqlDbType.Bit, 1, "IsTueEnabled"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsWedEnabled", SqlDbType.Bit, 1, "IsWedEnabled"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsThuEnabled", SqlDbType.Bit, 1, "IsThuEnabled"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFriEnabled", SqlDbType.Bit, 1, "IsFriEnabled"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSatEnabled", SqlDbType.Bit, 1, "IsSatEnabled"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSunEnabled", SqlDbType.Bit, 1, "IsSunEnabled"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExclusionDaysList", SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// In this command ModifiedByClientId is stored as supplied by the row, while the
			// update command stamps it with @sync_client_id.
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// This parameter has no source column; the runtime sets it to the id of the client
			// whose change is being applied, and the INSERT writes it into CreatedByClientId.
			syncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// The runtime reads this count after the command runs. A value of 0 is how an apply
			// that changed nothing is reported, rather than through an exception.
			SqlParameter workParam0 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// Without the Output direction, the value assigned by SET @sync_row_count inside the
			// SQL would not be returned to the runtime.
			workParam0.Direction = ParameterDirection.Output;
			syncAdapter.InsertCommand.Parameters.Add(workParam0);
			// Overwrites every column of the row with Pkey = @Pkey, including CreatedOn, CreatedBy
			// and CreatedByClientId from the client row. ModifiedByClientId is stamped with
			// @sync_client_id so the incremental-updates query skips this change for its author.
			// Example: the last anchor is 10:00 and the server row was modified at 10:20, so no
			// row matches, @sync_row_count is 0 and the change counts as a conflict. With
			// ModifiedOn at 09:50 the update goes through. A missing Pkey also yields 0.
			syncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Schedule] SET [Description] = @Description, [LastModified" +
				"] = @LastModified, [FKMonStartTime] = @FKMonStartTime, [FKMonEndTime] = @FKMonEnd" +
				"Time, [FKTuesStartTime] = @FKTuesStartTime, [FKTuesEndTime] = @FKTuesEndTime, [F" +
				"KWedStartTime] = @FKWedStartTime, [FKWedEndTime] = @FKWedEndTime, [FKThursStartT" +
				"ime] = @FKThursStartTime, [FKThursEndTime] = @FKThursEndTime, [FKFriStartTime] =" +
				" @FKFriStartTime, [FKFriEndTime] = @FKFriEndTime, [FKSatStartTime] = @FKSatStartT" +
				"ime, [FKSatEndTime] = @FKSatEndTime, [FKSunStartTime] = @FKSunStartTime, [FKSunEn" +
				"dTime] = @FKSunEndTime, [IsMonEnabled] = @IsMonEnabled, [IsTueEnabled] = @IsTueEn" +
				"abled, [IsWedEnabled] = @IsWedEnabled, [IsThuEnabled] = @IsThuEnabled, [IsFriEnabl" +
				"ed] = @IsFriEnabled, [IsSatEnabled] = @IsSatEnabled, [IsSunEnabled] = @IsSunEnable" +
				"d, [FKExclusionDaysList] = @FKExclusionDaysList, [CreatedOn] = @CreatedOn, [Created" +
				"By] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Created" +
				"ByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKSite] " +
				"= @FKSite WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sy" +
				"nc_last_received_anchor)) SET @sync_row_count = @@rowcount";
			syncAdapter.UpdateCommand.CommandType = CommandType.Text;
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 100, "Description"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModified", SqlDbType.DateTime, 8, "LastModified"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMonStartTime", SqlDbType.Int, 4, "FKMonStartTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMonEndTime", SqlDbType.Int, 4, "FKMonEndTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTuesStartTime", SqlDbType.Int, 4, "FKTuesStartTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKTuesEndTime", SqlDbType.Int, 4, "FKTuesEndTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKWedStartTime", SqlDbType.Int, 4, "FKWedStartTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKWedEndTime", SqlDbType.Int, 4, "FKWedEndTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKThursStartTime", SqlDbType.Int, 4, "FKThursStartTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKThursEndTime", SqlDbType.Int, 4, "FKThursEndTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKFriStartTime", SqlDbType.Int, 4, "FKFriStartTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKFriEndTime", SqlDbType.Int, 4, "FKFriEndTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSatStartTime", SqlDbType.Int, 4, "FKSatStartTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSatEndTime", SqlDbType.Int, 4, "FKSatEndTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSunStartTime", SqlDbType.Int, 4, "FKSunStartTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSunEndTime", SqlDbType.Int, 4, "FKSunEndTime"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsMonEnabled", SqlDbType.Bit, 1, "IsMonEnabled"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsTueEnabled", SqlDbType.Bit, 1, "IsTueEnabled"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsWedEnabled", SqlDbType.Bit, 1, "IsWedEnabled"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsThuEnabled", SqlDbType.Bit, 1, "IsThuEnabled"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFriEnabled", SqlDbType.Bit, 1, "IsFriEnabled"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSatEnabled", SqlDbType.Bit, 1, "IsSatEnabled"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSunEnabled", SqlDbType.Bit, 1, "IsSunEnabled"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExclusionDaysList", SqlDbType.UniqueIdentifier, 16, "FKExclusionDaysList"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// CreatedByClientId is bound from the row here because the UPDATE copies it, whereas
			// the insert command fills that column from @sync_client_id.
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// When this is 1 the ModifiedOn check is bypassed and the row is written whatever its
			// server timestamp. The runtime sets it when a conflict is resolved by retrying the
			// client change with a forced write.
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			// The anchor is a DateTime compared directly with ModifiedOn, so anchor values must
			// come from the same clock and resolution as that column.
			syncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter workParam1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			workParam1.Direction = ParameterDirection.Output;
			syncAdapter.UpdateCommand.Parameters.Add(workParam1);
			// A delete is recorded in tblConfig_DeleteTracking under the table name and Pkey so
			// other clients can pull it. If a tracking row for that key already exists, its
			// DeletedByClientId and DeletedOn are overwritten, so each key keeps at most one
			// tracking row. The tracking write runs only when the DELETE removed a row;
			// @sync_row_count is captured before it, so the conflict signal still reflects only
			// the DELETE.
			syncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Schedule] WHERE ([Pkey] = @Pkey) AND (@sync_forc" +
				"e_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count " +
				"= @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig" +
				"_DeleteTracking] WHERE ([Tablename] = \'tblConfig_Schedule\') AND ([DeletedRecordI" +
				"d1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [Deleted" +
				"RecordId1], [DeletedByClientId]) VALUES (\'tblConfig_Schedule\', @Pkey, @sync_clien" +
				"t_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @" +
				"sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Schedule\') AND ([DeletedRecordId1]" +
				" = @Pkey) END END";
			// A new tracking row names only Tablename, DeletedRecordId1 and DeletedByClientId, so
			// its DeletedOn takes the column's default. The update branch requests that same
			// default explicitly, and the incremental-deletes window is then read against it.
			syncAdapter.DeleteCommand.CommandType = CommandType.Text;
			// Only the key is bound from the row; no other column is needed for the delete or for
			// the tracking entry.
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// This id becomes DeletedByClientId, which the incremental-deletes query compares
			// against so that a delete is not sent back to the client that made it.
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			syncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter workParam2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			workParam2.Direction = ParameterDirection.Output;
			syncAdapter.DeleteCommand.Parameters.Add(workParam2);
			// Returns the tracking entry for the row's Pkey, if any, so a change that found no
			// server row can be recognized as hitting a server-side delete. DeletedOn tells when
			// that delete happened. With no tracking row the result is empty.
			syncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE ("+
				"Tablename = \'tblConfig_Schedule\') AND ([DeletedRecordId1] = @Pkey)";
			syncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			syncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Returns the server's current copy of the row, with the same column list as the
			// incremental selects, for comparison with the client's version in a conflict. It
			// returns nothing once the row is deleted; that case is covered by the deleted-rows
			// query above.
			syncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Description], [LastModified], [FKMonStartTime], [FKMonEndTime" +
				"], [FKTuesStartTime], [FKTuesEndTime], [FKWedStartTime], [FKWedEndTime], [FKThurs" +
				"StartTime], [FKThursEndTime], [FKFriStartTime], [FKFriEndTime], [FKSatStartTime]," +
				" [FKSatEndTime], [FKSunStartTime], [FKSunEndTime], [IsMonEnabled], [IsTueEnabled]" +
				", [IsWedEnabled], [IsThuEnabled], [IsFriEnabled], [IsSatEnabled], [IsSunEnabled]," +
				" [FKExclusionDaysList], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
				"eatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule WHERE ([Pk" +
				"ey] = @Pkey)";
			syncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			syncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Rows whose CreatedOn lies in the half-open window (last anchor, new anchor] are
			// selected, so consecutive syncs neither repeat nor skip a row. With windows 10:00 to
			// 11:00 and 11:00 to 12:00, a row created exactly at 11:00 is sent only in the first.
			// Rows created by the requesting client are left out. The IS NULL branch keeps rows
			// with no creator, because <> against NULL is unknown and would drop them.
			syncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Description], [LastModified], [FKMonStartTime], [FKMonEndTime" +
				"], [FKTuesStartTime], [FKTuesEndTime], [FKWedStartTime], [FKWedEndTime], [FKThurs" +
				"StartTime], [FKThursEndTime], [FKFriStartTime], [FKFriEndTime], [FKSatStartTime]," +
				" [FKSatEndTime], [FKSunStartTime], [FKSunEndTime], [IsMonEnabled], [IsTueEnabled]" +
				", [IsWedEnabled], [IsThuEnabled], [IsFriEnabled], [IsSatEnabled], [IsSunEnabled]," +
				" [FKExclusionDaysList], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
				"eatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule WHERE ((" +
				"[CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new" +
				"_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [Creat" +
				"edByClientId] is NULL))";
			syncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			// None of these three parameters has a source column; all come from the runtime's
			// values for the current client and sync.
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// This upper bound becomes the last received anchor of the next sync, which keeps the
			// windows contiguous.
			syncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Deletes are sent only once the client is initialized (@sync_initialized = 1). On a
			// first sync there is nothing local to remove. Like the insert and update queries,
			// this one has an IS NULL branch, so tracking rows with a NULL DeletedByClientId are
			// still selected.
			syncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTrackin" +
				"g WHERE (Tablename = \'tblConfig_Schedule\') AND ([DeletedByClientId] <> @sync_clie" +
				"nt_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AN" +
				"D [DeletedOn] <= @sync_new_received_anchor)";
			// DeletedRecordId1 is returned under the name Pkey so each tombstone lines up with the
			// table's key column on the client.
			syncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// Any value other than 1, including NULL, makes the WHERE clause false for every row,
			// so no deletes are returned.
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			syncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Rows created after the last anchor are left out (CreatedOn <= last anchor), because
			// the incremental-inserts query already delivers them; a row never goes out as both an
			// insert and an update in one sync. Example: if the last anchor is 10:00 and the new
			// anchor is 11:00, a row created at 10:30 and edited at 10:45 is sent only as an
			// insert.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			syncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Description], [LastModified], [FKMonStartTime], [FKMonEndTime" +
				"], [FKTuesStartTime], [FKTuesEndTime], [FKWedStartTime], [FKWedEndTime], [FKThurs" +
				"StartTime], [FKThursEndTime], [FKFriStartTime], [FKFriEndTime], [FKSatStartTime]," +
				" [FKSatEndTime], [FKSunStartTime], [FKSunEndTime], [IsMonEnabled], [IsTueEnabled]" +
				", [IsWedEnabled], [IsThuEnabled], [IsFriEnabled], [IsSatEnabled], [IsSunEnabled]," +
				" [FKExclusionDaysList], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cr" +
				"eatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule WHE" +
				"RE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_rec" +
				"eived_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
				"([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([Modified" +
				"ByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			// The final condition drops changes last made by the requesting client, since the
			// update command stamped them with its own id, while a NULL ModifiedByClientId is kept
			// by the IS NULL test. Example: client A edits an older row at 10:40; in the 10:00 to
			// 11:00 window that row is returned to client B but not to A.
			syncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			// The updates query needs the same three runtime values as the inserts query and no
			// row columns.
			syncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// Each call returns its own adapter, commands and parameters, so changes a caller
			// makes to one adapter do not reach another.
			return syncAdapter;
		}
	}
}
