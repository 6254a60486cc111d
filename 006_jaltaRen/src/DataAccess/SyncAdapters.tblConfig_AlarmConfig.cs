/*
 * Builds a Sync Framework server adapter for tblConfig_AlarmConfig, with one parameterized SQL
 * command for each sync operation. The three write commands apply a client's changes and report
 * the affected row count through @sync_row_count. Update and delete touch the server row only if
 * it has not changed since the client's last received anchor, unless a forced write is requested.
 * The delete also writes a tombstone into the shared tblConfig_DeleteTracking table, which the
 * deleted-conflict and incremental-delete queries later read. The three incremental selects take
 * changes inside the (last, new] anchor window on CreatedOn, ModifiedOn or DeletedOn, and skip
 * changes made by the requesting client.
 */
using System;
using Microsoft.Synchronization.Data.Server;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{
		/// <summary>
		/// Each call builds new command and parameter objects, so two adapters from this method
		/// never share parameter values.
		/// </summary>
		public static SyncAdapter Get_tblConfig_AlarmConfigAdapter()
		{
			SyncAdapter sa = new SyncAdapter();
			sa.InsertCommand = new SqlCommand();
			sa.UpdateCommand = new SqlCommand();
			sa.DeleteCommand = new SqlCommand();
			sa.SelectConflictDeletedRowsCommand = new SqlCommand();
			sa.SelectConflictUpdatedRowsCommand = new SqlCommand();
			sa.SelectIncrementalInsertsCommand = new SqlCommand();
			sa.SelectIncrementalDeletesCommand = new SqlCommand();
			sa.SelectIncrementalUpdatesCommand = new SqlCommand();
			// The same table name appears as a literal inside the tombstone SQL below, so renaming
			// the table means changing every occurrence together.
			sa.TableName = "tblConfig_AlarmConfig";
			// CreatedByClientId is filled from @sync_client_id rather than from the uploaded row,
			// so the row records the client that uploaded it. The incremental insert query relies
			// on that to avoid sending the row back to the same client. Inserts carry no anchor
			// check and are applied as sent.
			sa.InsertCommand.CommandText = "INSERT INTO [tblConfig_AlarmConfig] ([Pkey], [FKEmployeeID], [Expression], [IsSoundEnabled], [IsToasterEnabled], [NotifyHttpURL], [Name], [IsEnabled], [IsAlarmingPerInteractionEnabled], [IsBusinessHoursEnabled], [Threshold], [MediaServerIds], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKEmployeeID, @Expression, @IsSoundEnabled, @IsToasterEnabled, @NotifyHttpURL, @Name, @IsEnabled, @IsAlarmingPerInteractionEnabled, @IsBusinessHoursEnabled, @Threshold, @MediaServerIds, @CreatedBy, @CreatedOn, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			sa.InsertCommand.CommandType = CommandType.Text;
			// A parameter with a source column is filled from that column of the DataRow being
			// applied. Sixteen is the byte length of a GUID.
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			// 1073741823 is the largest length ntext allows, so the parameter does not cut the
			// text short.
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Expression", SqlDbType.NText, 1073741823, "Expression"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@IsSoundEnabled", SqlDbType.Bit, 1, "IsSoundEnabled"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@IsToasterEnabled", SqlDbType.Bit, 1, "IsToasterEnabled"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@NotifyHttpURL", SqlDbType.NVarChar, 255, "NotifyHttpURL"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabled", SqlDbType.Bit, 1, "IsEnabled"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@IsAlarmingPerInteractionEnabled", SqlDbType.Bit, 1, "IsAlarmingPerInteractionEnabled"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@IsBusinessHoursEnabled", SqlDbType.Bit, 1, "IsBusinessHoursEnabled"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@Threshold", SqlDbType.Int, 4, "Threshold"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@MediaServerIds", SqlDbType.NText, 1073741823, "MediaServerIds"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.VarChar, 255, "CreatedBy"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.VarChar, 255, "ModifiedBy"));
			sa.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// This parameter has no source column, so its value comes from the sync session: the
			// ID of the client whose changes are being applied.
			sa.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			SqlParameter paramSync_row_count = new SqlParameter("@sync_row_count", SqlDbType.Int);
			// The direction is Output so the value set by SET @sync_row_count = @@rowcount can be
			// read back after the batch runs. A count of 0 means no row was written.
			paramSync_row_count.Direction = ParameterDirection.Output;
			sa.InsertCommand.Parameters.Add(paramSync_row_count);
			// The anchor guard works as follows. With a last received anchor of 10:00, a server
			// row modified at 10:20 fails ModifiedOn <= 10:00, so no row is updated and the count
			// is 0. That result marks a conflict unless @sync_force_write is 1. ModifiedByClientId
			// is set to the session's client ID, not to a row value.
			sa.UpdateCommand.CommandText = "UPDATE [tblConfig_AlarmConfig] SET [FKEmployeeID] = @FKEmployeeID, [Expression] = @Expression, [IsSoundEnabled] = @IsSoundEnabled, [IsToasterEnabled] = @IsToasterEnabled, [NotifyHttpURL] = @NotifyHttpURL, [Name] = @Name, [IsEnabled] = @IsEnabled, [IsAlarmingPerInteractionEnabled] = @IsAlarmingPerInteractionEnabled, [IsBusinessHoursEnabled] = @IsBusinessHoursEnabled, [Threshold] = @Threshold, [MediaServerIds] = @MediaServerIds, [CreatedBy] = @CreatedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			sa.UpdateCommand.CommandType = CommandType.Text;
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployeeID", SqlDbType.UniqueIdentifier, 16, "FKEmployeeID"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Expression", SqlDbType.NText, 1073741823, "Expression"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@IsSoundEnabled", SqlDbType.Bit, 1, "IsSoundEnabled"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@IsToasterEnabled", SqlDbType.Bit, 1, "IsToasterEnabled"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@NotifyHttpURL", SqlDbType.NVarChar, 255, "NotifyHttpURL"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabled", SqlDbType.Bit, 1, "IsEnabled"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@IsAlarmingPerInteractionEnabled", SqlDbType.Bit, 1, "IsAlarmingPerInteractionEnabled"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@IsBusinessHoursEnabled", SqlDbType.Bit, 1, "IsBusinessHoursEnabled"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@Threshold", SqlDbType.Int, 4, "Threshold"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@MediaServerIds", SqlDbType.NText, 1073741823, "MediaServerIds"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.VarChar, 255, "CreatedBy"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.VarChar, 255, "ModifiedBy"));
			// Unlike the insert, CreatedByClientId here comes from the uploaded row, so the
			// creator ID stored afterwards is whatever the client sends.
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			// A value of 1 skips the ModifiedOn check, so the client's version overwrites the
			// server row even when the server row is newer.
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			// The anchor is a DateTime, so it compares directly with the ModifiedOn column.
			sa.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter paramSync_row_count1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramSync_row_count1.Direction = ParameterDirection.Output;
			sa.UpdateCommand.Parameters.Add(paramSync_row_count1);
			// The row is deleted only when the caller forces the write or the stored ModifiedOn is
			// not later than the client's last received anchor. The tombstone is written or
			// refreshed only when a row is deleted. A repeated delete of the same Pkey updates
			// the existing tracking row rather than adding a second one, so each Pkey has at most
			// one tracking row for this table.
			sa.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AlarmConfig] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_AlarmConfig') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_AlarmConfig', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_AlarmConfig') AND ([DeletedRecordId1] = @Pkey) END END";
			sa.DeleteCommand.CommandType = CommandType.Text;
			// Only the key is bound, so the delete needs no other column values from the client
			// row.
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			sa.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter paramSync_row_count2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			paramSync_row_count2.Direction = ParameterDirection.Output;
			sa.DeleteCommand.Parameters.Add(paramSync_row_count2);
			// Reports whether a Pkey the client is changing has already been deleted on the
			// server. It returns the tombstone's key and deletion time.
			sa.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AlarmConfig') AND ([DeletedRecordId1] = @Pkey)";
			sa.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			sa.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Returns the current server version of one row by Pkey, so the server version can be
			// set against the client's version when a conflict is handled.
			sa.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKEmployeeID], [Expression], [IsSoundEnabled], [IsToasterEnabled], [NotifyHttpURL], [Name], [IsEnabled], [IsAlarmingPerInteractionEnabled], [IsBusinessHoursEnabled], [Threshold], [MediaServerIds], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmConfig WHERE ([Pkey] = @Pkey)";
			sa.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			sa.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The window is open at the bottom and closed at the top. With last = 10:00 and new =
			// 11:00, a row created at 10:00 is skipped because the previous window already covered
			// it, and a row created at 11:00 is included. Back-to-back sessions therefore neither
			// repeat nor miss a row. The explicit IS NULL test is needed because <> against NULL
			// is unknown and would otherwise drop rows that record no creator.
			sa.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKEmployeeID], [Expression], [IsSoundEnabled], [IsToasterEnabled], [NotifyHttpURL], [Name], [IsEnabled], [IsAlarmingPerInteractionEnabled], [IsBusinessHoursEnabled], [Threshold], [MediaServerIds], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmConfig WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
			sa.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			sa.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// When @sync_initialized is not 1, the whole condition is false and no deletes are
			// returned. The key is aliased as Pkey so the tombstone rows line up with the table's
			// key column.
			sa.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_AlarmConfig') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
			sa.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			sa.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// An update is reported only for rows that already existed at the last anchor
			// (CreatedOn <= anchor). A row both created and edited inside the window is therefore
			// sent once, as an insert. For example, with the window (10:00, 11:00], a row created
			// at 10:30 and edited at 10:45 goes out as an insert only.
			// A row's creating client gets no insert, so it still receives other clients' edits as updates.
			sa.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKEmployeeID], [Expression], [IsSoundEnabled], [IsToasterEnabled], [NotifyHttpURL], [Name], [IsEnabled], [IsAlarmingPerInteractionEnabled], [IsBusinessHoursEnabled], [Threshold], [MediaServerIds], [CreatedBy], [CreatedOn], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_AlarmConfig WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			sa.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			// @sync_client_id appears twice in this query. It excludes the client's own edits, and
			// it also admits edits by other clients to rows this client created.
			sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			sa.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			// The caller receives the adapter fully set up; nothing here opens a connection or
			// runs a command.
			return sa;
		}
	}
}
