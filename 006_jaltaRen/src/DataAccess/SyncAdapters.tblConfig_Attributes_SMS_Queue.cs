/*
 * Builds the Sync Framework server-side adapter that synchronizes rows of
 * tblConfig_Attributes_SMS_Queue between clients and this SQL Server table, using time anchors on
 * CreatedOn, ModifiedOn and DeletedOn and a shared tombstone table for deletions. A single static
 * method creates eight SqlCommand objects, gives each its SQL text and parameters, and returns the
 * adapter; every call builds a new instance that shares nothing with earlier ones. The three apply
 * commands write client changes and report the affected row count through @sync_row_count. The
 * three incremental selects gather server changes for one download window, and the two conflict
 * selects fetch the server's current row or tombstone for one key. Row columns bind by source
 * column name, while every @sync_ parameter has no source column and is left for the sync provider
 * to fill in.
 */
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess {
    public partial class SyncAdapters
    {
        /// <summary>
        /// Returns a fully populated adapter with nothing cached, so each caller gets its own
        /// command and parameter objects and can change them without affecting other adapters.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Attributes_SMS_QueueAdapter() {
            // All eight commands must exist before the statements below set their CommandText and
            // Parameters, since each of those statements dereferences them.
            SyncAdapter sync_adapter = new SyncAdapter();
            sync_adapter.InsertCommand = new SqlCommand();
            sync_adapter.UpdateCommand = new SqlCommand();
            sync_adapter.DeleteCommand = new SqlCommand();
            sync_adapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            sync_adapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            sync_adapter.SelectIncrementalInsertsCommand = new SqlCommand();
            sync_adapter.SelectIncrementalDeletesCommand = new SqlCommand();
            sync_adapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            // The same table name also appears as a literal inside the SQL text and as the
            // Tablename value written to and read from tblConfig_DeleteTracking below; renaming
            // one without the others would separate this table's tombstones from its data.
            sync_adapter.TableName = "tblConfig_Attributes_SMS_Queue";
            // The insert copies every column from the client row, except that CreatedByClientId is
            // taken from @sync_client_id rather than from the row, which stamps the uploading
            // client as the creator. That stamp is what later lets SelectIncrementalInsertsCommand
            // leave the row out of that client's own downloads. There is no anchor guard here, and
            // the trailing SET copies @@rowcount into the output parameter.
            sync_adapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Attributes_SMS_Queue] ([Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @PublicMailAddress, @PublicFolderName, @BackOfficeURL, @InterflowTime, @RequeueTime, @HoldRequeueTimeOut, @NonAvailableRequeueTime, @IsInterflowExternal, @ExternalInterflowPoint, @ResponseEnabled, @FKInterflowQueue, @FKResponse, @FKResponseOutsideHours, @FKQueue, @DeviceIsOk, @DeviceLastTested, @MaxRouteToAgent, @ModemCOMPort, @ModemPhoneNumber, @SMSFinderServer, @SMSUsername, @SMSPassword, @SMSRemotePort, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            // Text type lets the INSERT and the SET run as one batch, so the output parameter is
            // filled by the same call.
            sync_adapter.InsertCommand.CommandType = CommandType.Text;
            // Each column parameter uses the name, SQL type, size and source column constructor,
            // so its value is read from the DataRow column of the same name. For the
            // variable-length string types the size is also the most that is sent; for example, a
            // ModemCOMPort value longer than 10 characters goes out as its first 10.
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 50, "PublicFolderName"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@InterflowTime", System.Data.SqlDbType.Int, 4, "InterflowTime"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@RequeueTime", System.Data.SqlDbType.Int, 4, "RequeueTime"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", System.Data.SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", System.Data.SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsInterflowExternal", System.Data.SqlDbType.Bit, 1, "IsInterflowExternal"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ExternalInterflowPoint", System.Data.SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", System.Data.SqlDbType.Bit, 1, "ResponseEnabled"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponse", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponse"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideHours", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideHours"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModemCOMPort", System.Data.SqlDbType.VarChar, 10, "ModemCOMPort"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModemPhoneNumber", System.Data.SqlDbType.VarChar, 30, "ModemPhoneNumber"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSFinderServer", System.Data.SqlDbType.VarChar, 30, "SMSFinderServer"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSUsername", System.Data.SqlDbType.VarChar, 20, "SMSUsername"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSPassword", System.Data.SqlDbType.VarChar, 20, "SMSPassword"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSRemotePort", System.Data.SqlDbType.VarChar, 20, "SMSRemotePort"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // ModifiedByClientId is bound to the row's own column, while CreatedByClientId has no
            // row-bound parameter in the insert because the SQL uses @sync_client_id in its place.
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // No source column: the provider supplies the identity of the client whose changes are
            // being applied.
            sync_adapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Output direction lets the provider read back how many rows the statement touched; a
            // value of 0 signals that the change was not applied.
            SqlParameter sqlParameter1 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            sqlParameter1.Direction = System.Data.ParameterDirection.Output;
            sync_adapter.InsertCommand.Parameters.Add(sqlParameter1);
            // The update rewrites every non-key column, stamps ModifiedByClientId with the
            // uploading client, and changes the row only if the server copy has not been modified
            // since this client's last download, unless the write is forced. Example: with
            // @sync_last_received_anchor at 10:00, a server row whose ModifiedOn is 10:20 fails
            // the guard, no row is updated and @sync_row_count returns 0; with @sync_force_write =
            // 1 the same call overwrites it. A Pkey that is not on the server also yields 0.
            sync_adapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Attributes_SMS_Queue] SET [PublicMailAddress] = @PublicMailAddress, [PublicFolderName] = @PublicFolderName, [BackOfficeURL] = @BackOfficeURL, [InterflowTime] = @InterflowTime, [RequeueTime] = @RequeueTime, [HoldRequeueTimeOut] = @HoldRequeueTimeOut, [NonAvailableRequeueTime] = @NonAvailableRequeueTime, [IsInterflowExternal] = @IsInterflowExternal, [ExternalInterflowPoint] = @ExternalInterflowPoint, [ResponseEnabled] = @ResponseEnabled, [FKInterflowQueue] = @FKInterflowQueue, [FKResponse] = @FKResponse, [FKResponseOutsideHours] = @FKResponseOutsideHours, [FKQueue] = @FKQueue, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [MaxRouteToAgent] = @MaxRouteToAgent, [ModemCOMPort] = @ModemCOMPort, [ModemPhoneNumber] = @ModemPhoneNumber, [SMSFinderServer] = @SMSFinderServer, [SMSUsername] = @SMSUsername, [SMSPassword] = @SMSPassword, [SMSRemotePort] = @SMSRemotePort, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            sync_adapter.UpdateCommand.CommandType = CommandType.Text;
            // The update's data parameters mirror the insert's, but CreatedByClientId is bound
            // from the row and ModifiedByClientId has no row-bound parameter, matching the SET
            // clause.
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicMailAddress", System.Data.SqlDbType.NVarChar, 255, "PublicMailAddress"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicFolderName", System.Data.SqlDbType.NVarChar, 50, "PublicFolderName"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", System.Data.SqlDbType.NVarChar, 255, "BackOfficeURL"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowTime", System.Data.SqlDbType.Int, 4, "InterflowTime"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequeueTime", System.Data.SqlDbType.Int, 4, "RequeueTime"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HoldRequeueTimeOut", System.Data.SqlDbType.Int, 4, "HoldRequeueTimeOut"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NonAvailableRequeueTime", System.Data.SqlDbType.Int, 4, "NonAvailableRequeueTime"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsInterflowExternal", System.Data.SqlDbType.Bit, 1, "IsInterflowExternal"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExternalInterflowPoint", System.Data.SqlDbType.NVarChar, 255, "ExternalInterflowPoint"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResponseEnabled", System.Data.SqlDbType.Bit, 1, "ResponseEnabled"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKInterflowQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInterflowQueue"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponse", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponse"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKResponseOutsideHours", System.Data.SqlDbType.UniqueIdentifier, 16, "FKResponseOutsideHours"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueue", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueue"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", System.Data.SqlDbType.Bit, 1, "DeviceIsOk"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", System.Data.SqlDbType.DateTime, 8, "DeviceLastTested"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaxRouteToAgent", System.Data.SqlDbType.Int, 4, "MaxRouteToAgent"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModemCOMPort", System.Data.SqlDbType.VarChar, 10, "ModemCOMPort"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModemPhoneNumber", System.Data.SqlDbType.VarChar, 30, "ModemPhoneNumber"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSFinderServer", System.Data.SqlDbType.VarChar, 30, "SMSFinderServer"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSUsername", System.Data.SqlDbType.VarChar, 20, "SMSUsername"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSPassword", System.Data.SqlDbType.VarChar, 20, "SMSPassword"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSRemotePort", System.Data.SqlDbType.VarChar, 20, "SMSRemotePort"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // In the update, CreatedByClientId is rewritten from the row's value, so after an
            // update the row decides who counts as creator; the uploading client's id is written
            // to ModifiedByClientId instead.
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // @sync_force_write and @sync_last_received_anchor have no source column and are used
            // only in the WHERE guard; a NULL force flag and a NULL anchor both make the guard
            // fail, so nothing is updated.
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            sync_adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            SqlParameter sqlParameter2 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            sqlParameter2.Direction = System.Data.ParameterDirection.Output;
            sync_adapter.UpdateCommand.Parameters.Add(sqlParameter2);
            // The delete uses the same anchor guard as the update. @sync_row_count is captured
            // straight after the DELETE, before the tracking statements can overwrite @@rowcount.
            // The tombstone is written or refreshed only when a row was deleted, and is marked with
            // the deleting client and a current DeletedOn. Only one tracking row exists per key, because
            // an existing tombstone is updated in place instead of a second one being inserted.
            sync_adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_SMS_Queue] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Attributes_SMS_Queue') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Attributes_SMS_Queue', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Attributes_SMS_Queue') AND ([DeletedRecordId1] = @Pkey) END END";
            // Text type lets the DELETE, the SET and the IF blocks run as one batch, with the
            // output parameter read once the whole batch has finished.
            sync_adapter.DeleteCommand.CommandType = CommandType.Text;
            // Only the key comes from the row; the other parameters drive the anchor guard and the
            // DeletedByClientId written to the tombstone.
            sync_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            sync_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            sync_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            sync_adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            // A 0 here means the guard blocked the delete or the key was already gone; in both
            // cases the tracking table is left as it was.
            SqlParameter sqlParameter3 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            sqlParameter3.Direction = System.Data.ParameterDirection.Output;
            sync_adapter.DeleteCommand.Parameters.Add(sqlParameter3);
            // Returns the tombstone for one key, so when a client change cannot be applied the
            // provider can see that the server row was deleted and when. An empty result means no
            // tombstone exists for that key.
            sync_adapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_SMS_Queue') AND ([DeletedRecordId1] = @Pkey)";
            sync_adapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            // Bound to the Pkey column of the row in conflict, so the lookup uses the client's
            // key.
            sync_adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Fetches the server's current copy of one row by key, with the same column list as
            // the incremental selects, so a conflicting client change can be compared with it. If
            // the row has been deleted this returns nothing and only the tombstone query above
            // finds it.
            sync_adapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_Queue WHERE ([Pkey] = @Pkey)";
            sync_adapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            sync_adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Selects rows created after the last anchor up to and including the new anchor. With
            // anchors of 10:00 and 11:00, a row created exactly at 11:00 goes out in this session
            // and not again in the next, whose window starts after 11:00. Rows this client created
            // are skipped because it already holds them. The IS NULL branch is needed because NULL
            // <> @sync_client_id evaluates to unknown in SQL, which would otherwise hide every row
            // with no creating client recorded.
            sync_adapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_Queue WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            sync_adapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            // None of these three have a source column; the provider sets them for each download,
            // and the two anchors bound the window used by all three incremental selects.
            sync_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            sync_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            sync_adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // The deletes query returns rows only when @sync_initialized = 1, so a client that has
            // never synchronized receives no tombstones. DeletedRecordId1 is aliased to Pkey so
            // that the client can match the tombstone to its own rows. Like the other queries,
            // there is an IS NULL branch here. A tombstone whose DeletedByClientId is NULL matches
            // every client.
            sync_adapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Attributes_SMS_Queue') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            // The aliased Pkey and DeletedOn are the only columns returned, so a downloaded
            // tombstone carries the key and deletion time but none of the deleted row's data.
            sync_adapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // Any value of @sync_initialized other than 1, including NULL, makes the whole WHERE
            // clause fail, so the query returns an empty result.
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            sync_adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // CreatedOn <= last anchor keeps rows out of the update set if they were also created
            // inside this window, since those rows already go out through the insert query. For
            // example, with a last anchor of 10:00 and a new anchor of 11:00, a row created at
            // 10:30 and edited at 10:45 is sent only as an insert.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            sync_adapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [PublicMailAddress], [PublicFolderName], [BackOfficeURL], [InterflowTime], [RequeueTime], [HoldRequeueTimeOut], [NonAvailableRequeueTime], [IsInterflowExternal], [ExternalInterflowPoint], [ResponseEnabled], [FKInterflowQueue], [FKResponse], [FKResponseOutsideHours], [FKQueue], [DeviceIsOk], [DeviceLastTested], [MaxRouteToAgent], [ModemCOMPort], [ModemPhoneNumber], [SMSFinderServer], [SMSUsername], [SMSPassword], [SMSRemotePort], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_SMS_Queue WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            // The outer filter drops rows whose last modifier is this client, so a client does not
            // download its own uploaded edits; rows with a NULL ModifiedByClientId still pass.
            // Inside the creator branch, ModifiedByClientId <> @sync_client_id is unknown for a
            // NULL modifier, so a row this client created inside the window and later edited with
            // no modifier recorded is not sent through that branch.
            sync_adapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            sync_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            sync_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            sync_adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));
            // Returns the populated adapter; no connection or transaction is set on any command in
            // this method, so those must be supplied by whatever runs the commands.
            return sync_adapter;
        }
    }
}
