/*
 * Builds a sync adapter that maps one SQL Server table onto the
 * Microsoft.Synchronization.Data.Server command model. It supplies SQL for applying a client's
 * inserts, updates and deletes, for reading a server row when a conflict is found, and for
 * selecting incremental inserts, updates and deletes between two DateTime anchors. Deleted rows
 * are recorded in the shared tblConfig_DeleteTracking table, keyed by table name and Pkey. The
 * incremental-delete and conflict-delete queries later read from that table. Row values reach the
 * SQL through parameters that carry a source column name, while every @sync_ parameter has none
 * and is filled in by the sync runtime.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Synchronization.Data.Server;
namespace jaltaRen.DataAccess
{
	public partial class SyncAdapters
	{
        /// <summary>
        /// Each call returns a brand-new adapter with new commands, so callers never share command
        /// or parameter objects. None of the commands is given a connection or transaction here.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Attributes_OpenMedia_QueueAdapter()
        {
            SyncAdapter tblConfig_Attributes_OpenMedia_QueueSyncAdapter = new SyncAdapter();
			// All eight commands are created before any is configured, because the later
			// CommandText, CommandType and Parameters assignments would throw on a null command.
			tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand = new SqlCommand();
			tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand = new SqlCommand();
			tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand = new SqlCommand();
			tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
			tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same table name also appears as a string literal inside the delete, tombstone
            // and conflict SQL below. Renaming the table means changing every one of those
            // literals together, or tombstones will be written and read under different names.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.TableName = @"tblConfig_Attributes_OpenMedia_Queue";
// The column list and VALUES list are matched by position, so all 25 entries must stay aligned.
// CreatedByClientId is filled from @sync_client_id rather than from the row, which stamps the
// inserting client. The incremental-inserts query relies on that stamp to avoid sending the row
// back to the same client. @sync_row_count is 1 when the row was written.
tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Attributes_OpenMedia_Queue] ([Pkey], [PublicMailAddress], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [EmailAddressForEmailReplies], [GFIReplyCommands], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicMailAddress, @BackOfficeURL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKResponse, @FKResponseOutsideHours, @FKQueue, @DeviceIsOk, @DeviceLastTested, @EmailAddressForEmailReplies, @GFIReplyCommands, @MaxRouteToAgent, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
			tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.CommandType = CommandType.Text;

            // The four-argument constructor takes a name, type, size and source column. The source
            // column makes the parameter take its value from the column of that name in the row
            // being applied, so these names must match the row's column names exactly.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // For NVarChar, Size is the maximum number of characters sent to the server, so at
            // most 255 characters of this value reach the column.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsInterflowExternal", SqlDbType.Bit, 1, "IsInterflowExternal"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExternalInterflowPoint", SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponse", SqlDbType.UniqueIdentifier, 16, "FKResponse"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideHours", SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideHours"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));

            // DateTime parameters map to SQL datetime, and the anchor comparisons in the update,
            // delete and select commands work on that same type.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailAddressForEmailReplies", SqlDbType.NVarChar, 255, "EmailAddressForEmailReplies"));

            // This column gets a wider limit than the other strings, with up to 1024 characters
            // sent.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@GFIReplyCommands", SqlDbType.NVarChar, 1024, "GFIReplyCommands"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

            // The insert binds ModifiedByClientId from the row but has no @CreatedByClientId
            // parameter. That is because its SQL stamps CreatedByClientId with @sync_client_id
            // instead.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // No source column is given, so the value does not come from the row. The runtime
            // supplies the applying client's id.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // The direction must be Output so that the value set by the SQL comes back on the
            // parameter after execution. Otherwise the outcome of the write could not be read.
            SqlParameter parameter = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter.Direction = ParameterDirection.Output;
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.InsertCommand.Parameters.Add(parameter);
// The ModifiedOn guard rejects a client change when the server row changed after the client's last
// received anchor. For example, with a last anchor of 10:00 and a server ModifiedOn of 10:15,
// nothing matches and @sync_row_count is 0, which is what signals a conflict. Pkey is only
// matched, never changed. ModifiedByClientId is stamped with @sync_client_id, while ModifiedOn
// itself is written from the row's value.
tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Attributes_OpenMedia_Queue] SET [PublicMailAddress] = @PublicMailAddress, [BackOfficeURL] = @BackOfficeURL, [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsInterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterflowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQueue, [FKResponse] = @FKResponse, [FKResponseOutsideHours] = @FKResponseOutsideHours, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [EmailAddressForEmailReplies] = @EmailAddressForEmailReplies, [GFIReplyCommands] = @GFIReplyCommands, [MaxRouteToAgent] = @MaxRouteToAgent, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
			tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.CommandType = CommandType.Text;

            // Here @Pkey is used only in the WHERE clause to locate the row.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", SqlDbType.NVarChar, 255, "PublicMailAddress"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowTime", SqlDbType.Int, 4, "InterflowTime"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequeueTime", SqlDbType.Int, 4, "RequeueTime"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", SqlDbType.Int, 4, "HoldRequeueTimeOut"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", SqlDbType.Int, 4, "NonAvailableRequeueTime"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsInterflowExternal", SqlDbType.Bit, 1, "IsInterflowExternal"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExternalInterflowPoint", SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", SqlDbType.Bit, 1, "ResponseEnabled"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponse", SqlDbType.UniqueIdentifier, 16, "FKResponse"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideHours", SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideHours"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", SqlDbType.UniqueIdentifier, 16, "FKQueue"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailAddressForEmailReplies", SqlDbType.NVarChar, 255, "EmailAddressForEmailReplies"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@GFIReplyCommands", SqlDbType.NVarChar, 1024, "GFIReplyCommands"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", SqlDbType.Int, 4, "MaxRouteToAgent"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

            // Unlike the insert, the update binds CreatedByClientId from the row. It has no
            // row-bound ModifiedByClientId, because its SQL sets that column from @sync_client_id.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When the runtime passes 1, the write skips the ModifiedOn guard and overwrites the
            // server row regardless of when it last changed.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // This anchor is compared with the ModifiedOn column, so it must stay a DateTime
            // parameter.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // A new SqlParameter instance is needed for each command. One instance cannot belong
            // to two parameter collections, and adding it to a second one throws.
            SqlParameter parameter1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter1.Direction = ParameterDirection.Output;
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.UpdateCommand.Parameters.Add(parameter1);
            // The delete uses the same ModifiedOn guard as the update. @sync_row_count is set
            // right after the DELETE and before the tracking statements, because @@rowcount would
            // otherwise reflect those later statements. The tracking step then keeps at most one
            // entry per table name and Pkey. It inserts a new entry, or re-stamps
            // DeletedByClientId on an existing one rather than adding a duplicate. The tracking
            // step runs only when the DELETE matched a row.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_OpenMedia_Queue] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Attributes_OpenMedia_Queue') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_OpenMedia_Queue', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_OpenMedia_Queue') AND ([DeletedRecordId1] = @Pkey) END END";

            // The delete batch holds several statements, so it runs as plain text with the IF
            // blocks evaluated server-side in one round trip.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand.CommandType = CommandType.Text;

            // Pkey is the only value taken from the row. A delete needs just the key plus the
            // runtime's sync parameters.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // This id is written into DeletedByClientId on the tombstone. The incremental-deletes
            // query uses it to avoid returning the delete to the client that made it.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // This is a separate output parameter for the same reason as the update's: it cannot
            // be shared across commands.
            SqlParameter parameter2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter2.Direction = ParameterDirection.Output;
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.DeleteCommand.Parameters.Add(parameter2);
// This query finds the tombstone for a key after a write failed to match a row. A returned row
// shows the server copy was deleted, and an empty result means it was not. DeletedRecordId1 keeps
// its own name here, whereas the incremental-deletes query aliases it to Pkey.
tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_OpenMedia_Queue') AND ([DeletedRecordId1] = @Pkey)";

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
// This returns the current server row for the key, using the same column list as the incremental
// selects, so it can be compared with the client's change after a conflict. It is empty if no row
// with that Pkey exists.
tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [EmailAddressForEmailReplies], [GFIReplyCommands], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_OpenMedia_Queue WHERE ([Pkey] = @Pkey)";

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The window is open at the last anchor and closed at the new one, so each creation
            // time falls into exactly one sync. With anchors of 09:00 and 10:00, a row created at
            // 10:00 is sent now and excluded next time, when 10:00 becomes the last anchor. The IS
            // NULL branch is needed because comparing NULL with <> is never true, so rows with no
            // creating client would otherwise be dropped.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [EmailAddressForEmailReplies], [GFIReplyCommands], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_OpenMedia_Queue WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;

            // All three values come from the runtime. Neither anchor is bound to a row column, and
            // the anchors define the window while the client id filters out the client's own
            // inserts.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Deletes are only returned once @sync_initialized is 1, so a client's first sync
            // receives no tombstones. They use the same (last, new] window on DeletedOn as the
            // inserts use. There is an IS NULL alternative here, so a tombstone whose
            // DeletedByClientId is NULL is still returned by this query.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_OpenMedia_Queue') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";

            // This command type is text, like the others, because the filter on @sync_initialized
            // is written directly into the query.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;

            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // This Bit is compared with 1 inside the WHERE clause, so any other value makes the
            // whole query return nothing.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The CreatedOn <= last anchor condition keeps a row that was both created and
            // modified inside the same window out of the updates. It is reported once, as an
            // insert. For example, with anchors of 09:00 and 10:00, a row created at 09:30 and
            // edited at 09:45 appears only in the incremental inserts. As with inserts, rows last
            // modified by this client are excluded, and a NULL ModifiedByClientId still counts as
            // another client's change.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [EmailAddressForEmailReplies], [GFIReplyCommands], [MaxRouteToAgent], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_OpenMedia_Queue WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";

            // The updates query uses the same client id and anchor pair as the inserts query, so
            // both cover the same window in one sync.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;

            // @sync_client_id appears twice in the updates SQL, once to match the creating client
            // and once to exclude rows this client last modified. A single parameter serves both
            // uses.
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            tblConfig_Attributes_OpenMedia_QueueSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // The caller receives the only reference to the adapter and its commands, and nothing
            // here disposes them.
            return tblConfig_Attributes_OpenMedia_QueueSyncAdapter;
}
}
}
